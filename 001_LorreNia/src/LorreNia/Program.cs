/*
 * Starts the application as a single instance and logs the failures it catches. Main installs
 * UI-thread and domain-wide exception handlers, flags auto mode from the arguments, then checks a
 * named mutex. The first process runs MainForm; a later one loads the saved language settings,
 * picks the language from the INI file and shows an already-running warning before exiting.
 * UpdateLanguage maps a language display name to its file, and GetExceptionMsg builds the text
 * block that every handler logs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using log4net;

using LorreNia.Common;

namespace LorreNia
{
    static class Program
    {
        public static Language language = new Language();
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static string languageBz = "中文";
        public static string openFile = "";
        public static string languageTypeNew = "cn";
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(String[] arg)
        {
            try
            {
                //处理UI线程异常   
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += Application_ThreadException;
                //处理未捕获的异常   
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                // All arguments are joined with no separator before the search, so "-autostart"
                // matches, and so do the two separate arguments "au" and "to".
                if (arg.Length != 0)
                    if (string.Join("", arg).Contains("auto"))
                        MainForm.IsAuto = true;
                Boolean exitCheck;
                // exitCheck is true only when this call created the named mutex, which marks the
                // first running instance.
                Mutex m = new Mutex(false, "LorreNia", out exitCheck);
                if (exitCheck)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                    // Keeps the mutex reachable until Run returns, so it is not collected and
                    // released while the form is open.
                    GC.KeepAlive(m);
                }
                else
                {
                    //已经存在，输出提示信息。
                    languageBz = language.readSaveLanguage(Application.StartupPath + @"\language\saveLanguage.txt");
                    language.readLanguageType(Application.StartupPath + @"\language\config.txt");
                    String lanN = INIhelp.GetValue("server", "language", "");
                    // Both a null and an empty setting fall back to 简体中文.
                    if (lanN != null)
                    {
                        if (lanN.Length > 0)
                        {
                            UpdateLanguage(lanN);
                        }
                        else
                        {
                            UpdateLanguage("简体中文");
                        }
                    }
                    else
                    {
                        UpdateLanguage("简体中文");


                    }
                    MessageBox.Show(language.look("mainform.text.already.running"), language.look("mainform.text.already.running.waring"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // Errors escaping Main are only logged, and the process then exits.
                string str = GetExceptionMsg(ex, string.Empty);
                log.Error(str);
            }
        }
        public static void UpdateLanguage(String languageStr)
        {
            //加载多语言文件监听
            for (int i = 0; i < 12; i++)
            {
                // Scans the 12 rows of languageType for a display name in column 1 and loads the
                // file named by column 0; with no match, neither the loaded language nor
                // languageTypeNew changes.
                if (languageStr == language.languageType[i, 1])
                {
                    language.selectLanguage(Application.StartupPath + @"\language\" + language.languageType[i, 0] + ".txt");
                    languageTypeNew = language.languageType[i, 0];
                    return;
                }
            }
        }
        /// <summary>
        /// 处理UI线程异常
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {

            String str = GetExceptionMsg(e.Exception, e.ToString());
            log.Error(str);
        }
        /// <summary>
        /// 处理未捕获的异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception; in that case the cast yields null and the
            // event's own text is logged instead.
            string str = GetExceptionMsg(e.ExceptionObject as Exception, e.ToString());
            log.Error(str);
        }

        /// <summary>
        /// 生成自定义异常消息
        /// </summary>
        /// <param name="ex">异常对象</param>
        /// <param name="backStr">备用异常消息：当ex为null时有效</param>
        /// <returns>异常字符串文本</returns>
        static string GetExceptionMsg(Exception ex, string backStr)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("****************************异常文本****************************");
            sb.AppendLine("【出现时间】：" + DateTime.Now.ToString());
            if (ex != null)
            {
                sb.AppendLine("【异常类型】：" + ex.GetType().Name);
                sb.AppendLine("【异常信息】：" + ex.Message);
                sb.AppendLine("【堆栈调用】：" + ex.StackTrace);
            }
            else
            {
                sb.AppendLine("【未处理异常】：" + backStr);
            }
            sb.AppendLine("***************************************************************");
            return sb.ToString();
        }
    }
}
