/*
 * Request and reply shapes for asking which site server to use: the request fixes its command
 * name, and the reply echoes that name with a response giving address, port, source and MAC.
 */
using System;

namespace LorreNia.Common
{
    //[{"command":"GetSiteServerIP","response":{"ip":"203.0.113.10","serverPort":"9981","source":"90","mac":"00:00:00:00:00:00"}}]
    //[{"command":"GetSiteServerIP","response":{"ip":"203.0.113.10","serverPort":"9951","source":"90","mac":"00:00:00:00:00:00"}}]
    //[{"command":"GetSiteServerIP","response":{"ip":"203.0.113.11","serverPort":"9951","source":"90","mac":"00:00:00:00:00:00"}}]
    public class GetSiteServerIPAck
    {
        public String command { get; set; }
        public SiteServerIPResponse response { get; set; }
    }
    public class SiteServerIPResponse
    {
        public String ip { get; set; }
        /// <summary>
        /// Kept as a string, as in the sample replies, so any numeric use needs parsing.
        /// </summary>
        public String serverPort { get; set; }
        public string source { get; set; }
        public string mac { get; set; }
    }
    public class GetSiteServerIP
    {
        public string command = "GetSiteServerIP";
    }

}
