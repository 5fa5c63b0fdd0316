/*
 * Moves room records between a local SQLite file and the server's roominfos table. The local path
 * opens the file passed to the constructor and reads five suffix lengths from its PI table. It
 * then uses those lengths to trim the NRT columns before mapping them to RoomInfo. The server
 * methods query rooms, insert them in bulk or delete them. GetRoomList builds a filter from
 * whichever fields of a sample room are filled in. The SQLite methods need the dbFile constructor,
 * because only that constructor sets the file path and creates the length dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class RoomInfoHelper : BaseHelper
    {
        /// <summary>
        /// Holds the five vde_*_len values. GetVdeLength clears and refills it on each call, so its
        /// contents reflect the last read.
        /// </summary>
        Dictionary<string, int> vdeLengthDic;
        private string dbFile = string.Empty;

        public RoomInfoHelper(string dbFile)
        {
            this.dbFile = dbFile;
            vdeLengthDic = new Dictionary<string, int>(5);
        }

        public RoomInfoHelper()
        {

        }

        public bool Update(RoomInfo room)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Update(room);
            }
        }

        public IEnumerable<RoomInfo> GetListRoomInfoFromLocal()
        {
            // The outer SQLite connection opens first. GetVdeLength then opens a second connection
            // on the same file to read the lengths.
            using (IDbConnection connection = OpenSQLiteConnection(dbFile))
            {
                vdeLengthDic = GetVdeLength();
                // SQLite substr with a negative start counts from the end, so each column keeps
                // only its last N characters. With vde_dd_len 3, a dd value "AB0123" becomes
                // "123".
                string strsql = string.Format("SELECT uc, substr(dd, {0}) dd, substr(bbb, {1}) bbb, substr(rr, {2}) rr, substr(ff, {3}) ff, substr(ii, {4}) ii FROM NRT WHERE fc=154",
                    -vdeLengthDic["vde_dd_len"], -vdeLengthDic["vde_bbb_len"], -vdeLengthDic["vde_rr_len"], -vdeLengthDic["vde_ff_len"], -vdeLengthDic["vde_ii_len"]);
                var list = connection.Query<RoomInfo>(strsql);
                return list;
            }
        }
        /// <summary>
        /// 获取服务器端的所有房间记录
        /// </summary>
        /// <returns></returns>
        public IEnumerable<RoomInfo> GetListRoomInfoFromServer()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM roominfos";
                var list = connection.Query<RoomInfo>(strsql);
                return list;
            }
        }
        /// <summary>
        /// 获取服务器端的所有房间UC
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetListRoomInfoUC()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT UC FROM roominfos";
                var list = connection.Query<string>(strsql);
                return list;
            }
        }


        public RoomInfo GetModel(int id)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM roominfos WHERE Id=@Id";
                return connection.Query<RoomInfo>(strsql, new { Id = id }).SingleOrDefault();
            }
        }

        public RoomInfo GetModelbyUC(string UC)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM roominfos WHERE UC=@UC";
                // Uses FirstOrDefault, so when several rooms share a UC the first returned row is
                // used instead of throwing.
                return connection.Query<RoomInfo>(strsql, new { UC }).FirstOrDefault();
            }
        }

        public int Insert(List<RoomInfo> roomList)
        {
            int result = 0;
            using (IDbConnection connection = OpenConnection())
            {
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    string strsql = "INSERT INTO roominfos(UC, II, FF, RR, BBB, DD) VALUES(@UC, @II, @FF, @RR, @BBB, @DD)";
                    // Given a list, Dapper runs the INSERT once per element and returns the summed
                    // affected rows. Three rooms give 3 and an empty list gives 0.
                    result = connection.Execute(strsql, roomList);

                    try
                    {
                        transaction.Commit();
                        return result;
                    }
                    catch (Exception)
                    {
                        // If Commit throws, the transaction is rolled back and the original
                        // exception is rethrown to the caller.
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        public bool Delete(RoomInfo room)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Delete(room);
            }
        }

        public void DeleteAll()
        {
            using (IDbConnection connection = OpenConnection())
            {
                connection.DeleteAll<RoomInfo>();
            }
        }

        /// <summary>
        /// Runs the same bulk insert as Insert but reports true instead of a row count. Failures
        /// surface as exceptions, never as false.
        /// </summary>
        public bool ExecuteTransaction(List<RoomInfo> roomList)
        {
            using (IDbConnection connection = OpenConnection())
            {
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    string strsql = "INSERT INTO roominfos(UC, II, FF, RR, BBB, DD) VALUES(@UC, @II, @FF, @RR, @BBB, @DD)";
                    connection.Execute(strsql, roomList);

                    try
                    {
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 获取vde结果长度
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetVdeLength()
        {
            // Clearing first lets the method run again, since Add would otherwise throw on the
            // keys already present.
            vdeLengthDic.Clear();
            string[] keyArr = { "vde_dd_len", "vde_bbb_len", "vde_rr_len", "vde_ff_len", "vde_ii_len" };
            string strsql = "select value from PI where key=@key;";
            using (IDbConnection connection = OpenSQLiteConnection(dbFile))
            {
                foreach (string key in keyArr)
                {
                    // Single throws unless exactly one PI row has the key. Convert.ToInt32 turns a
                    // null value into 0 and throws FormatException on non-numeric text.
                    var value = connection.Query<string>(strsql, new { key = key }).Single();
                    vdeLengthDic.Add(key, Convert.ToInt32(value));
                }
                return vdeLengthDic;
            }
        }

        /// <summary>
        /// Filters rooms with LIKE on each non-empty text field and with equality on a non-zero UC,
        /// all joined by AND. With nothing set it returns every room. The values are used as LIKE
        /// patterns exactly as given, so callers add any % wildcards. DD, BBB, RR, FF and II must
        /// be non-null, because each is tested with .Length.
        /// </summary>
        public IEnumerable<RoomInfo> GetRoomList(RoomInfo cveModel)
        {
            using (IDbConnection connection = OpenConnection())
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT * FROM roominfos");
                // The first non-empty field opens the WHERE clause, checked in the order DD, then
                // BBB, then the rest. Later fields append AND conditions.
                if (cveModel.DD.Length > 0)
                {
                    strSql.Append(" WHERE roominfos.DD like @DD ");
                    if (cveModel.BBB.Length > 0)
                    {
                        strSql.Append(" AND roominfos.BBB like @BBB ");
                    }
                    if (cveModel.RR.Length > 0)
                    {
                        strSql.Append(" AND roominfos.RR like @RR ");
                    }
                    if (cveModel.FF.Length > 0)
                    {
                        strSql.Append(" AND roominfos.FF like @FF ");
                    }
                    if (cveModel.II.Length > 0)
                    {
                        strSql.Append(" AND roominfos.II like @II ");
                    }
                    if (cveModel.UC != 0)
                    {
                        strSql.Append(" AND roominfos.UC = @UC ");
                    }
                }
                else
                {
                    if (cveModel.BBB.Length > 0)
                    {
                        strSql.Append(" WHERE roominfos.BBB like @BBB ");
                        if (cveModel.RR.Length > 0)
                        {
                            strSql.Append(" AND roominfos.RR like @RR ");
                        }
                        if (cveModel.FF.Length > 0)
                        {
                            strSql.Append(" AND roominfos.FF like @FF ");
                        }
                        if (cveModel.II.Length > 0)
                        {
                            strSql.Append(" AND roominfos.II like @II ");
                        }
                        if (cveModel.UC != 0)
                        {
                            strSql.Append(" AND roominfos.UC = @UC ");
                        }
                    }
                    else
                    {
                        // When DD and BBB are both empty, the prefix switches from WHERE to AND
                        // after the first condition. For example, RR empty, FF "2%" and UC 5 give
                        // WHERE roominfos.FF like @FF AND roominfos.UC = @UC.
                        string where = " WHERE ";
                        if (cveModel.RR.Length > 0)
                        {
                            strSql.Append(where + "roominfos.RR like @RR ");
                            where = " AND ";
                        }
                        if (cveModel.FF.Length > 0)
                        {
                            strSql.Append(where + "roominfos.FF like @FF ");
                            where = " AND ";
                        }
                        if (cveModel.II.Length > 0)
                        {
                            strSql.Append(where + "roominfos.II like @II ");
                            where = " AND ";
                        }
                        if (cveModel.UC != 0)
                        {
                            strSql.Append(where + "roominfos.UC = @UC ");
                        }
                    }
                }
                // The whole sample room is the parameter object, so each @name in the built SQL
                // binds to the property of the same name.
                var list = connection.Query<RoomInfo>(strSql.ToString(), cveModel);
                return list;
            }
        }
    }
}
