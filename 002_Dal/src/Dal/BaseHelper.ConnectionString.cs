/*
 * Opens MySQL connections and tests whether the connection string in AppSettings reaches a server.
 * OpenConnection hands an already open connection to its caller, while CheckDMSConnector opens and
 * disposes one of its own and returns only whether the open worked. ISqlAdapter describes an
 * insert that runs on a connection and transaction supplied by the caller.
 */
using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.Reflection;

public interface ISqlAdapter
{
    /// <summary>
    /// Implementations receive the table name, column list and parameter list already built, along
    /// with the key properties.
    /// </summary>
    int Insert(IDbConnection connection, IDbTransaction transaction, int? commandTimeout, string tableName, string columnList, string parameterList, IEnumerable<PropertyInfo> keyProperties, object entityToInsert);
}
namespace Dal
{
    public partial class BaseHelper
    {
        /// <summary>
        /// 平台的可以通过配置文件获取
        /// </summary>
        /// <returns></returns>
        public static IDbConnection OpenConnection(string connectionString)
        {

            // The connection is returned open and owned by the caller.
            IDbConnection Connection = new MySqlConnection(connectionString);
            // Nothing here catches a failed Open, so its exception reaches the caller.
            Connection.Open();
            return Connection;
        }
        /// <summary>
        /// 校验连接
        /// 验证的原则与连接的数据库有关
        /// </summary>
        /// <returns></returns>
        public static bool CheckDMSConnector()
        {
            // This reads AppSettings["connectionstring"], not the ConnectionStrings entry used by
            // OpenConnection.
            string strcon = ConfigurationManager.AppSettings["connectionstring"];
            try
            {
                using (MySqlConnection con = new MySqlConnection(strcon))
                {
                    con.Open();
                    // The return inside the using block still disposes the connection, so the
                    // check leaves nothing open.
                    return true;
                }
            }
            catch (MySqlException)
            {
                // Only MySqlException becomes false; exceptions of any other type propagate to the
                // caller.
                return false;
            }
        }
    }
}
