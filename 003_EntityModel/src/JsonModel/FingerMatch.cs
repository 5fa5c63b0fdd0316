/*
 * Fingerprint match message. Besides the preset tags and packet number, it carries the fingerprint
 * record id, the operator number and an integer result.
 */
namespace EntityModel.JsonModel
{
    public class FingerMatch
    {
        public string BizType = "FINGER";
        public string SubMsgType = "FingerMatch";
        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        private int _FingerInfoID;
        public int FingerInfoID
        {
            get { return _FingerInfoID; }
            set { _FingerInfoID = value; }
        }

        private int _Operatoruc;
        public int Operatoruc
        {
            get { return _Operatoruc; }
            set { _Operatoruc = value; }
        }

        /// <summary>
        /// Result is a bare int. This class assigns no meaning to particular values, and an unset
        /// result reads as 0, the same as an explicit 0.
        /// </summary>
        private int _Result;
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
    }
}
