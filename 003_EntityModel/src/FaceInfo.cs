/*
 * Holds one stored face record: its own id, a serial number, the owning card user's id, the face
 * data itself, a timestamp, a usage flag and riser information. FingerInfo has exactly the same
 * shape for fingerprint data, so a change to one usually has to be mirrored in the other. All
 * members are plain get/set wrappers over private fields. Apart from the face data and riser
 * number, everything is a value type, so unset members read as 0 or DateTime.MinValue rather than
 * null.
 */
using System;

namespace EntityModel
{
    public class FaceInfo
    {
        private int _FaceInfoID;
        public int FaceInfoID
        {
            get { return _FaceInfoID; }
            set { _FaceInfoID = value; }
        }

        private int _SerialNumber;
        public int SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// CardUserInfosId links the face record to a card user by integer id. Nothing here checks
        /// that such a user exists.
        /// </summary>
        private int _CardUserInfosId;
        public int CardUserInfosId
        {
            get { return _CardUserInfosId; }
            set { _CardUserInfosId = value; }
        }

        /// <summary>
        /// Typed as object, so any value can be stored. A serializer writes it according to its
        /// runtime type, and code reading it back has to cast.
        /// </summary>
        private object _FaceObject;
        public object FaceObject
        {
            get { return _FaceObject; }
            set { _FaceObject = value; }
        }

        private DateTime _FcDateTime;
        public DateTime FcDateTime
        {
            get { return _FcDateTime; }
            set { _FcDateTime = value; }
        }

        private int _IsUse;
        public int IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }

        /// <summary>
        /// The riser is held twice: RiserIndexs as an int and RiserNumber as a string. Nothing here
        /// keeps the two in agreement.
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
