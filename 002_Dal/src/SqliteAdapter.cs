/*
 * Inserts one row on SQLite, then reads last_insert_rowid on the same connection and transaction,
 * copies that rowid into the entity's first key property and returns it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dapper;

    public class SQLiteAdapter : ISqlAdapter
    {
        public int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert)
        {
            var cmd = $"insert into {tableName} ({columnList}) values ({parameterList})";
            connection.Execute(cmd, entityToInsert, transaction, commandTimeout);
            var r = connection.Query("select last_insert_rowid() id", transaction: transaction, commandTimeout: commandTimeout);
            int id = (int)r.First().id;
            // With several key properties, only the first gets the value; with none, the id is
            // still returned.
            if (keyProperties.Any()) keyProperties.First().SetValue(entityToInsert, id, null);
            return id;
        }
    }
