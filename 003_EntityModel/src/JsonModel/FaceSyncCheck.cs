/*
 * Face sync-check message. It has the same layout as FaceSync and differs only in the preset
 * SubMsgType tag, with a FACEFaceSync payload.
 */
namespace EntityModel.JsonModel
{
    public class FaceSyncCheck
    {
        /// <summary>
        /// Each instance starts with these tag values. Because they are public fields, they can be
        /// changed afterward.
        /// </summary>
        public string BizType = "FACE";
        public string SubMsgType = "FaceSyncCheck";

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
