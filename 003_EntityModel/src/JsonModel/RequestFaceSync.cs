/*
 * Face-sync request message: preset tags, a packet number and the shared FACEFaceSync payload.
 */
namespace EntityModel.JsonModel
{
    public class RequestFaceSync
    {
        /// <summary>
        /// The public tag fields start with these values in each new instance and can be
        /// reassigned.
        /// </summary>
        public string BizType = "FACE";
        public string SubMsgType = "RequestFaceSync";
        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        private FACEFaceSync _Info;
        public FACEFaceSync Info
        {
            get { return _Info; }
            set { _Info = value; }
        }
    }
}
