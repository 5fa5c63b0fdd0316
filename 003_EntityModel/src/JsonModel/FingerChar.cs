/*
 * Fingerprint message: preset BizType and SubMsgType tags, a packet number and a FingerCharInfo
 * payload. SendedMsgModel holds one as FingerChk.
 */
namespace EntityModel.JsonModel
{
    public class FingerChar
    {
        public string BizType = "FINGER";
        public string SubMsgType = "FingerChar";

        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        /// <summary>
        /// Info is null until set, and the tags are sent with or without it.
        /// </summary>
        private FingerCharInfo _info;
        public FingerCharInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
}
