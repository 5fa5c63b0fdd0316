/*
 * Manages role rows in QX_UserRoles. Inserts and lookups use explicit SQL, with lookups by name
 * and description together or by Id. Update and delete go through Dapper.Contrib using the
 * entity's key. Lookups return null when nothing matches.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class QX_UserRolesHelper : BaseHelper
    {
        public int Insert(QX_UserRole UR)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Only RoleName and RileDes are written, so the other columns take their database
                // defaults. The result is the affected-row count, which is 1 on success.
                string strsql = @"INSERT INTO QX_UserRoles(RoleName, RileDes) VALUES  (@RoleName,@RileDes)";
                int result = connection.Execute(strsql, UR);
                return result;
            }

        }
        public bool Update(QX_UserRole UR)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Update(UR);
            }
        }
        public QX_UserRole GetModelByName(QX_UserRole URModel)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // A role matches only when both its name and its description equal the given
                // values. SingleOrDefault throws if two rows share that pair.
                string strsql = "SELECT * FROM QX_UserRoles WHERE RoleName =@RoleName and RileDes=@RileDes  ";
                var list = connection.Query<QX_UserRole>(strsql, new { RoleName = URModel.RoleName, RileDes = URModel.RileDes });
                return list.SingleOrDefault();
            }
        }

        public IEnumerable<QX_UserRole> GetList()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_UserRoles";
                var list = connection.Query<QX_UserRole>(strsql);
                return list;
            }
        }

        public QX_UserRole GetModelById(int Id)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_UserRoles WHERE Id=@Id  ";
                var list = connection.Query<QX_UserRole>(strsql, new { Id = Id });
                // Returns null for an unknown Id and throws if more than one row has that Id.
                return list.SingleOrDefault();
            }
        }
        public bool Delete(QX_UserRole ur)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Delete(ur);
            }
        }
    }
}
