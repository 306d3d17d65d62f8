/*
 * Event data for a finished file load, pairing the host with the loaded file's info. Both are set
 * once in the constructor and exposed read-only through private setters.
 */
using System;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class FileLoadedEventArgs : EventArgs
    {
        private string _host;
        private FileLoadedInfo _loadedFileInfo;


        public string Host
        {
            get => _host;
            private set => _host = value;
        }

        public FileLoadedInfo FileLoadedInfo
        {
            get => _loadedFileInfo;
            private set => _loadedFileInfo = value;
        }


        public FileLoadedEventArgs(string host, FileLoadedInfo fileLoadedInfo)
        {
            Host = host;
            FileLoadedInfo = fileLoadedInfo;
        }
    }
}
