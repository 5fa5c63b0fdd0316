/*
 * Reads and writes AcUserInfo records in the acuserinfos table of the MySQL database. Each public
 * method opens its own connection through BaseHelper.OpenConnection inside a using block, runs one
 * statement and disposes the connection before returning, so calls share no state and can be made
 * in any order. Insert, Update, Delete and DeleteAll go through Dapper.Contrib, which finds the
 * row by the type's key. updateEx and DeleteByCardUserId run hand-written SQL with named
 * parameters instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class AcUserInfoHelper:BaseHelper
    {
        public AcUserInfoHelper()
        {
        }
     

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<AcUserInfo> GetList()
        {
            using (IDbConnection conn = OpenConnection())
            {
                string strSql2 = "SELECT * FROM acuserinfos";
                // Dapper's Query buffers all rows by default, so the returned sequence is complete
                // before the using block disposes the connection.
                IEnumerable<AcUserInfo> st = conn.Query<AcUserInfo>(strSql2);
                return st;
            }
        }

        /// <summary>
        /// 修改卡人信息
        /// </summary>
        /// <returns></returns>
        public bool Update(AcUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Dapper.Contrib builds the UPDATE from the key property of cardUserInfo and
                // returns true only when a row was changed.
                var updated = dbConnection.Update<AcUserInfo>(cardUserInfo);
                return updated;
            }
        }

        /// <summary>
        /// 修改卡人信息
        /// </summary>
        /// <returns></returns>
        public int updateEx(AcUserInfo cardUserInfo)
        {
            using (IDbConnection conn= OpenConnection())
            {
                // Only these five columns are written, and every other stored column keeps its
                // value. Dapper binds each @name from the cardUserInfo property of the same name.
                // The returned count is 0 when no row has that CardUserInfosId.
                string strSql2 = "update acuserinfos set CardUserName =@CardUserName,Gender=@Gender,PhoneNumber=@PhoneNumber,Age=@Age,DeviceInfosId=@DeviceInfosId where CardUserInfosId=@CardUserInfosId";
                return conn.Execute(strSql2, cardUserInfo);
            }
        }


        /// <summary>
        /// 添加卡人信息
        /// </summary>
        /// <returns></returns>
        public int Insert(AcUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Dapper.Contrib returns the generated id of the new row as a long. In the default
                // unchecked context the cast keeps only the low 32 bits if that id exceeds
                // int.MaxValue.
                return (int)dbConnection.Insert(cardUserInfo);
            }
        }


        /// <summary>
        /// 删除卡人信息
        /// </summary>
        /// <returns></returns>
        public bool Delete(AcUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                var deleted = dbConnection.Delete<AcUserInfo>(cardUserInfo);
                return deleted;
            }
        }


        /// <summary>
        /// Deletes all.
        /// </summary>
        /// <returns><c>true</c>, if all was deleted, <c>false</c> otherwise.</returns>
        public bool DeleteAll()
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Removes every row of the table mapped to AcUserInfo, not just matching ones, and
                // returns true when at least one row was deleted.
                return dbConnection.DeleteAll<AcUserInfo>();
            }
        }


        private int GetIdByUserName(String CardUserName)
        {
            string strSql2 = "select carduserinfosId from acuserinfos where CardUserName =@CardUserName";
            using (IDbConnection conn = OpenConnection())
            {
                // SingleOrDefault yields 0 when no user has that name and throws when the name
                // matches more than one row.
                var st = conn.Query<int>(strSql2, new { CardUserName }).SingleOrDefault();
                return st;
            }

        }

        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="CardUserInfoId"></param>
        /// <returns></returns>
        public int DeleteByCardUserId(int CardUserInfoId)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                String sqlQuery = "DELETE FROM acuserinfos WHERE CardUserInfoId=@CardUserInfoId";
                // Returns the number of deleted rows, which is 0 when no row has that id.
                var affectedRows = dbConnection.Execute(sqlQuery, new {CardUserInfoId });
                return affectedRows;
            }
        }

    }
}
