/*
 * Copies the building's intercom devices out of a SQLite project file into the deviceinfos table
 * and manages those rows afterwards. GetList reads segment lengths and the community code from
 * PROJECT_INFO through GetVdeLength. It then trims each room code segment to that length and
 * builds each device's DeviceInfosId from the pieces. Insert writes that list through
 * BaseHelper.OpenConnection, and the remaining methods query or delete rows there.
 */
using Dapper;
using Dapper.Contrib.Extensions;
using EntityModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Dal
{
    public class DeviceInfoHelper : BaseHelper
    {
        /// <summary>
        /// Holds the five segment lengths and the numeric community code read by GetVdeLength. Only
        /// the dbFile constructor creates it, so GetList and GetVdeLength need that constructor.
        /// </summary>
        private Dictionary<string, int> vdeLengthDic;
        private string dbFile = string.Empty;
        public DeviceInfoHelper(string dbFile)
        {
            this.dbFile = dbFile;
            vdeLengthDic = new Dictionary<string, int>(6);
        }
        public DeviceInfoHelper()
        {
        }
        /// <summary>
        /// 获取可用设备
        /// 和IU屏，室内机，围墙机
        /// </summary>
        /// <returns></returns>
        public List<DeviceInfo> GetList()
        {
            using (IDbConnection connection = BaseHelper.OpenSQLiteConnection(dbFile))
            {
                vdeLengthDic = GetVdeLength();
                // SQLite's substr with a negative start returns the last N characters, so with
                // vde_dd_len 2 a dd of "0012" becomes "12". Only rooms whose fc is 154, 155 or 156
                // are returned.
                string strsql = String.Format("select substr(room.[dd],{0}) dd,substr(room.[bbb],{1}) bbb,substr(room.[rr],{2}) rr,substr(room.[ff],{3}) ff,substr(room.[ii],{4}) ii,room.[uc],device.[ip] as IPAddress,room.[fc],room.[nn] from Device_list device inner join Room_Info  room on device.[uc] = room.[uc]   where room.[fc]='154' or room.[fc]='155'  or room.[fc]='156' ",-vdeLengthDic["vde_dd_len"],-vdeLengthDic["vde_bbb_len"],-vdeLengthDic["vde_rr_len"],-vdeLengthDic["vde_ff_len"],-vdeLengthDic["vde_ii_len"]);
                List<DeviceInfo> list = connection.Query<DeviceInfo>(strsql).ToList();

                foreach (var device in list)
                {
                    // code_community was parsed with Convert.ToInt32, so a stored "0101" comes
                    // back as "101".
                    device.communityId = vdeLengthDic["code_community"].ToString();
                    // The id joins the community code with the trimmed segments and NN in a fixed
                    // order. For example, community 101, DD "12", BBB "003", RR "01", FF "02", II
                    // "1" and NN "5" give "101120030102" followed by "15".
                    device.DeviceInfosId = vdeLengthDic["code_community"].ToString() + device.DD + device.BBB + device.RR + device.FF + device.II + device.NN;
                    device.IsUse = 1;
                    // The query selects no MAC column, so MAC keeps the entity's default value. A
                    // null is stored as an empty string.
                    if (device.MAC == null)
                    {
                        device.MAC ="";
                    }
                }

                return list;
            }
        }
        /// <summary>
        /// 获取租户的设备编码长度
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> GetVdeLength()
        {
            // Clear comes before the Adds because Dictionary.Add throws on a duplicate key when
            // this method runs a second time.
            vdeLengthDic.Clear();
            string[] keyArr = { "vde_dd_len", "vde_bbb_len", "vde_rr_len", "vde_ff_len", "vde_ii_len", "code_community" };
            string sql = "select value from PROJECT_INFO where key=@key;";
            using (IDbConnection connection = BaseHelper.OpenSQLiteConnection(dbFile))
            {
                string res;
                foreach (var item in keyArr)
                {
                    // Single throws when a key is missing or appears more than once.
                    // Convert.ToInt32 then throws on a non-numeric value.
                    res = connection.Query<string>(sql, new { key = item }).Single();
                    vdeLengthDic.Add(item, Convert.ToInt32(res));
                }
                return vdeLengthDic;
            }
        }
        public int Insert(List<DeviceInfo> DeviceList)
        {
            int count = 0;
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                using (IDbTransaction trans = connection.BeginTransaction())
                {
                    string strsql = "INSERT INTO deviceinfos(DeviceInfosId,communityId,IPAddress,MAC,fc,IsUse,NN,UC, II, FF, RR, BBB, DD) VALUES(@DeviceInfosId,@communityId,@IPAddress,@MAC,@fc,@IsUse,@NN,@UC, @II, @FF, @RR, @BBB, @DD)";
                    // Dapper runs the statement once for each list element and returns the sum of
                    // the affected rows, so an empty list gives 0.
                    count = connection.Execute(strsql, DeviceList);
                    try
                    {
                        trans.Commit();
                        return count;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// 从86板获取IU屏
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DeviceInfo> GetIUList()
        {
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                string strsql = "SELECT * FROM deviceinfos where fc =154";
                // Dapper's default buffered query reads every row before the using block disposes
                // the connection.
                return connection.Query<DeviceInfo>(strsql);
            }
        }
        /// <summary>
        /// 删除 根据entity 对象，entity.primarykey
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool Delete(DeviceInfo device)
        {
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                // Dapper.Contrib deletes by the key property of DeviceInfo and returns true only
                // when a row was removed.
                return connection.Delete<DeviceInfo>(device);
            }
        }
        /// <summary>
        /// 通过UC获取Id
        /// </summary>
        /// <param name="UC"></param>
        /// <returns></returns>
        public string GetIdByUC(string UC)
        {
            string strsql = "select DeviceInfosId from deviceinfos where UC =@UC";
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                // Returns null when no row has this UC, and throws when more than one does.
                return connection.Query<string>(strsql, new { UC }).SingleOrDefault();
            }
        }
        /// <summary>
        /// 通过用户Id获取Id
        /// </summary>
        /// <param name="CardUserInfoId"></param>
        /// <returns></returns>
        public int GetIdByUserId(int CardUserInfoId)
        {
            string strsql = "select carduserinfosId from acuserinfos where CardUserInfoId =@CardUserInfoId";
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                // Returns 0 when no user matches.
                return connection.Query<int>(strsql, new { CardUserInfoId }).SingleOrDefault();
            }
        }
        /// <summary>
        /// 根据UC删除设备
        /// </summary>
        /// <param name="UC"></param>
        public int DeleteByUC(string UC)
        {
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                // The id lookup opens its own connection. When the UC is unknown the id is null,
                // `= NULL` matches no row, and the method returns 0.
                DeviceInfo device = new DeviceInfo
                {
                    DeviceInfosId = GetIdByUC(UC)              
                };
                string strsql = "DELETE FROM deviceinfos WHERE DeviceInfosId=@DeviceInfosId";
                return connection.Execute(strsql, new { device.DeviceInfosId });
            }
        }
        /// <summary>
        /// 清除所有
        /// </summary>
        public void DeleteAll()
        {
            using (IDbConnection connection = BaseHelper.OpenConnection())
            {
                // Dapper.Contrib's arguments here are no transaction and a one-second command
                // timeout.
                connection.DeleteAll<EntityModel.DeviceInfo>(null, 1);
            }
        }
    }
}
