using System;
using System.Data;
using System.Configuration;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using EManager;

namespace Dal
{
    /// <summary>
    /// Operator base class.
    /// </summary>
    public abstract partial class BaseHelper
    {
        /// <summary>
        /// Provides a string that describes the underlying data store.
        /// </summary>
        private static readonly String connectionString = DES.Decode(ConfigurationManager.ConnectionStrings["mysqlConn"].ConnectionString);
        /// <summary>
        /// Set by the constructors that take a connection string; OpenConnection always uses the
        /// static connectionString field instead.
        /// </summary>
        public string ConnectionString { get; set; }

        #region Method Tool Provider

        /// <summary>
        ///  Opens a database connection. 
        /// </summary>
        /// <returns>An open IDbConnection object.</returns>
        public static IDbConnection OpenConnection()
        {
            // Each call returns a new open MySQL connection, and the caller owns it and must
            // dispose it.
            IDbConnection conn = new MySqlConnection(connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Returns a reference to an IDbConnection.
        /// </summary>
        /// <returns>An open IDbConnection object or null if dbFile is empty.</returns>
        protected static IDbConnection OpenSQLiteConnection(string dbFile)
        {
            // A null or empty path returns null instead of opening anything, so callers must be
            // ready for a null connection.
            if (string.IsNullOrEmpty(dbFile))
            {
                return null;
            }

            // The file path goes straight into the connection string, and "Version=3" selects the
            // SQLite 3 file format.
            string connectionString = "Data Source=" + dbFile + ";Version=3";
            IDbConnection conn = new SQLiteConnection(connectionString);
            conn.Open();
            return conn;
        }
        #endregion

    }
}
