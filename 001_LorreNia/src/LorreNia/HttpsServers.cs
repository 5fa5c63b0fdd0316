using HttpServerLite;
using log4net;
using LorreNia.Card;
using LorreNia.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace LorreNia
{
    public class HttpsServers
    {
        public static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>Replies waiting for their request URL; code that adds or takes one locks the dictionary.</summary>
        public static Dictionary<string, Queue<string>> SendToJsMsg = new Dictionary<string, Queue<string>>();



        private HttpListener httpobj = null;
        private DealRequestMsg DealMasg =null ;

        public void InitServer(string port, DealRequestMsg dealMasg)
        {
            DealMasg = dealMasg;

            // This takes the drive letter of the working directory, e.g. "c:\app" gives "C". It is
            // only used in the logged subject text.
            String PCName = Environment.CurrentDirectory.Split(':')[0].ToUpper();
            String E = "cert.owner@company.example"; 
            String subjectName = $"{PCName}=\" cert.owner@company.example\", OU=CALBERIX, O=OPM, L=SZ, S=GD, C=CH";
            log.Info("Certificate installation：" + subjectName);
            // The check is a substring match on subject names. When nothing matches, any old copy
            // and its port binding are removed before installing, so netsh add does not meet an
            // existing binding for the same ipport.
            if (!CheckCert(E))
            {
                RemoveCACert(port);
                InstallCACert(port);
                log.Info("Certificate installation successful!");
            }
            else
            {
                log.Info("The certificate has been installed");
            }
            httpobj = new HttpListener();
            // The "+" prefix accepts any host name on this port. HTTPS on it needs the sslcert
            // binding made in InstallCACert.
            httpobj.Prefixes.Add("https://+:" + port + "/");
            httpobj.Start();
            // Only one accept is pending at a time. HttpResult re-arms it on every request.
            httpobj.BeginGetContext(new AsyncCallback(HttpResult), null);
        }

        public void InitServer2(string port)
        {
            StartServer(port);
        }

        #region Httpserver lite

        private static string _Hostname = "localhost";  // Hostname (or IP address)
        private static bool _RunForever = true;
        private static bool _Debug = true;
        private static int _BufferSize = 65536; // Buffer size in bytes

        private static void StartServer(string port)
        {
            // A non-numeric port throws here, before any server is created.
            int serverPort = int.Parse(port);

            // Hostname (or IP address) and port on which to listen for connections
            // (use + for all IPv4 and IPv6 interfaces)
            if (_Server != null && _Server.IsListening) 
            {
                Console.WriteLine("Already initialized");
            }
            else
            {
                Console.WriteLine("Initializing server");
                _Server = new Webserver(
                     _Hostname,
                     serverPort,
                     true,
                    "localhost.pfx",
                     "<PFX_PASSWORD>",
                    DefaultRoute);

                _Server.Settings.Headers.Host = "https://" + _Hostname + ":" + serverPort.ToString(); 

                _Server.Events.ServerStarted += ServerStarted;
                _Server.Events.ServerStopped += ServerStopped;
                _Server.Events.ServerDisposing += ServerDisposing;

                // you only need the lines below if you want to 
                // log the debug output to the console
                _Server.Events.Logger = Console.WriteLine;
                _Server.Settings.Debug.Responses = true;
                _Server.Settings.Debug.Routing = true;
                _Server.Start();
            }
        }

        private static void ServerStarted(object sender, EventArgs args)
        {
            Console.WriteLine("Server started");
        }

        private static void ServerStopped(object sender, EventArgs args)
        {
            Console.WriteLine("Server stopped");
        }

        private static void ServerDisposing(object sender, EventArgs args)
        {
            Console.WriteLine("Server disposing");
        }
        #region Common
        private static async Task DefaultRoute(HttpContext ctx)
        {
            if (_Debug) Console.WriteLine(ctx.Request.ToString());

            try
            {
                byte[] reqData = ctx.Request.DataAsBytes;


                // Routes compare the path with the query removed, so "/?x=1" still gets the
                // welcome page.
                if (ctx.Request.Url.WithoutQuery.Equals("/"))
                {
                    String defaultHtml = "<html> <head><title>HttpsServer</title></head> <body><h2>HttpsServer</h2><p>Welcome to use the https lorrenia!</p></body></html>";
               
                    ctx.Response.StatusCode = 200;
                    ctx.Response.ContentType = "text/html";
                    await ctx.Response.SendAsync(defaultHtml);

                }
                else if (ctx.Request.Url.WithoutQuery.Equals("/getLocalMacInfo"))
                {
                    WebSocketModel webSocketModel = new WebSocketModel();
                    webSocketModel.type = 1;
                    webSocketModel.computerName = Card.Utils.GetComputerName();

                    String cpName = Card.Utils.ToJson(webSocketModel);
                    log.Info("回复服务器消息：" + cpName);
                    ctx.Response.StatusCode = 200;
                    ctx.Response.ContentType = "application/json";
                    await ctx.Response.SendAsync(cpName);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.ContentType = "text/plain";
                    ctx.Response.Send(true);
                }
            }
            catch (Exception e)
            {
                ctx.Response.StatusCode = 500;
                ctx.Response.ContentType = "text/plain";
                // The 500 response body carries the full exception text, including the stack
                // trace.
                ctx.Response.Send(e.ToString());
                Console.WriteLine(e.ToString());
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Shared by every instance, so StartServer builds at most one listening server per
        /// process.
        /// </summary>
        static HttpServerLite.Webserver _Server;


        

        /**
     * Check the certificate
     * @param CN 
     * @return
     */
        private static bool CheckCert(string CN)
        {
            bool hasCert = false;
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            try
            {
                store.Open(OpenFlags.MaxAllowed);
                foreach (X509Certificate2 mCert in store.Certificates)
                {
                    // The first match returns at once, and the finally block still closes the
                    // store.
                    if (mCert.SubjectName.Name.Contains(CN))
                    {
                        hasCert = true;
                        return hasCert;
                    }
                    log.Info("Certificate detection： " + mCert.SubjectName.Name);
                }
            }
            finally
            {
                store.Close();
            }
            return hasCert;
        }

        /**
      Install the certificate and bind it with the port
      *
      * @param port
      * apssl bound port, 0.0.0.0:port
      * @return
      * returns true
      */
        private bool InstallCACert(string port)
        {
            string certPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "localhost.pfx");
           // MachineKeySet keeps the private key in the machine key store, matching the
           // LocalMachine store it is added to.
           var c = new X509Certificate2(certPath, "<PFX_PASSWORD>", X509KeyStorageFlags.MachineKeySet);

            //specifies the StoreLocation value.
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            store.Add(c);
            store.Close();

            int portNumber;
            // A major version above 5 means Vista or later. A port that does not parse skips the
            // binding, yet the method still returns true.
            if (Environment.OSVersion.Version.Major > 5 && int.TryParse(port, out portNumber))
            { //On Windows Vista or later systems, in addition to installing the certificate, you need to bind the certificate to the port.
                string ipPort = "0.0.0.0:" + portNumber;
                // Doubled braces in the format string produce literal braces around the appid.
                // certhash is the thumbprint of the certificate just added.
                string cmdstr = string.Format("netsh http add sslcert ipport={0} certhash={1} appid={{" + "391d625b-f844-4e72-a0b1-1ce1592b31eb" + "}}", ipPort, c.Thumbprint);
                Run(cmdstr);
            }
            return true;
        }
        /**
     * Remove the certificate
     *
     * @param port
     * @return
     */
        private bool RemoveCACert(string port)
        {
            string certPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "localhost.pfx");
            X509Certificate2 c = new X509Certificate2(certPath, "<PFX_PASSWORD>", X509KeyStorageFlags.MachineKeySet);

            //specifies the StoreLocation value.
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.MaxAllowed);
            store.Remove(c);
            store.Close();

            //In win7 environment, only remove the certificate can not remove the binding of the certificate and the port, need to delete to bind.
            int portNumber;
            if (int.TryParse(port, out portNumber))
            {
                Run("netsh http delete sslcert ipport=0.0.0.0:" + portNumber);
            }
            return true;
        }

        /**
    * Execute the command
    *
    * @param command
    * The executed command
    * @return
    */
        public static string Run(string commandTexts)
        {
            var process = new Process();
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            string log = null;
            try
            {
                process.Start();
                // The local variable named log hides the static logger, so the logger is reached
                // through its full name.
                LorreNia.HttpsServers.log.Info("execute: " + commandTexts);
                process.StandardInput.WriteLine(commandTexts);
                // The trailing exit makes cmd terminate, so ReadToEnd below can reach end of
                // stream.
                process.StandardInput.WriteLine("exit");

                log = process.StandardOutput.ReadToEnd();
                LorreNia.HttpsServers.log.Info("execute result: " + log);
                process.WaitForExit();
                process.Close();
            }
            catch (Exception e)
            {
                // When the process fails to start or the pipes fail, the caller gets the exception
                // message instead of the command output.
                log = e.Message;
            }
            return log;
        }



        /**
   * Establish a request message
   * @param args
   */
        private void HttpResult(IAsyncResult args)
        {
            //We create a new BeginGetContext every time we accept a request to avoid blocking the main process
            httpobj.BeginGetContext(new AsyncCallback(HttpResult), null);
            string seqID = Guid.NewGuid().ToString();
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine("接到新的请求:" + seqID + ",时间：" + DateTime.Now.ToString());


            HttpListenerContext context = httpobj.EndGetContext(args);
            //The Request object is used to identify the header information and body content of the request that needs to be handled.
            HttpListenerRequest Request = context.Request;
            //The Response object is used to set the content and access of the response container.
            HttpListenerResponse Response = context.Response;
            // These CORS headers let a page served from any origin call this listener from the
            // browser.
            Response.AddHeader("Access-Control-Allow-Origin", "*");
            Response.AddHeader("Access-Control-Allow-Methods", "POST,GET,OPTIONS");
            Response.AddHeader("Access-Control-Allow-Headers", "Content-Type,content-type,x-requested-with,NotReturn-Type");
            context.Response.ContentType = "text/plain;charset=UTF-8";
            context.Response.AddHeader("Content-type", "text/plain");
            //Set the correct encoding format
            context.Response.ContentEncoding = Encoding.UTF8;
            string xmlStr = null;
            // Only GET requests reach HandleRequest and DealMasg. POST, OPTIONS and other methods
            // get the welcome text.
            if (Request.HttpMethod == "GET" && Request.InputStream != null)
            {
                xmlStr = HandleRequest(Request, Response);

            }
            else
            {
                xmlStr = "Welcome to use the https lorrenia";
            }
            //Converts the content of the response container to a byte array.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(xmlStr);

            try
            {
                // Obtain the output stream and write data to the client through the output stream.

                using (Stream output = Response.OutputStream)
                {
                    // Disposing the output stream ends the response. Write failures, such as the
                    // client having gone away, are ignored.
                    output.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception)
            {
            }
        }
        /**
      * Handle the byte data and byte information needed to respond to the message
      * @param request
      * @param response
      * @return
      */
        private string HandleRequest(HttpListenerRequest request, HttpListenerResponse response)
        {
            //Process the request and pass the data in the request to the specific implementation class

            String returnStr = null;
            try
            {
                List<byte> allDataList = new List<byte>();

                //Since multiple byte[] objects cannot be merged, use the List container instead.
                byte[] buffer = new byte[2048];//The buffer that reads each request to cache the data, size is 2048 bytes
                int len = 0;

                int totalLeng = 0;//Accumulated content length
                                  //Read the data of the content, put all content data bytes into a List container if the content length is 0, exit the loop;
                do
                {
                    // The loop ends only when Read returns 0, so the last pass adds an empty
                    // segment. A 3000-byte body is read as 2048, then 952, then 0, giving
                    // totalLeng 3000, which equals allDataList.Count.
                    len = request.InputStream.Read(buffer, 0, buffer.Length);
                    totalLeng += len;
                    allDataList.AddRange(new ArraySegment<byte>(buffer, 0, len));
                } while (len != 0);
                returnStr = System.Text.Encoding.UTF8.GetString(allDataList.ToArray(), 0, totalLeng);

                // When the body is empty, the raw path and query take its place, so a bodiless GET
                // still reaches DealMasg.
                if (returnStr.Length == 0)
                {
                    returnStr = request.RawUrl;
                }
                // The handler runs before the reply queue is checked, so a reply it enqueues for
                // this URL while it runs comes back in this same response.
                if (DealMasg!=null && returnStr != "")
                {
                    DealMasg(request.Url.ToString(), returnStr, request, response);
                }

               // This lock covers only the following if statement. Keys are the full URL string
               // including the query, so the same path with a different query has its own queue.
               lock (SendToJsMsg)
               if(SendToJsMsg.ContainsKey(request.Url.ToString()))
                {
                    Queue<string> replies = SendToJsMsg[request.Url.ToString()];
                    if (replies.Count>0)
                    {
                        // Each request takes at most one queued reply, oldest first. Returning
                        // from inside the lock releases it.
                        return replies.Dequeue();
                    }
                }
              
                
                // This default text is returned when the URL has no queue or its queue is empty.
                return "Welcome to use the https lorrenia";
            }
            catch (Exception e)
            {
                // Any read or handler failure is reported to the client as a 404 whose body
                // carries the exception message.
                response.StatusDescription = "404";
                response.StatusCode = 404;
                return "在接收数据时发生错误:" + e.Message;
            }
        }


    }

}
