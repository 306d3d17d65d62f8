using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;

/// <summary>
/// Снимок состояния задачи <see cref="FileLoadingToEndTask"/>.
/// </summary>
internal class FileLoadingToEndSnapshot : RequestFileSnapshotBase
{
    /// <summary>
    /// Серийные номера устройств.
    /// </summary>
    public List<int> SerialNumbers { get; set; }

    /// <summary>
    /// Создает объект класса <see cref="FileLoadingToEndSnapshot"/>.
    /// </summary>
    public FileLoadingToEndSnapshot()
    {
        
    }
    
    /// <summary>
    /// Создает объект класса <see cref="FileLoadingToEndSnapshot"/>.
    /// </summary>
    /// <param name="host">Сервер, с которого загружаются файлы.</param>
    /// <param name="fileType">Тип файлов.</param>
    /// <param name="serialNumbers">Серийные номера устройств.</param>
    public FileLoadingToEndSnapshot(string host, RequestFileType fileType, IEnumerable<int> serialNumbers) : base (host, fileType)
    {
        SerialNumbers = Enumerable.ToList(serialNumbers);
    }

    public override IFileLoadingTask RestoreTask(ServerDeviceProvider deviceProvider, IFileProvider fileProvider,
        ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts)
    {
        // The first kit whose Host is exactly equal is used; if that server is no longer
        // configured the task is dropped and null is returned.
        ServerDeviceProvider.ServerKit serverKit = deviceProvider.ServerKits.FirstOrDefault(x => x.Host == Host);
        if (serverKit is null)
        {
            return null;
        }

        List<Device> devices = new List<Device>();
        // MIVOTIX servers need a DeviceV3 carrying each device's password, read from the kit at
        // restore time. Other servers get a plain Device with billing state Ok and a null third
        // argument.
        if (serverKit.Server.Type == ServerType.MIVOTIXServer)
        {
            // A null SerialNumbers list throws here; an empty one gives a task with no devices.
            devices.AddRange(from serialNumber in SerialNumbers let password = serverKit.GetDevicePassword(serialNumber) select new DeviceV3(serialNumber, password));
        }
        else
        {
            devices.AddRange(from x in SerialNumbers select new Device(x, BillingState.Ok, null));
        }
        
        // The data loader comes from the current kit rather than from the snapshot, so the
        // connection is rebuilt from today's server settings.
        return new FileLoadingToEndTask(FileType, serverKit.GetDataLoader(), devices, isCompletlyOnServer, maxAttempts, fileProvider, fileHandler, directoryLocker);
    }
}
