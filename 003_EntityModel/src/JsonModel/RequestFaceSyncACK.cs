/*
 * Reply to RequestFaceSync: preset tags, a packet number, and a FaceSyncAck payload that carries
 * the FTP details.
 */
namespace EntityModel.JsonModel
{
    public class RequestFaceSyncACK
    {
        public string BizType = "FACE";
        public string SubMsgType = "RequestFaceSyncAck";
        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        /// <summary>
        /// Info is null until set. Without it, the reply carries no FTP details.
        /// </summary>
        private FaceSyncAck _Info;
        public FaceSyncAck Info
        {
            get { return _Info; }
            set { _Info = value; }
        }
    }
}
