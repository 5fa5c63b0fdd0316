/*
 * Builds card listings for display by joining cardinfos with card types, time groups, card users
 * and doors through LEFT JOINs. Every card appears even when a linked row is missing, and the
 * joined columns then come back null. All queries share the same FROM clause and differ only in
 * the filter and paging applied. GetCardAllCount counts the joined rows so callers can size the
 * pages that GetCardList fetches with LIMIT. The other three methods return whole lists, filtered
 * on some of CardId, CardUserName and user Id or unfiltered. Each method uses its own connection
 * from BaseHelper.OpenConnection, disposed before returning.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using EntityModel;
using Dapper;
using Dapper.Contrib.Extensions;

namespace Dal
{
    public class CardViewExHelper : BaseHelper
    {
        public CardViewExHelper()
        {
        }


        /// <summary>
        /// 统计
        /// </summary>
        public long GetCardAllCount()
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                // Counts rows after the joins. A card whose join key matches several rows in a
                // joined table is counted once per match, so the total equals the card count only
                // when the join keys are unique.
                builder.Append(" SELECT   count(*) ");
                builder.Append(" FROM      (((cardinfos left JOIN ");
                builder.Append(" cardtypes ON cardinfos.CardTypeId = cardtypes.TypeId) left JOIN ");
                builder.Append(" timegroups ON cardinfos.TimeGroupId = timegroups.GroupId) left JOIN ");
                builder.Append(" carduserinfos ON cardinfos.CardUserId = carduserinfos.Id) left JOIN ");
                builder.Append(" doorinfos ON cardinfos.DoorId = doorinfos.Id ");
                return conn.Query<long>(builder.ToString()).SingleOrDefault();

            }
        }

        /// <summary>
        /// 综合查询
        /// </summary>
        public IEnumerable<CardViewEx> GetCardList(CardViewEx cveModel,int PageCount, int CurrentIndex)
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                // The selected column names are what Dapper matches to CardViewEx properties.
                // carduserinfos.Id fills Id with the user's key, while CardId carries the card's.
                builder.Append(" SELECT   cardinfos.CardId,carduserinfos.CardUserName, cardtypes.TypeName, cardinfos.CardStatus, timegroups.GroupId, carduserinfos.Id, cardinfos.DoorId,  ");
                builder.Append(" doorinfos.ControllerId, cardinfos.ReleaseTime ");
                builder.Append(" FROM      (((cardinfos left JOIN ");
                builder.Append(" cardtypes ON cardinfos.CardTypeId = cardtypes.TypeId) left JOIN ");
                builder.Append(" timegroups ON cardinfos.TimeGroupId = timegroups.GroupId) left JOIN ");
                builder.Append(" carduserinfos ON cardinfos.CardUserId = carduserinfos.Id) left JOIN ");
                builder.Append(" doorinfos ON cardinfos.DoorId = doorinfos.Id ");
                // A CardId of 0 means no card filter. Whichever of CardId, CardUserName and Id is
                // set first opens the WHERE, and later ones are joined with AND. CardUserName must
                // be non-null because its Length is read.
                if (cveModel.CardId != 0)
                {
                    builder.Append(" WHERE cardinfos.CardId = @CardId " );
                    if (cveModel.CardUserName.Length > 0) {
                        builder.Append(" AND carduserinfos.CardUserName like @CardUserName " );
                    }

                    if (cveModel.Id != 0) {
                        builder.Append(" AND carduserinfos.id =@id " );
                    }
                }
                else {
                    if (cveModel.CardUserName.Length > 0) {
                        builder.Append(" WHERE carduserinfos.CardUserName like @CardUserName ");

                        if (cveModel.Id != 0) {
                            builder.Append(" AND carduserinfos.id =@id");
                        } 
                    } else {
                        if (cveModel.Id != 0) {
                            builder.Append(" WHERE carduserinfos.id =@id ");
                        }
                    }
                }

                // CurrentIndex is 1-based. With PageCount 20 and CurrentIndex 3 the offset is
                // 20*(3-1)=40, so LIMIT 40,20 returns the 41st to 60th cards in descending CardId
                // order. CurrentIndex 0 gives a negative offset, which MySQL rejects. Both numbers
                // are formatted into the text rather than bound.
                builder.Append(string.Format(" ORDER BY  CardId  desc LIMIT {0},{1} ", PageCount * (CurrentIndex - 1), PageCount));

                // The filter values are bound by name from cveModel's properties.
                return conn.Query<CardViewEx>(builder.ToString(),cveModel);

            }
        }



        /// <summary>
        /// 统计
        /// </summary>
        public IEnumerable<CardViewEx> GetCardAllList()
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" SELECT   cardinfos.CardId,carduserinfos.CardUserName, cardtypes.TypeName, cardinfos.CardStatus, timegroups.GroupId, carduserinfos.Id, cardinfos.DoorId,  ");
                builder.Append(" doorinfos.ControllerId, cardinfos.ReleaseTime ");
                builder.Append(" FROM      (((cardinfos left JOIN ");
                builder.Append(" cardtypes ON cardinfos.CardTypeId = cardtypes.TypeId) left JOIN ");
                builder.Append(" timegroups ON cardinfos.TimeGroupId = timegroups.GroupId) left JOIN ");
                builder.Append(" carduserinfos ON cardinfos.CardUserId = carduserinfos.Id) left JOIN ");
                builder.Append(" doorinfos ON cardinfos.DoorId = doorinfos.Id ");
                // No filter or limit: every card comes back, highest CardId first.
                builder.Append(" ORDER BY  CardId  desc ");
                return conn.Query<CardViewEx>(builder.ToString());

            }
        }


        /// <summary>
        /// 综合查询
        /// </summary>
        public IEnumerable<CardViewEx> GetCardListForQuery(CardViewEx cveModel)
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" SELECT   cardinfos.CardId,carduserinfos.CardUserName, cardtypes.TypeName, cardinfos.CardStatus, timegroups.GroupId, carduserinfos.Id, cardinfos.DoorId,  ");
                builder.Append(" doorinfos.ControllerId, cardinfos.ReleaseTime ");
                builder.Append(" FROM      (((cardinfos left JOIN ");
                builder.Append(" cardtypes ON cardinfos.CardTypeId = cardtypes.TypeId) left JOIN ");
                builder.Append(" timegroups ON cardinfos.TimeGroupId = timegroups.GroupId) left JOIN ");
                builder.Append(" carduserinfos ON cardinfos.CardUserId = carduserinfos.Id) left JOIN ");
                builder.Append(" doorinfos ON cardinfos.DoorId = doorinfos.Id ");
                // Same branching as GetCardList, but the user Id filter needs Id > 0, so a
                // negative Id is ignored. There is no paging, so all matches are returned.
                if (cveModel.CardId != 0)
                {
                    builder.Append(" WHERE cardinfos.CardId = @CardId ");
                    if (cveModel.CardUserName.Length > 0) {
                        builder.Append(" AND carduserinfos.CardUserName like @CardUserName " );
                    }

                    if (cveModel.Id > 0) {
                        builder.Append(" AND carduserinfos.Id  = @Id ");
                    }
                }
                else {
                    if (cveModel.CardUserName.Length > 0) {
                        builder.Append(" WHERE carduserinfos.CardUserName like @CardUserName ");
                        if (cveModel.Id > 0) {
                            builder.Append(" AND carduserinfos.Id  = @Id ");
                        }
                    } else {
                        if (cveModel.Id > 0) {
                            builder.Append(" WHERE carduserinfos.Id  = @Id ");
                        }
                    }
                }

                builder.Append(" ORDER BY  CardId  desc ");

                return conn.Query<CardViewEx>(builder.ToString(), cveModel);

            }
        }


        /// <summary>
        /// 综合查询
        /// </summary>
        public IEnumerable<CardViewEx> GetCardListForQueryEx(CardViewEx cveModel)
        {

            using (IDbConnection conn = OpenConnection())
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" SELECT   cardinfos.CardId,carduserinfos.CardUserName, cardtypes.TypeName, cardinfos.CardStatus, timegroups.GroupId, carduserinfos.Id, cardinfos.DoorId,  ");
                builder.Append(" doorinfos.ControllerId, cardinfos.ReleaseTime ");
                builder.Append(" FROM      (((cardinfos left JOIN ");
                builder.Append(" cardtypes ON cardinfos.CardTypeId = cardtypes.TypeId) left JOIN ");
                builder.Append(" timegroups ON cardinfos.TimeGroupId = timegroups.GroupId) left JOIN ");
                builder.Append(" carduserinfos ON cardinfos.CardUserId = carduserinfos.Id) left JOIN ");
                builder.Append(" doorinfos ON cardinfos.DoorId = doorinfos.Id ");
                // Only CardId filters here. CardUserName and Id on cveModel are ignored, so a null
                // CardUserName causes no error.
                if (cveModel.CardId != 0)
                {
                    builder.Append(" WHERE cardinfos.CardId = @CardId ");
                }
               
                builder.Append(" ORDER BY  CardId  desc ");

                // With CardId 0 this returns every card, in the same order and columns as
                // GetCardAllList.
                return conn.Query<CardViewEx>(builder.ToString(), cveModel);

            }
        }



    }
   
}
