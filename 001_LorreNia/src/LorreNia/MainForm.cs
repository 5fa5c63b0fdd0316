using System;
using System.Threading;
using System.Windows.Forms;
using LorreNia.Common;
using LorreNia.IPC;
using UIThreadSafety;

namespace LorreNia
{
    /// <summary>
    /// The program's window. When it loads it starts the HTTPS server on the INI file's port and the
    /// IPC server, and lists each message that arrives over IPC.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>Set by the "auto" argument: the window starts minimised.</summary>
        public static bool IsAuto;
        private readonly ListBox messages = new ListBox { Dock = DockStyle.Fill };

        public MainForm()
        {
            Text = "LorreNia";
            Controls.Add(messages);
            if (IsAuto) WindowState = FormWindowState.Minimized;
            Load += MainForm_Load;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            new HttpsServers().InitServer2(INIhelp.GetValue("server", "port", "8443"));
            var ipc = new IPCServer();
            ipc.data += message => messages.ThreadSafetySet(() => messages.Items.Add(message));
            new Thread(ipc.StartServer) { IsBackground = true }.Start();
        }
    }
}
