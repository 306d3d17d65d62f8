/*
 * Holds the metadata and state of one downloadable server file and manages its marker files in a
 * given folder. The constructor copies timestamp, name and url from a ServerFileItem, converts its
 * length to megabytes, and starts the item with zero progress in the Provided category. The create
 * and delete methods get their file names from BuildFileName, built from Id and Name, and each
 * returns whether it changed anything on disk.
 */
using System;
using System.IO;
using System.Drawing;

internal class DownloadItem
{
    private DateTime _timestamp;
    private string _name;
    private double _length;
    private int _progress;
    private Image _imageStatus;
    private DownloadState _status;
    internal string Url;
    internal DownloadManager owner;
    internal FileCategory category;
    internal ProgressWorker preview;
    internal string FilePath;
    internal string[] Sources;
    internal Guid Id;
    internal const string DeleteExtension = ".del";
    internal const string AddExtension = ".add";

    internal DownloadItem(DownloadManager e, JallaDex.UI.ServerFileItem f, DownloadState status, string[] hashList, Guid guid)
    {
        Timestamp = f.Timestamp;
        Name = f.Name;
        Url = f.Url;
        owner = e;
        // Converts bytes to megabytes by dividing by 1024 twice, so 5242880 bytes becomes 5.0.
        Length = f.Length / 1024.0 / 1024.0;
        this.status = status;
        category = FileCategory.Provided;
        preview = null;
        Progress = 0;
        FilePath = string.Empty;
        // Sources may be null here; HasSources treats null and an empty array alike.
        Sources = hashList;
        Id = guid;
    }

    public DateTime Timestamp
    {
        get
        {
            return _timestamp;
        }
        set
        {
            _timestamp = value;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }

    public double Length
    {
        get
        {
            return _length;
        }
        set
        {
            _length = value;
        }
    }

    public int Progress
    {
        get
        {
            return _progress;
        }
        set
        {
            _progress = value;
        }
    }

    public Image imageStatus
    {
        get
        {
            return _imageStatus;
        }
        set
        {
            _imageStatus = value;
        }
    }

    public DownloadState status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
        }
    }

    /// <summary>
    /// Deletes both the guid-prefixed and the unprefixed .sync files and returns true only when
    /// both existed. When Id is Guid.Empty the two paths are the same, so the second check finds
    /// nothing and the result is false.
    /// </summary>
    internal bool DeleteFiles(string folder)
    {
        int num = 0;
        string path = Path.Combine(folder, BuildFileName(Id, Name, false));
        if (File.Exists(path))
        {
            File.Delete(path);
            ++num;
        }
        path = Path.Combine(folder, BuildFileName(Guid.Empty, Name, false));
        if (File.Exists(path))
        {
            File.Delete(path);
            ++num;
        }
        return num > 1;
    }

    /// <summary>
    /// Creates whichever of the two .sync files is missing and returns true only if both were
    /// created. With an empty Id the second path is the file just made, so it returns false.
    /// </summary>
    internal bool CreateFiles(string folder)
    {
        int num = 0;
        string path = Path.Combine(folder, BuildFileName(Id, Name, false));
        if (!File.Exists(path))
        {
            File.Create(path).Close();
            ++num;
        }
        path = Path.Combine(folder, BuildFileName(Guid.Empty, Name, false));
        if (!File.Exists(path))
        {
            File.Create(path).Close();
            ++num;
        }
        return num > 1;
    }

    /// <summary>
    /// Works on the .part file, which always keeps the guid prefix, and returns false when there
    /// was nothing to delete.
    /// </summary>
    internal bool DeleteFile(string folder)
    {
        string str = Path.Combine(folder, BuildFileName(Id, Name, true));
        if (!File.Exists(str))
            return false;
        File.Delete(str);
        return true;
    }

    /// <summary>
    /// Returns false without touching an existing .part file, so File.Create never truncates its
    /// contents.
    /// </summary>
    internal bool CreateFile(string folder)
    {
        string str = Path.Combine(folder, BuildFileName(Id, Name, true));
        if (File.Exists(str))
            return false;
        File.Create(str).Close();
        return true;
    }

    internal bool RemoveDeleteMarker(string folder)
    {
        // The marker name replaces the extension of Name, so "a.txt" becomes "a._del".
        string str = Path.Combine(folder, Path.ChangeExtension(Name, "._del"));
        if (!File.Exists(str))
            return false;
        File.Delete(str);
        return true;
    }

    /// <summary>
    /// Returns false and writes nothing when the state is already set, and true after a change.
    /// </summary>
    internal bool SetStatus(DownloadState state)
    {
        if (status == state)
            return false;
        this.status = state;
        return true;
    }

    internal bool IsActive()
    {
        return status != DownloadState.Unknown && status != DownloadState.NotImplemented;
    }

    internal bool HasSources()
    {
        return Sources != null && Sources.Length != 0;
    }

    /// <summary>
    /// When partial is true, this builds the ".part" name, which always gets the guid prefix.
    /// Otherwise it builds the ".sync" name, which gets the prefix only for a non-empty guid.
    /// </summary>
    internal static string BuildFileName(Guid guid, string name, bool partial)
    {
        if (partial)
        {
            // For the name "a.txt" this gives the guid string, an underscore and "a.part", even
            // when the guid is Guid.Empty.
            return guid.ToString() + "_" + Path.ChangeExtension(name, ".part");
        }
        return guid != Guid.Empty ? guid.ToString() + "_" + Path.ChangeExtension(name, ".sync") : Path.ChangeExtension(name, ".sync");
    }
}
