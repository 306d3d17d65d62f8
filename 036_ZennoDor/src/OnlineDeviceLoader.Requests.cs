using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataLoader;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

// The rest of the online device loader (in no file, written from its callers in OnlineDeviceLoader.cs): the requests
// of a pass (the scheme's devices the server holds, each from its last file in the data folder) and what is done with
// the server's answers (written into the data folder by 054's DataDiskWriter, sorted for the devices that ask it).
sealed partial class OnlineDeviceLoader
{
    HostEndPoint IServerLoader.EndPoint => new HostEndPoint(this.currentLoader.Host, this.currentLoader.Port,
        this.currentLoader.CurrentVersion == DataLoader.ServerVersion.Old ? GarraTix.ServerVersion.Old : GarraTix.ServerVersion.New);

    /// <summary>The requests of a pass: one for each device to download, from its last file in the data folder.</summary>
    /// <param name="exclusive">The second pass, which also asks for the devices' routes.</param>
    private RequestData[] BuildRequests(bool exclusive)
    {
        ServerDeviceItem[] devices = this.LoadDevices();
        return devices.Select(device => new RequestFactory
        {
            owner = this,
            requestFolder = device.SortData ? this.UnsortedFolder(device) : null,
        }.CreateRequest(device)).ToArray();
    }

    private string UnsortedFolder(ServerDeviceItem device)
        => Path.GetFileName(this.sortHandler.FixDirectoryPath(Path.Combine(this.dataFolder, device.Serial.ToString("D7"))));

    /// <summary>
    /// Writes the server's answers into the data folder (the records, or the routes on the second pass) and marks each
    /// device's row; <paramref name="loaded"/> tells whether anything came, so that the next pass follows at once.
    /// </summary>
    private TransferResult CompleteTransfer(Task<IEnumerable<ResponseData>> transfer, RequestData[] requests, out bool loaded, bool exclusive)
    {
        var result = new TransferResult();
        var writer = new DataDiskWriter(this.dataFolder, false, NLog.LogManager.GetLogger("OnlineDeviceProvider"));
        writer.WriteCompleted = (serial, deviceDirectory, fileName, data) =>
        {
            var device = requests.Select(r => r.Tag).OfType<ServerDeviceItem>().FirstOrDefault(d => d.Serial == serial);
            if (device == null)
                return;
            this.OnFileWrite?.Invoke(device.ID, serial, data.Length, fileName);
            if (device.SortData && !exclusive)
                this.sortHandler.ResortBinaries(serial, deviceDirectory, fileName, data);
        };
        loaded = false;
        foreach (ResponseData response in transfer.Result)
        {
            var device = response.Tag as ServerDeviceItem;
            PDeviceItem item = this.Context[response.ID];
            if (!response.IsSuccess)
            {
                item.State = (int)DeviceItemState.Failed;
                result.SkippedCount++;
            }
            else if (response.Data == null || response.Data.Length == 0)
            {
                item.State = (int)DeviceItemState.OK;
                result.SkippedCount++;
            }
            else
            {
                int size = response.Data.Length;
                string subdir = device != null && device.SortData && !exclusive ? this.UnsortedFolder(device) : null;
                if (((IDataWriter)writer).Write(response, subdir, exclusive ? RequestedFileType.ROUTE : RequestedFileType.xBIN) == null)
                {
                    item.State = (int)DeviceItemState.Failed;
                    result.SkippedCount++;
                }
                else
                {
                    loaded = true;
                    result.SuccessCount++;
                    item.State = (int)DeviceItemState.OK;
                    string day = response.FileName ?? "";
                    if (day.Length == 6)
                        item.LastFileName = day.Substring(4, 2) + day.Substring(2, 2) + day.Substring(0, 2);
                    item.RecvTotal += size;
                }
            }
            this.Context.RefreshItem(item);
        }
        return result;
    }

    private sealed partial class BatchState
    {
        /// <summary>A chunk's file progress (037's twin, root ServerLoader.cs, holds it as its batched pass's lambda).</summary>
        internal bool ReportChunkProgress(string fileName, int id, int received, int total, object tag)
        {
            PDeviceItem item = this.owner.Context[id];
            item.Percent = (int)(received / (double)total * 100d);
            item.Recv = received;
            this.owner.Context.RefreshItem(item);
            if (received == total)
                Interlocked.Add(ref this.totalBytes, total);
            Thread.Sleep(0);
            return !this.owner.ShutdownEvent.WaitOne(0);
        }
    }
}
