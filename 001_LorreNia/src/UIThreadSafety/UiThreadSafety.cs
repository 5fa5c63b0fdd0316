/*
 * Extension method that runs a callback on the thread owning a WinForms control: when
 * InvokeRequired is true, Control.Invoke marshals it there and blocks until it finishes; otherwise
 * it runs directly.
 */
using System;

using System.Windows.Forms;

namespace UIThreadSafety
{
    public static class UIThreadSafety
    {
        /// <summary>
        /// 主线程使用的控件状态赋值方法
        /// </summary>
        /// <param name="control">控件名</param>
        /// <param name="callBack">操作控件的业务方法</param>
        public static void ThreadSafetySet(this Control control, Action callBack)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(callBack);
            }
            else
            {
                callBack();
            }
        }
    }
}
