/*
 * Two photo-loading tasks that differ in how they choose the date window sent to the photo loader.
 * One window ends at the current UTC time, and the other is a range given by the caller. Each task
 * builds one local-source request per device and returns no snapshot. The period task also
 * supplies its own directory lock call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GarraTix.UI;
using NLog;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using TKHelpers;
using LogLevel = NLog.LogLevel;

namespace RennoNo.UI.Module.Loading.LoadingTask;

public class PhotoLoadingToEndTask : PhotoLoadingTaskBase
{
    private readonly bool _disallowDownloadOldData;
    /// <summary>
    /// Counted in weeks, and used only when _disallowDownloadOldData is true.
    /// </summary>
    private readonly int _ageOfOldData;

    public PhotoLoadingToEndTask(IPhotoLoader photoLoader, IPhotoProvider photoProvider, IPhotoDirectoryLocker directoryLocker, IEnumerable<int> devices, bool disallowDownloadOldData, int ageOfOldData) 
        : base(photoLoader, photoProvider, directoryLocker, devices, LoadingMode.Delta)
    {
        _disallowDownloadOldData = disallowDownloadOldData;
        _ageOfOldData = ageOfOldData;
    }

    protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
    {
        // The window starts at midnight UTC of today minus whole weeks: 7 × _ageOfOldData days
        // when old data is disallowed, otherwise 14 days. For example, _ageOfOldData = 3 gives 21
        // days before today's date, while the end is the exact current time.
        var fromDateTime = DateTime.UtcNow.Date.AddDays(-7 * (_disallowDownloadOldData ? _ageOfOldData : 2));
        var toDateTime = DateTime.UtcNow;
        return PhotoLoader.GetPhotoList(Devices.Select(i => new PhotoRequest(i, PhotoSource.Local, fromDateTime, toDateTime)), ResetEvent);
    }

    protected override IFileLoadingTaskSnapshot GetTaskSnapshot() => null;
}

public class PhotoLoadingPeriodTask : PhotoLoadingTaskBase
{
    private readonly DateTime _fromDateTime;
    private readonly DateTime _toDateTime;

    public PhotoLoadingPeriodTask(
        IPhotoLoader photoLoader, 
        IPhotoProvider photoProvider, 
        IPhotoDirectoryLocker directoryLocker,
        IEnumerable<int> devices, 
        DateTime fromDateTime,
        DateTime toDateTime,
        LoadingMode loadingMode)
        : base(photoLoader, photoProvider, directoryLocker, devices, loadingMode)
    {
        _fromDateTime = fromDateTime;
        _toDateTime = toDateTime;
    }
   

    protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
    {
        return PhotoLoader.GetPhotoList(Devices.Select(i => new PhotoRequest(i, PhotoSource.Local, _fromDateTime, _toDateTime)), ResetEvent);
    }

    protected override object LockDeviceDirectory(int serialNumber)
    {
        // Replaces the base locking for this task with a call that passes a 120 ms span, a 30
        // minute span and the task's ResetEvent.
        return DirectoryLocker.LockDeviceDirectory(serialNumber, TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30.0), ResetEvent);
    }

    protected override IFileLoadingTaskSnapshot GetTaskSnapshot() => null;
}
