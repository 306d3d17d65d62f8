using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

// The worker of the loader that takes the devices' files from another data folder (the provider's folder source), as
// its twin in 037 (DeviceServerLoader) runs it: on each request or period, the scheme's devices that the folder holds
// are copied into the program's data folder, again at once while any file grew.
internal sealed partial class OnlineServerLoader
{
    public HostEndPoint EndPoint => null;

    protected override void ThreadLoaderHandler()
    {
        this.extractedPath = ((GarraTix.UI.IZennoDor)this.Shell).DevicesProvider.GetDataFolder();
        GlobalSettings.LogInfo("Folder loader: " + this.ServerDevices.Length + " device(s) from " + this.writeHex + " to " + this.extractedPath);
        Trace.WriteLine("Folder loader: " + this.ServerDevices.Length + " device(s) from " + this.writeHex, "OnlineDeviceProvider");
        if (string.IsNullOrEmpty(this.extractedPath) || string.IsNullOrEmpty(this.writeHex))
        {
            this.Context.AddMessage(this.Messages.DeviceText04, null);
            return;
        }
        var settings = this.Shell.GetMySettings(SettingsType.OnlineXlsData, ElementType.Module, Guid.Empty, InheritType.Last)[0] as ModIndSettings;
        WaitHandle[] handles = { this.ShutdownEvent, this.DataRequestEvent };
        const int Day = 24 * 60 * 60 * 1000;
        bool grew = false;
        while (true)
        {
            int index = WaitHandle.WaitAny(handles, grew ? 0 : settings.requestPeriod == 0 ? Day : settings.requestPeriod * 1000);
            if (index == 0)
            {
                Trace.WriteLine("Folder loader stopped - " + this.LoaderKey, "OnlineDeviceProvider");
                break;
            }
            this.extractedPath = ((GarraTix.UI.IZennoDor)this.Shell).DevicesProvider.GetDataFolder();
            this.Context.Progress = 0;
            this.Context.State = LoaderState.Command;
            this.Context.Requester.UpdateState();
            ServerDeviceItem[] devices = this.LoadDevices();
            grew = false;
            if (devices.Length > 0)
            {
                var items = new Dictionary<int, PDeviceItem>();
                foreach (ServerDeviceItem device in devices)
                    items[device.Serial] = new PDeviceItem(device.Serial, device, "", 0) { State = (int)DeviceItemState.Waiting };
                this.Context.SetItems(items);
                foreach (ServerDeviceItem device in devices)
                {
                    if (this.ProcessFilesInFolder(device))
                        grew = true;
                    if (this.ShutdownEvent.WaitOne(0))
                        break;
                }
                if (this.ShutdownEvent.WaitOne(0))
                    break;
                this.Context.Progress = 0;
                foreach (PDeviceItem item in this.Context.GetItems())
                {
                    item.State = (int)DeviceItemState.None;
                    this.Context.RefreshItem(item);
                }
                if (grew)
                    continue;
            }
            this.Context.State = LoaderState.Empty;
            this.SetElements(null);
            this.Context.Requester.UpdateState();
            this.CloseStreams();
            this.DataRequestEvent.Reset();
        }
        this.CloseStreams();
        GlobalSettings.LogInfo("Folder loader stopped: " + this.LoaderKey);
        this.Context.AddMessage(this.Messages.DeviceText10, null);
        this.ShutdownEvent.Reset();
        this.DataRequestEvent.Reset();
        this.Context.State = LoaderState.Empty;
        this.Context.Requester.UpdateState();
        this.WorkerThread = null;
        this.StopCallback?.Invoke(this);
        this.StopCallback = null;
    }
}
