/*
 * Holds an access event joined with card-owner details and a remark string. ownerName and
 * CardUserName share the one backing field, so code can fill or read the owner under either name.
 */
using System;

namespace EntityModel
{
    public  class AccessEventEx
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
        private int eventTypeId;
        public int EventTypeId
        {
            get { return eventTypeId; }
            set { eventTypeId = value; }
        }
        private int cardId;
        public int CardId
        {
            get { return cardId; }
            set { cardId = value; }
        }
        private string _remark_s;
        public string remark_s
        {
            get { return _remark_s; }
            set { _remark_s = value; }
        }
        /// <summary>
        /// Also written through CardUserName: setting CardUserName to "A" makes ownerName return
        /// "A", and the reverse holds too.
        /// </summary>
        private string _ownerName;
        public string ownerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }
        /// <summary>
        /// The event queries select the owner name as carduserinfos.CardUserName; it is ownerName.
        /// </summary>
        public string CardUserName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }
        private int inOrOutTypeId;
        public int InOrOutTypeId
        {
            get { return inOrOutTypeId; }
            set { inOrOutTypeId = value; }
        }
        /// <summary>
        /// Unlike AccessEvent, this class carries no DoorId; OpenTime defaults to DateTime.MinValue
        /// when unset.
        /// </summary>
        private DateTime openTime;
        public DateTime OpenTime
        {
            get { return openTime; }
            set { openTime = value; }
        }
    }
}
