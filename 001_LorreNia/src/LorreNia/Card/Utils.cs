/*
 * Gives the machine's network name from Environment.MachineName and turns any object into JSON
 * with Newtonsoft's default settings; WebSocketModel carries a type number and a computer name.
 */
using System;
using Newtonsoft.Json;

namespace LorreNia.Card
{
    public static class Utils
    {
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        public static string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>The answer to /getLocalMacInfo.</summary>
    public class WebSocketModel
    {
        public int type { get; set; }
        public string computerName { get; set; }
    }
}
