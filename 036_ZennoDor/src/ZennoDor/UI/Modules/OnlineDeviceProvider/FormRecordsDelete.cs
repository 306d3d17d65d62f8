/*
 * Holds per-row data for device record listings. FRDElement pairs a group or element's GUID and
 * name with file counts, sizes in MiB and a write time read from two folders. PDeviceItem carries
 * a device's serial, identity, last file name and transfer counters. Until LoadDirectoryStats
 * runs, the statistics keep their zero or null defaults.
 */
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using System;
using System.IO;
using System.Linq;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public sealed class FRDElement {
    public Guid ID { get; set; }
    public bool Checked { get; set; }
    public string? Name { get; set; }
    public int Serial { get; set; }
    public int SFiles { get; set; }
    public double SData { get; set; }
    public int UFiles { get; set; }
    public double UData { get; set; }
    public DateTime? ULast { get; set; }
    internal FRDElement(GroupOrElementInfo e, int serial) {
        ID = e.GUID;
        Name = e.Name;
        Serial = serial;
    }
    /// <summary>
    /// Scans only the top level of each folder for names matching *.*bin, and a missing folder
    /// counts as empty, giving zero files, 0 MiB and a null ULast. FRSPath feeds SFiles and SData,
    /// while FRDPath feeds UFiles, UData and ULast.
    /// </summary>
    internal void LoadDirectoryStats(string FRSPath, string FRDPath) {
        FileInfo[] LocalFiles;
        FileInfo[] ServerFiles;
        if (Directory.Exists(FRSPath)) {
            LocalFiles = Directory.EnumerateFiles(FRSPath, "*.*bin", SearchOption.TopDirectoryOnly)
                .Select(f => new FileInfo(f)).ToArray();
        } else {
            LocalFiles = new FileInfo[] { };
        }

        if (Directory.Exists(FRDPath)) {
            ServerFiles = Directory.EnumerateFiles(FRDPath, "*.*bin", SearchOption.TopDirectoryOnly)
                .Select(f => new FileInfo(f)).ToArray();
        } else {
            ServerFiles = new FileInfo[] { };
        }

        var LSource = LocalFiles.Any() ? LocalFiles.Sum(e => e.Length) : 0;
        // Converts bytes to MiB, so 3,145,728 bytes gives 3.0.
        SData = LSource / (1024.0 * 1024.0);
        SFiles = LocalFiles.Count();
        var SSource = ServerFiles.Any() ? ServerFiles.Sum(f => (int)f.Length) : 0;
        UData = SSource / (1024.0 * 1024.0);
        UFiles = ServerFiles.Count();
        // Ascending order followed by First picks the earliest write time among the files, not the
        // latest.
        ULast = ServerFiles.Any() ? ServerFiles.OrderBy(f => f.LastWriteTime).First().LastWriteTime : null;
    }
}
public sealed class PDeviceItem {
    string? _LastFileName;
    internal Guid ID;
    public int Serial { get; set; }
    public string GroupName { get; private set; }
    public string Name { get; private set; }
    public string? LastFileName {
        get => _LastFileName;
        set {
            // Drops the extension and all dots, then shows the first six characters as pairs, so
            // "240315.bin" becomes "24.03.15". A result under six characters leaves the previous
            // value untouched.
            var s = Path.GetFileNameWithoutExtension(value ?? "").Replace(".", "");
            if (!string.IsNullOrEmpty(s) && s.Length >= 6) {
                _LastFileName = s.Substring(0, 2) + "." + s.Substring(2, 2) + "." + s.Substring(4, 2);
            }
        }
    }
    public int LengthLocal { get; set; }
    public int Expected { get; set; }
    public int Recv { get; set; }
    public double RecvKB => Recv / 1024d;
    public int RecvTotal { get; set; }
    public double RecvTotalKB => RecvTotal / 1024d;
    public string? Host { get; set; }
    public bool IsWaiting => State == (int)LoaderState.WaitingConnect;
    public int State { get; set; }
    public int Percent { get; set; }
    internal PDeviceItem(int serial, ServerDeviceItem? from, 
        string? lastFileName, int lengthLocal) {
        Serial = serial;
        if (from != null) {
            ID = from.ID;
            Name = from.Name;
            GroupName = from.GroupName;
        }
        var s = lastFileName ?? "";
        if (!string.IsNullOrEmpty(s)) {
            s = s.Replace(".", "");
            // Swaps the first and third two-character pairs and drops anything after six, so
            // "15.03.24" becomes "240315", which the setter then stores as "24.03.15".
            if (s.Length >= 6)
                s = s.Substring(4, 2) + s.Substring(2, 2) + s.Substring(0, 2);
        }
        LastFileName = s;
        LengthLocal = lengthLocal;
    }
}
