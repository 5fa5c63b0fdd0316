/*
 * Stores and reads operation log entries: who did what to which object, when, from which computer
 * and with what result. Each method opens a connection through OpenConnection from BaseHelper for
 * a single statement. Reads offer a total count, a newest-first page, the full list, the distinct
 * operation objects, and paged searches by user name, object and time range. The searches return
 * rows by ascending Id, while the plain page orders by OperationTime descending.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EntityModel;
using Dapper;
using System.Data;


namespace Dal
{
    public class OperationlogHelper : BaseHelper
    {

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="OL"></param>
        /// <returns></returns>
        public int Insert(Operationlog OL)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Id is not among the columns, so the database supplies it; the method returns the
                // number of rows inserted.
                string sql = "INSERT INTO operationlogs  (UserName,OperationTime,OperationObject,OperationMethod,OpeartionComputer,OperationResult) VALUES(@UserName,@OperationTime,@OperationObject,@OperationMethod,@OpeartionComputer,@OperationResult)";
                return conn.Execute(sql, OL);
            }
        }




        /// <summary>
        /// 删除所有
        /// </summary>
        public int DeleteAll()
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Empties the log and returns how many rows were removed.
                string sql = "Delete from operationlogs";
                return conn.Execute(sql);
            }
        }

        /// <summary>
        /// 获取操作日志个数
        /// </summary>
        /// <returns></returns>
        public long GetOperationlogAllCount()
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT count(*) FROM  OperationLogs ");
                // count(*) returns exactly one row, so SingleOrDefault yields the count, which is
                // 0 for an empty table.
                return conn.Query<long>(sql.ToString()).SingleOrDefault();
            }
        }

        /// <summary>
        /// 直接获取所有操作日志
        /// </summary>
        /// <param name="cveModel"></param>
        /// <param name="PageCount"></param>
        /// <param name="CurrentIndex"></param>
        /// <returns></returns>
        public IEnumerable<Operationlog> GetOperationLogList(Operationlog cveModel, int PageCount, int CurrentIndex)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" select * from OperationLogs ");
                // Pages are numbered from 1: PageCount 50 and CurrentIndex 2 give LIMIT 50,50,
                // which is the 51st to 100th newest entries. cveModel is passed, but the SQL names
                // no parameter.
                sql.Append(string.Format(" ORDER BY OperationTime  desc  LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<Operationlog>(sql.ToString(), cveModel);
            }
        }

        public IEnumerable<Operationlog> GetOperationLogListAll()
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" select * from OperationLogs ");
                sql.Append(" ORDER BY OperationTime  desc ");
                return conn.Query<Operationlog>(sql.ToString());
            }
        }


        /// <summary>
        /// 获取操作对象
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Operationlog> GetOperationObject()
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                // Only OperationObject is selected, so each returned Operationlog has that
                // property set and the others left at their defaults.
                sql.Append(" SELECT distinct OperationObject FROM acs.operationlogs order by OperationObject; ");
                return conn.Query<Operationlog>(sql.ToString(), null);
            }
        }
        /// <summary>
        /// 日志查询
        /// </summary>
        /// <param name="cveModel"></param>
        /// <returns></returns>
        public IEnumerable<Operationlog> CheckOperationlogList(Operationlog cveModel, int PageCount, int CurrentIndex)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" select * from OperationLogs ");
                
                // The OperationObject filter is nested under the UserName check, so it applies
                // only when UserName is also given; with UserName null, no filter is added at all.
                // Both values go to LIKE unchanged, so any wildcards must already be in them.
                if (cveModel.UserName != null)
                {
                    sql.Append(" WHERE OperationLogs.UserName like @UserName ");
                    if (cveModel.OperationObject != null)
                    {
                        sql.Append(" AND OperationLogs.OperationObject like @OperationObject ");
                    }

                }
                // Uses the same 1-based paging as GetOperationLogList, but orders by Id ascending.
                sql.Append(string.Format(" ORDER BY Id  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<Operationlog>(sql.ToString(), cveModel);
            }
        }


        public IEnumerable<Operationlog> CheckOperationlogList2(Operationlog cveModel, int PageCount, int CurrentIndex)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" select * from OperationLogs ");

                // Filters by object alone, whatever UserName holds.
                if (cveModel.OperationObject != null)
                {
                    sql.Append(" WHERE OperationLogs.OperationObject like @OperationObject ");
                }
                sql.Append(string.Format(" ORDER BY Id  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<Operationlog>(sql.ToString(), cveModel);
            }
        }
        /// <summary>
        /// 日志查询
        /// </summary>
        /// <param name="cveModel"></param>
        /// <returns></returns>
        public IEnumerable<Operationlog> CheckOperationlogListAddTime(Operationlog cveModel, int PageCount, int CurrentIndex, string OpenTimeStart, string OpenTimeEnd)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                // Starts from cveModel's properties and adds the two time bounds, so one parameter
                // object carries both the entity filters and the range.
                DynamicParameters parameters = new DynamicParameters(cveModel);
                parameters.Add("OpenTimeStart", OpenTimeStart);
                parameters.Add("OpenTimeEnd", OpenTimeEnd);

                sql.Append(" select * from OperationLogs ");
                // The time range is always applied, and BETWEEN includes both ends. The bounds are
                // sent as strings for MySQL to compare with OperationTime. A null bound makes the
                // comparison null, so no rows match.
                sql.Append("  WHERE OperationTime BETWEEN @OpenTimeStart AND @OpenTimeEnd ");
                // As in CheckOperationlogList, OperationObject narrows the result only when
                // UserName is set.
                if (cveModel.UserName != null)
                {
                    sql.Append(" AND OperationLogs.UserName like @UserName ");
                    if (cveModel.OperationObject != null)
                    {
                        sql.Append(" AND OperationLogs.OperationObject like @OperationObject ");
                    }

                }
                sql.Append(string.Format(" ORDER BY Id  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<Operationlog>(sql.ToString(), parameters);
            }
        }
    }
}
