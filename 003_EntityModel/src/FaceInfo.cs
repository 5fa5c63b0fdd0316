using System;

namespace EntityModel
{
    /// <summary>
    /// Face record tied to a card user through CardUserInfosId. It has no [Key] attribute, unlike
    /// DeviceInfo and DoorInfo.
    /// </summary>
    public class FaceInfo
    {
        private int vvFaceInfoID;
        public int FaceInfoID
        {
            get { return vvFaceInfoID; }
            set { vvFaceInfoID = value; }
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
        /// FaceObject is typed object, so the template's actual type is decided by the producer.
        /// Consumers must cast it and be ready for null.
        /// </summary>
        private object vvFaceObject;
        public object FaceObject
        {
            get { return vvFaceObject; }
            set { vvFaceObject = value; }
        }

        /// <summary>
        /// As a value type, an unset capture time reads as DateTime.MinValue.
        /// </summary>
        private DateTime _FcDateTime;
        public DateTime FcDateTime
        {
            get { return _FcDateTime; }
            set { _FcDateTime = value; }
        }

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
