using System;
using System.ComponentModel.DataAnnotations;

namespace EntityModel
{
    /// <summary>
    /// Device record for one access-control unit. Every member is a plain get/set pair over a
    /// private field, so nothing is checked or normalised on assignment; any validation has to
    /// happen in the code that fills it.
    /// </summary>
    public class DeviceInfo
    {
        #region 字段属性
        private string _DeviceInfosId;
        /// <summary>
        /// The string key means device ids are compared as text, so an id with different case or
        /// padding counts as a separate device.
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

        private string vvRegion;
        /// <summary>
        /// The public name DD wraps the field vvRegion. Serializers and mappers see DD, so renaming
        /// the property changes the wire or column name even when the field stays.
        /// </summary>
        public string DD
        {
            get { return vvRegion; }
            set { vvRegion = value; }
        }

        private string vvBuilding;
        public string BBB
        {
            get { return vvBuilding; }
            set { vvBuilding = value; }
        }

        private string vvRoomNo;
        public string RR
        {
            get { return vvRoomNo; }
            set { vvRoomNo = value; }
        }

        private string vvFirstFloor;
        public string FF
        {
            get { return vvFirstFloor; }
            set { vvFirstFloor = value; }
        }
        private string vvInfoCode;
        public string II
        {
            get { return vvInfoCode; }
            set { vvInfoCode = value; }
        }

        private string vvName;
        public string NN
        {
            get { return vvName; }
            set { vvName = value; }
        }

        private string vvUnitCode;
        public string UC
        {
            get { return vvUnitCode; }
            set { vvUnitCode = value; }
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
        /// This is an int rather than a bool, so values other than 0 and 1 can be stored. The
        /// meaning of each value is set by the code that reads it.
        /// </summary>
        private int vvbIsUse;
        public int IsUse
        {
            get { return vvbIsUse; }
            set { vvbIsUse = value; }
        }

        /// <summary>
        /// DateTime is a value type, so a device that has never synced holds DateTime.MinValue
        /// here, not null.
        /// </summary>
        private DateTime vvFaceSyncDatetime;
        public DateTime FaceSyncDatetime
        {
            get { return vvFaceSyncDatetime; }
            set { vvFaceSyncDatetime = value; }
        }

        private DateTime vvFingerSyncDatetime;
        public DateTime FingerSyncDatetime
        {
            get { return vvFingerSyncDatetime; }
            set { vvFingerSyncDatetime = value; }
        }

        /// <summary>
        /// The sync status is free text. Writers and readers must agree on the exact strings,
        /// because nothing here restricts them.
        /// </summary>
        private string vvFaceSyncStatus;
        public string FaceSyncStatus
        {
            get { return vvFaceSyncStatus; }
            set { vvFaceSyncStatus = value; }
        }

        private string vvFingerSyncStatus;
        public string FingerSyncStatus
        {
            get { return vvFingerSyncStatus; }
            set { vvFingerSyncStatus = value; }
        }
        #endregion
    }
}
