using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;
using LorreNia.IPC;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("BackEnd.Tests.CollectionsByName", "BackEnd.Tests")]

namespace BackEnd.Tests
{
    /// <summary>
    /// Runs the "LorreNia n ..." collections last, in the order of their names: the LorreNia processes,
    /// which need the INI file's port and the IPC channel, run before the in-process servers take them.
    /// </summary>
    public class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName.StartsWith("LorreNia")).ThenBy(c => c.DisplayName, StringComparer.Ordinal);
    }

    /// <summary>The program's files and the means to reach its servers.</summary>
    public static class LorreNiaHost
    {
        public const string Port = "18443";
        public const string ListenerPort = "18444";

        /// <summary>001_LorreNia's own build output, with LorreNia.exe.config.</summary>
        public static readonly string Folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../001_LorreNia/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        public static string Log => Path.Combine(Folder, "logs", "LorreNia.log");

        public static Process Start(params string[] args)
        {
            return Run(Folder, "LorreNia.exe", args);
        }

        /// <summary>Starts the exe in the folder under Mono with MONO_IOMAP=all, as the start command does.</summary>
        public static Process Run(string folder, string exe, params string[] args)
        {
            var info = new ProcessStartInfo("mono", exe + " " + string.Join(" ", args)) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        /// <summary>
        /// BackEnd.Tests.exe's entry, for a test that starts it as a child process: there
        /// Application.StartupPath is this folder, where LorreNia's language files are copied. It prints
        /// the saved language, then for each argument selects that language through Program.UpdateLanguage and
        /// prints the language's file name and its two "already running" texts.
        /// </summary>
        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            var language = global::LorreNia.Program.language;
            string folder = System.Windows.Forms.Application.StartupPath + @"\language\";
            Console.WriteLine(language.readSaveLanguage(folder + "saveLanguage.txt"));
            language.readLanguageType(folder + "config.txt");
            foreach (string name in args)
            {
                global::LorreNia.Program.UpdateLanguage(name);
                Console.WriteLine(global::LorreNia.Program.languageTypeNew + " " + language.look("mainform.text.already.running") + " " + language.look("mainform.text.already.running.waring"));
            }
        }

        public static void Stop(Process process)
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }

        /// <summary>Polls the condition until it holds or 30 seconds pass.</summary>
        public static bool Eventually(Func<bool> condition)
        {
            for (var watch = Stopwatch.StartNew(); watch.Elapsed < TimeSpan.FromSeconds(30); Thread.Sleep(200))
            {
                try { if (condition()) return true; } catch (Exception) { }
            }
            return false;
        }

        /// <summary>Sends a request over HTTPS (the certificate is self-signed) and gives the status and the body.</summary>
        public static (int Status, string Body) Request(string method, string url, string body = null)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.KeepAlive = false;
            request.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            if (body != null)
                using (var stream = request.GetRequestStream()) stream.Write(Encoding.UTF8.GetBytes(body), 0, Encoding.UTF8.GetByteCount(body));
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream())) return ((int)response.StatusCode, reader.ReadToEnd());
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                return ((int)response.StatusCode, "");
            }
        }

        private static RemoteObject remote;

        /// <summary>Calls RemoteObject.SendMessage through ipc://lorreNiaChannel/RemoteObject from a client channel of its own.</summary>
        public static string SendOverIpc(string message)
        {
            if (remote == null)
            {
                ChannelServices.RegisterChannel(new IpcClientChannel(new Dictionary<string, string> { ["name"] = "test client" }, null), false);
                remote = (RemoteObject)Activator.GetObject(typeof(RemoteObject), "ipc://lorreNiaChannel/RemoteObject");
            }
            return remote.SendMessage(message);
        }
    }
}
