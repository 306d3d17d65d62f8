/*
 * Carries a warning-level log message about a failed attempt. It keeps the exception and puts the
 * exception's message text into the inherited format string when the message is built.
 */
using System;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public sealed class AttemptFailedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private Exception _exception;


        public Exception Exception
        {
            get => _exception;
            private set => _exception = value;
        }


        public AttemptFailedLogMessageEventArgs(string host, LogFileType fileType, Exception exception) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            Exception = exception;
        }


        protected override string GetMessage()
        {
            // Only the exception's Message fills placeholder 0, so the exception must be non-null
            // by now.
            return string.Format(FormatString, Exception.Message);
        }
    }
}
