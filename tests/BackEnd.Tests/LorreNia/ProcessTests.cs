/*
 * Starts LorreNia.exe under Mono as a separate process and checks it from outside. The tests cover
 * HTTPS on the configured port, an IPC round trip, a SocketException logged when that port is
 * already taken, and language selection through BackEnd.Tests.exe run as a child. Every test stops
 * its process in a finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>LorreNia.exe started as the README's start command does.</summary>
    [Collection("LorreNia 1 processes")]
    public class ProcessTests
    {
        private const string Root = "https://localhost:" + LorreNiaHost.Port + "/";

        [Fact]
        public void Start_ServesHttpsOnTheIniPort_AndListensOnTheIpcChannel()
        {
            var process = LorreNiaHost.Start();
            try
            {
                // Startup takes time, so Eventually polls and swallows the connection errors
                // raised before the server is listening.
                Assert.True(LorreNiaHost.Eventually(() => LorreNiaHost.Request("GET", Root).Body.Contains("Welcome to use the https lorrenia!")));
                Assert.True(LorreNiaHost.Eventually(() => LorreNiaHost.SendOverIpc("card 1001") == "card 1001"));
                // The process must still be running after serving both the HTTPS and the IPC
                // requests.
                Assert.False(process.HasExited);
            }
            finally
            {
                LorreNiaHost.Stop(process);
            }
        }

        [Fact]
        public void AnExceptionThatReachesProgramsHandlers_IsWrittenToTheLogFile()
        {
            // Only log text written after this length is searched, so entries from earlier runs
            // cannot satisfy the test.
            long before = File.Exists(LorreNiaHost.Log) ? new FileInfo(LorreNiaHost.Log).Length : 0;
            // Occupying the port first makes the program's server fail to bind, which should raise
            // the SocketException expected in the log.
            var taken = new TcpListener(IPAddress.Loopback, int.Parse(LorreNiaHost.Port));
            taken.Start();
            var process = LorreNiaHost.Start();
            try
            {
                Assert.True(LorreNiaHost.Eventually(() => ReadFrom(LorreNiaHost.Log, before).Contains("SocketException")));
            }
            finally
            {
                LorreNiaHost.Stop(process);
                taken.Stop();
            }
        }

        [Fact]
        public void UpLagSF2_SelectsTheShippedTextsByName_AndAnUnknownNameKeepsThem()
        {
            // The first expected line is the saved language. English then gives the en texts, the
            // unknown Klingon leaves the English texts in place, and 简体中文 switches to cn.
            var process = LorreNiaHost.Run(AppDomain.CurrentDomain.BaseDirectory, "BackEnd.Tests.exe", "English", "Klingon", "简体中文");
            string[] lines = process.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            process.WaitForExit();
            Assert.Equal(new[]
            {
                "简体中文",
                "en The program is already running! Warning",
                "en The program is already running! Warning",
                "cn 程序已经在运行！ 警告",
            }, lines);
        }

        private static string ReadFrom(string path, long offset)
        {
            // FileShare.ReadWrite allows the log to be opened while the running program still
            // holds it for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }
    }
}
