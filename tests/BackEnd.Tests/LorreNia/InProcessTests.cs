/*
 * Drives the HTTPS servers and the IPC RemoteObject inside the test process. InitServer2 is
 * checked for its welcome page, the machine-info JSON and a 404. InitServer is checked for passing
 * GET requests to its handler and answering from the per-URL reply queues in
 * HttpsServers.SendToJsMsg, falling back to a welcome text. A final test checks that RemoteObject
 * keeps every message sent by many clients at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorreNia;
using LorreNia.IPC;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// HttpsServers and the IPC RemoteObject in the test process: the servers keep their ports until
    /// the process ends.
    /// </summary>
    [Collection("LorreNia 2 in process")]
    public class InProcessTests
    {
        public InProcessTests()
        {
            // This points relative file paths at the test binaries' folder, whatever directory the
            // runner started in.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void InitServer2_ServesTheWelcomePage_TheComputerName_And404()
        {
            new HttpsServers().InitServer2(LorreNiaHost.Port);
            string root = "https://localhost:" + LorreNiaHost.Port + "/";
            var welcome = LorreNiaHost.Request("GET", root);
            Assert.Equal(200, welcome.Status);
            Assert.Contains("Welcome to use the https lorrenia!", welcome.Body);
            var info = JObject.Parse(LorreNiaHost.Request("GET", root + "getLocalMacInfo?x=1").Body);
            Assert.Equal(1, (int)info["type"]);
            Assert.Equal(Environment.MachineName, (string)info["computerName"]);
            Assert.Equal(404, LorreNiaHost.Request("GET", root + "other").Status);
        }

        [Fact]
        public void InitServer_HandsGetsToTheHandler_AndAnswersFromTheQueuedReplies()
        {
            var received = new List<string>();
            new HttpsServers().InitServer(LorreNiaHost.ListenerPort, (url, text, request, response) => received.Add(url + " " + text));
            string root = "https://localhost:" + LorreNiaHost.ListenerPort + "/";
            // Queues are keyed by the full URL. The first request to /reply takes the queued
            // answer, and the second finds the queue empty and gets the default text.
            HttpsServers.SendToJsMsg[root + "reply"] = new Queue<string>(new[] { "queued answer" });

            Assert.Equal("queued answer", LorreNiaHost.Request("GET", root + "reply").Body);
            Assert.Equal("Welcome to use the https lorrenia", LorreNiaHost.Request("GET", root + "reply").Body);
            Assert.Equal("Welcome to use the https lorrenia", LorreNiaHost.Request("GET", root + "card?id=7").Body);
            Assert.Equal("Welcome to use the https lorrenia", LorreNiaHost.Request("POST", root + "post", "{\"id\":7}").Body);

            // A reply queued under the dictionary's lock reaches the request that waited for it.
            Task<(int Status, string Body)> waiting;
            lock (HttpsServers.SendToJsMsg)
            {
                waiting = Task.Run(() => LorreNiaHost.Request("GET", root + "late"));
                // Holding the lock for two seconds lets the request reach the server before any
                // reply exists, so the answer must come from a queue filled after the request
                // arrived.
                Thread.Sleep(2000);
                HttpsServers.SendToJsMsg[root + "late"] = new Queue<string>(new[] { "late answer" });
            }
            Assert.Equal("late answer", waiting.Result.Body);
            // The handler receives the full URL and the path with its query, in arrival order.
            // Both /reply requests are included even though only the first was answered from the
            // queue.
            Assert.Equal(new[] { root + "reply /reply", root + "reply /reply", root + "card?id=7 /card?id=7", root + "late /late" }, received);
        }

        [Fact]
        public void RemoteObject_KeepsEveryMessageThatClientsSendAtOnce()
        {
            // The queue is reset to null before and after the test, so SendMessage must create it
            // and other tests see no leftovers.
            RemoteObject.qMessage = null;
            try
            {
                Parallel.For(0, 8, client => { for (int i = 0; i < 20000; i++) new RemoteObject().SendMessage(client + " " + i); });
                // Eight clients times 20000 messages gives 160000 unique strings, so any lost
                // message lowers the distinct count.
                Assert.Equal(160000, RemoteObject.qMessage.Distinct().Count());
            }
            finally
            {
                RemoteObject.qMessage = null;
            }
        }
    }
}
