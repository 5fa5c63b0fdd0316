/*
 * Gives tests direct access to MariaDB through BaseHelper.OpenConnection and Dapper, opening and
 * disposing a new connection on each call. It also names unique temporary files and runs code in a
 * separate AppDomain whose config file has one appSetting changed. The assembly attribute turns
 * off parallel execution across all test collections.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dal;
using Dapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>Direct access to the test command's MariaDB, for arranging rows and reading them back.</summary>
    public static class TestDb
    {
        public static void Clear(params string[] tables)
        {
            // Table names are concatenated into the SQL because parameters cannot name tables.
            // With no tables given, a connection is opened and nothing is deleted.
            using (var conn = BaseHelper.OpenConnection())
                foreach (var table in tables) conn.Execute("delete from " + table);
        }

        public static void Execute(string sql, object param = null)
        {
            using (var conn = BaseHelper.OpenConnection()) conn.Execute(sql, param);
        }

        public static T Scalar<T>(string sql, object param = null)
        {
            using (var conn = BaseHelper.OpenConnection()) return conn.ExecuteScalar<T>(sql, param);
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// Runs the callback in a new AppDomain whose config file has appSettings[key] = value, and
        /// returns what the callback stored with AppDomain.CurrentDomain.SetData("result", ...).
        /// </summary>
        public static object WithAppSetting(string key, string value, CrossAppDomainDelegate callback)
        {
            string file = TempFile(".config");
            // This copies the current config and rewrites the value of every add element with that
            // key. If no such element exists, the copy is saved unchanged and the key is not
            // added.
            var doc = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (var add in doc.Descendants("appSettings").Elements("add"))
                if ((string)add.Attribute("key") == key) add.SetAttributeValue("value", value);
            doc.Save(file);
            // Sharing the base directory lets the new domain load the same assemblies. Only the
            // config file differs.
            var domain = AppDomain.CreateDomain(key, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            try
            {
                domain.DoCallBack(callback);
                // The result crosses the domain boundary, so it must be serializable or
                // marshal-by-reference. It is null if the callback stored nothing.
                return domain.GetData("result");
            }
            finally
            {
                // Unloading the domain and deleting the file happen even when the callback throws.
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }
    }
}
