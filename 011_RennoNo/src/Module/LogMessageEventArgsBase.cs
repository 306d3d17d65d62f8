/*
 * Base event arguments for log messages: the constructor sets the creation time and the
 * Information level, and Message returns GetMessage's result, which by default is the translated
 * format string and never reaches callers as null.
 */
using System;

namespace RennoNo.Module {
    public abstract class LogMessageEventArgsBase : EventArgs {
        private readonly DateTime fDateTime;

        protected LogMessageEventArgsBase() {
            fDateTime = DateTime.Now;
            Level = MessageLevel.Information;
        }

        protected string FormatString;

        public DateTime DateTime {
            get { return fDateTime; }
        }

        public MessageLevel Level { get; protected set; }

        public string Message {
            get { return GetMessage() ?? string.Empty; }
        }

        public void SetTranslatedFormatString(string formatString) {
            FormatString = formatString;
        }

        protected virtual string GetMessage() {
            return FormatString;
        }
    }
}
