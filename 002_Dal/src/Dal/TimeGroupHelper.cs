/*
 * Keeps time-group rows in the timegroups table, each with a start time, an end time and one
 * column per weekday. Lookup and delete use GroupId in explicit SQL. Update and DeleteAll rely on
 * Dapper.Contrib's mapping of the TimeGroup entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using EntityModel;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class TimeGroupHelper : BaseHelper
    {
        public IEnumerable<TimeGroup> GetList()
        {
            using (IDbConnection connection = OpenConnection())
            {
                string strsql = "SELECT * FROM timegroups";
                var list = connection.Query<TimeGroup>(strsql);
                return list;
            }
        }

        public TimeGroup GetModel(TimeGroup timeGroup)
        {
            using (IDbConnection connection = OpenConnection())
            {
                // Returns the first row with the given GroupId, or null if there is none.
                return connection.QueryFirstOrDefault<TimeGroup>("SELECT * FROM timegroups WHERE GroupId=@GroupId", timeGroup);
            }
        }

        /// <summary>
        /// Accepts any object whose properties match the parameter names, such as a TimeGroup or an
        /// anonymous object. A sequence of such objects makes Dapper run the INSERT once per
        /// element.
        /// </summary>
        public int Insert(object timeGroup)
        {
            string strsql = "INSERT INTO timegroups(GroupId, GroupName, StartTime, EndTime, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday) VALUES(@GroupId, @GroupName, @StartTime, @EndTime, @Monday, @Tuesday, @Wednesday, @Thursday, @Friday, @Saturday, @Sunday)";
            using (IDbConnection connection = OpenConnection())
            {
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    connection.Execute(strsql, timeGroup);

                    try
                    {
                        transaction.Commit();
                        return 0;
                    }
                    catch (Exception)
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        public bool Update(TimeGroup timeGroup)
        {
            using (IDbConnection connection = OpenConnection())
            {
                return connection.Update(timeGroup);
            }
        }

        public bool Delete(TimeGroup timeGroup)
        {
            string strsql = "DELETE FROM timegroups WHERE GroupId=@GroupId";
            using (IDbConnection connection = OpenConnection())
            {
                // Returns true when at least one row had the GroupId. Every row sharing that
                // GroupId is removed.
                return connection.Execute(strsql, timeGroup) > 0;
            }
        }

        public void DeleteAll()
        {
            using (IDbConnection connection = OpenConnection())
            {
                connection.DeleteAll<TimeGroup>();
            }
        }
    }
}
