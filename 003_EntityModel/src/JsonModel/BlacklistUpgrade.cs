namespace EntityModel.JsonModel
{
    /// <summary>
    /// Blacklist upgrade message. BizType and SubMsgType are public fields with initial values, so
    /// every new instance carries them unless a caller overwrites them.
    /// </summary>
    public class BlacklistUpgrade
    {
        /// <summary>
        /// The receiver matches on this exact literal, so changing its spelling changes which
        /// messages it recognises.
        /// </summary>
        public string BizType = "Blackist";
        public string SubMsgType = "Upgrade";

        private int vvPacketNo;
        public int PacketNo
        {
            get { return vvPacketNo; }
            set { vvPacketNo = value; }
        }

        private string vvDirectory;
        public string Directory
        {
            get { return vvDirectory; }
            set { vvDirectory = value; }
        }

        private blackListVerInfo vvVerInfo;
        public blackListVerInfo VerInfo
        {
            get { return vvVerInfo; }
            set { vvVerInfo = value; }
        }
    }
}
