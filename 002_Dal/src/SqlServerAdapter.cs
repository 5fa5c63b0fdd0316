using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Dapper;

public class SqlServerAdapter : ISqlAdapter
{
    public int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert)
    {
        // SCOPE_IDENTITY() in the insert's own batch gives this row's identity, not one that a
        // trigger made in another table.
        var cmd = $"insert into {tableName} ({columnList}) values ({parameterList});select SCOPE_IDENTITY() id";
        var r = connection.Query(cmd, entityToInsert, transaction, commandTimeout: commandTimeout);
        int id = (int)r.First().id;
        // Only the first key property receives the new id.
        if (keyProperties.Any()) keyProperties.First().SetValue(entityToInsert, id, null);
        return id;
    }
}
