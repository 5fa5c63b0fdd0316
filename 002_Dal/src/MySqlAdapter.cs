/*
 * Inserts one row on MySQL, then reads LAST_INSERT_ID on the same connection and transaction to
 * get the value generated there, and copies it into the entity's first key property.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dapper;

    public class MySqlAdapter : ISqlAdapter
    {
        public int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert)
        {
            var cmd = $"insert into {tableName} ({columnList}) values ({parameterList})";
            connection.Execute(cmd, entityToInsert, transaction, commandTimeout);
            var r = connection.Query("select LAST_INSERT_ID() id", transaction: transaction, commandTimeout: commandTimeout);
            int id = (int)r.First().id;
            // Only the first key property receives the id; with no key property, the id is still
            // returned.
            if (keyProperties.Any()) keyProperties.First().SetValue(entityToInsert, id, null);
            return id;
        }
    }
