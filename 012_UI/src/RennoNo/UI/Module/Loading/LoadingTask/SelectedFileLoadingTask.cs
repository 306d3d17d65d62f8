/*
 * Loads a fixed set of files chosen per device instead of building its own requests. The
 * constructor takes the device requests, and PrepareRequests does nothing. Each load builds new
 * request objects from the stored ones and sends them to the data loader. As files arrive,
 * matching entries are removed from the stored requests, which also back the snapshot. Device
 * directories are locked in ascending serial order before loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix.UI;
using DevExpress.Utils;
using NLog;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using TKHelpers;

namespace RennoNo.UI.Module.Loading.LoadingTask;

public class SelectedFileLoadingTask : FileLoadingTask
{
    private string _name = nameof(SelectedFileLoadingTask);
    private readonly List<DeviceFilesRequest> _requests;

    public override string Name
    {
        get => _name;
        set => _name = value;
    }

    public SelectedFileLoadingTask(RequestFileType fileType, IDataLoader dataLoader, List<DeviceFilesRequest> requests, IFileProvider fileProvider, 
        ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) 
        : base(fileProvider, loadedFileHandler, directoryLocker)
    {
        // An empty list is rejected up front; a null list fails inside Any with
        // ArgumentNullException.
        if(!requests.Any())
            throw new ArgumentException("The collection is empty.", nameof(requests));
        FileType = fileType;
        _requests = requests;
        DataLoader = dataLoader;
    }

    protected override void PrepareRequests()
    {
    }

    protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
    {
        // Request objects are rebuilt from the stored ones on every call, so a repeated load sends
        // whatever file requests UpdateRequests has not yet removed.
        var requests = _requests.Select(f => new DeviceFilesRequest(f.SerialNumber, f.DevicePassword, f.FileRequests)).ToList();
        var filesEnumerableBinaryFiles = DataLoader.GetFiles(RequestType.NotSet, FileType, requests, ResetEvent);
        // The loader returns groups of files, which are flattened into one sequence.
        return filesEnumerableBinaryFiles.SelectMany(f => f);
    }

    protected override void UpdateRequests(BinaryFile loadedFile)
    {
        // Matches a loaded file to its request first by device serial and then by file date. A
        // file from an unknown device or with no matching date is ignored. Only the first request
        // with that date is removed, so duplicate dates need one loaded file each.
        var deviceFilesRequest = _requests.FirstOrDefault(f => f.SerialNumber == loadedFile.DeviceSerialNumber);
        var fileRequest = deviceFilesRequest != null ? deviceFilesRequest.FileRequests.FirstOrDefault(f => f.Date == loadedFile.Date) : null;
        if (fileRequest == null)
            return;
        deviceFilesRequest.FileRequests.Remove(fileRequest);
    }

    protected override void LockDeviceDirectories()
    {
        var countDevice = _requests.Select(f => f.SerialNumber).Distinct().Count();
        DeviceDataLoaderModule.Logger.Trace($"[{TaskId}][Locking device directories] Number of needed devices {countDevice}");
        OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host, LogFileType));
        var lockedNumberDevice = 0;
        // Serials are visited in ascending order, so tasks of this type take their locks in the
        // same order. Repeated serials and serials already in Lockers are skipped.
        foreach (var serialNumber in _requests.Select(f => f.SerialNumber).OrderBy(i => i))
        {
            ThrowIfCancellationRequested();
            
            if (Lockers.ContainsKey(serialNumber))
                continue;
            // Counts only the devices this call tries to lock; it is reported next to the total
            // held in Lockers.
            lockedNumberDevice++;

            var fileLocker = DirectoryLocker.LockDeviceDirectory(serialNumber, FileType, TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30.0), ResetEvent);
            // A null locker aborts with TimeoutException, and locks already added stay in Lockers.
            if (fileLocker == null)
                throw new TimeoutException("Failed to obtain exclusive access.");

            Lockers.Add(serialNumber, fileLocker);
        }
        DeviceDataLoaderModule.Logger.Trace($"[{TaskId}][Locking device directories] Number of locked devices{countDevice}");
        OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host, LogFileType,
            lockedNumberDevice, Lockers.Count));
    }

    /// <summary>
    /// Built from the live _requests list, so it reflects the removals made by UpdateRequests.
    /// </summary>
    protected override IFileLoadingTaskSnapshot GetTaskSnapshot() =>
        new SelectedFileLoadingSnapshot(DataLoader.Host, FileType, _requests);
}
