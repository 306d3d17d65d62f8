/*
 * Collects rendered NLog events into a shared in-memory list as LogMessage records: InMemoryTarget
 * renders each event with its layout, and LogMessage splits the text at the first "||" into a
 * module name and message.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NLog;
using NLog.Config;
using NLog.Targets;
using ZennoDor.Extenders;

namespace ZennoDor.Classes
{
    [Target("InMemoryTarget")]
    public sealed class InMemoryTarget : TargetWithLayout
    {
        /// <summary>
        /// Static, so every instance of the target appends to this one list, and Add raises the
        /// BindingList change notification.
        /// </summary>
        public static readonly BindingList<LogMessage> Messages = new();

        protected override void Write(LogEventInfo logEvent)
        {
            string logMessage = this.Layout.Render(logEvent);
            Messages.Add(new LogMessage(logEvent.TimeStamp, logEvent.Level.ToString(), logEvent.Level, logMessage));
        }
    }
    
    public sealed class LogMessage
    {
        public LogLevel LevelInternal = null!;
        public System.DateTime DT { get; set; } = new ();
        public string Level { get; set; } = null!;
        public string ModuleName { get; set; } = null!;
        public string Message { get; set; } = null!;

        public LogMessage() { }

        public LogMessage(System.DateTime dt, string level, LogLevel logLevel, string fullMessage)
        {
            string msg;
            string moduleName = null!;

            // "Storage||Saved" gives ModuleName "Storage" and Message "Saved"; text without "||"
            // keeps ModuleName null and the whole text as Message.
            var separatorPos = fullMessage.IndexOf("||");
            if (separatorPos == -1 || separatorPos > fullMessage.Length - 2)
                msg = fullMessage;
            else
            {
                moduleName = fullMessage.Substring(0, separatorPos);
                msg = fullMessage.Substring(separatorPos + 2);
            }

            DT = dt;
            Level = level;
            this.LevelInternal = logLevel;
            ModuleName = moduleName;
            Message = msg;
        }
    }
}
