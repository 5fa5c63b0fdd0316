/*
 * Version details for a blacklist upgrade: a version string plus creation and last-modified times.
 */
namespace EntityModel.JsonModel
{
    public class blackListVerInfo
    {
        private string _BlacklistVer;
        public string BlacklistVer
        {
            get { return _BlacklistVer; }
            set { _BlacklistVer = value; }
        }

        /// <summary>
        /// Both times are strings, not DateTime, so their format is whatever the producer writes
        /// and nothing here parses them.
        /// </summary>
        private string _CreateTime;
        public string CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private string _LastModifyTime;
        public string LastModifyTime
        {
            get { return _LastModifyTime; }
            set { _LastModifyTime = value; }
        }
    }
}
