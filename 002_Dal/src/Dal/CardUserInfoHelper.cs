/*
 * Stores and queries card holders in the MySQL carduserinfos table. It also looks up a holder's
 * name through cardinfos, which links cards to users by CardUserId. Each method opens its own
 * connection via BaseHelper.OpenConnection and disposes it before returning, so calls share no
 * state. Single-row reads use SingleOrDefault and yield null when nothing matches. Insert, Update
 * and DeleteAll use Dapper.Contrib on the mapped type, while Delete and the searches run explicit
 * SQL bound from object properties. GetCardList builds its WHERE clause from whichever of Id,
 * CardUserName and PhoneNumber are set.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    /// <summary>
    /// Card user info helper.
    /// </summary>
    public class CardUserInfoHelper : BaseHelper
    {
        /// <summary>
        /// Initializes a new instance of the Dal.CardUserInfoHelper class.
        /// </summary>
        public CardUserInfoHelper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Dal.CardUserInfoHelper
        /// class when given a string that contains the connection string.
        /// </summary>
        /// <param name="connectionString">The connection used to open the database.</param>
        public CardUserInfoHelper(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CardUserInfo> GetList()
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Sorted by UC first, so rows sharing a UC stay together in Id order.
                string strSql2 = "SELECT * FROM carduserinfos order by UC,Id";
                IEnumerable<CardUserInfo> st = conn.Query<CardUserInfo>(strSql2);
                return st;
            }
        }


        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="CardId"></param>
        /// <returns></returns>
        public string GetUserNameByCardId(int CardId) {
            // The subquery finds the user ids tied to the card, and the outer query returns their
            // names. With no linked user the result is null. If more than one name comes back,
            // SingleOrDefault throws.
            String sqlQuery = "select CardUserName from CardUserInfos where Id  in (select  CardUserId FROM cardinfos where CardId =@CardId)";
            using (IDbConnection conn = OpenConnection())
            {
                var st = conn.Query<string>(sqlQuery, new { CardId }).SingleOrDefault();
                return st;
            }
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns>The model.</returns>
        /// <param name="cardUserId">Card user identifier.</param>
        public CardUserInfo GetModel(int cardUserId)
        {

            using (IDbConnection conn = OpenConnection())
            {
                string sqlQuery = "SELECT * FROM carduserinfos WHERE Id=@Id";
                // Returns null when no user has this Id.
                var st = conn.Query<CardUserInfo>(sqlQuery, new { Id = cardUserId }).SingleOrDefault();
                return st;
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public int Insert(CardUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Dapper.Contrib returns the generated id as a long, and it is narrowed to int
                // here.
                return (int)dbConnection.Insert(cardUserInfo);
            }
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public bool Update(CardUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Dapper.Contrib writes all mapped properties to the row found by the key and
                // returns true only when a row changed.
                var updated = dbConnection.Update<CardUserInfo>(cardUserInfo);
                return updated;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cardUserInfo"></param>
        /// <returns></returns>
        public int Delete(CardUserInfo cardUserInfo)
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                String sqlQuery = "DELETE FROM carduserinfos WHERE Id=@Id";
                // Only the Id of cardUserInfo is referenced by the SQL, so its other properties
                // play no part in the match. Returns 0 when no row has that Id.
                var affectedRows = dbConnection.Execute(sqlQuery, cardUserInfo);
                return affectedRows;
            }
        }


        /// <summary>
        /// 删除全部
        /// </summary>
        /// <returns></returns>
        public bool DeleteAll()
        {
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Removes every row of the table mapped to CardUserInfo and returns true when at
                // least one was deleted.
                return dbConnection.DeleteAll<CardUserInfo>();
            }
        }


        /// <summary>
        /// 综合查询
        /// </summary>
        public IEnumerable<CardUserInfo> GetCardList(CardUserInfo cveModel)
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" SELECT * FROM carduserinfos");
                // An Id of 0 means no id filter. CardUserName and PhoneNumber must both be
                // non-null, since their Length is read on either branch.
                if (cveModel.Id != 0)
                {
                    builder.Append(" WHERE carduserinfos.Id = @Id ");
                    // With an Id set, a name or phone only narrows that single row further with
                    // AND.
                    if (cveModel.CardUserName.Length > 0)
                    {
                        builder.Append(" AND carduserinfos.CardUserName like @CardUserName " );
                    }

                    if (cveModel.PhoneNumber.Length > 0)
                    {
                        builder.Append(" AND carduserinfos.PhoneNumber like @PhoneNumber ");
                    }
                }
                else
                {
                    // Without an Id, the first non-empty field among CardUserName and PhoneNumber
                    // opens the WHERE. A phone given after a name is added with AND.
                    if (cveModel.CardUserName.Length > 0)
                    {
                        builder.Append(" WHERE carduserinfos.CardUserName like @CardUserName ");
                        if (cveModel.PhoneNumber.Length > 0)
                        {
                            builder.Append(" AND carduserinfos.PhoneNumber like @PhoneNumber ");
                        }
                    }
                    else
                    {
                        if (cveModel.PhoneNumber.Length > 0)
                        {
                            builder.Append(" WHERE carduserinfos.PhoneNumber like @PhoneNumber ");
                        }
                    }
                }

                // Example: Id 0, CardUserName "%Li%" and PhoneNumber "" give SELECT * FROM
                // carduserinfos WHERE carduserinfos.CardUserName like @CardUserName. LIKE uses the
                // values as given, so a partial match needs the caller to supply % wildcards. With
                // all three unset, every row is returned.
                return conn.Query<CardUserInfo>(builder.ToString(), cveModel);

            }
        }
    }
}
