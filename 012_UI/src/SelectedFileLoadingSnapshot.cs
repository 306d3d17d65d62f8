/*
 * Rebuilds a selected-files loading task from saved state. It finds the server kit whose host
 * equals the stored Host and gives null if there is none. Otherwise it writes each device's
 * current password into the stored requests, then builds the task from the kit's data loader and
 * the passed providers.
 */
using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal.Requests;

/// <summary>
/// Снимок состояния задачи <see cref="SelectedFileLoadingTask"/>.
/// </summary>
internal class SelectedFileLoadingSnapshot : RequestFileSnapshotBase
{
    /// <summary>
    /// Запросы.
    /// </summary>
    public List<DeviceFilesRequest> DeviceFilesRequests { get; set; }

    /// <summary>
    /// Создает объект класса <see cref="SelectedFileLoadingSnapshot"/>.
    /// </summary>
    public SelectedFileLoadingSnapshot()
    {
        
    }

    /// <summary>
    /// Создает объект класса <see cref="SelectedFileLoadingSnapshot"/>.
    /// </summary>
    /// <param name="host">Сервер, с которого загружаются файлы.</param>
    /// <param name="fileType">Тип файлов.</param>
    /// <param name="requests">Запросы.</param>
    public SelectedFileLoadingSnapshot(string host, RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests) : base(host, fileType)
    {
        // The list is copied, but the request objects in it are shared with the caller.
        DeviceFilesRequests = new List<DeviceFilesRequest>(requests);
    }

    public override IFileLoadingTask RestoreTask(ServerDeviceProvider deviceProvider, IFileProvider fileProvider,
        ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts)
    {
        // The host match is exact, and the first matching kit wins.
        ServerDeviceProvider.ServerKit serverKit = deviceProvider.ServerKits.FirstOrDefault(x => x.Host == Host);
        if(serverKit is null)
        {
            return null;
        }

        string host = serverKit.Host;
        foreach (DeviceFilesRequest request in DeviceFilesRequests)
        {
            // The password is looked up by host and serial number on every restore, overwriting
            // whatever the request held.
            request.DevicePassword = deviceProvider.GetDevicePassword(host, request.SerialNumber);
        }

        // The same request list, now holding passwords, is handed to the task.
        return new SelectedFileLoadingTask(FileType, serverKit.GetDataLoader(), DeviceFilesRequests, fileProvider, fileHandler, directoryLocker);
    }
}
