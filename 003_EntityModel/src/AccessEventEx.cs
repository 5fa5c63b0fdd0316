using System;

namespace EntityModel
{
    /// <summary>
    /// Event row joined with owner data for display. Unlike AccessEvent it carries the owner name
    /// and remark as text and has no door id.
    /// </summary>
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
        /// <summary>
        /// remark_s and ownerName keep lower-case names that differ from the Pascal-case properties
        /// around them, so mapping by name must use them exactly.
        /// </summary>
        private string _remark_s;
        public string remark_s
        {
            get { return _remark_s; }
            set { _remark_s = value; }
        }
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
        /// OpenTime defaults to DateTime.MinValue when the source row gives no time.
        /// </summary>
        private DateTime openTime;
        public DateTime OpenTime
        {
            get { return openTime; }
            set { openTime = value; }
        }
    }
}
namespace EntityModel
{
    using System;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// Card user record with CardUserInfosId marked as the key through DataAnnotations.
/// </summary>
public class AcUserInfo
{
    private int _CardUserInfosId;
    private string _DeviceInfosId;
    private string _CardUserName;
    private int _Gender;
    private string _PhoneNumber;
    private int _Age;
    /// <summary>
    /// CardUserInfoId is a separate field from the key CardUserInfosId; the two names differ by one
    /// letter and must not be swapped.
    /// </summary>
    private int _CardUserInfoId;

    [Key]
    public int CardUserInfosId {
        get {
            return _CardUserInfosId;
        }
        set {
            _CardUserInfosId = value;
        }
    }

    public string DeviceInfosId {
        get {
            return _DeviceInfosId;
        }
        set {
            _DeviceInfosId = value;
        }
    }

    public string CardUserName {
        get {
            return _CardUserName;
        }
        set {
            _CardUserName = value;
        }
    }

    public int Gender {
        get {
            return _Gender;
        }
        set {
            _Gender = value;
        }
    }

    public string PhoneNumber {
        get {
            return _PhoneNumber;
        }
        set {
            _PhoneNumber = value;
        }
    }

    public int Age {
        get {
            return _Age;
        }
        set {
            _Age = value;
        }
    }

    public int CardUserInfoId {
        get {
            return _CardUserInfoId;
        }
        set {
            _CardUserInfoId = value;
        }
    }
}
}
