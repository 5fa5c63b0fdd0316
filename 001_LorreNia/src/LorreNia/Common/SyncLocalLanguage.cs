/*
 * A data-only message for syncing the local language, whose body carries one locale string.
 */
using System;

namespace LorreNia.Common
{
    public class SyncLocalLanguage
    {
        public String messageId { get; set; }
        public String messageType { get; set; }
        public String clientId { get; set; }
        public long time { get; set; }
        public string source { get; set; }

        /// <summary>
        /// Plain fields preset to 1, so each instance reads as package 1 of 1 unless changed.
        /// </summary>
        public int packageSize = 1;
        public int packageNo = 1;

        public string mainCommand { get; set; }
        public string subCommand { get; set; }
        public int manufacturer { get; set; }
        public SyncLocalLanguageMessageBody messageBody { get; set; }
    }
    public class SyncLocalLanguageMessageBody
    {
        public String local { get; set; }

    }
}
