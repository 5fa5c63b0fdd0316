// Stand-in for the HttpServerLite package, which the NuGet registry here does not serve. It holds only
// what LorreNia's HttpsServers calls, and really serves: HTTPS through an SslStream over a
// TcpListener with the given PFX file, one request per connection, each handed to the default route.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace HttpServerLite
{
    public class Webserver
    {
        private readonly TcpListener listener;
        private readonly bool ssl;
        private readonly X509Certificate2 certificate;
        private readonly Func<HttpContext, Task> defaultRoute;

        public Webserver(string hostname, int port, bool ssl, string pfxCertFile, string pfxCertPassword, Func<HttpContext, Task> defaultRoute)
        {
            listener = new TcpListener(hostname == "localhost" ? IPAddress.Loopback : IPAddress.Parse(hostname), port);
            this.ssl = ssl;
            if (ssl) certificate = new X509Certificate2(pfxCertFile, pfxCertPassword);
            this.defaultRoute = defaultRoute;
        }

        public WebserverSettings Settings { get; } = new WebserverSettings();

        public WebserverEvents Events { get; } = new WebserverEvents();

        public bool IsListening { get; private set; }

        /// <summary>Binds the port (throwing if it is taken), then accepts connections in the background.</summary>
        public void Start()
        {
            listener.Start();
            IsListening = true;
            Events.ServerStarted?.Invoke(this, EventArgs.Empty);
            Task.Run(AcceptLoop);
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client = await listener.AcceptTcpClientAsync();
                var _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    if (ssl)
                    {
                        var sslStream = new SslStream(stream);
                        await sslStream.AuthenticateAsServerAsync(certificate, false, SslProtocols.Tls12, false);
                        stream = sslStream;
                    }
                    var ctx = new HttpContext(HttpRequest.Read(stream), new HttpResponse(stream));
                    if (Settings.Debug.Routing) Log("route " + ctx.Request.Method + " " + ctx.Request.Url.Full);
                    await defaultRoute(ctx);
                    if (Settings.Debug.Responses) Log("response " + ctx.Response.StatusCode + " to " + ctx.Request.Url.Full);
                }
                catch (Exception e)
                {
                    Log(e.ToString());
                }
            }
        }

        private void Log(string message)
        {
            Events.Logger?.Invoke("[HttpServerLite] " + message);
        }
    }

    public class WebserverSettings
    {
        public HeaderSettings Headers { get; } = new HeaderSettings();
        public DebugSettings Debug { get; } = new DebugSettings();
    }

    public class HeaderSettings
    {
        /// <summary>The server's own address, as its callers name it.</summary>
        public string Host { get; set; }
    }

    public class DebugSettings
    {
        public bool Responses { get; set; }
        public bool Routing { get; set; }
    }

    public class WebserverEvents
    {
        /// <summary>
        /// In this stub nothing raises ServerStopped or ServerDisposing, as it has no Stop or
        /// Dispose; the library's Webserver raises them when it is stopped or disposed.
        /// </summary>
        public EventHandler ServerStarted { get; set; }
        public EventHandler ServerStopped { get; set; }
        public EventHandler ServerDisposing { get; set; }
        public Action<string> Logger { get; set; }
    }

    public class HttpContext
    {
        public HttpContext(HttpRequest request, HttpResponse response)
        {
            Request = request;
            Response = response;
        }

        public HttpRequest Request { get; }
        public HttpResponse Response { get; }
    }

    public class UrlDetails
    {
        public string Full { get; set; }
        public string WithoutQuery { get; set; }
    }

    public class HttpRequest
    {
        public string Method { get; private set; }
        public UrlDetails Url { get; private set; }
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] DataAsBytes { get; private set; }

        /// <summary>Reads the request line, the headers and a body of Content-Length bytes.</summary>
        internal static HttpRequest Read(Stream stream)
        {
            var request = new HttpRequest();
            string[] requestLine = ReadLine(stream).Split(' ');
            request.Method = requestLine[0];
            request.Url = new UrlDetails { Full = requestLine[1], WithoutQuery = requestLine[1].Split('?')[0] };
            for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                request.headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            request.DataAsBytes = new byte[request.headers.TryGetValue("Content-Length", out string length) ? int.Parse(length) : 0];
            for (int read = 0; read < request.DataAsBytes.Length;)
            {
                int n = stream.Read(request.DataAsBytes, read, request.DataAsBytes.Length - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return request;
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0) throw new EndOfStreamException();
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        public override string ToString()
        {
            return Method + " " + Url.Full + " (" + DataAsBytes.Length + " bytes)";
        }
    }

    public class HttpResponse
    {
        private readonly Stream stream;

        internal HttpResponse(Stream stream)
        {
            this.stream = stream;
        }

        public int StatusCode { get; set; } = 200;
        public string ContentType { get; set; }

        public Task<bool> SendAsync(string data)
        {
            // This stub writes the whole response synchronously and then returns an already
            // finished task, unlike the library, whose SendAsync writes asynchronously.
            return Task.FromResult(Send(data));
        }

        /// <summary>Sends the status and headers with no body; the connection closes after it either way.</summary>
        public bool Send(bool close)
        {
            return Write(new byte[0]);
        }

        public bool Send(string data)
        {
            return Write(Encoding.UTF8.GetBytes(data));
        }

        private bool Write(byte[] body)
        {
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(StatusCode).Append(' ').Append(((HttpStatusCode)StatusCode).ToString()).Append("\r\n");
            if (ContentType != null) head.Append("Content-Type: ").Append(ContentType).Append("\r\n");
            head.Append("Content-Length: ").Append(body.Length).Append("\r\nConnection: close\r\n\r\n");
            byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
            stream.Flush();
            return true;
        }
    }
}
