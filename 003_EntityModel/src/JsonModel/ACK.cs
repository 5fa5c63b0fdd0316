/*
 * Defines two message shapes that share BizType, SubMsgType and PacketNo. ACK adds an int Result.
 * The classes are unrelated by inheritance, so an ACK cannot be passed where a BizTypeRespone is
 * expected.
 */
namespace EntityModel.JsonModel
{
    public class ACK
    {
        private string bizType;
        public string BizType
        {
            get { return bizType; }
            set { bizType = value; }
        }
        private string subMsgType;
        public string SubMsgType
        {
            get { return subMsgType; }
            set { subMsgType = value; }
        }
        /// <summary>
        /// Plain int, 0 until set; nothing here increments or checks it.
        /// </summary>
        private int packetNo;
        public int PacketNo
        {
            get { return packetNo; }
            set { packetNo = value; }
        }
        /// <summary>
        /// Plain int defaulting to 0; this class gives no meaning to particular values.
        /// </summary>
        private int result;
        public int Result
        {
            get { return result; }
            set { result = value; }
        }
    }
    public class BizTypeRespone
    {
        private string bizType;
        public string BizType
        {
            get { return bizType; }
            set { bizType = value; }
        }
        private string subMsgType;
        public string SubMsgType
        {
            get { return subMsgType; }
            set { subMsgType = value; }
        }
        private int packetNo;
        public int PacketNo
        {
            get { return packetNo; }
            set { packetNo = value; }
        }
    }
}
