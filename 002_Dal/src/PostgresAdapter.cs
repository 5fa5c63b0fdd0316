using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using Dapper;

public class PostgresAdapter : ISqlAdapter
{
    public int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert)
    {
        var sb = new StringBuilder();
        sb.AppendFormat("insert into {0} ({1}) values ({2})", tableName, columnList, parameterList);

        // If no primary key then safe to assume a join table with not too much data to return
        if (!keyProperties.Any())
            sb.Append(" RETURNING *");
        else
        {
            // Lists every key column so that compound keys come back in one round trip.
            sb.Append(" RETURNING ");
            bool first = true;
            foreach (var property in keyProperties)
            {
                if (!first)
                    sb.Append(", ");
                first = false;
                sb.Append(property.Name);
            }
        }

        var results = connection.Query(sb.ToString(), entityToInsert, transaction, true, commandTimeout);

        // Return the key by assinging the corresponding property in the object - by product is that it supports compound primary keys
        int id = 0;
        foreach (var p in keyProperties)
        {
            // Returned column names are lower-cased, so each key name is lower-cased for the
            // lookup. Only the first returned row is read.
            var value = ((IDictionary<string, object>)results.First())[p.Name.ToLower()];
            p.SetValue(entityToInsert, value, null);
            // Returns the first key value that is not zero, e.g. keys (0, 7) give 7.
            if (id == 0)
                id = Convert.ToInt32(value);
        }
        return id;
    }
}
