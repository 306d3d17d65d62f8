/*
 * Copies each device's .bin files from a source folder into a destination folder, resuming from
 * the newest file already there. When a destination file already exists, it appends only the bytes
 * the source has gained since the last pass. ProcessFilesInFolder does this for one device. It
 * reports progress through the shared Context item, raises OnFileWrite after each append, and can
 * pass each file to the sort handler. ApplyModuleSettings stops the loader, recomputes the cutoff
 * stored in Label2 and starts it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BINParser;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

internal sealed partial class OnlineServerLoader : ServerLoader, IServerLoader
{
    /// <summary>
    /// Raised only after bytes are appended to an existing destination file, with the item ID,
    /// serial, appended byte count and destination path; a first-time copy does not raise it.
    /// </summary>
    public event FileWriteDelegate OnFileWrite;
    /// <summary>
    /// Root of the source folders; each device reads from a subfolder named by its serial padded to
    /// seven digits, e.g. serial 1234 gives "0001234".
    /// </summary>
    private readonly string writeHex;
    /// <summary>
    /// Root of the destination folders, combined with the same seven-digit serial and also passed
    /// to ResortBinaries.
    /// </summary>
    private string extractedPath;
    private readonly IDataSortHandler dataSortHandler = new DataSortHandler(string.Empty);

    internal OnlineServerLoader(string name, string writehex, IZennoDor shellProvider, IDeviceLoader loader, ServerDeviceItem[] topLevelDevices, DeviceFieldSet messages, bool sortData, ModIndSettings modSet) : base(name, shellProvider, loader, messages, topLevelDevices)
    {
        this.writeHex = writehex;
        this.Context.AddMessage(string.Format(messages.DeviceText11, topLevelDevices.Length), null);
        // Label2 holds the cutoff from the module settings and serves as the file-name suffix when
        // the destination folder has no files yet.
        this.Label2 = this.GetCutoffDate(modSet, false);
    }

    private bool ProcessFilesInFolder(ServerDeviceItem deviceItem) //Copy file with .bin extension to extracted folder,  and sort bins if need it
    {
        PDeviceItem device = this.Context[deviceItem.Serial];
        try
        {
            string directory = Path.Combine(this.extractedPath, deviceItem.Serial.ToString("D7"));
            if (deviceItem.SortData)
            {
                directory = this.dataSortHandler.FixDirectoryPath(directory);
            }
            string srcDirectory = Path.Combine(this.writeHex, deviceItem.Serial.ToString("D7"));
            // Set only on the append path, so the method returns true only when bytes were
            // appended to an existing file; copying new files alone returns false.
            int handledByte = 0;
            if (Directory.Exists(srcDirectory))
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                var filenameTemplate = $"{deviceItem.Serial:D7}-*";
                // The greatest destination name, sorted as text, becomes the resume point for this
                // pass.
                var prevFileName = Directory.EnumerateFiles(directory, $"{filenameTemplate}.bin").Select(Path.GetFileNameWithoutExtension).OrderByDescending(c => c).FirstOrDefault();
                if (string.IsNullOrEmpty(prevFileName))
                {
                    prevFileName = filenameTemplate + this.Label2;
                }
                // The case-insensitive compare keeps names greater than or equal to the resume
                // point, so the resume file itself is rechecked for growth.
                var fileList = Directory.EnumerateFiles(srcDirectory, $"{filenameTemplate}.bin").Where(delegate (string fullName) { return string.Compare(Path.GetFileNameWithoutExtension(fullName), prevFileName, true) >= 0; }).Select(c => new FileInfo(c)).ToArray();
                if (fileList.Any())
                {
                    // Total size of the selected files and the denominator for Percent, e.g. files
                    // of 300 and 700 bytes give 1000, so adding 300 to a RecvTotal of zero gives
                    // 30.
                    int size = fileList.Sum(c => (int)c.Length);
                    string dstFilename = string.Empty;
                    foreach (var src in fileList)
                    {
                        byte[] data = null;
                        dstFilename = Path.Combine(directory, Path.GetFileName(src.Name));
                        // New files are copied whole and leave data null, so ResortBinaries
                        // receives null for them.
                        if (!File.Exists(dstFilename))
                        {
                            File.Copy(src.FullName, dstFilename);
                        }
                        else
                        {
                            using (var raw = new FileStream(src.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (var bin = new FileStream(dstFilename, FileMode.Append, FileAccess.Write, FileShare.Read))
                            {
                                // The destination length is what was already taken, e.g. a
                                // 5000-byte source and a 3000-byte destination give 2000 bytes
                                // read from position 3000 and appended.
                                int offset = (int)(raw.Length - bin.Length);
                                if (offset < 0)
                                {
                                    // A destination longer than its source ends the whole pass
                                    // with false, without updating progress or state.
                                    return false;
                                }
                                if (offset == 0)
                                {
                                    // Equal lengths skip the rest of this iteration, including
                                    // progress updates and the shutdown check.
                                    continue;
                                }
                                handledByte = offset;
                                raw.Seek(bin.Length, SeekOrigin.Begin);
                                data = new byte[offset];
                                raw.Read(data, 0, data.Length);
                                raw.Close();
                                bin.Write(data, 0, data.Length);
                                bin.Close();
                                FileWriteDelegate handler = this.OnFileWrite;
                                if (handler != null)
                                {
                                    handler(deviceItem.ID, deviceItem.Serial, data.Length, dstFilename);
                                }
                            }
                        }
                        // Substring(8) drops the seven-digit serial and its dash, e.g.
                        // "0001234-abc" gives "abc".
                        device.LastFileName = Path.GetFileNameWithoutExtension(src.Name).Substring(8);
                        device.Recv = (int)src.Length;
                        device.RecvTotal += (int)src.Length;
                        device.Percent = (int)(device.RecvTotal / (double)size * 100);
                        this.Context.RefreshItem(device);
                        if (deviceItem.SortData)
                        {
                            GlobalSettings.LogDebug($"Sort file {dstFilename}");
                            this.dataSortHandler.ResortBinaries(deviceItem.Serial, Path.Combine(this.extractedPath, deviceItem.Serial.ToString("D7")), dstFilename, data);
                        }
                        // Checked after each file, so a shutdown request ends the loop before the
                        // remaining files.
                        if (this.ShutdownEvent.WaitOne(0))
                        {
                            break;
                        }
                    }
                    device.LastFileName = !string.IsNullOrEmpty(dstFilename) ? Path.GetFileNameWithoutExtension(dstFilename).Substring(8) : string.Empty;
                    this.Context.RefreshItem(device);
                }
                else
                {
                    device.LastFileName = Path.GetFileNameWithoutExtension(prevFileName).Substring(8);
                    this.Context.RefreshItem(device);
                }
                Thread.Sleep(20);
            }
            // Also reached when the source folder is missing; nothing is copied and false is
            // returned.
            device.State = 4;
            this.Context.RefreshItem(device);
            return handledByte > 0;
        }
        catch (Exception ex)
        {
            // Any exception sets state 2, logs a warning, adds the message to the context and
            // returns false.
            device.State = 2;
            this.Context.RefreshItem(device);
            GlobalSettings.LogWarn("Error while data sorting\r\nMessage: " + ex.Message, ex);
            this.Context.AddMessage(ex.Message, null);
            return false;
        }
    }

    public void ApplyModuleSettings(object state)
    {
        this.Shell.Logger.LogDebug("Loading the module {0}.", this, $"{this.Key}");
        ((IServerLoader)this).Stop(null);
        var modSet = state as ModIndSettings;
        this.Label2 = this.GetCutoffDate(modSet, false);
        ((IServerLoader)this).Start();
    }

    public GarraTix.HostSetting GetServerInfo()
    {
        // Always returns null.
        return null;
    }
}
