/*
 * Builds and runs simple select, insert, update and delete statements for an entity type from its
 * reflected properties and attributes. TableName, KeyProperties and WritableProperties produce the
 * pieces of SQL. Update and Delete match rows on every key property joined with "and", while Get
 * uses only the first key. Insert passes the column and parameter lists to the ISqlAdapter
 * registered for the connection's runtime class name, and that adapter reads back the generated
 * key. The attribute classes at the end mark the table name, the key, and properties to leave out
 * of writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Dapper.Contrib.Extensions
{
    /// <summary>
    /// CRUD by convention on IDbConnection: the table is the [Table] name, else the class name plus
    /// "s"; the key is the property with a KeyAttribute, else the one named Id in any case.
    /// </summary>
    public static class SqlMapperExtensions
    {
        /// <summary>
        /// Entries are keyed by the connection's class name, so a connection of any other class
        /// makes Insert throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, ISqlAdapter> Adapters = new Dictionary<string, ISqlAdapter>
        {
            { "MySqlConnection", new MySqlAdapter() },
            { "SQLiteConnection", new SQLiteAdapter() },
            { "NpgsqlConnection", new PostgresAdapter() },
            { "SqlConnection", new SqlServerAdapter() },
        };

        public static T Get<T>(this IDbConnection connection, object id) where T : class
        {
            // First throws when the type has no key property; with several keys, only the first is
            // used.
            var key = KeyProperties(typeof(T)).First();
            var parameters = new DynamicParameters();
            parameters.Add(key.Name, id);
            return connection.QueryFirstOrDefault<T>($"select * from {TableName(typeof(T))} where {key.Name} = @{key.Name}", parameters);
        }

        public static long Insert<T>(this IDbConnection connection, T entityToInsert) where T : class
        {
            var keys = KeyProperties(typeof(T));
            // Keys are left out of the insert so the database assigns them. For properties Id,
            // Name and Age, the lists are "Name, Age" and "@Name, @Age".
            var columns = WritableProperties(typeof(T)).Except(keys).Select(p => p.Name).ToList();
            return Adapters[connection.GetType().Name].Insert(connection, null, null, TableName(typeof(T)),
                string.Join(", ", columns), string.Join(", ", columns.Select(c => "@" + c)), keys, entityToInsert);
        }

        public static bool Update<T>(this IDbConnection connection, T entityToUpdate) where T : class
        {
            var keys = KeyProperties(typeof(T));
            // For a class Door with Id, Name and Age and no [Table], this produces "update Doors
            // set Name = @Name, Age = @Age where Id = @Id".
            var columns = WritableProperties(typeof(T)).Except(keys).Select(p => p.Name + " = @" + p.Name);
            return connection.Execute($"update {TableName(typeof(T))} set {string.Join(", ", columns)} where {KeyCondition(keys)}", entityToUpdate) > 0;
        }

        public static bool Delete<T>(this IDbConnection connection, T entityToDelete) where T : class
        {
            return connection.Execute($"delete from {TableName(typeof(T))} where {KeyCondition(KeyProperties(typeof(T)))}", entityToDelete) > 0;
        }

        public static bool DeleteAll<T>(this IDbConnection connection, IDbTransaction transaction = null, int? commandTimeout = null) where T : class
        {
            return connection.Execute("delete from " + TableName(typeof(T)), null, transaction, commandTimeout) > 0;
        }

        private static string TableName(Type type)
        {
            var table = type.GetCustomAttribute<TableAttribute>();
            // Without the attribute, the class name gets an "s" added, so Door becomes Doors.
            return table != null ? table.Name : type.Name + "s";
        }

        private static List<PropertyInfo> KeyProperties(Type type)
        {
            var properties = type.GetProperties();
            // Attributes are matched by type name, so any attribute class named KeyAttribute
            // counts. Only when none is found does a property named Id, in any letter case, become
            // the key.
            var keys = properties.Where(p => p.GetCustomAttributes(true).Any(a => a.GetType().Name == nameof(KeyAttribute))).ToList();
            return keys.Count > 0 ? keys : properties.Where(p => string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static IEnumerable<PropertyInfo> WritableProperties(Type type)
        {
            // A property is written only if it has both a getter and a setter, no [Computed] and
            // no [Write(false)].
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite
                && p.GetCustomAttribute<ComputedAttribute>() == null
                && (p.GetCustomAttribute<WriteAttribute>()?.Write ?? true));
        }

        private static string KeyCondition(IEnumerable<PropertyInfo> keys)
        {
            return string.Join(" and ", keys.Select(k => k.Name + " = @" + k.Name));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        private string _tableName;

        public TableAttribute(string tableName)
        {
            Name = tableName;
        }

        public string Name
        {
            get => _tableName;
            private set => _tableName = value;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class WriteAttribute : Attribute
    {
        public WriteAttribute(bool write)
        {
            Write = write;
        }

        public bool Write { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ComputedAttribute : Attribute
    {
    }
}
