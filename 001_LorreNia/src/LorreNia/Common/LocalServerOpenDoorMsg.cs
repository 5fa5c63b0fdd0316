/*
 * A data-only socket message whose body holds a port number kept as a string; unlike the request
 * messages, its command pair and manufacturer are settable properties with no preset values.
 */
using System;

namespace LorreNia.Common
{
    public class LSocketMsg
    {
        public String messageId { get; set; }
        public String messageType { get; set; }
        public String clientId { get; set; }
        public long time { get; set; }
        public string source { get; set; }

        public int packageSize { get; set; }
        public int packageNo { get; set; }

        public string mainCommand { get; set; }
        public string subCommand { get; set; }
        public int manufacturer { get; set; }
        public LSocketMsgBody messageBody { get; set; }
    }
    public class LSocketMsgBody
    {
        public string portNum { get; set; }
    }

}
