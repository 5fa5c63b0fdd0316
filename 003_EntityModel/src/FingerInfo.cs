using System;

namespace EntityModel
{
    /// <summary>
    /// Fingerprint record, laid out to match FaceInfo field for field, so changes to one usually
    /// need the same change in the other.
    /// </summary>
    public class FingerInfo
    {
        private int vvFingerInfoID;
        public int FingerInfoID
        {
            get { return vvFingerInfoID; }
            set { vvFingerInfoID = value; }
        }

        private int vvSerialNumber;
        public int SerialNumber
        {
            get { return vvSerialNumber; }
            set { vvSerialNumber = value; }
        }

        private int _CardUserInfosId;
        public int CardUserInfosId
        {
            get { return _CardUserInfosId; }
            set { _CardUserInfosId = value; }
        }

        /// <summary>
        /// The template is untyped, so callers must know its runtime type before casting, and null
        /// is possible.
        /// </summary>
        private object vvFingerObject;
        public object FingerObject
        {
            get { return vvFingerObject; }
            set { vvFingerObject = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime vvFpDateTime;
        public DateTime FpDateTime
        {
            get { return vvFpDateTime; }
            set { vvFpDateTime = value; }
        }

        /// <summary>
        /// This is an int flag with no range check. Its values are defined by the code that reads
        /// it.
        /// </summary>
        private int vvIsUse;
        public int IsUse
        {
            get { return vvIsUse; }
            set { vvIsUse = value; }
        }

        private int vvRiserIndexs;
        public int RiserIndexs
        {
            get { return vvRiserIndexs; }
            set { vvRiserIndexs = value; }
        }

        private string vvRiserNumber;
        public string RiserNumber
        {
            get { return vvRiserNumber; }
            set { vvRiserNumber = value; }
        }

        private int vvff;
        public int ff
        {
            get { return vvff; }
            set { vvff = value; }
        }

        private int vvii;
        public int ii
        {
            get { return vvii; }
            set { vvii = value; }
        }
    }
}
