/*
 * Defines the message shapes for a fingerprint sync exchange: plain classes whose BizType is
 * preset to "FINGER" and whose SubMsgType names the message. RequestFPSync, FingerSync and
 * FPSyncCheck wrap a FINGERFingerSync payload of operator code and version text. RequestFPSyncACK
 * wraps a FingerSyncAck holding FTP connection details, a check string and an Update number.
 * FingerCharACK carries only a packet number, and FingerMatchAck adds a result code. No class
 * holds logic, so building, numbering and matching packets is left to the code that fills them.
 */
namespace EntityModel.JsonModel
{
    public class RequestFPSync
    {
        /// <summary>
        /// PacketNo is an int that starts at 0. Nothing here assigns or increments it, so the
        /// sender must set it for each packet.
        /// </summary>
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        private FINGERFingerSync _info;
        public FINGERFingerSync Info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// BizType and SubMsgType are public fields, not properties, and get their values on
        /// construction. Every new instance therefore already carries its tag, yet any caller can
        /// overwrite it.
        /// </summary>
        public string BizType = "FINGER";
        public string SubMsgType = "RequestFPSync";

    }

    public class FingerSync
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        private FINGERFingerSync _info;
        public FINGERFingerSync Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public string BizType = "FINGER";
        public string SubMsgType = "FingerSync";
    }

    public class FINGERFingerSync
    {
        private int _operatoruc;
        public int Operatoruc
        {
            get { return _operatoruc; }
            set { _operatoruc = value; }
        }
        private string _versioninfo;
        public string VersionInfo
        {
            get { return _versioninfo; }
            set { _versioninfo = value; }
        }
    }

    public class FPSyncCheck
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        private FINGERFingerSync _info;
        public FINGERFingerSync Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public string BizType = "FINGER";
        public string SubMsgType = "FPSyncCheck";
    }

    public class FPSyncCheckAck
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        private FACEFaceSync _info;
        public FACEFaceSync Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public string BizType = "FINGER";
        public string SubMsgType = "FPSyncCheckAck";
    }

    public class FingerCharACK
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        public string BizType = "FINGER";
        /// <summary>
        /// The tag string "FingerCharAck" differs in letter case from the class name FingerCharACK.
        /// Code that matches messages must compare against the string, not the type name.
        /// </summary>
        public string SubMsgType = "FingerCharAck";
    }

    public class RequestFPSyncACK
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        private FingerSyncAck _info;
        public FingerSyncAck Info
        {
            get { return _info; }
            set { _info = value; }
        }
        public string BizType = "FINGER";
        public string SubMsgType = "RequestFPSyncAck";
    }

    public class FingerSyncAck
    {
        private string _ftpuser;
        public string FtpUser
        {
            get { return _ftpuser; }
            set { _ftpuser = value; }
        }
        private string _ftppasswd;
        public string FtpPasswd
        {
            get { return _ftppasswd; }
            set { _ftppasswd = value; }
        }
        private string _ftpipaddr;
        public string FtpIpAddr
        {
            get { return _ftpipaddr; }
            set { _ftpipaddr = value; }
        }
        private string _ftppath;
        public string FtpPath
        {
            get { return _ftppath; }
            set { _ftppath = value; }
        }
        private string _chk;
        public string Chk
        {
            get { return _chk; }
            set { _chk = value; }
        }
        /// <summary>
        /// Update is a plain int defaulting to 0, so an ack built without setting it reports 0.
        /// </summary>
        private int _update;
        public int Update
        {
            get { return _update; }
            set { _update = value; }
        }
    }
    
    public class FingerMatchAck
    {
        private int _packetno;
        public int PacketNo
        {
            get { return _packetno; }
            set { _packetno = value; }
        }
        /// <summary>
        /// Result defaults to 0. The class gives no meaning to its values, so sender and receiver
        /// must agree on them.
        /// </summary>
        private int _result;
        public int Result
        {
            get { return _result; }
            set { _result = value; }
        }
        public string BizType = "FINGER";
        public string SubMsgType = "FingerMatchAck";
    }
}
