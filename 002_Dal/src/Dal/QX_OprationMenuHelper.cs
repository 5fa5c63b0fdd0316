/*
 * Reads operation menu rows in several shapes: root rows, the children of a given parent, and the
 * whole table either unfiltered or ordered by PId. Each call opens its own connection. Dapper
 * buffers results by default, so the returned sequence stays readable after the connection is
 * disposed.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class QX_OprationMenuHelper : BaseHelper
    {
        public IEnumerable<QX_OprationMenu> GetList()
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Selects the rows whose ID equals their PId, meaning items recorded as their own
                // parent.
                string strsql = "SELECT * FROM QX_OprationMenu where ID=PId order by Pid";
                var list = connection.Query<QX_OprationMenu>(strsql);
                return list;
            }
        }

        public IEnumerable<QX_OprationMenu> GetListWithoutWhere()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_OprationMenu ";
                var list = connection.Query<QX_OprationMenu>(strsql);
                return list;
            }
        }
        public IEnumerable<QX_OprationMenu> GetListByPId(QX_OprationMenu OP)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Id <> @Id keeps a root out of its own child list. For an OP with Id 3 and PId 3,
                // this returns the rows with PId 3 except Id 3.
                string strsql = "SELECT * FROM QX_OprationMenu where PId=@PId and Id <> @Id order by Pid";
                var list = connection.Query<QX_OprationMenu>(strsql, OP);
                return list;
            }
        }

        public IEnumerable<QX_OprationMenu> GetListOrderByPid()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM QX_OprationMenu order by Pid";
                var list = connection.Query<QX_OprationMenu>(strsql);
                return list;
            }
        }
    }
}
