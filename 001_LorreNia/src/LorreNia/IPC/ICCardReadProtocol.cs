/*
 * Receives strings from other processes over a .NET Remoting IPC channel and hands them to a
 * subscriber. StartServer registers the channel and RemoteObject, then enters a loop that never
 * returns, so it needs its own thread. Each remote SendMessage call runs on a fresh RemoteObject,
 * which is why the queue and its lock are static. The loop takes messages out one at a time and
 * raises the data event on the thread that called StartServer.
 */
using System;
using System.Collections.Generic;

namespace LorreNia.IPC
{
    public class IPCServer
    {
        //IC卡查询回调接口
        public delegate void De_ReadICCardComplete(string data);
        public event De_ReadICCardComplete data;
        #region IPC methods
        /// <summary>
        /// 开启IPC监听服务
        /// </summary>
        public void StartServer()
        {
            //建立通道
            System.Collections.IDictionary props = new System.Collections.Hashtable();
            props["portName"] = @"lorreNiaChannel";
            // Limits channel access to the account this process runs as.
            props["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider provider = new
                System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
            System.Runtime.Remoting.Channels.Ipc.IpcServerChannel chan = new
                System.Runtime.Remoting.Channels.Ipc.IpcServerChannel(props, provider);
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(chan, false);
            //对象所允许的外界访问方式
            System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteObject), "RemoteObject", System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
            Console.WriteLine(@"message server running...");
            ReceviceMessage();
        }
        private void ReceviceMessage()
        {
            while (true)
            {
                // Read on each pass because the queue stays null until the first SendMessage
                // creates it.
                Queue<string> _q = RemoteObject.qMessage;
                if (_q != null)
                {
                    if (_q.Count > 0)
                    {
                        string response;
                        // Count was checked outside the lock, but SendMessage only adds items, so
                        // the counted item is still there to dequeue.
                        lock (RemoteObject.qLock) response = _q.Dequeue();
                        // With no subscriber attached, the dequeued message is dropped.
                        if (data != null)
                        {
                            data(response);//回调到调用类
                        }
                        // Pausing one second after each message means a backlog drains at about
                        // one message per second.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }
        #endregion
    }

    public class RemoteObject : MarshalByRefObject
    {
        public static Queue<string> qMessage { set; get; }
        /// <summary>Taken to create, fill or empty qMessage: the remoting threads and the server loop share it.</summary>
        internal static readonly object qLock = new object();
        public string SendMessage(string message)
        {
            lock (qLock)
            {
                if (qMessage == null)
                {
                    qMessage = new Queue<string>();
                }
                qMessage.Enqueue(message);
            }
            return message;
        }
    }
}
