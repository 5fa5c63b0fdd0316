/*
 * Exercises the access-event helpers on the shared test database. AccessEventHelper writes and
 * reads plain AccessEvent rows, and AccessEventExHelper reads them back joined to card holders. An
 * event whose card was never given a holder comes back with a null ownerName. The constructor
 * clears the three tables before each test, Event and Holder seed rows, and Cards and Owners put
 * results in card-id order so that assertions do not depend on the order in which rows are
 * returned.
 */
using System;
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>AccessEventHelper and AccessEventExHelper.</summary>
    public class EventTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so this reader is never shared between
        /// tests.
        /// </summary>
        private readonly AccessEventExHelper helper = new AccessEventExHelper();

        public EventTests()
        {
            // Runs before every test because xUnit constructs the class anew for each one; the
            // Single and Count assertions rely on these tables holding only the rows the test
            // itself seeds.
            TestDb.Clear("accessevents", "cardinfos", "carduserinfos");
        }

        /// <summary>
        /// Seeds one event with door and direction fixed at 1 and OpenTime at 08:00 on the given
        /// day of the month.
        /// </summary>
        private static void Event(int eventId, int cardId, int type, int day) =>
            new AccessEventHelper().Insert(new AccessEvent { EventId = eventId, CardId = cardId, EventTypeId = type, DoorId = 1, InOrOutTypeId = 1, OpenTime = new DateTime(2026, 12, day, 8, 0, 0) });

        /// <summary>
        /// The id returned by the CardUserInfo insert becomes the CardInfo's CardUserId, which is
        /// what ties the card number to the holder's name.
        /// </summary>
        private static void Holder(int cardId, string name) =>
            new CardInfoHelper().Insert(new CardInfo { CardId = cardId, CardUserId = new CardUserInfoHelper().Insert(new CardUserInfo { CardUserName = name }) });

        /// <summary>
        /// Sorting by card id makes set comparisons independent of query order; Owners sorts the
        /// same way first, so names line up with cards.
        /// </summary>
        private static int[] Cards(System.Collections.Generic.IEnumerable<AccessEventEx> events) => events.Select(e => e.CardId).OrderBy(c => c).ToArray();

        private static string[] Owners(System.Collections.Generic.IEnumerable<AccessEventEx> events) => events.OrderBy(e => e.CardId).Select(e => e.ownerName).ToArray();

        [Fact]
        public void AccessEventHelper_InsertListAndDeleteAll()
        {
            var events = new AccessEventHelper();
            var opened = new AccessEvent { EventId = 5, CardId = 10, OpenTime = new DateTime(2026, 12, 1, 8, 30, 0) };
            int id = events.Insert(opened);
            // Insert both returns the new key and writes it back into the entity.
            Assert.Equal(id, opened.Id);
            var stored = Assert.Single(events.GetList());
            Assert.Equal(new DateTime(2026, 12, 1, 8, 30, 0), stored.OpenTime);
            Assert.True(events.DeleteAll());
            Assert.Empty(events.GetList());
        }

        [Fact]
        public void AccessEventExHelper_JoinsHolders_CountsAndPages()
        {
            Holder(1, "Li Lei");
            Event(100, 3, 1, 1);
            Event(101, 1, 2, 2);
            Event(102, 2, 1, 3);

            // Event 101 is on card 1, the only card with a holder, so the join yields Li Lei.
            var model = helper.GetAccessModel(new AccessEventEx { EventId = 101 }).Single();
            Assert.Equal(1, model.CardId);
            Assert.Equal("Li Lei", model.ownerName);
            Assert.Equal(new DateTime(2026, 12, 2, 8, 0, 0), model.OpenTime);
            Assert.Equal(3, helper.GetAccessModel(new AccessEventEx()).Count());
            Assert.Equal(3, helper.GetEventAllCount());

            // With two rows per page, page 1 holds cards 1 and 2 and page 2 holds card 3; the
            // expected order matches card id, not insert order or event time.
            Assert.Equal(new[] { 1, 2 }, helper.GetEventList(new AccessEventEx(), 2, 1).Select(e => e.CardId));
            Assert.Equal(new[] { "Li Lei", null }, Owners(helper.GetEventList(new AccessEventEx(), 2, 1)));
            Assert.Equal(new[] { 3 }, helper.GetEventList(new AccessEventEx(), 2, 2).Select(e => e.CardId));
            // A non-zero EventId in the filter narrows the paged list to that one event.
            var one = Assert.Single(helper.GetEventList(new AccessEventEx { EventId = 102 }, 10, 1));
            Assert.Equal(102, one.EventId);
            Assert.Equal(new[] { 100, 101, 102 }, helper.GetEventListAll().Select(e => e.EventId).OrderBy(e => e));
            Assert.Equal(new[] { "Li Lei", null, null }, Owners(helper.GetEventListAll()));
        }

        [Fact]
        public void AccessEventExHelper_FiltersByCardEventTypeAndTimeSpan()
        {
            Holder(7, "Lin Xia");
            Event(1, 7, 1, 1);
            Event(2, 7, 2, 2);
            Event(3, 8, 1, 3);
            Event(4, 7, 1, 4);

            // Card 7 has events 1, 2 and 4; EventTypeId 0 leaves the type unfiltered, type 2 keeps
            // only event 2, and card id -1 drops the card filter so all four rows return.
            Assert.Equal(new[] { 7, 7, 7 }, Cards(helper.CheckEventList(new AccessEventEx { CardId = 7 }, 10, 1)));
            Assert.Equal(new[] { "Lin Xia", "Lin Xia", "Lin Xia" }, Owners(helper.CheckEventList(new AccessEventEx { CardId = 7 }, 10, 1)));
            Assert.Single(helper.CheckEventList(new AccessEventEx { CardId = 7, EventTypeId = 2 }, 10, 1));
            Assert.Equal(4, helper.CheckEventList(new AccessEventEx { CardId = -1 }, 10, 1).Count());

            // This window covers days 2 and 3, that is event 2 (card 7, type 2) and event 3 (card
            // 8, type 1).
            string from = "2026-12-02 00:00:00", to = "2026-12-03 23:59:59";
            Assert.Equal(new[] { 7 }, Cards(helper.CheckEventListAddTime(new AccessEventEx { CardId = 7 }, 10, 1, from, to)));
            // Card 7 has no type-1 event inside the window, so the combined filter is empty.
            Assert.Empty(helper.CheckEventListAddTime(new AccessEventEx { CardId = 7, EventTypeId = 1 }, 10, 1, from, to));
            Assert.Equal(new[] { 7, 8 }, Cards(helper.CheckEventListAddTime(new AccessEventEx { CardId = -1 }, 10, 1, from, to)));
            Assert.Equal(new[] { "Lin Xia", null }, Owners(helper.CheckEventListAddTime(new AccessEventEx { CardId = -1 }, 10, 1, from, to)));
            // With one row per page, page 2 is the second windowed row, card 8.
            Assert.Equal(new[] { 8 }, Cards(helper.CheckEventListAddTime(new AccessEventEx { CardId = -1 }, 1, 2, from, to)));

            // The 2 variants ignore CardId: the filter's CardId is 0, yet cards 7 and 8 both
            // match, and type 1 picks events 1, 3 and 4.
            Assert.Equal(new[] { 7, 7, 8 }, Cards(helper.CheckEventList2(new AccessEventEx { EventTypeId = 1 }, 10, 1)));
            Assert.Equal(new[] { "Lin Xia", "Lin Xia", null }, Owners(helper.CheckEventList2(new AccessEventEx { EventTypeId = 1 }, 10, 1)));
            Assert.Equal(4, helper.CheckEventList2(new AccessEventEx(), 10, 1).Count());
            // Page 2 of size 2 is the third type-1 row, card 8.
            Assert.Equal(new[] { 8 }, Cards(helper.CheckEventList2(new AccessEventEx { EventTypeId = 1 }, 2, 2)));
            Assert.Equal(new[] { 8 }, Cards(helper.CheckEventListAddTime2(new AccessEventEx { EventTypeId = 1 }, 10, 1, from, to)));
            // Without a type filter the window alone keeps events 2 and 3, and page 1 of size 1
            // then gives card 7.
            Assert.Equal(2, helper.CheckEventListAddTime2(new AccessEventEx(), 10, 1, from, to).Count());
            Assert.Equal(new[] { 7 }, Cards(helper.CheckEventListAddTime2(new AccessEventEx(), 1, 1, from, to)));
            Assert.Equal(new[] { "Lin Xia", null }, Owners(helper.CheckEventListAddTime2(new AccessEventEx(), 10, 1, from, to)));
        }
    }
}
