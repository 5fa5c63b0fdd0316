/*
 * Payload of RequestFaceSyncACK that hands over FTP connection details: user, password, host,
 * path, a Chk string and an integer Update value. SendedMsgModel carries the same five FTP-related
 * strings, so values are likely copied field by field between them. Each member is a plain wrapper
 * with no validation, and the strings read as null until set.
 */
namespace EntityModel.JsonModel
{
    public class FaceSyncAck
    {

        private string _FtpUser;
        /// <summary>
        /// FtpUser
        /// </summary>
        public string FtpUser
        {
            get { return _FtpUser; }
            set { _FtpUser = value; }
        }

        /// <summary>
        /// The password is stored as an ordinary string property, so it travels and prints like any
        /// other member.
        /// </summary>
        private string _FtpPasswd;
        /// <summary>
        /// FtpPasswd
        /// </summary>
        public string FtpPasswd
        {
            get { return _FtpPasswd; }
            set { _FtpPasswd = value; }
        }

        private string _FtpIpAddr;
        /// <summary>
        /// FtpIpAddr
        /// </summary>
        public string FtpIpAddr
        {
            get { return _FtpIpAddr; }
            set { _FtpIpAddr = value; }
        }
        private string _FtpPath;
        /// <summary>
        /// FtpPath
        /// </summary>
        public string FtpPath
        {
            get { return _FtpPath; }
            set { _FtpPath = value; }
        }

        /// <summary>
        /// Chk is free text, and no format or computation is applied here.
        /// </summary>
        private string _Chk;
        /// <summary>
        /// Chk
        /// </summary>
        public string Chk
        {
            get { return _Chk; }
            set { _Chk = value; }
        }

        /// <summary>
        /// Update is an int with no allowed range in this class, and it defaults to 0.
        /// </summary>
        private int _Update;
        public int Update
        {
            get { return _Update; }
            set { _Update = value; }
        }
    }
}
