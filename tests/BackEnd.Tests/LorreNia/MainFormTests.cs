using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LorreNia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// MainForm in the test process, last: its HTTPS server (on the INI default port, as the test
    /// host's folder has no config.ini) and its IPC channel stay until the process ends.
    /// </summary>
    [Collection("LorreNia 3 main form")]
    public class MainFormTests
    {
        [Fact]
        public void MainForm_ListsTheMessagesThatArriveOverIpc_AndAutoStartsItMinimised()
        {
            MainForm.IsAuto = true;
            MainForm form = null;
            var requested = FormWindowState.Normal;
            var ui = new Thread(() =>
            {
                form = new MainForm();
                requested = form.WindowState;
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                Assert.True(LorreNiaHost.Eventually(() => form != null && form.IsHandleCreated));
                Assert.Equal(FormWindowState.Minimized, requested);
                Assert.True(LorreNiaHost.Eventually(() => LorreNiaHost.SendOverIpc("card 4711") == "card 4711"));
                var list = form.Controls.OfType<ListBox>().Single();
                Assert.True(LorreNiaHost.Eventually(() => (bool)form.Invoke(new Func<bool>(() => list.Items.Contains("card 4711")))));
            }
            finally
            {
                MainForm.IsAuto = false;
                form?.Invoke(new Action(form.Close));
                ui.Join();
            }
        }
    }
}
