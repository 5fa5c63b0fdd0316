/*
 * Carries an FTP root path, host IP and port as three independent properties with no validation,
 * so whoever reads an instance gets exactly what was assigned.
 */
namespace EntityModel
{
    public class FTPServers
    {
        private string _FtpRoot;
        /// <summary>
        /// FtpRoot
        /// </summary>
        public string FtpRoot
        {
            get { return _FtpRoot; }
            set { _FtpRoot = value; }
        }

        private string _IP;
        /// <summary>
        /// IP
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        /// <summary>
        /// Port is an int, so nothing here keeps it within 0 to 65535, and an unset port reads as
        /// 0.
        /// </summary>
        private int _Port;
        /// <summary>
        /// Port
        /// </summary>
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
    }
}
