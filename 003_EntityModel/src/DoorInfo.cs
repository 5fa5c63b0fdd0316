/*
 * Describes one door as a flat property bag: its controller, position, reader place, time group,
 * door group, timing values and an opening password. Id carries the Key attribute and serves as
 * the identity for data-annotation-aware mappers. The numeric members use narrow types (byte,
 * short), and DoorId alone is nullable. No member validates or relates to another, so keeping
 * ControllerId, DoorGroupId and DR_TimeGroupId consistent is left to the code that fills the
 * object.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityModel
{
    public class DoorInfo
    {
        private int _ID;
         /// <summary>
         /// Id is the Key, not DoorId. DoorId is a separate, nullable number, so a door can be
         /// stored before it has a DoorId.
         /// </summary>
         [Key]
         public int Id
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ControllerId;
        public int ControllerId
        {
            get { return _ControllerId; }
            set { _ControllerId = value; }
        }

        /// <summary>
        /// Only this member is nullable, so null here stays distinct from 0. The other numeric
        /// members default to 0 when unset.
        /// </summary>
        private short? _DoorId;
        public short? DoorId
        {
            get { return _DoorId; }
            set { _DoorId = value; }
        }

        private string _DoorIndex;
        public string DoorIndex
        {
            get { return _DoorIndex; }
            set { _DoorIndex = value; }
        }

        private string _DoorPlace;
        public string DoorPlace
        {
            get { return _DoorPlace; }
            set { _DoorPlace = value; }
        }

        /// <summary>
        /// A byte holds 0 to 255. Assigning a wider int requires an explicit cast, and an unchecked
        /// cast of 256 wraps to 0.
        /// </summary>
        private byte _MagnetType;
        public byte MagnetType
        {
            get { return _MagnetType; }
            set { _MagnetType = value; }
        }

        private short _DR_TimeGroupId;
        public short DR_TimeGroupId
        {
            get { return _DR_TimeGroupId; }
            set { _DR_TimeGroupId = value; }
        }

        /// <summary>
        /// DelayTime, AlarmTimeOut and CardInterval are all bytes, so each is capped at 255 in
        /// whatever unit the caller uses.
        /// </summary>
        private byte _DelayTime;
        public byte DelayTime
        {
            get { return _DelayTime; }
            set { _DelayTime = value; }
        }

        private byte _AlarmTimeOut;
        public byte AlarmTimeOut
        {
            get { return _AlarmTimeOut; }
            set { _AlarmTimeOut = value; }
        }

        private string _ThreateningCode;
        public string ThreateningCode
        {
            get { return _ThreateningCode; }
            set { _ThreateningCode = value; }
        }

        private string _ReaderPlace;
        public string ReaderPlace
        {
            get { return _ReaderPlace; }
            set { _ReaderPlace = value; }
        }

        private short _DoorGroupId;
        public short DoorGroupId
        {
            get { return _DoorGroupId; }
            set { _DoorGroupId = value; }
        }

        private int _InOrOut;
        public int InOrOut
        {
            get { return _InOrOut; }
            set { _InOrOut = value; }
        }

        /// <summary>
        /// The opening password is stored and returned as a plain string, with no transformation in
        /// this class.
        /// </summary>
        private string _OpenPassword;
        public string OpenPassword
        {
            get { return _OpenPassword; }
            set { _OpenPassword = value; }
        }

        private byte _CardInterval;
        public byte CardInterval
        {
            get { return _CardInterval; }
            set { _CardInterval = value; }
        }
    }
}
