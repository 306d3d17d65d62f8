using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal.Requests;

/// <summary>
/// The saved state of a period loading task (FileLoadingPeriodTask.GetTaskSnapshot makes it; in no file, written from
/// that call and its sibling SelectedFileLoadingSnapshot): the server, the kind of file, the mode and each device's
/// period. It is restored on the server's current kit, the devices' passwords read anew.
/// </summary>
internal class PeriodTaskSnapshot : RequestFileSnapshotBase
{
    public LoadingMode LoadingMode { get; set; }

    public List<FilesRequestForPeriod> Requests { get; set; }

    public PeriodTaskSnapshot()
    {
    }

    public PeriodTaskSnapshot(string host, RequestFileType fileType, LoadingMode loadingMode, IEnumerable<FilesRequestForPeriod> requests) : base(host, fileType)
    {
        LoadingMode = loadingMode;
        Requests = new List<FilesRequestForPeriod>(requests);
    }

    public override IFileLoadingTask RestoreTask(ServerDeviceProvider deviceProvider, IFileProvider fileProvider,
        ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts)
    {
        ServerDeviceProvider.ServerKit serverKit = deviceProvider.ServerKits.FirstOrDefault(x => x.Host == Host);
        if (serverKit is null || Requests is null || !Requests.Any())
        {
            return null;
        }

        foreach (FilesRequestForPeriod request in Requests)
        {
            request.DevicePassword = deviceProvider.GetDevicePassword(serverKit.Host, request.DeviceSerialNumber);
        }

        return new FileLoadingPeriodTask(LoadingMode, FileType, serverKit.GetDataLoader(), Requests, fileProvider, fileHandler, directoryLocker);
    }
}
