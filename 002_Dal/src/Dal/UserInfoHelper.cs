/*
 * Reads and writes user rows in userinfos, and joins in the role name and description from
 * qx_userroles for the full list. Most methods take a UserInfo whose properties bind to the
 * matching @ parameters. Write methods return the affected-row count, so 0 means no row had the
 * given Id. The connection-string constructor sets the base class's ConnectionString before any
 * query opens a connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class UserInfoHelper : BaseHelper
    {
        public UserInfoHelper()
        {

        }

        public UserInfoHelper(string connectionString)
        {
            ConnectionString = connectionString;
        }
        /// <summary>
        /// 获取userinfo10条
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UserInfo> GetListUser()
        {
            using (IDbConnection connection = OpenConnection())
            {
                // MySQL LIMIT 0,10 means offset 0 and at most 10 rows. With no ORDER BY, the
                // server chooses which ten. Only Id, UserName and RoleId are selected, so the
                // other properties keep their defaults.
                string strsql = "SELECT  Id,UserName,RoleId FROM userinfos limit 0,10 ";
                var list = connection.Query<UserInfo>(strsql);
                return list;
            }
        }

        public IEnumerable<UserInfo> GetList()
        {
            using (IDbConnection connection = OpenConnection())
            {
                // The left join keeps users whose RoleId has no matching role, and for those users
                // RoleName and RileDes come back null.
                string strsql = "SELECT userinfos.Id,userinfos.UserName,userinfos.UserPassword,userinfos.RoleId,qx_userroles.RoleName,qx_userroles.RileDes FROM userinfos left join qx_userroles on userinfos.RoleId = qx_userroles.ID";
                var list = connection.Query<UserInfo>(strsql);
                return list;
            }
        }

        public IEnumerable<UserInfo> Login(UserInfo user)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Returns every row matching both the name and the password. No match gives an
                // empty sequence rather than null.
                string strsql = @"SELECT * FROM userinfos WHERE UserName=@UserName and UserPassword=@UserPassword";
                var list = connection.Query<UserInfo>(strsql, user);
                return list;
            }
        }


        public UserInfo GetModel(int userId)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = @"SELECT * FROM userinfos WHERE Id=@Id";
                // SingleOrDefault returns null for an unknown Id and throws if the Id is
                // duplicated.
                return connection.Query<UserInfo>(strsql, new { Id = userId }).SingleOrDefault();
            }
        }

        public UserInfo GetModelByRoleId(int RoleId)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = @"SELECT * FROM userinfos where userinfos.RoleId =@RoleId";
                // FirstOrDefault returns one user holding the role, or null if no user does.
                return connection.Query<UserInfo>(strsql, new { RoleId = RoleId }).FirstOrDefault();
            }
        }




        public int Insert(UserInfo UserInfo)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = @"INSERT INTO userinfos(UserName,UserPassword,LoginState,RoleId)VALUES(@UserName,@UserPassword,@LoginState,@RoleId)";
                int result = connection.Execute(strsql, UserInfo);
                return result;
            }
        }
        public int Update(UserInfo UserInfo)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // LoginState is left unchanged here. UpdatebyLogin below writes LoginState but
                // leaves RoleId alone.
                string strsql = @"UPDATE userinfos SET UserName =@UserName,UserPassword =@UserPassword,RoleId =@RoleId WHERE Id = @Id";
                int result = connection.Execute(strsql, UserInfo);
                return result;
            }

        }
        public int UpdatePassword(UserInfo user)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Changes only the password column of the row with user.Id.
                string strsql = @"UPDATE userinfos SET UserPassword =@UserPassword WHERE Id = @Id";
                int result = connection.Execute(strsql, user);
                return result;
            }

        }
        public int UpdatebyLogin(UserInfo UserInfo)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = @"UPDATE userinfos SET UserName =@UserName,UserPassword =@UserPassword,LoginState=@LoginState WHERE Id = @Id";
                int result = connection.Execute(strsql, UserInfo);
                return result;
            }

        }

        public int Delete(UserInfo user)
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "DELETE FROM userinfos WHERE Id=@Id";
                int result = connection.Execute(strsql, user);
                return result;
            }
        }
    }
}
