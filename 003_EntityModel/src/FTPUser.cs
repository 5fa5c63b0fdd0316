namespace EntityModel
{
    /// <summary>
    /// File-transfer account. Authorise is an integer level, and Password is held as plain text in
    /// this object.
    /// </summary>
    public class FTPUser
    {
        private int au;
        public int Authorise
        {
            get { return au; }
            set { au = value; }
        }
        private string un;
        public string User
        {
            get { return un; }
            set { un = value; }
        }
        private string ps;
        public string Password
        {
            get { return ps; }
            set { ps = value; }
        }
    }
}
