/*
 * Downloads, for a set of devices, the files that come after the last file each device already has
 * locally. PrepareRequests builds one request per device from the provider's last-file record.
 * LoadFilesNoAttemptsControl takes batches from the data loader and flattens them, and
 * UpdateRequests moves each device's starting point forward as files arrive. LockDeviceDirectories
 * drops any device whose directory lock fails from the list that PrepareRequests and the snapshot
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class FileLoadingToEndTask : FileLoadingTask
    {
        private readonly List<Device> _devices;
        private readonly bool _disallowDownloadOldData;
        private readonly int _ageOfOldData;

        /// <summary>
        /// Holds one entry per device in _devices and is rebuilt by PrepareRequests. Its
        /// LastFileState objects are updated in place as files arrive.
        /// </summary>
        private List<DeviceFilesToEndRequest> _requestParams;


        public override string Name { get; set; } = "Load files to the end :by device";


        public FileLoadingToEndTask(RequestFileType fileType,
                                    IDataLoader dataLoader,
                                    IEnumerable<Device> devices,
                                    bool disallowDownloadOldData,
                                    int ageOfOldData,
                                    IFileProvider fileProvider,
                                    ILoadedFileHandler loadedFileHandler,
                                    IDirectoryLocker directoryLocker)
        : base(fileProvider, loadedFileHandler, directoryLocker)
        {
            FileType = fileType;
            // Duplicates are removed using Device equality. The list is a private copy because
            // locking removes devices from it.
            _devices = new List<Device>(devices.Distinct());
            // The check runs after de-duplication, so an empty input fails construction at once.
            if (!_devices.Any())
                throw new ArgumentException("Empty device list", nameof(devices));
            DataLoader = dataLoader;
            _disallowDownloadOldData = disallowDownloadOldData;
            _ageOfOldData = ageOfOldData;
        }

        protected override void PrepareRequests()
        {
            _requestParams = new List<DeviceFilesToEndRequest>();
            var date = DateTime.UtcNow;
            var oldestDate = date.Date.GetOldest(_ageOfOldData);

            foreach (var device in _devices)
            {
                // A null result is handled by GetLastFileState.
                BinaryFile lastFileMeta = FileProvider.GetLastFileInfo(device.SerialNumber, FileType);
                LastFileState lastFileState = GetLastFileState(lastFileMeta, oldestDate);
                _requestParams.Add(new DeviceFilesToEndRequest(device.SerialNumber, device.Password, lastFileState));
            }
        }

        protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
        {
            // SelectMany flattens the loader's batches into a single sequence of files. ResetEvent
            // is passed through to the loader.
            return DataLoader.GetFilesToEnd(RequestType.ByDevice, FileType, _requestParams, ResetEvent)
                             .SelectMany(e => e);
        }

        protected override void UpdateRequests(BinaryFile loadedFile)
        {
            // The request is matched by device serial; a file for a serial with no request is
            // ignored.
            DeviceFilesToEndRequest rp = _requestParams.FirstOrDefault(e => e.DeviceSerialNumber == loadedFile.DeviceSerialNumber);

            if (rp is not null)
            {
                // Changing the shared LastFileState moves this device's starting point past the
                // received file. Size comes from the server size here, while GetLastFileState uses
                // the client size.
                rp.LastFileState.Date = loadedFile.Date;
                rp.LastFileState.Size = loadedFile.SizeOnServer;
            }
        }

        protected override void Handle(BinaryFile binaryFile)
        {
            LoadedFileHandler.Handle(binaryFile, false);
        }


        private LastFileState GetLastFileState(BinaryFile lastFileInfo, DateTime tillDate)
        {
            // Resume after the existing last file if there is one, and either old data is allowed
            // or that file is not older than the cutoff.
            if (lastFileInfo is not null && (!_disallowDownloadOldData || lastFileInfo.Date >= tillDate))
                return new LastFileState(lastFileInfo.Date, lastFileInfo.SizeOnClient);

            // With no usable last file and old data allowed, start from a fixed early date with
            // size 0.
            if (!_disallowDownloadOldData)
                return new LastFileState(new DateTime(2000, 1, 1), 0);

            // With old data disallowed and no recent enough file, start at the cutoff date with
            // size 0.
            return new LastFileState(tillDate, 0);
        }

        #region Overrides

        protected override void LockDeviceDirectories()
        {
            Log2.Trace(false, GetType().Name + " trying to get exclusive access");
            DeviceDataLoaderModule.Logger.Trace($"Before locking {TaskId} got lokers on {_devices.Count} directories");

            int totalDirectories = 0;
            OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host, LogFileType));

            for (int i = 0; i < _devices.Count; i++)
            {
                // Cancellation is checked before each lock; locks already taken stay in Lockers.
                ThrowIfCancellationRequested();

                int deviceSerial = _devices[i].SerialNumber;

                // A device already present in Lockers is skipped and not counted, so
                // totalDirectories counts only the lock attempts made here.
                if (Lockers.ContainsKey(deviceSerial))
                    continue;

                ++totalDirectories;
                var locker = DirectoryLocker.LockDeviceDirectory(deviceSerial, FileType);

                // A null locker means this device's directory could not be locked.
                if (locker is not null)
                {
                    Lockers.Add(deviceSerial, locker);
                }
                else
                {
                    // The device is removed so that neither the requests nor the snapshot include
                    // it. The i-- makes up for RemoveAt shifting later items down one place.
                    _devices.RemoveAt(i);
                    i--;
                }
            }

            DeviceDataLoaderModule.Logger.Trace($"{TaskId} got lokers on {_devices.Count} directories");
            // Lockers.Count includes entries skipped above, while the total counts only this
            // call's attempts. Both counts feed the Warning check in the message.
            OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host, LogFileType, totalDirectories, Lockers.Count));
        }

        #endregion


        /// <summary>
        /// The snapshot lists the serials left after lock failures removed devices.
        /// </summary>
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot() => new FileLoadingToEndSnapshot(DataLoader.Host, FileType, _devices.Select(d => d.SerialNumber));
    }
}
