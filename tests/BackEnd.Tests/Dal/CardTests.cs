/*
 * Exercises the card helpers against the shared test database; the constructor clears the card,
 * holder, card type, time group and door tables before each test. Card builds a card with fixed
 * type, status, doors, time group and validity, and Holder inserts a holder and returns the id
 * that Insert gives back. The tests pin the helpers' orderings, null results for missing rows,
 * LIKE-pattern filters in which zero or an empty string means no filter, and paging by page size
 * and then 1-based page number.
 */
using System;
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>CardInfoHelper, CardUserInfoHelper and CardViewExHelper.</summary>
    public class CardTests
    {
        public CardTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one; the counts
            // and orders asserted below assume the listed tables start empty.
            TestDb.Clear("cardinfos", "carduserinfos", "cardtypes", "timegroups", "doorinfos");
        }

        /// <summary>
        /// holderId 0 gives a card with no holder, which the joined-view tests use to get a null
        /// holder name.
        /// </summary>
        private static CardInfo Card(int cardId, int holderId = 0) =>
            new CardInfo { CardId = cardId, CardTypeId = 1, CardStatus = 1, CardUserId = holderId, DoorId = "1,3", TimeGroupId = 2, ValidTime = new DateTime(2099, 5, 1) };

        private static int Holder(string name, string phone = "555-0100", int uc = 0) =>
            new CardUserInfoHelper().Insert(new CardUserInfo { CardUserName = name, PhoneNumber = phone, UC = uc });

        [Fact]
        public void CardInfoHelper_InsertGetListUpdateReportLostAndDelete()
        {
            var helper = new CardInfoHelper();
            // Card 20 goes in before card 10, so the next assertion shows GetList orders by CardId
            // rather than by insertion.
            helper.Insert(Card(20));
            helper.Insert(Card(10));
            Assert.Equal(new[] { 10, 20 }, helper.GetList().Select(c => c.CardId));
            var card = helper.GetModel(10);
            Assert.Equal("1,3", card.DoorId);
            Assert.Equal(new DateTime(2099, 5, 1), card.ValidTime);
            // A CardId with no row gives null rather than throwing.
            Assert.Null(helper.GetModel(11));

            card.DoorId = "0,2,8";
            card.CardUserId = 7;
            // Update is expected to return the number of rows it changed.
            Assert.Equal(1, helper.Update(card));
            Assert.Equal(7, helper.GetModel(10).CardUserId);

            // The model passed carries only CardId and CardStatus; the reads that follow check
            // that the status changes while DoorId keeps the "0,2,8" that Update stored.
            Assert.Equal(1, helper.UpdateCardStatus(new CardInfo { CardId = 10, CardStatus = 2 }));
            card = helper.GetModel(10);
            Assert.Equal(2, card.CardStatus);
            Assert.Equal("0,2,8", card.DoorId);

            Assert.Equal(1, helper.Delete(card));
            // A second delete of the same card gives 0 rather than an error, so Delete reports
            // affected rows.
            Assert.Equal(0, helper.Delete(card));
            Assert.Equal(new[] { 20 }, helper.GetList().Select(c => c.CardId));
        }

        [Fact]
        public void CardInfoHelper_Update_WidensDoorIdToTextAndRetriesWhenItDoesNotFit()
        {
            var helper = new CardInfoHelper();
            var card = Card(30);
            helper.Insert(card);
            // 300 eights joined by commas make 599 characters, which the test expects not to fit
            // the column as created, so Update has to widen DoorId to text and retry; the
            // information_schema query below confirms the new type.
            card.DoorId = string.Join(",", Enumerable.Repeat("8", 300));
            Assert.Equal(1, helper.Update(card));
            Assert.Equal(card.DoorId, helper.GetModel(30).DoorId);
            Assert.Equal("text", TestDb.Scalar<string>("select data_type from information_schema.columns where table_schema='acs' and table_name='cardinfos' and column_name='DoorId'"));

            string stored = card.DoorId;
            // 35000 eights make 69999 characters, more than a MySQL text column's 65535 bytes, so
            // even the widened column fails; Update must throw and leave the 599-character value
            // in place.
            card.DoorId = string.Join(",", Enumerable.Repeat("8", 35000));
            Assert.ThrowsAny<Exception>(() => helper.Update(card));
            Assert.Equal(stored, helper.GetModel(30).DoorId);
        }

        [Fact]
        public void CardUserInfoHelper_ListsByUcThenId_NamesACardsHolder_AndDeletes()
        {
            var helper = new CardUserInfoHelper();
            int a = Holder("Zhang", uc: 2), b = Holder("Wang", uc: 1), c = Holder("Zhao", uc: 2);
            // GetList is expected to order by UC and then by Id: b with UC 1 first, then a and c,
            // both UC 2, in id order.
            Assert.Equal(new[] { b, a, c }, helper.GetList().Select(h => h.Id));
            new CardInfoHelper().Insert(Card(40, c));
            // GetUserNameByCardId follows the card's CardUserId to its holder; a card id with no
            // row gives null.
            Assert.Equal("Zhao", helper.GetUserNameByCardId(40));
            Assert.Null(helper.GetUserNameByCardId(41));
            Assert.Equal(1, helper.Delete(new CardUserInfo { Id = a }));
            Assert.Null(helper.GetModel(a));
            Assert.Equal("Wang", helper.GetModel(b).CardUserName);
        }

        [Fact]
        public void CardUserInfoHelper_GetCardList_FiltersByIdNameAndPhone()
        {
            var helper = new CardUserInfoHelper();
            int li = Holder("Li Lei", "555-0101"), han = Holder("Han Meimei", "555-0102"), lin = Holder("Lin Tao", "555-0201");
            // Results are sorted here since GetCardList's order is not pinned. Zero and empty
            // strings mean no filter, name and phone are LIKE patterns, and the given filters
            // combine with AND: han with "Li%" gives nothing, and "L%" with "555-02%" leaves only
            // lin.
            Func<int, string, string, int[]> query = (id, name, phone) =>
                helper.GetCardList(new CardUserInfo { Id = id, CardUserName = name, PhoneNumber = phone }).Select(h => h.Id).OrderBy(i => i).ToArray();
            Assert.Equal(new[] { li, han, lin }, query(0, "", ""));
            Assert.Equal(new[] { han }, query(han, "", ""));
            Assert.Empty(query(han, "Li%", ""));
            Assert.Equal(new[] { li }, query(li, "Li%", "555-01%"));
            Assert.Equal(new[] { li, lin }, query(0, "L%", ""));
            Assert.Equal(new[] { lin }, query(0, "L%", "555-02%"));
            Assert.Equal(new[] { li, han }, query(0, "", "555-01%"));
        }

        [Fact]
        public void CardViewExHelper_CountsListsAndPagesTheJoinedCards()
        {
            int holder = Holder("Li Lei");
            TestDb.Execute("insert into cardtypes (TypeId, TypeName) values (1, 'staff')");
            TestDb.Execute("insert into timegroups (GroupId, GroupName) values (2, 'day')");
            var cards = new CardInfoHelper();
            // Cards 1 and 2 belong to the holder; cards 3 to 5 get holderId 0 and so have none.
            for (int id = 1; id <= 5; id++) cards.Insert(Card(id, id <= 2 ? holder : 0));
            var helper = new CardViewExHelper();

            Assert.Equal(5, helper.GetCardAllCount());
            var all = helper.GetCardAllList().ToList();
            // GetCardAllList orders by CardId descending and joins each card with its type, time
            // group and holder; card 5, with no holder, still appears with a null name, as only an
            // outer join on holders allows.
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, all.Select(c => c.CardId));
            Assert.Equal("staff", all[0].TypeName);
            Assert.Equal(2, all[0].GroupId);
            Assert.Equal("Li Lei", all[3].CardUserName);
            Assert.Null(all[0].CardUserName);

            var none = new CardViewEx { CardUserName = "" };
            // Page size comes before the 1-based page number over the list 5,4,3,2,1: size 2, page
            // 2 skips 5 and 4 to give 3,2, and page 3 holds only 1.
            Assert.Equal(new[] { 3, 2 }, helper.GetCardList(none, 2, 2).Select(c => c.CardId));
            Assert.Equal(new[] { 1 }, helper.GetCardList(none, 2, 3).Select(c => c.CardId));
            // An empty CardUserName is no filter, while "Li%" keeps only the two cards of the
            // holder.
            Assert.Equal(new[] { 2, 1 }, helper.GetCardList(new CardViewEx { CardUserName = "Li%" }, 10, 1).Select(c => c.CardId));
        }

        [Fact]
        public void CardViewExHelper_FiltersByCardNameAndHolder()
        {
            int li = Holder("Li Lei"), han = Holder("Han Meimei");
            var cards = new CardInfoHelper();
            cards.Insert(Card(1, li));
            cards.Insert(Card(2, han));
            cards.Insert(Card(3, li));
            var helper = new CardViewExHelper();
            Func<CardViewEx, int[]> paged = m => helper.GetCardList(m, 10, 1).Select(c => c.CardId).ToArray();
            Func<CardViewEx, int[]> query = m => helper.GetCardListForQuery(m).Select(c => c.CardId).ToArray();

            // In GetCardList, CardId, the holder-name pattern and the holder Id combine with AND:
            // card 2 belongs to han, so with "Li%" nothing is left.
            Assert.Equal(new[] { 2 }, paged(new CardViewEx { CardId = 2, CardUserName = "" }));
            Assert.Empty(paged(new CardViewEx { CardId = 2, CardUserName = "Li%" }));
            Assert.Equal(new[] { 3 }, paged(new CardViewEx { CardId = 3, CardUserName = "Li%", Id = li }));
            Assert.Equal(new[] { 3, 1 }, paged(new CardViewEx { CardUserName = "", Id = li }));
            Assert.Equal(new[] { 3, 1 }, paged(new CardViewEx { CardUserName = "Li%", Id = li }));

            // For GetCardListForQuery, both Id -1 and the default Id 0 mean no holder filter; any
            // other Id keeps only that holder's cards, newest CardId first.
            Assert.Equal(new[] { 3, 2, 1 }, query(new CardViewEx { CardUserName = "", Id = -1 }));
            Assert.Equal(new[] { 1 }, query(new CardViewEx { CardId = 1, CardUserName = "Li%", Id = li }));
            Assert.Equal(new[] { 2 }, query(new CardViewEx { CardUserName = "Han%" }));
            Assert.Equal(new[] { 2 }, query(new CardViewEx { CardUserName = "", Id = han }));
            Assert.Equal(new[] { 3, 1 }, query(new CardViewEx { CardUserName = "Li%", Id = li }));

            // Here CardUserName stays null rather than empty; an all-default model still returns
            // every card, and a CardId narrows it to that card.
            Assert.Equal(new[] { 3, 2, 1 }, helper.GetCardListForQueryEx(new CardViewEx()).Select(c => c.CardId));
            Assert.Equal(new[] { 2 }, helper.GetCardListForQueryEx(new CardViewEx { CardId = 2 }).Select(c => c.CardId));
        }
    }
}
