/*
 * Reads controller and door data from two stores. GetList queries the shared MySQL database
 * through OpenConnection, while the three FromLocal methods read a SQLite file whose path is
 * passed to the constructor and kept in dbFile. The parameterless constructor leaves dbFile empty,
 * and then OpenSQLiteConnection returns null, so the local queries get no connection. PEModel and
 * PIModel are plain row shapes that Dapper fills from the local tables.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions; 

namespace Dal
{
    /// <summary>
    /// Controller info ex helper.
    /// </summary>
    public class ControllerInfoExHelper : BaseHelper
    {
        /// <summary>
        /// Path of the local SQLite file, empty unless the string constructor is used.
        /// </summary>
        private string dbFile = string.Empty ;

        public ControllerInfoExHelper(String dbFile)
        {
            this.dbFile = dbFile;
        }

        /// <summary>
        /// Initializes a new instance of the Dal.ControllerInfoExHelper class.
        /// </summary>
        public ControllerInfoExHelper()
        {
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ControllerInfoEx> GetList()
        {
            using (IDbConnection conn = OpenConnection())
            {
                // The right join keeps every door row, and a door with no matching controller gets
                // null controller columns.
                string strSql2 = "SELECT controllerinfos.Id,controllerinfos.IPAddress,controllerinfos.ControllerName,controllerinfos.ControllerPlace  ,doorinfos.DoorId,doorinfos.DoorPlace  FROM controllerinfos right join doorinfos on controllerinfos.Id = doorinfos.ControllerId";
                IEnumerable<ControllerInfoEx> st = conn.Query<ControllerInfoEx>(strSql2);
                return st;
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetListControllerInfoFromLocal()
        {
            using (IDbConnection conn = OpenSQLiteConnection(dbFile))
            {
                // Returns only the na column of the matching rows, as strings.
                string strSql2 = "select na from ART where fc = '155'";
                IEnumerable<string> st = conn.Query<string>(strSql2);
                return st;
            }
        }



        /// <summary>
        ///  查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PIModel> GetListIPFromLocal()
        {
          
            using (IDbConnection conn = OpenSQLiteConnection(dbFile))
            {
                // Dapper fills each PIModel from the PI columns whose names match key and value.
                string strSql2 = "select * from PI";
                IEnumerable<PIModel> st = conn.Query<PIModel>(strSql2);
                return st;
            }
        }


        /// <summary>
        /// 从本地查出IP
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PEModel> GetListIMX6IPFromLocal()
        {
            using (IDbConnection conn = OpenSQLiteConnection(dbFile))
            {
                // Joins room and device rows on uc and returns each device's ip, gateway and
                // sub_mask. Dapper matches these column names to the IP, Gateway and Sub_mask
                // properties of PEModel without regard to case.
                string strSql2 = "select device.[ip],device.[gateway],device.[sub_mask] from ROOM_INFO room ,DEVICE_LIST device  on room.[uc]=device.uc where room.[fc]=155";
                IEnumerable<PEModel> st = conn.Query<PEModel>(strSql2);
                return st;
            }
        }


    }

    /// <summary>
    /// Row shape for the device network settings returned by GetListIMX6IPFromLocal.
    /// </summary>
    public class PEModel
    {
        public PEModel()
        {
        }
        public string IP { get; set; }
        public string Gateway { get; set; }
        public string Sub_mask { get; set; }
    }

    /// <summary>
    /// Row shape for the key and value pairs returned by GetListIPFromLocal.
    /// </summary>
    public class PIModel {
        public PIModel()
        {
        }

        public string key { get; set; }

        public string value { get; set; }
    }
}
