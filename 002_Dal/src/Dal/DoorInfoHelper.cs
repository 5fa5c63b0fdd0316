/*
 * Reads and writes rows of the doorinfos table for DoorInfo door records. Each method opens its
 * own connection through OpenConnection from BaseHelper and closes it when the call ends. Reads
 * return the full list, a page, a filtered list, one door, or the doors of one controller. Writes
 * use either hand-written SQL or the convention-based Get, Update, Delete and DeleteAll
 * extensions, which take the table name and key from DoorInfo itself. GetListFreeDoorId works
 * differently: it builds its own MySqlConnection from the configured connection string and works
 * out which door Ids below the highest used one are free.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Dapper;
using Dapper.Contrib.Extensions;
using EntityModel;
using EManager;
using System.Collections;
using System.Configuration;
using MySql.Data.MySqlClient;

namespace Dal
{
    public class DoorInfoHelper : BaseHelper
    {
        /// <summary>
        /// 获取所有门
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DoorInfo> GetList()
        {
            // Dapper's Query buffers its results by default, so the rows are read before the using
            // block closes the connection.
            using (IDbConnection conn = OpenConnection())
            {
                return conn.Query<DoorInfo>("SELECT * FROM doorinfos ");
            }
        }

        /// <summary>
        /// 门查询
        /// </summary>
        /// <param name="cveModel"></param>
        /// <returns></returns>
        public IEnumerable<DoorInfo> GetDoorList(DoorInfo cveModel, int PageCount, int CurrentIndex)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT * FROM doorinfos ");
                // Pages are numbered from 1 because the offset is PageCount*(CurrentIndex-1):
                // PageCount 20 and CurrentIndex 3 give LIMIT 40,20, which is rows 41 to 60 in Id
                // order. cveModel is passed as parameters, but the SQL names none of them, so it
                // does not filter anything.
                sql.Append(string.Format(" ORDER BY Id  asc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));
                return conn.Query<DoorInfo>(sql.ToString(), cveModel);
            }
        }
        /// <summary>
        /// Builds the WHERE clause from Id, ControllerId and DoorPlace, checked in that order; the
        /// first one present takes WHERE and the later ones take AND. A zero Id or ControllerId and
        /// an empty DoorPlace each mean no filter, and with none set every door comes back,
        /// unpaged. DoorPlace is read for its Length, so it must not be null. It goes to LIKE
        /// unchanged, so any % wildcards must already be in the value.
        /// </summary>
        public IEnumerable<DoorInfo> GetDoorListForQuery(DoorInfo cveModel)
        {
            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT * FROM doorinfos ");
                if (cveModel.Id != 0)
                {
                    sql.Append(" WHERE doorinfos.Id = @Id ");
                    if (cveModel.ControllerId != 0)
                    {
                        sql.Append(" AND doorinfos.ControllerId = @ControllerId ");
                    }
                    if (cveModel.DoorPlace.Length > 0)
                    {
                        sql.Append(" AND doorinfos.DoorPlace like @DoorPlace ");
                    }
                }
                else
                {
                    if (cveModel.ControllerId != 0)
                    {
                        sql.Append(" WHERE doorinfos.ControllerId = @ControllerId ");
                        if (cveModel.DoorPlace.Length > 0)
                        {
                            sql.Append(" AND doorinfos.DoorPlace like @DoorPlace ");
                        }
                    }
                    else
                    {
                        if (cveModel.DoorPlace.Length > 0)
                        {
                            sql.Append(" WHERE doorinfos.DoorPlace like @DoorPlace ");
                        }
                    }

                }
                return conn.Query<DoorInfo>(sql.ToString(), cveModel);
            }
        }

        /// <summary>
        /// 根据cid获取DoorInfo列表
        /// </summary>
        /// <param name="dinfo"></param>
        /// <returns></returns>
        public IEnumerable<DoorInfo> GetListByCid(DoorInfo dinfo)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Returns every door of one controller; GetModelByCid runs the same query.
                string sql = "SELECT * FROM doorinfos where ControllerId = @ControllerId";
                return conn.Query<DoorInfo>(sql, new { ControllerId = dinfo.ControllerId });
            }
        }

        /// <summary>
        /// 获取未分配门ID
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Int64> GetListFreeDoorId()
        {
            // Returns, in ascending order, the door Ids from 1 up to the highest Id in doorinfos
            // that no row uses. Ids above the highest one are not included, and 0 is never
            // returned.
            MySqlCommand insc = new MySqlCommand();
            List<Int64> lDoor = new List<Int64>();
            MySqlDataReader readObj = null;
            try
            {
                // The configured "mysqlConn" connection string is passed through DES.Decode before
                // it is used.
                string constr = DES.Decode(ConfigurationManager.ConnectionStrings["mysqlConn"].ConnectionString);
                MySqlConnection conn = new MySqlConnection(constr); //创建连接Connection对象实例 
                conn.Open();//开启连接 

                if (conn.State == ConnectionState.Open)
                {
                    insc.Connection = conn;
                    insc.CommandText = "select Id from acs.doorinfos";
                    insc.CommandType = CommandType.Text;
                }

                // ExecuteScalar yields the Id of the first row, or null when the table is empty,
                // in which case the empty list is returned. The query runs twice here and a third
                // time for the reader.
                if (insc.ExecuteScalar() == null || Convert.IsDBNull(insc.ExecuteScalar()))
                {
                    //如果没有一条记录满足
                    return lDoor;
                }

                List<Int64> assignDoor = new List<Int64>();
                readObj = insc.ExecuteReader();
                while (readObj.Read())
                {
                    if (readObj.HasRows)//如果有门信息
                    {
                        assignDoor.Add(readObj.GetInt64(0));
                    }
                }

                Int64[] array1 = new Int64[assignDoor.Count];
                for (int i = 0; i < array1.Length; i++)
                {
                    array1[i] = assignDoor[i];
                }

                // This is a flag array indexed by door Id. With Ids {1, 2, 5} the highest is 5, so
                // the array has 6 slots, and slots 1, 2 and 5 are set to 1.
                Int64[] array = new Int64[assignDoor.Max() + 1];
                for (int m = 0; m < array1.Length; m++)
                {
                    array[array1[m]] = 1;
                }

                // Starting at 1 skips slot 0. In the example, slots 3 and 4 are unset, so the
                // result is [3, 4].
                for (int m = 1; m < array.Length; m++)
                {
                    if (array[m] != 1)
                    {
                        lDoor.Add(m);
                    }
                }


            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The reader is closed before the connection it reads from. The connection is
                // closed even when a query throws, because the catch only rethrows.
                if (readObj != null)
                {
                    readObj.Close();
                }
                insc.Connection?.Close();
                insc.Dispose();
            }
            return lDoor;//返回可分配空间点值列表
        }




        /// <summary>
        /// 获取单个门信息
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public DoorInfo GetModel(DoorInfo door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Looks up the row by door.Id alone through the convention-based Get, and returns
                // null when no row has that key.
                return conn.Get<DoorInfo>(door.Id);
            }
        }

        /// <summary>
        /// 根据cid获取单个门列表信息
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public IEnumerable<DoorInfo> GetModelByCid(DoorInfo door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                return conn.Query<DoorInfo>("SELECT * FROM doorinfos where ControllerId =@ControllerId ", new { @ControllerId = door.ControllerId });
            }
        }
        /// <summary>
        /// 插入门
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public int Insert(object door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Id is in the column list, so the new row takes the Id the caller supplies. door
                // can be any object whose property names match the parameter names.
                return conn.Execute("INSERT INTO doorinfos(Id,ControllerId,DoorId,DoorPlace,MagnetType,DR_TimeGroupId,DelayTime,AlarmTimeout,ThreateningCode,ReaderPlace,DoorGroupId,InOrOut) VALUES(@Id,@ControllerId,@DoorId,@DoorPlace,@MagnetType,@DR_TimeGroupId,@DelayTime,@AlarmTimeout,@ThreateningCode,@ReaderPlace,@DoorGroupId,@InOrOut)", door);
            }
        }



        /// <summary>
        /// 修改门 by DoorId
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public int UpdateDoorPlaceByID(object door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Matches on DoorId, not on the Id key, and changes only DoorPlace. Every row with
                // that DoorId is updated, and the number of affected rows is returned.
                return conn.Execute("UPDATE doorinfos SET DoorPlace=@DoorPlace  WHERE DoorId=@DoorId", door);
            }
        }

        /// <summary>
        /// 修改门 by ID
        /// </summary>
        /// <param name="door"></param>
        /// <returns></returns>
        public bool Update(DoorInfo door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Writes all writable non-key properties of door to the row whose key matches, and
                // returns true when at least one row changed.
                return conn.Update<DoorInfo>(door);
            }
        }
        /// <summary>
        /// 删除门
        /// </summary>
        /// <param name="door"></param>
        public int DeleteByControllerId(DoorInfo door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Removes every door of the controller and returns the number of rows deleted.
                string str = "Delete from doorinfos  WHERE ControllerId=@ControllerId";
                return conn.Execute(str, door);
            }
        }

        /// <summary>
        /// 删除门
        /// </summary>
        /// <param name="door"></param>
        public bool Delete(DoorInfo door)
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Deletes the row whose key matches door's key, returning true when a row was
                // removed.
                return conn.Delete<DoorInfo>(door);
            }
        }

        public void DeleteAll()
        {
            using (IDbConnection conn = OpenConnection())
            {
                // Removes every row of DoorInfo's table; the bool that DeleteAll returns is
                // discarded.
                conn.DeleteAll<DoorInfo>();
            }
        }
    }
}
