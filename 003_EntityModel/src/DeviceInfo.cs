/*
 * Holds one device record as a flat set of string, int and DateTime properties, each stored in its
 * own private backing field with no checks in get or set. DeviceInfosId carries the
 * data-annotation Key attribute, so any mapper that honors System.ComponentModel.DataAnnotations
 * treats it as the record's identity. Face sync and finger sync each get their own timestamp and
 * status pair, so one can be updated without touching the other. The class has no behavior of its
 * own, and SendedMsgModel carries one instance as its Device property.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EntityModel
{
    public class DeviceInfo
    {
        #region 字段属性
        private string _DeviceInfosId;
        /// <summary>
        /// Key marks this string as the identifier. Being a reference type, it starts as null, so a
        /// record built without setting it has no key value until one is assigned.
        /// </summary>
        [Key]
        public string DeviceInfosId
        {
            get { return _DeviceInfosId; }
            set { _DeviceInfosId = value; }
        }

        private string _communityId;
        public string communityId
        {
            get { return _communityId; }
            set { _communityId = value; }
        }

        private string _DD;
        /// <summary>
        /// The public name DD wraps the field _DD. Serializers and mappers see DD, so renaming
        /// the property changes the wire or column name even when the field stays.
        /// </summary>
        public string DD
        {
            get { return _DD; }
            set { _DD = value; }
        }

        private string _BBB;
        public string BBB
        {
            get { return _BBB; }
            set { _BBB = value; }
        }

        private string _RR;
        public string RR
        {
            get { return _RR; }
            set { _RR = value; }
        }

        private string _FF;
        public string FF
        {
            get { return _FF; }
            set { _FF = value; }
        }
        private string _II;
        public string II
        {
            get { return _II; }
            set { _II = value; }
        }

        private string _NN;
        public string NN
        {
            get { return _NN; }
            set { _NN = value; }
        }

        private string _UC;
        public string UC
        {
            get { return _UC; }
            set { _UC = value; }
        }

        private string _IPAddress;
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        private string _MAC;
        public string MAC
        {
            get { return _MAC; }
            set { _MAC = value; }
        }

        private string _frameCode;
        /// <summary>
        /// The public name is FC while the backing field is _frameCode. Anything that reflects over
        /// public members, such as a serializer or mapper, sees only FC, so the field name never
        /// reaches the wire or a column.
        /// </summary>
        public string FC
        {
            get { return _frameCode; }
            set { _frameCode = value; }
        }

        private string _Model;
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        /// <summary>
        /// IsUse is an int rather than a bool, so any integer can be stored. Nothing here limits it
        /// to particular values, and a fresh instance holds 0.
        /// </summary>
        private int _IsUse;
        public int IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }

        /// <summary>
        /// DateTime is a non-nullable value type, so a sync time that was never set reads as
        /// DateTime.MinValue, not null. Code that needs to spot a device that never synced has to
        /// compare against that value.
        /// </summary>
        private DateTime _FaceSyncDatetime;
        public DateTime FaceSyncDatetime
        {
            get { return _FaceSyncDatetime; }
            set { _FaceSyncDatetime = value; }
        }

        private DateTime _FingerSyncDatetime;
        public DateTime FingerSyncDatetime
        {
            get { return _FingerSyncDatetime; }
            set { _FingerSyncDatetime = value; }
        }

        /// <summary>
        /// The sync status is free text, and no set of allowed values is enforced here. Its paired
        /// timestamp is updated separately.
        /// </summary>
        private string _FaceSyncStatus;
        public string FaceSyncStatus
        {
            get { return _FaceSyncStatus; }
            set { _FaceSyncStatus = value; }
        }

        private string _FingerSyncStatus;
        public string FingerSyncStatus
        {
            get { return _FingerSyncStatus; }
            set { _FingerSyncStatus = value; }
        }
        #endregion
    }
}
