/*
 * Holds one stored fingerprint record with the same members as FaceInfo: ids, a serial number, the
 * owning card user's id, the fingerprint data, a timestamp, a usage flag and riser information.
 * Every member is a plain get/set wrapper with no validation. Value-type members read as 0 or
 * DateTime.MinValue until set, and the object and string members read as null.
 */
using System;

namespace EntityModel
{
    public class FingerInfo
    {
        private int _FingerInfoID;
        public int FingerInfoID
        {
            get { return _FingerInfoID; }
            set { _FingerInfoID = value; }
        }

        private int _SerialNumber;
        public int SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        private int _CardUserInfosId;
        public int CardUserInfosId
        {
            get { return _CardUserInfosId; }
            set { _CardUserInfosId = value; }
        }

        /// <summary>
        /// The fingerprint data is typed as object, so whatever is stored here keeps its runtime
        /// type. Readers must cast it back to the type that was assigned.
        /// </summary>
        private object _FingerObject;
        public object FingerObject
        {
            get { return _FingerObject; }
            set { _FingerObject = value; }
        }

        /// <summary>
        /// FpDateTime cannot be null. An unset timestamp reads as DateTime.MinValue.
        /// </summary>
        private DateTime _FpDateTime;
        public DateTime FpDateTime
        {
            get { return _FpDateTime; }
            set { _FpDateTime = value; }
        }

        private int _IsUse;
        public int IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }

        /// <summary>
        /// RiserIndexs (int) and RiserNumber (string) are set independently. Nothing in this class
        /// ties one to the other.
        /// </summary>
        private int _RiserIndexs;
        public int RiserIndexs
        {
            get { return _RiserIndexs; }
            set { _RiserIndexs = value; }
        }

        private string _RiserNumber;
        public string RiserNumber
        {
            get { return _RiserNumber; }
            set { _RiserNumber = value; }
        }

        private int _ff;
        public int ff
        {
            get { return _ff; }
            set { _ff = value; }
        }

        private int _ii;
        public int ii
        {
            get { return _ii; }
            set { _ii = value; }
        }
    }
}
