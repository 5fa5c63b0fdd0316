using System.Data;
using System.Collections.Generic;

using EntityModel;
using Dapper;

namespace Dal
{
    /// <summary>
    /// Access controller helper.
    /// </summary>
    public class AccessControllerHelper : BaseHelper
    {
        /// <summary>
        /// Initializes a new instance of the Dal.AccessControllerHelper class.
        /// </summary>
        public AccessControllerHelper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Dal.AccessControllerHelper
        /// class when given a string that contains the connection string.
        /// </summary>
        /// <param name="connectionString">The connection used to open the database.</param>
        public AccessControllerHelper(string connectionString)
        {
            this.ConnectionString = connectionString;
        }


        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>The list.</returns>
        public IEnumerable<AccessController> GetList(int deviceTypeId)
        {
            // Opens the local file whose path the (string) constructor stored; with no path the
            // connection is null.
            using (IDbConnection conn = OpenSQLiteConnection(ConnectionString))
            {
                // Matches ART rows whose fc equals deviceTypeId, and only the na, port and pwd
                // columns are mapped onto AccessController.
                string strSql2 = "SELECT na, port, pwd FROM ART WHERE fc=@fc";
                IEnumerable<AccessController> st = conn.Query<AccessController>(strSql2, new { fc = deviceTypeId });
                return st;
            }
        }


    }
}
