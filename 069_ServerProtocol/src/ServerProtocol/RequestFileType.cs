namespace ServerProtocol
{
    /// <summary>
    /// Which device file set a file request targets. The numbers differ from FileType, where Bin is
    /// 2.
    /// </summary>
    public enum RequestFileType
    {
        Bin = 0,
        Route = 1,
        Last = 2,

        // 012's name for the default kind, the device data files (the only ones it splits over threads)
        Defaults = Bin,
        // 004's server data reader's name for the device data files
        Data = Bin,
    
        // 012's last data loader: the device data files and the route files
        Binary = Bin,
        Text = Route,

        // 012's local store and sorting watcher: the file being written now, and a request of no particular kind (both the data files)
        LatestLog = Bin,
        Unknown = Bin,

        // 012's download dialog asks a period's files of three kinds: the records log, the route set-up and the last-state report
        Log = Bin,
        Setup = Route,
        Report = Last,
    }
}
