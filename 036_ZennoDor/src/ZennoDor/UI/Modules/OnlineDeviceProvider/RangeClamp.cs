using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DataLoader;
using GarraTix;

/// <summary>
/// The online device provider's request helper (written from its caller, OnlineDeviceLoader): a device's data request
/// continues from the last file of the device in the data folder, named as 054's DataDiskWriter names them
/// (<c>0001001\0001001-yyMMdd.bin</c>, or in the folder's sub-folder given), from that file's length; a device with no
/// file yet starts at the cut-off day when one is set (older days are not downloaded), else at the server's first file.
/// </summary>
internal static class RangeClamp
{
    /// <summary>A setting's value kept within its bounds (the module's settings check: a bound not given is none).</summary>
    internal static int Clamp(int value, int? min, int? max)
        => min.HasValue && value < min.Value ? min.Value : max.HasValue && value > max.Value ? max.Value : value;

    /// <summary>A server setting's kind as the loader factory takes it: the old server (device passwords) speaks version 3,
    /// the new one (user sign-in) version 4.</summary>
    internal static DataLoader.ServerVersion ToLoaderVersion(GarraTix.ServerVersion version)
        => version == GarraTix.ServerVersion.New ? DataLoader.ServerVersion.New : DataLoader.ServerVersion.Old;

    /// <summary>A server point's kind as the loader factory takes it: the loader version chosen in its "Authentication" column, else its kind's.</summary>
    internal static DataLoader.ServerVersion ToLoaderVersion(HostEndPoint point)
        => point.authType > 0 ? (DataLoader.ServerVersion)point.authType : ToLoaderVersion(point.version);

    /// <param name="device">The device (its serial number and password; the request's tag).</param>
    /// <param name="loader">The server's loader that makes the request.</param>
    /// <param name="dataFolder">The program's data folder.</param>
    /// <param name="cutoff">The first day to download (yyyy-MM-dd or yyyy.MM.dd), or empty.</param>
    /// <param name="requestFolder">The device folder's sub-folder the downloaded files go to (the sorter's unsorted files), or null.</param>
    /// <param name="host">The machine whose data folder is read (this one).</param>
    /// <param name="isEncrypted">Whether the folder's files are encrypted (the plain layout is not).</param>
    internal static RequestData CreateRequest(ServerDeviceItem device, IDataLoader loader, string dataFolder, string cutoff,
        string requestFolder, string host, bool isEncrypted)
    {
        string prefix = device.Serial.ToString("D7") + "-";
        string folder = Path.Combine(dataFolder, device.Serial.ToString("D7"));
        if (!string.IsNullOrEmpty(requestFolder))
            folder = Path.Combine(folder, requestFolder);
        FileInfo last = Directory.Exists(folder)
            ? new DirectoryInfo(folder).GetFiles(prefix + "*.*bin")
                .Where(f => (f.Extension == ".bin" || f.Extension == ".sbin") && f.Name.Length == prefix.Length + 6 + f.Extension.Length)
                .OrderByDescending(f => f.Name, StringComparer.Ordinal).FirstOrDefault()
            : null;
        string fileName = "";
        int length = 0;
        if (last != null)
        {
            // the writer names the server's ddMMyy file yyMMdd
            string day = Path.GetFileNameWithoutExtension(last.Name).Substring(prefix.Length);
            fileName = day.Substring(4, 2) + day.Substring(2, 2) + day.Substring(0, 2);
            length = (int)last.Length;
        }
        else if (!string.IsNullOrEmpty(cutoff)
            && DateTime.TryParseExact(cutoff, new[] { "yyyy-MM-dd", "yyyy.MM.dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime from))
            fileName = from.ToString("ddMMyy");
        return loader.CreateRequest(device.Serial, device.Password, fileName, length, device);
    }
}
