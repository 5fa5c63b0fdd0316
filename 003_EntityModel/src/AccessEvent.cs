/*
 * Holds one access event record: ids for the event, card, door, event type and in-or-out type plus
 * the open time, each a plain property over a private field.
 */
using System;

namespace EntityModel
{
    public class AccessEvent
    {
        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private int eventId;
        public int EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }

        private int cardId;
        public int CardId
        {
            get { return cardId; }
            set { cardId = value; }
        }
        /// <summary>
        /// DateTime is a value type, so an event built without setting OpenTime reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime openTime;
        /// <summary>
        /// 开门时间
        /// </summary>
        public DateTime OpenTime
        {
            get { return openTime; }
            set { openTime = value; }
        }
        private int doorId;
        public int DoorId
        {
            get { return doorId; }
            set { doorId = value; }
        }
        private int eventTypeId;
        public int EventTypeId
        {
            get { return eventTypeId; }
            set { eventTypeId = value; }
        }
        /// <summary>
        /// Plain int with no range check; any value the caller stores is kept, and an unset one
        /// reads as 0.
        /// </summary>
        private int inOrOutTypeId;
        public int InOrOutTypeId
        {
            get { return inOrOutTypeId; }
            set { inOrOutTypeId = value; }
        }
    }
}
