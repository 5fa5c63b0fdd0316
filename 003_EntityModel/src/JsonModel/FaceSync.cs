/*
 * Face-sync message: preset BizType and SubMsgType tags, a packet number and a FACEFaceSync
 * payload in Info.
 */
namespace EntityModel.JsonModel
{
    public class FaceSync
    {
        public string BizType = "FACE";
        public string SubMsgType = "FaceSync";

        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        /// <summary>
        /// Info starts as null and must be assigned before the message carries any payload.
        /// </summary>
        private FACEFaceSync _Info;
        public FACEFaceSync Info
        {
            get { return _Info; }
            set { _Info = value; }
        }
    }
}
