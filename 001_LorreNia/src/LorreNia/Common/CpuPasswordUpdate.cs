/*
 * A data-only message for a CPU password update: a header identifying the message, its sender,
 * timing, package split and command wraps a body that carries a locale string and the password
 * value.
 */
using System;

namespace LorreNia.Common
{
    public class CpuPasswordUpdate
    {
        public String messageId { get; set; }
        public String messageType { get; set; }
        public String clientId { get; set; }
        public long time { get; set; }
        public string source { get; set; }

        public int packageSize { get; set; }
        public int packageNo { get; set; }

        public string mainCommand { get; set; }
        public string subCommand { get; set; }
        public int manufacturer { get; set; }
        public CpuPasswordUpdateBody messageBody { get; set; }
    }
    public class CpuPasswordUpdateBody
    {
        public String local { get; set; }
        public String cpuPassword { get; set; }
    }
}
