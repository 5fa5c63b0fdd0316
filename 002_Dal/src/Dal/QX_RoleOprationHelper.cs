/*
 * Stores and reads role-to-operation rows in QX_RoleOprations. Inserts use explicit SQL. Update
 * and Delete go through Dapper.Contrib, which locates the row through the entity's key mapping.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class QX_RoleOprationHelper : BaseHelper
    {
        public int Insert(QX_RoleOpration RO)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = @"INSERT INTO QX_RoleOprations(RoleId,Opration) VALUES  (@RoleId,@Opration)";
                int result = connection.Execute(strsql, RO);
                return result;
            }

        }
        public bool Delete(QX_RoleOpration RO)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Returns true only when Dapper.Contrib reports that a row was removed.
                return connection.Delete(RO);
            }
        }
        public bool Update(QX_RoleOpration RO)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Update(RO);
            }
        }
        /// <summary>
        /// Returns every row for RO.RoleId. Only RoleId appears in the SQL, so the other fields of
        /// RO play no part.
        /// </summary>
        public IEnumerable<QX_RoleOpration> GetListByRoleId(QX_RoleOpration RO)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_RoleOprations where RoleId =@RoleId ";
                var list = connection.Query<QX_RoleOpration>(strsql, RO);
                return list;
            }
        }

        /// <summary>
        /// Uses the same filter but calls SingleOrDefault. It returns null when the role has no row
        /// and throws when the role has two or more rows.
        /// </summary>
        public QX_RoleOpration GetListByRoleId(int roleId)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_RoleOprations where RoleId =@RoleId ";
                return connection.Query<QX_RoleOpration>(strsql, new { RoleId = roleId }).SingleOrDefault();
            }
        }
    }
}
