/*
 * Manages card rows in the MySQL cardinfos table: listing, fetching by CardId, inserting, full or
 * status-only updates, and deleting. Each method uses a fresh connection from
 * BaseHelper.OpenConnection and disposes it before returning. Update and UpdateDoorType work
 * together. When a full update fails, Update widens the DoorId column with UpdateDoorType and
 * calls itself once with widening turned off. The schema change is therefore attempted at most
 * once per call, and a repeated failure is thrown to the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class CardInfoHelper : BaseHelper
    {
        public CardInfoHelper()
        {
        }

        /// <summary>
        /// 更换门权限类型
        /// </summary>
        /// <returns></returns>
        public int UpdateDoorType() {
            using (IDbConnection conn = OpenConnection())
            {
                // Changes the column type in the table of the acs schema rather than any row data.
                string strSql2 = "alter table acs.cardinfos modify column DoorId Text;";
                return conn.Execute(strSql2);
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<CardInfo> GetList()
        {
           
            using (IDbConnection conn = OpenConnection())
            {
                // Rows come back in ascending CardId order.
                string strSql2 = "SELECT * FROM cardinfos ORDER BY CardId";
                IEnumerable<CardInfo> st = conn.Query<CardInfo>(strSql2);
                return st;
            }
        }


        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public CardInfo GetModel(int cardId)
        {
         
            using (IDbConnection conn = OpenConnection())
            {
                string strSql2 = "SELECT * FROM cardinfos WHERE CardId = @cardid";
                // Returns null when no card has the id and throws when more than one row matches.
                var st = conn.Query<CardInfo>(strSql2, new { cardid = cardId }).SingleOrDefault();
                return st;
            }
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public int Insert(CardInfo icCardInfo)
        {
          
            using (IDbConnection dbConnection = OpenConnection())
            {
                // The generated id comes back from Dapper.Contrib as a long and is narrowed to
                // int.
                return (int)dbConnection.Insert(icCardInfo);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public int Update(CardInfo icCardInfo, bool widenDoorId = true)
        {
            // Holds the affected row count from whichever attempt succeeds, either the first
            // statement or the retried call.
            int result = 0;
            try
            {
                using (IDbConnection dbConnection = OpenConnection())
                {
                    // Writes every listed column and uses CardId only to select the row. Any
                    // property left at its default on icCardInfo overwrites the stored value with
                    // that default.
                    String sqlQuery = "UPDATE cardinfos SET CardTypeId=@CardTypeId,CardStatus=@CardStatus, TimeGroupId=@TimeGroupId, ValidTime=@ValidTime, ReleaseTime=@ReleaseTime, CardUserId=@CardUserId, DoorId=@DoorId, CardGroupId=@CardGroupId WHERE CardId=@CardId";
                    result = dbConnection.Execute(sqlQuery, icCardInfo);
                }

            }
            catch (Exception) when (widenDoorId)
            {
                // DoorId may be too long for its column: it is widened to Text and the update
                // tried once more, and a second failure reaches the caller.
                UpdateDoorType();
                // Trace: Update(card) throws, the filter sees widenDoorId true, DoorId is widened,
                // and Update(card, false) runs. Its row count becomes result, and if it throws,
                // its filter is false.
                result = Update(icCardInfo, false);
            }
            return result;
        }

        /// <summary>
        /// 修改在线挂失
        /// </summary>
        /// <returns></returns>
        public int UpdateCardStatus(CardInfo icCardInfo)
        {
           
            using (IDbConnection dbConnection = OpenConnection())
            {
                // Touches only CardStatus, so every other column keeps its stored value.
                String sqlQuery = "UPDATE cardinfos SET CardStatus=@CardStatus  WHERE CardId=@CardId";
                int result = dbConnection.Execute(sqlQuery, icCardInfo);
                return result;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete(CardInfo icCardInfo)
        {
         
            using (IDbConnection dbConnection = OpenConnection())
            {
                String sqlQuery = "DELETE FROM cardinfos WHERE cardid=@CardId";
                // Returns 0 when no card has the given CardId.
                int result = dbConnection.Execute(sqlQuery, icCardInfo);
                return result;
            }
        }

    }
}
