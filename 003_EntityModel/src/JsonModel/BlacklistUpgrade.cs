/*
 * Message object for a blacklist upgrade. It pairs preset BizType and SubMsgType tags with a
 * packet number, a directory string and version details held in a blackListVerInfo.
 */
namespace EntityModel.JsonModel
{
    public class BlacklistUpgrade
    {
        /// <summary>
        /// Both tags are public fields initialized per instance, not constants, so a caller can
        /// overwrite them after construction.
        /// </summary>
        public string BizType = "Blackist";
        public string SubMsgType = "Upgrade";

        private int _PacketNo;
        public int PacketNo
        {
            get { return _PacketNo; }
            set { _PacketNo = value; }
        }

        private string _Directory;
        public string Directory
        {
            get { return _Directory; }
            set { _Directory = value; }
        }

        /// <summary>
        /// VerInfo is null until assigned. A message sent without it carries no version details.
        /// </summary>
        private blackListVerInfo _VerInfo;
        public blackListVerInfo VerInfo
        {
            get { return _VerInfo; }
            set { _VerInfo = value; }
        }
    }
}
