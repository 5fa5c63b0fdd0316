/*
 * Reads and writes controller rows in the controllerinfos table and removes the doorinfos rows
 * that point at a controller when it is deleted. Each method opens and disposes its own connection
 * from BaseHelper, so no state is held between calls. Reads use plain Dapper queries or
 * Dapper.Contrib's Get. The two update methods split the fields: one covers naming and serial
 * settings, the other covers network identity. Deletes of one controller or of a list also clear
 * the matching doorinfos rows under a transaction.
 */
using EntityModel;
using System;
using System.Collections.Generic;
using Dapper;
using Dapper.Contrib.Extensions;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;

namespace Dal
{
    public class ControllerInfoHelper : BaseHelper
    {

        public IEnumerable<ControllerInfo> GetList(string orderby)
        {
            using (var conn = OpenConnection())
            {
                // The orderby string is appended verbatim after the table name, so the caller
                // passes a full clause such as " ORDER BY Id" or an empty string.
                string sql = " SELECT * FROM controllerinfos  " + orderby;
                return conn.Query<ControllerInfo>(sql);
            }
        }

        /// <summary>
        /// 查询控制器总数
        /// </summary>
        /// <returns></returns>
        public long GetControllerInfoAllCount()
        {
            using (var conn = OpenConnection())
            {
                // This counts all controllers with no filter, which matches the unfiltered paging
                // in GetControllerInfoList.
                return conn.Query<long>(" SELECT count(*) FROM controllerinfos ").SingleOrDefault();
            }
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ControllerInfo> GetControllerInfoList(ControllerInfo cveModel, int PageCount, int CurrentIndex)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();
                QuerySQL.Append(" SELECT * FROM controllerinfos ");
                // Rows are ordered by Id and the page number is 1-based: PageCount 15 and
                // CurrentIndex 2 give LIMIT 15,15.
                QuerySQL.Append(string.Format(" ORDER BY Id  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<ControllerInfo>(QuerySQL.ToString(), cveModel);
            }
        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        /// <param name="cveModel"></param>
        /// <returns></returns>
        public IEnumerable<ControllerInfo> GetControllerInfoQuery(ControllerInfo cveModel)
        {
            using (var conn = OpenConnection())
            {
                StringBuilder QuerySQL = new StringBuilder();

                QuerySQL.Append(" SELECT * FROM controllerinfos ");
                // The first non-empty field among ControllerName, ControllerTypes and IPAddress
                // opens the WHERE clause, and each later non-empty field adds an AND, so exactly
                // one WHERE is ever written. All three strings must be non-null, because Length is
                // read on each.
                if (cveModel.ControllerName.Length > 0)
                {
                    QuerySQL.Append(" WHERE controllerinfos.ControllerName like @ControllerName ");
                    if (cveModel.ControllerTypes.Length > 0)
                    {
                        QuerySQL.Append(" AND controllerinfos.ControllerTypes like @ControllerTypes ");
                    }
                    if (cveModel.IPAddress.Length > 0)
                    {
                        QuerySQL.Append(" AND controllerinfos.IPAddress  like @IPAddress ");
                    }
                }
                else
                {
                    if (cveModel.ControllerTypes.Length > 0)
                    {
                        QuerySQL.Append(" WHERE controllerinfos.ControllerTypes like @ControllerTypes ");
                        if (cveModel.IPAddress.Length > 0)
                        {
                            QuerySQL.Append(" AND controllerinfos.IPAddress like @IPAddress ");
                        }
                    }
                    else
                    {
                        if (cveModel.IPAddress.Length > 0)
                        {
                            QuerySQL.Append(" WHERE controllerinfos.IPAddress like @IPAddress ");
                        }
                    }
                }

                // The LIKE values come from the model unchanged. A partial match only happens if
                // the caller includes % or _ wildcards; with all three fields empty, every
                // controller is returned.
                return conn.Query<ControllerInfo>(QuerySQL.ToString(), cveModel);
            }
        }


        public ControllerInfo GetModel(int id)
        {
            using (var conn = OpenConnection())
            {
                // Dapper.Contrib's Get looks up the row by its key property and returns null when
                // no row has that id.
                return conn.Get<ControllerInfo>(id);
            }
        }
        public List<ControllerInfo> GetIPAddress(string condition)
        {
            using (var conn = OpenConnection())
            {
                // Here condition is a comma-separated list of doorinfos Id values matched by
                // FIND_IN_SET. DISTINCT collapses doors that share a controller, so the door Ids
                // "3,7" on one controller yield a single IPAddress/COMX/RS485Address row.
                IEnumerable<ControllerInfo> result = conn.Query<ControllerInfo>(@"SELECT DISTINCT IPAddress,  COMX,  RS485Address FROM(SELECT  dis.Id, dis.DoorId, ctrls.IPAddress,ctrls.COMX,ctrls.RS485Address FROM controllerinfos ctrls INNER JOIN doorinfos dis ON ctrls.Id = dis.ControllerId) doortocontroller WHERE FIND_IN_SET(doortocontroller.Id, @condition)", new { condition = condition });


                return result.ToList();
            }
        }


        /// <summary>
        /// 添加控制器
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public int Insert(Object controller)
        {
            using (var conn = OpenConnection())
            {
                // The controller argument can be any object whose properties supply the nine named
                // parameters. The result is the number of rows inserted.
                return conn.Execute("INSERT INTO controllerinfos(SN, IPAddress, Gateway, SubnetMask, MACAddress,COMX,RS485Address,BaudRate,ControllerTypes) VALUES(@SN, @IPAddress, @Gateway, @SubnetMask, @MACAddress,@COMX,@RS485Address,@BaudRate,@ControllerTypes)", controller);
            }
        }

        /// <summary>
        /// 修改名字
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public int Update(ControllerInfo controller)
        {
            using (var conn = OpenConnection())
            {
                // Updates the name, place, type and serial-port settings by Id. The network fields
                // are left to UpdateController.
                return conn.Execute("UPDATE controllerinfos SET ControllerPlace=@ControllerPlace, ControllerName=@ControllerName,ControllerTypes=@ControllerTypes ,COMX=@COMX,RS485Address=@RS485Address,BaudRate=@BaudRate WHERE Id=@Id", controller);
            }
        }

        /// <summary>
        ///更新控制器
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public int UpdateController(ControllerInfo controller)
        {
            using (var conn = OpenConnection())
            {
                // Updates only the IP address, gateway, MAC address and serial number of the row
                // matching Id.
                return conn.Execute("UPDATE controllerinfos SET  IPAddress=@IPAddress,Gateway=@Gateway,MACAddress=@MACAddress,SN=@SN WHERE Id=@Id", controller);
            }
        }

        /// <summary>
        /// 删除单个
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public bool Delete(ControllerInfo controller)
        {
            using (var conn = OpenConnection())
            {
                IDbTransaction tran = conn.BeginTransaction();
                // The returned flag reflects only the controller row. The door rows for that
                // controller are deleted afterwards whatever the flag is.
                bool flag = conn.Delete(controller);
                // This removes every door whose ControllerId matches the deleted controller, so no
                // door row is left pointing at it.
                conn.Execute(@"DELETE FROM doorinfos WHERE
                    ControllerId=@ControllerId", new { ControllerId = controller.Id }, tran);
                tran.Commit();
                return flag;
            }
        }

        public int DeleteMutil(Object Id)
        {
            using (var conn = OpenConnection())
            {
                IDbTransaction tran = conn.BeginTransaction();
                // The parameter object's Id member feeds both statements. The returned count
                // covers the controllerinfos rows only, not the doors.
                int result = conn.Execute(@"DELETE FROM controllerinfos WHERE
                    Id in (@Id)", Id, tran);

                // Uses the same Id values as the controller delete, inside the same transaction,
                // which is committed once both statements have run.
                conn.Execute(@"DELETE FROM doorinfos WHERE
                    ControllerId in (@Id)", Id, tran);
                tran.Commit();
                return result;
            }
        }

        /// <summary>
        /// 删除所有
        /// </summary>
        /// <returns></returns>
        public bool DeleteAll()
        {
            using (var conn = OpenConnection())
            {
                // Dapper.Contrib's DeleteAll clears the whole controllerinfos table. Unlike Delete
                // and DeleteMutil, it leaves doorinfos untouched.
                return conn.DeleteAll<ControllerInfo>();
            }
        }
    }
}
