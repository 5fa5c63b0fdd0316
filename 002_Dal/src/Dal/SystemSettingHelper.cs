/*
 * Reads and updates rows of the systemsettings table. It can fetch all rows, the rows split by the
 * IsChanged flag, or one row by partial name. It can also update a whole row through
 * Dapper.Contrib.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;
namespace Dal
{
    /// <summary>
    /// 2014-03-11
    /// </summary>
    public class SystemSettingHelper : BaseHelper
    {
        public IEnumerable<SystemSetting> GetList()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM systemsettings";
                var list = connection.Query<SystemSetting>(strsql);
                return list;
            }
        }

        public IEnumerable<SystemSetting> GetListChangedItem()
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Selects rows whose IsChanged is 0, while GetListNoChangedItem below selects
                // those with 1. Rows holding any other value appear in neither list.
                string strsql = "SELECT * FROM systemsettings where IsChanged = 0";
                var list = connection.Query<SystemSetting>(strsql);
                return list;
            }
        }

        public IEnumerable<SystemSetting> GetListNoChangedItem()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM systemsettings where IsChanged = 1";
                var list = connection.Query<SystemSetting>(strsql);
                return list;
            }
        }






        public SystemSetting GetModel(string LikeName)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Unlike the other queries here, this one names the acs schema explicitly.
                string strsql = "SELECT * FROM acs.systemsettings where setName like @LikeName";
                // The name is wrapped in % for a substring match, so "Port" matches "ServerPort".
                // SingleOrDefault returns null when nothing matches and throws when several
                // settings contain the text. A null name becomes "%%" and matches every row.
                return connection.Query<SystemSetting>(strsql, new { LikeName = "%" + LikeName + "%" }).SingleOrDefault();
            }
        }
        /// <summary>
        /// 修改一列数据
        /// </summary>
        /// <returns></returns>
        public bool Update(SystemSetting SystemSet)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Update(SystemSet);
            }

        }

    }
}
