/*
 * Reads door-access events from MySQL through Dapper. Each accessevents row is left-joined to
 * cardinfos and then carduserinfos, so results carry the card holder's name next to the card,
 * door, direction and event type. Every method opens its own connection through
 * BaseHelper.OpenConnection, builds its SQL in a StringBuilder, runs one query and disposes the
 * connection, so calls share no state. Paged methods take a page size and a 1-based page number
 * and turn them into a MySQL LIMIT offset,count. Filters are added only when the model's fields
 * hold values other than their "no filter" defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EntityModel;
using Dapper;
using Dapper.Contrib.Extensions;
using MySql.Data.MySqlClient;
namespace Dal
{
    /// <summary>
    /// Relies on BaseHelper.OpenConnection for the MySQL connection used by every query here.
    /// </summary>
    public class AccessEventExHelper : BaseHelper
    {
        public AccessEventExHelper()
        {

        }
       
        //查询刷卡记录
        public IEnumerable<AccessEventEx> GetAccessModel(AccessEventEx cveModel)
        {
            // Dapper's Query buffers by default, so the returned sequence is fully read before the
            // using block closes the connection.
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append("   SELECT accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                // Left joins keep events whose card has no cardinfos row or no linked user;
                // CardUserName then comes back null.
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // An EventId of 0 means no filter, and every event is returned. Any other value is
                // written into the SQL text as a number.
                if (cveModel.EventId != 0)
                {
                    QuerySQL.Append(" WHERE accessevents.EventId =" + cveModel.EventId + " ");
                }                         
                return conn.Query<AccessEventEx>(QuerySQL.ToString());
            }
        }


        /// <summary>
        /// 查询事件总数
        /// </summary>
        /// <returns></returns>
        public long GetEventAllCount()
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append(" SELECT   count(*) ");
                QuerySQL.Append(" FROM      (accessevents left JOIN ");
                QuerySQL.Append(" carduserinfos ON accessevents.CardId = carduserinfos.Id) ");                 
                // Counts every row of accessevents left-joined to carduserinfos on CardId = Id,
                // with no filter. The total therefore ignores the EventId, CardId, EventTypeId and
                // time filters that the list methods apply.
                return conn.Query<long>(QuerySQL.ToString()).SingleOrDefault();
            }
        }

        //分页查询
        public IEnumerable<AccessEventEx> GetEventList(AccessEventEx cveModel, int PageCount, int CurrentIndex)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append("  SELECT accessevents.Id,accessevents.EventId, accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                if (cveModel.EventId != 0)
                {
                    QuerySQL.Append(" WHERE accessevents.EventId =" + cveModel.EventId + " ");
                }
                // Turns the 1-based page number into a row offset. For example, PageCount 20 and
                // CurrentIndex 3 give LIMIT 40,20, which is rows 41 to 60 in CardId order.
                QuerySQL.Append(string.Format(" ORDER BY  CardId  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<AccessEventEx>(QuerySQL.ToString(), cveModel);
            }
        }
        //查询所有
        public IEnumerable<AccessEventEx> GetEventListAll()
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                // Unlike the filtered queries, this select also returns accessevents.Id and
                // EventId.
                QuerySQL.Append("   SELECT accessevents.Id,accessevents.EventId,accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // No LIMIT is applied, so every joined event row is returned in one result.
                QuerySQL.Append(" ORDER BY  CardId  ");
                return conn.Query<AccessEventEx>(QuerySQL.ToString());
            }
        }

        //查询卡号或事件类型
        public IEnumerable<AccessEventEx> CheckEventList(AccessEventEx cveModel, int PageCount, int CurrentIndex)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append("   SELECT accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // A negative CardId turns off the card filter. Any value of 0 or more is matched
                // through the @CardId parameter, taken from the model.
                if (cveModel.CardId >= 0)
                {
                    QuerySQL.Append(" WHERE accessevents.CardId = @CardId ");
                    // The event type filter only applies inside the card branch. With CardId -1
                    // and EventTypeId 5, no WHERE is added and all events are paged;
                    // CheckEventList2 is the variant that filters on type alone.
                    if (cveModel.EventTypeId != 0)
                    {
                        QuerySQL.Append(" AND accessevents.EventTypeId = @EventTypeId ");
                    }
                }
                QuerySQL.Append(string.Format(" ORDER BY  CardId  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<AccessEventEx>(QuerySQL.ToString(), cveModel);
            }
        }
        //通过时间查询卡号或事件类型
        public IEnumerable<AccessEventEx> CheckEventListAddTime(AccessEventEx cveModel, int PageCount, int CurrentIndex,String OpenTimeStart, String OpenTimeEnd)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                // Seeding DynamicParameters with the model lets @CardId and @EventTypeId resolve
                // from its properties, while the time bounds and paging values are added by name.
                DynamicParameters parameters = new DynamicParameters(cveModel);
                parameters.Add("OpenTimeStart", OpenTimeStart);
                parameters.Add("OpenTimeEnd", OpenTimeEnd);
                QuerySQL.Append("   SELECT accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // BETWEEN is inclusive at both ends. The bounds are passed as strings, which MySQL
                // compares against OpenTime, so the caller must format them in a form MySQL can
                // read as a date and time.
                QuerySQL.Append("  WHERE OpenTime BETWEEN @OpenTimeStart AND @OpenTimeEnd ");
                // This uses the same rules as CheckEventList: a negative CardId skips both the
                // card and the type filters, and EventTypeId 0 skips only the type filter.
                if (cveModel.CardId >= 0)
                {
                    QuerySQL.Append(" AND accessevents.CardId = @CardId ");
                    if (cveModel.EventTypeId != 0)
                    {
                        QuerySQL.Append(" AND accessevents.EventTypeId = @EventTypeId ");
                    }
                }
                // Here the offset is bound as a parameter rather than formatted into the text.
                // CurrentIndex 1 with PageCount 10 gives PageStart 0, which is the first ten rows.
                parameters.Add("PageStart", PageCount * (CurrentIndex - 1));
                parameters.Add("PageCount", PageCount);
                QuerySQL.Append(" ORDER BY  CardId  asc LIMIT @PageStart,@PageCount ");
                return conn.Query<AccessEventEx>(QuerySQL.ToString(), parameters);
            }
        }
        //查询事件类型
        public IEnumerable<AccessEventEx> CheckEventList2(AccessEventEx cveModel, int PageCount, int CurrentIndex)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append("   SELECT accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // An EventTypeId of 0 returns all event types; the card number is not filtered
                // here.
                if (cveModel.EventTypeId != 0)
                {
                    QuerySQL.Append(" WHERE accessevents.EventTypeId = @EventTypeId ");
                }
                DynamicParameters parameters = new DynamicParameters(cveModel);
                parameters.Add("PageStart", PageCount * (CurrentIndex - 1));
                parameters.Add("PageCount", PageCount);
                QuerySQL.Append(" ORDER BY  CardId  asc LIMIT @PageStart,@PageCount ");
                return conn.Query<AccessEventEx>(QuerySQL.ToString(), parameters);
            }
        }
        //通过时间查询事件类型
        public IEnumerable<AccessEventEx> CheckEventListAddTime2(AccessEventEx cveModel, int PageCount, int CurrentIndex, String OpenTimeStart, String OpenTimeEnd)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                DynamicParameters parameters = new DynamicParameters(cveModel);
                parameters.Add("OpenTimeStart", OpenTimeStart);
                parameters.Add("OpenTimeEnd", OpenTimeEnd);
                QuerySQL.Append("   SELECT accessevents.CardId,carduserinfos.CardUserName,accessevents.OpenTime,accessevents.DoorId,accessevents.InOrOutTypeId, ");
                QuerySQL.Append("  accessevents.EventTypeId FROM accessevents  left join  cardinfos  on accessevents.CardId = cardinfos.CardId  ");
                QuerySQL.Append("  left join carduserinfos on cardinfos.CardUserId = carduserinfos.Id ");
                // The time range is always required. The optional type filter is joined with AND
                // because the WHERE clause already exists.
                QuerySQL.Append("  WHERE OpenTime BETWEEN @OpenTimeStart AND @OpenTimeEnd ");
                if (cveModel.EventTypeId != 0)
                {
                    QuerySQL.Append(" AND accessevents.EventTypeId = @EventTypeId ");
                }
                parameters.Add("PageStart", PageCount * (CurrentIndex - 1));
                parameters.Add("PageCount", PageCount);
                QuerySQL.Append(" ORDER BY  CardId  asc LIMIT @PageStart,@PageCount ");
                return conn.Query<AccessEventEx>(QuerySQL.ToString(), parameters);
            }
        }
    }
}
