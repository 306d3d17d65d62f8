using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using BINParser;
using G = ZennoDor.Classes.GlobalSettings;

internal sealed class DeviceServerLoader : OnlineDeviceLoader, IServerLoader
{
    private FileWriteDelegate localFileWriteEvent;
    private readonly string targetDirectory;
    private string sourceDataFolder;
    private readonly IDataSortHandler sorter = new DataSortHandler(ResourceStrings.Decrypt("", 62642));

    public event FileWriteDelegate OnFileWrite
    {
        add
        {
            FileWriteDelegate oldHandler;
            FileWriteDelegate currentHandler = localFileWriteEvent;
            do
            {
                oldHandler = currentHandler;
                FileWriteDelegate newHandler = (FileWriteDelegate)Delegate.Combine(oldHandler, value);
                currentHandler = Interlocked.CompareExchange(ref localFileWriteEvent, newHandler, oldHandler);
            } while (currentHandler != oldHandler);
        }

        remove
        {
            FileWriteDelegate oldHandler;
            FileWriteDelegate currentHandler = localFileWriteEvent;
            do
            {
                oldHandler = currentHandler;
                FileWriteDelegate newHandler = (FileWriteDelegate)Delegate.Remove(oldHandler, value);
                currentHandler = Interlocked.CompareExchange(ref localFileWriteEvent, newHandler, oldHandler);
            } while (currentHandler != oldHandler);
        }
    }

    internal DeviceServerLoader(string ID, string targetDirectory, IZennoDor host, IServerItem serverItem,
        ServerDeviceItem[] serverDataArray, StringResources textTemplates, bool isOnlyUpdate,
        ModIndSettings dlg)
        : base(ID, host, serverItem, textTemplates, serverDataArray)
    {
        this.targetDirectory = targetDirectory;
        StatusNotifier.ShowProgress(String.Format(textTemplates.TextValue11, serverDataArray.Length), null);
        DataFolder = Hold(dlg, false);
    }

    private bool ReceiveUDP(ServerDeviceItem device)
    {
        bool ret = false;
        PDeviceItem onlineDevice = StatusNotifier[device.Serial];
        try
        {
            string localDataFolder = Path.Combine(sourceDataFolder, device.Serial.ToString(ResourceStrings.Decrypt("", 61729)));
            if (device.SortData)
                localDataFolder = sorter.FixDirectoryPath(localDataFolder);
            string localDevicePath = Path.Combine(targetDirectory, device.Serial.ToString(ResourceStrings.Decrypt("", 61729)));
            int cBytes = 0;
            if (Directory.Exists(localDevicePath))
            {
                if (!Directory.Exists(localDataFolder))
                    Directory.CreateDirectory(localDataFolder);

                string prefix = $"{device.Serial.ToString(ResourceStrings.Decrypt("", 61729))}_";
                string lastFile = Directory.EnumerateFiles(localDataFolder, prefix + ResourceStrings.Decrypt("", 58413))
                                           .Select(Path.GetFileNameWithoutExtension)
                                           .OrderByDescending(x => x)
                                           .FirstOrDefault();
                if (String.IsNullOrEmpty(lastFile))
                    lastFile = prefix + DataFolder;
                var sendFiles = Directory.EnumerateFiles(localDevicePath, prefix + ResourceStrings.Decrypt("", 58413))
                                         .Where(x => String.Compare(Path.GetFileNameWithoutExtension(x),
                                                                    lastFile,
                                                                    true) >= 0)
                                         .Select(x => new FileInfo(x))
                                         .ToArray();
                int totalLength = sendFiles.Any() ? sendFiles.Sum(x => (int)x.Length) : 0;
                if (sendFiles.Any())
                {
                    string targetFilePath = "";
                    foreach (var file in sendFiles)
                    {
                        byte[] cBuffer = null;
                        targetFilePath = Path.Combine(localDataFolder, Path.GetFileName(file.Name));
                        if (!File.Exists(targetFilePath))
                            File.Copy(file.FullName, targetFilePath);
                        else
                        {
                            using (FileStream inStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (FileStream outStream = new FileStream(targetFilePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                            {
                                int count = (int)(inStream.Length - outStream.Length);
                                if (count < 0)
                                {
                                    ret = false;
                                    return ret;
                                }
                                if (count == 0)
                                    continue;
                                cBytes = count;
                                cBuffer = new byte[count];
                                inStream.Seek(outStream.Length, SeekOrigin.Begin);
                                inStream.Read(cBuffer, 0, cBuffer.Length);
                                outStream.Write(cBuffer, 0, cBuffer.Length);
                                outStream.Close();
                                inStream.Close();
                            }
                            localFileWriteEvent?.Invoke(device.ID, device.Serial, cBuffer.Length, targetFilePath);
                        }
                        onlineDevice.LastFileName = Path.GetFileNameWithoutExtension(file.Name).Substring(8);
                        onlineDevice.Recv = (int)file.Length;
                        onlineDevice.RecvTotal += (int)file.Length;
                        onlineDevice.Percent = (int)(onlineDevice.RecvTotal / (double)totalLength * 100);
                        StatusNotifier.WriteDeviceProperty(onlineDevice);
                        if (device.SortData)
                        {
                            G.LogDebug("ServerLoader sort recieved binarity \"" + targetFilePath);
                            sorter.ResortBinaries(device.Serial,
                                                  Path.Combine(sourceDataFolder, device.Serial.ToString(ResourceStrings.Decrypt("", 61729))),
                                                  targetFilePath,
                                                  cBuffer);
                        }
                        if (doneEvent.WaitOne(0))
                            break;
                    }

                    onlineDevice.LastFileName = !String.IsNullOrEmpty(targetFilePath)
                        ? Path.GetFileNameWithoutExtension(targetFilePath).Substring(8)
                        : "";
                }
                else
                    onlineDevice.LastFileName = Path.GetFileNameWithoutExtension(lastFile).Substring(8);
                StatusNotifier.WriteDeviceProperty(onlineDevice);
                Thread.Sleep(20);
            }

            onlineDevice.State = 4;
            StatusNotifier.WriteDeviceProperty(onlineDevice);
            ret = cBytes > 0;
        }
        catch (Exception e)
        {
            onlineDevice.State = 2;
            StatusNotifier.WriteDeviceProperty(onlineDevice);
            G.LogWarn("Ошибка копирования данных с удалённого ПК: " + e.Message, e);
            StatusNotifier.ShowProgress(e.Message, null);
            ret = false;
        }
        return ret;
    }

    protected override void ThreadLoaderHandler()
    {
        ServerDeviceItem[] serverDevices = null;
        sourceDataFolder = ((GarraTix.UI.IZennoDor)zennoDor).DevicesProvider.GetDataFolder();
        G.LogInfo(ResourceStrings.Decrypt("", 58844) + serverItems.Length + ResourceStrings.Decrypt("", 61503) +
                  targetDirectory + ResourceStrings.Decrypt("", 60677) + sourceDataFolder);
        Trace.WriteLine(ResourceStrings.Decrypt("", 59129) + serverItems.Length + ResourceStrings.Decrypt("", 61503) + targetDirectory,
            ResourceStrings.Decrypt("", 60539));
        if (String.IsNullOrEmpty(sourceDataFolder) || String.IsNullOrEmpty(targetDirectory))
        {
            StatusNotifier.ShowProgress(messages.TextValue4, null);
            return;
        }

        var dlg = zennoDor.GetMySettings(SettingsType.Manager_Instance, ElementType.Device)[0] as ModIndSettings;
        var events = new[] { doneEvent, loadEvent };
        DataFolder = !String.IsNullOrEmpty(DataFolder) && !DataFolder.Contains(ResourceStrings.Decrypt("", 62192))
            ? DataFolder
            : ResourceStrings.Decrypt("", 63501);
        const int DAY = 24 * 60 * 60 * 1000;
        bool switched = false;
        while (true)
        {
            var signalled = events;
            var timeout = switched ? 0 : (dlg.requestPeriod == 0 ? DAY : dlg.requestPeriod * 1000);
            int ndx = WaitHandle.WaitAny(signalled, timeout);
            if (ndx == 0)
            {
                Trace.WriteLine(ResourceStrings.Decrypt("", 61422) + key, ResourceStrings.Decrypt("", 60539));
                StatusNotifier.ShowProgress(messages.TextValue10, "");
                if (doneEvent.WaitOne(0))
                    break;
                continue;
            }

            sourceDataFolder = ((GarraTix.UI.IZennoDor)zennoDor).DevicesProvider.GetDataFolder();
            Trace.WriteLine(ResourceStrings.Decrypt("", 59253) + key, ResourceStrings.Decrypt("", 60539));
            StatusNotifier.Progress = 0;
            StatusNotifier.State = LoaderState.Activity;
            StatusNotifier.DevicesProvider.UpdateState();
            if ((serverDevices = ServerDataHolder()).Any())
            {
                var dic = new System.Collections.Generic.Dictionary<int, PDeviceItem>();
                foreach (ServerDeviceItem server in serverDevices)
                {
                    PDeviceItem device = new PDeviceItem(server.Serial, server, "", 0)
                    {
                        LastFileName = "",
                        Recv = 0,
                        LengthLocal = 0,
                        RecvTotal = 0,
                        Serial = server.Serial,
                        State = 1,
                        ID = server.ID
                    };
                    if (!dic.ContainsKey(server.Serial))
                        dic.Add(server.Serial, device);
                    else
                        dic[server.Serial] = device;
                }
                StatusNotifier.WriteDevices(dic);
                if (doneEvent.WaitOne(0))
                    break;

                switched = false;
                foreach (ServerDeviceItem device in serverDevices)
                {
                    if (ReceiveUDP(device))
                        switched = true;
                    if (doneEvent.WaitOne(0))
                        break;
                }
                if (doneEvent.WaitOne(0))
                    break;

                StatusNotifier.Progress = 0;
                var devices = StatusNotifier.Values();
                foreach (PDeviceItem item in devices)
                {
                    item.State = 0;
                    StatusNotifier.WriteDeviceProperty(item);
                }
                if (switched)
                    continue;
            }

            StatusNotifier.State = LoaderState.Normal;
            StatusNotifier.DevicesProvider.UpdateState();
            WriteHostState();
            loadEvent.Reset();

            var signalled3 = events;
            WaitHandle.WaitAny(signalled3, dlg.requestPeriod == 0 ? DAY : dlg.requestPeriod * 1000);
            if (doneEvent.WaitOne(0))
                break;
        }

        WriteHostState();
        G.LogInfo(ResourceStrings.Decrypt("", 61571) + key);
        Trace.WriteLine(ResourceStrings.Decrypt("", 58117) + key, ResourceStrings.Decrypt("", 60539));
        doneEvent.Reset();
        loadEvent.Reset();
        loaderThread = null;
        if (loaderAction != null)
        {
            loaderAction(this);
            loaderAction = null;
        }
    }

    public void ApplySettings(object prm)
    {
        zennoDor.Logger.LogDebug("Begin ServerLoader args of parameters applying", this, ResourceStrings.Decrypt("", 60770));

        ((IServerLoader)this).Stop(null);
        var dlg = prm as ModIndSettings;
        DataFolder = Hold(dlg, false);
        ((IServerLoader)this).Start();
    }

    public HostSetting GetServerInfo() => null;
}
