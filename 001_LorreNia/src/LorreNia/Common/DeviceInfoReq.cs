/*
 * A data-only request message asking for device information: a header with command, routing,
 * package and result fields, plus a body holding one MAC string.
 */
using System;

namespace LorreNia.Common
{
    public class DeviceInfoReqMsg
    {
        /// <summary>
        /// These are public fields with preset values, so every new instance already names this
        /// command pair; messageType has no preset value and stays null until set.
        /// </summary>
        public string mainCommand = "accessController";
        public string subCommand = "deviceInfoReq";
        public string messageType;
        public String messageId { get; set; }
        public String clientId { get; set; }
        public long time { get; set; }
        public string source { get; set; }

        public int packageSize { get; set; }
        public int packageNo { get; set; }

        public bool success { get; set; }
        public string message { get; set; }
        public string errorCode { get; set; }
        public DeviceInfoReqMsgBody messageBody { get; set; }
    }
    public class DeviceInfoReqMsgBody
    {
        public String Mac { get; set; }
    }
}
