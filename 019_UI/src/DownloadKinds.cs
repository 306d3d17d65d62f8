// The map download page's kinds and states (in no file; written from DownloadItem, DownloadMapForm and
// ucDownloadFileFromServer, which name these values).

/// <summary>Which server listing a download belongs to: the base maps' feed or the PN files' folder.</summary>
internal enum DownloadManager
{
    BaseMap,
    PNFile
}

/// <summary>The state of a server file beside the copy on this machine.</summary>
public enum DownloadState
{
    None,
    Unknown,
    NotImplemented,
    EmptyFile,
    OKFile,
    NewFile,
    Current,
    HasUpdate,
    Missing,
    Duplicate,
    RestartRequired,
    DeleteOnRestart
}

/// <summary>Where a listed file stands in the page's download queue.</summary>
internal enum FileCategory
{
    None,
    Provided,
    Downloading,
    Downloaded,
    Cancelled,
    Error
}
