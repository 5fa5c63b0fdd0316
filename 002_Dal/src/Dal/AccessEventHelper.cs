using System.Data;
using System.Collections.Generic;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class AccessEventHelper : BaseHelper
    {
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>The list.</returns>
        public IEnumerable<AccessEvent> GetList()
        {
            using (IDbConnection conn = OpenConnection())
            {
                string strSql2 = "SELECT * FROM accessevents";
                IEnumerable<AccessEvent> st = conn.Query<AccessEvent>(strSql2);
                return st;
            }
        }


        /// <summary>
        /// Insert the specified accessEvent.
        /// </summary>
        /// <param name="accessEvent">Access event.</param>
        public int Insert(AccessEvent accessEvent)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Dapper.Contrib Insert returns the new row's identity as a long, so the cast
                // keeps only the int range.
                return (int)dbConnection.Insert(accessEvent);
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
                // Removes every row in the events table through Dapper.Contrib, and returns true
                // only if at least one row was deleted.
                return dbConnection.DeleteAll<AccessEvent>();
            }
        }
    }
}
