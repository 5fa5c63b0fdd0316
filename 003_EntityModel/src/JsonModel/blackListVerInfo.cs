namespace EntityModel.JsonModel
{
    /// <summary>
    /// Version details for a blacklist. The times are kept as strings, so their format is fixed by
    /// whoever builds the message and nothing here parses it.
    /// </summary>
    public class blackListVerInfo
    {
        private string vvBlacklistVer;
        public string BlacklistVer
        {
            get { return vvBlacklistVer; }
            set { vvBlacklistVer = value; }
        }

        private string vvCreateTime;
        public string CreateTime
        {
            get { return vvCreateTime; }
            set { vvCreateTime = value; }
        }

        private string vvLastModifyTime;
        public string LastModifyTime
        {
            get { return vvLastModifyTime; }
            set { vvLastModifyTime = value; }
        }
    }
}
