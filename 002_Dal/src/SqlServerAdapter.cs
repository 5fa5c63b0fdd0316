using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dapper;

public class SqlServerAdapter : ISqlAdapter
{
    public int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert)
    {
        var cmd = $"insert into {tableName} ({columnList}) values ({parameterList})";
        connection.Execute(cmd, entityToInsert, transaction, commandTimeout);
        // Runs on the same connection and transaction straight after the insert, so the identity
        // read belongs to this session.
        var r = connection.Query("select @@IDENTITY id", transaction: transaction, commandTimeout: commandTimeout);
        int id = (int)r.First().id;
        // Only the first key property receives the new id.
        if (keyProperties.Any()) keyProperties.First().SetValue(entityToInsert, id, null);
        return id;
    }
}
