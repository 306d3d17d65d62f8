/*
 * Reports how many device directories were locked out of how many were tried.
 */
using System;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public sealed class ExclusiveAccessObtainedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly int _totalDirectoriesCount;
        private readonly int _obtainedLocksCount;


        public ExclusiveAccessObtainedLogMessageEventArgs(string host, LogFileType fileType, int totalDirectoriesCount, int obtainedLocksCount)
            : base(host, fileType)
        {
            _totalDirectoriesCount = totalDirectoriesCount;

            // Any shortfall, for example 3 locks out of 5 directories, raises the level to
            // Warning. Equal counts keep the base level of Information.
            if (obtainedLocksCount != totalDirectoriesCount)
            {
                Level = MessageLevel.Warning;
            }

            _obtainedLocksCount = obtainedLocksCount;
        }


        protected override string GetMessage()
        {
            // The obtained count fills placeholder 0 and the total fills placeholder 1.
            return String.Format(FormatString, _obtainedLocksCount, _totalDirectoriesCount);
        }
    }
}
