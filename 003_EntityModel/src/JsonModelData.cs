/*
 * Generic message envelope with BizType, SubMsgType, a packet number and a string AccessInfo.
 * Unlike the typed JsonModel messages, the tags are ordinary properties that start as null, and
 * the body is a plain string rather than a typed Info object.
 */
namespace EntityModel
{
    public class JsonModelData
    {
        private string _BizType;
        public string BizType
        {
            get { return _BizType; }
            set { _BizType = value; }
        }

        private string _SubMsgType;
        public string SubMsgType
        {
            get { return _SubMsgType; }
            set { _SubMsgType = value; }
        }

        /// <summary>
        /// PacketNo is an int that defaults to 0. Nothing here assigns or increments it.
        /// </summary>
        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        private string _AccessInfo;
        public string AccessInfo
        {
            get { return _AccessInfo; }
            set { _AccessInfo = value; }
        }
    }
}
