/*
 * Runs aggregate queries on a table and column that the caller names, and returns the single
 * result as a string in a NewId holder.
 */
using System;
using System.Linq;
using Dapper.Contrib.Extensions;
using Dapper;
using MySql.Data.MySqlClient;
using EntityModel;
namespace Dal
{
    /// <summary>
    /// DB 数据库工具
    /// </summary>
    public class DBUtilsHelper : BaseHelper
    {
        public DBUtilsHelper()
        {

        }
        /// <summary>
        /// Returns the column's maximum plus one. If the largest value is 7, Id becomes "8". On an
        /// empty table MAX yields NULL, NULL + 1 stays NULL, and Id is set to "1".
        /// </summary>
        public NewId GetMaxId(string fieldName, string tableName)
        {
            using (var con = OpenConnection())
            {
                string strsql = "SELECT MAX(" + fieldName + ") + 1 as Id FROM " + tableName;
                NewId nt = con.Query<NewId>(strsql).Single();
                if (nt.Id == null)
                {
                    nt.Id = "1";
                }
                return nt;
            }
        }
        public NewId GetAllCount(string fieldName,string tableName)
        {
            using (var con = OpenConnection())
            {
                string strsql = "SELECT COUNT(" + fieldName + ") as Id FROM " + tableName;
                NewId nt =con.Query<NewId>(strsql).Single();
                if (nt.Id == null)
                {
                    nt.Id = "0";
                }
                return nt;
            }
        }
        /// <summary>
        /// Shared result holder. Both queries alias their value as Id so that Dapper maps it to
        /// this property.
        /// </summary>
        public class NewId
        {
            public string Id { set; get; }
        }
    }
}
