using System;

namespace EntityModel.JsonModel
{
    /// <summary>
    /// Flat container for an outgoing message: the type tags, target IP and port, a data string, an
    /// operator number and a version time, plus optional FTP details, a nested FingerChar and a
    /// DeviceInfo. It merges into one object what the typed JsonModel classes split apart. Its
    /// VersionInfo is a DateTime while FACEFaceSync uses a string, and its FTP members mirror
    /// FaceSyncAck. Unlike the typed messages, BizType and SubMsgType start as null here and must
    /// be set by the caller.
    /// </summary>
    public class SendedMsgModel
    {

        #region Field
        /// <summary>
        /// 消息传输接口类型名称
        /// </summary>
        public string BizType { get; set; }
        /// <summary>
        /// 消息子类型名称
        /// </summary>
        public string SubMsgType { get; set; }
        /// <summary>
        /// 目标IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 目标端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// Data
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// uc
        /// </summary>
        public int Operatoruc { get; set; }

        /// <summary>
        /// VersionInfo
        /// </summary>
        public DateTime VersionInfo { get; set; }



        #region FTPServers


        /// <summary>
        /// The FTP members repeat those of FaceSyncAck one for one. Adding a field to one class
        /// without the other leaves the copies out of step.
        /// </summary>
        private string _FtpUser;
        /// <summary>
        /// FtpUser
        /// </summary>
        public string FtpUser
        {
            get { return _FtpUser; }
            set { _FtpUser = value; }
        }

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
        /// FingerChk is a full FingerChar message with its own BizType and SubMsgType tags, so this
        /// outer model can carry a nested, separately tagged message.
        /// </summary>
        private FingerChar _FingerChk;
        /// <summary>
        /// FingerChar
        /// </summary>
        public FingerChar FingerChk
        {
            get { return _FingerChk; }
            set { _FingerChk = value; }
        }

        /// <summary>
        /// The backing field is named device in lower case. The public property Device is null
        /// until assigned.
        /// </summary>
        private DeviceInfo device;
        public DeviceInfo Device
        {
            get { return device; }
            set { device = value; }
        }

        #endregion

        #endregion
    }
}
