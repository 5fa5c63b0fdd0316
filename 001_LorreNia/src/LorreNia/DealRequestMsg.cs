using System.Net;

namespace LorreNia
{
    /// <summary>Handles a request that HttpsServers.InitServer's listener received: its URL and its text.</summary>
    public delegate void DealRequestMsg(string url, string text, HttpListenerRequest request, HttpListenerResponse response);
}
