/*
 * Describes one file in a sync between a server copy and a local copy. Each constructor fills the
 * server-side fields from a different server record and leaves the local fields null, so local
 * data is assigned afterwards. Action compares the two timestamps to pick a result code. The two
 * total properties add the item's own length to those of its linked files for display.
 */
using DataLoader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.UI.Classes;

public sealed class SyncFileItem
{
    private SyncFileType fileType;

    private string schemaName;

    private string fileName;

    private bool newFormat;

    private string serverFullName;

    private DateTime? serverDT;

    private DateTime? uploadedDT;

    private int? serverLength;

    private string localFullName;

    private DateTime? localDT;

    private int? localLength;

    private string owner;

    internal Guid itemId;

    internal int sortIndex;

    private bool isChecked;

    /// <summary>
    /// Child items whose lengths are added into both totals. Every constructor sets this to an
    /// empty list, but the setter accepts null, which the totals treat as having no children.
    /// </summary>
    private List<SyncFileItem> linkedFiles;

    public SyncFileType FileType
    {
        get
        {
            return fileType;
        }
        set
        {
            fileType = value;
        }
    }

    public string SchemaName
    {
        get
        {
            return schemaName;
        }
        set
        {
            schemaName = value;
        }
    }

    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }

    public bool NewFormat
    {
        get
        {
            return newFormat;
        }
        set
        {
            newFormat = value;
        }
    }

    public string ServerFullName
    {
        get
        {
            return serverFullName;
        }
        set
        {
            serverFullName = value;
        }
    }

    public DateTime? ServerDT
    {
        get
        {
            return serverDT;
        }
        set
        {
            serverDT = value;
        }
    }

    public DateTime? UploadedDT
    {
        get
        {
            return uploadedDT;
        }
        set
        {
            uploadedDT = value;
        }
    }

    public int? ServerLength
    {
        get
        {
            return serverLength;
        }
        set
        {
            serverLength = value;
        }
    }

    public string LocalFullName
    {
        get
        {
            return localFullName;
        }
        set
        {
            localFullName = value;
        }
    }

    public DateTime? LocalDT
    {
        get
        {
            return localDT;
        }
        set
        {
            localDT = value;
        }
    }

    public int? LocalLength
    {
        get
        {
            return localLength;
        }
        set
        {
            localLength = value;
        }
    }

    public string Owner
    {
        get
        {
            return owner;
        }
        set
        {
            owner = value;
        }
    }

    public string ServerLengthTotal
    {
        get
        {
            // An unset own length counts as 0, and only linked files that have a length are
            // summed; for example, an own 2048 plus linked lengths of 1024 and unset gives 3072.
            int total = (ServerLength.HasValue ? ServerLength.Value : 0) + ((LinkedFiles != null && LinkedFiles.Any((SyncFileItem e) => e.ServerLength.HasValue)) ? LinkedFiles.Where((SyncFileItem e) => e.ServerLength.HasValue).Sum((SyncFileItem e) => e.ServerLength.Value) : 0);
            // A zero total yields an empty string. Otherwise the byte count is divided by 1024,
            // formatted with a resource format string and followed by a resource suffix, so 3072
            // becomes 3.
            return total != 0 ? ((double)total / 1024.0).ToString(ResourceStrings.Decrypt("", 62093)) + ResourceStrings.Decrypt("", 61067) : "";
        }
    }

    public string LocalLengthTotal
    {
        get
        {
            // Same rule as the server total, applied to the local lengths.
            int total = (LocalLength.HasValue ? LocalLength.Value : 0) + ((LinkedFiles != null && LinkedFiles.Any((SyncFileItem e) => e.LocalLength.HasValue)) ? LinkedFiles.Where((SyncFileItem e) => e.LocalLength.HasValue).Sum((SyncFileItem e) => e.LocalLength.Value) : 0);
            return total != 0 ? ((double)total / 1024.0).ToString(ResourceStrings.Decrypt("", 58464)) + ResourceStrings.Decrypt("", 63070) : "";
        }
    }

    /// <summary>
    /// Returns 2 when the server time is missing or later, 1 when the local time is missing or
    /// later, and 0 when the two are equal. The missing server time is checked first, so an item
    /// with neither time gives 2.
    /// </summary>
    public int Action
    {
        get
        {
            if (!ServerDT.HasValue)
            {
                return 2;
            }
            if (!LocalDT.HasValue)
            {
                return 1;
            }
            if (ServerDT.Value == LocalDT.Value)
            {
                return 0;
            }
            if (ServerDT.Value > LocalDT.Value)
            {
                return 2;
            }
            return 1;
        }
    }

    public bool IsChecked
    {
        get
        {
            return isChecked;
        }
        set
        {
            isChecked = value;
        }
    }

    public List<SyncFileItem> LinkedFiles
    {
        get
        {
            return linkedFiles;
        }
        set
        {
            linkedFiles = value;
        }
    }

    public SyncFileItem(ResponseFileItem from, SyncFileType fileType)
    {
        ServerFullName = from.FileName;
        // The server and uploaded times both start from the record's Modified value converted to
        // local time.
        ServerDT = (UploadedDT = new DateTime?(from.Modified.ToLocalTime()));
        ServerLength = new int?(from.Length);
        FileType = fileType;
        LinkedFiles = new List<SyncFileItem>();
        Owner = from.User;
        // This is the schema name kept when the file name has no separator; FileName and NewFormat
        // then stay unset.
        SchemaName = Path.GetFileNameWithoutExtension(from.FileName);
        int num = from.FileName.IndexOf(ZennoDor.Classes.GlobalSettings.DSC);
        if (num < 0)
        {
            return;
        }
        // Path.ChangeExtension with an empty string drops the extension but keeps the dot before
        // it, so a trailing character may still need trimming below.
        string text = Path.ChangeExtension(from.FileName.Substring(num + 1), "");
        string text2 = text;
        if (text2.EndsWith(ResourceStrings.Decrypt("", 60730)))
        {
            text2 = text2.Substring(0, text2.Length - 1);
        }
        SchemaName = text2;
        // Only for types other than Report and Map, a second separator splits the rest: for a name
        // of the form A<sep>B<sep>C.ext, the schema name becomes B, the file name becomes C, and
        // NewFormat is set.
        if (FileType != SyncFileType.Report && FileType != SyncFileType.Map && (num = text2.IndexOf(ZennoDor.Classes.GlobalSettings.DSC)) >= 0)
        {
            NewFormat = true;
            SchemaName = text2.Substring(0, num);
            FileName = text2.Substring(num + 1);
        }
    }

    public SyncFileItem(GarraTix.Classes.ServerSchemaItem from)
    {
        // The server path joins a resource folder with the name plus a resource suffix. Owner and
        // FileName stay unset, and the type is always Devices.
        ServerFullName = Path.Combine(ResourceStrings.Decrypt("", 62263), from.Name + ResourceStrings.Decrypt("", 60205));
        DateTime updated = from.Updated;
        ServerDT = (UploadedDT = new DateTime?(updated.ToLocalTime()));
        ServerLength = new int?(from.Length);
        SchemaName = Path.GetFileName(from.Name);
        FileType = SyncFileType.Devices;
        LinkedFiles = new List<SyncFileItem>();
    }

    public SyncFileItem(GarraTix.Classes.ServerMapItem from)
    {
        // Same pattern as the schema constructor, but with its own resource folder and no suffix
        // added to the name.
        ServerFullName = Path.Combine(ResourceStrings.Decrypt("", 61881), from.Name);
        SchemaName = Path.GetFileName(from.Name);
        FileType = SyncFileType.Map;
        ServerLength = new int?(from.Length);
        DateTime updated = from.Updated;
        ServerDT = (UploadedDT = new DateTime?(updated.ToLocalTime()));
        LinkedFiles = new List<SyncFileItem>();
    }
}
