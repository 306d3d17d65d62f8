/*
 * Downloads files for a fixed set of devices, starting from a per-device last-file state made of a
 * date and a size. PrepareRequests builds one request per device from the file provider's last
 * local file, and it must run before LoadFilesNoAttemptsControl or UpdateRequests, which read the
 * resulting list. After each loaded file, UpdateRequests moves that device's state to the file's
 * date and server size, and Handle passes the file on. LockDeviceDirectories locks each device's
 * directory and drops devices whose lock could not be obtained.
 */
namespace RennoNo.Module.Loading.LoadingTask
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ServerProtocol;
    using ServerProtocol.Structure;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Requests;

    /// <summary>
    /// Задача загрузки файлов с указанием загружать до конца (задано число приборов).
    /// </summary>
    public class FileLoadingToEndTask : FileLoadingTask
    {
        /// <summary>
        /// Distinct and non-empty after construction. LockDeviceDirectories can shrink it, and the
        /// snapshot reports whatever remains.
        /// </summary>
        private readonly List<Device> devices;
        private readonly bool disallowDownloadOldData;
        private readonly int ageOfOldData;
        /// <summary>
        /// Null until PrepareRequests runs; after that it holds one request per device, and
        /// UpdateRequests changes those requests in place.
        /// </summary>
        private List<DeviceFilesToEndRequest> requests;
        private string name = "Загрузка данных (до конца)";

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="fileType">Загружаемые файлы.</param>
        /// <param name="dataLoader">Объект для загрузки файлов.</param>
        /// <param name="devices">Приборы.</param>
        /// <param name="disallowDownloadOldData">Запрещать ли качать старые данные.</param>
        /// <param name="ageOfOldData">Указывает возраст старых данных при ограничении загрузки. </param>
        /// <param name="fileProvider">Служба для предоставления информации о файлах.</param>
        /// <param name="loadedFileHandler">Обработчик загруженных файлов.</param>
        /// <param name="directoryLocker">Сервис блокировки директорий.</param>
        public FileLoadingToEndTask(
            RequestFileType fileType,
            IDataLoader dataLoader,
            IEnumerable<Device> devices,
            bool disallowDownloadOldData,
            int ageOfOldData,
            IFileProvider fileProvider,
            ILoadedFileHandler loadedFileHandler,
            IDirectoryLocker directoryLocker)
            : base(fileProvider, loadedFileHandler, directoryLocker)
        {
            this.FileType = fileType;
            this.DataLoader = dataLoader;
            // Duplicates are removed before the emptiness check, so a sequence that repeats one
            // device twice leaves one device and passes.
            this.devices = new List<Device>(devices.Distinct());

            if (!this.devices.Any())
            {
                throw new ArgumentException("Коллекция приборов не может быть пустой.", "devices");
            }

            this.disallowDownloadOldData = disallowDownloadOldData;
            this.ageOfOldData = ageOfOldData;
        }

        /// <summary>
        /// Получает имя выполняемой загрузки.
        /// </summary>
        public override string Name 
        {
            get { return this.name; }
            set { this.name = value; }
        }

        protected override void PrepareRequests()
        {
            this.requests = new List<DeviceFilesToEndRequest>();
            // Computed once, so every device in this pass is compared against the same cutoff in
            // GetLastFileState.
            var ageDate = DateTime.UtcNow.Date.GetOldest(this.ageOfOldData);
            foreach (var device in this.devices)
            {
                var lastFileInfo = FileProvider.GetLastFileInfo(device.SerialNumber, FileType);
                var lastFileState = this.GetLastFileState(lastFileInfo, ageDate);
                this.requests.Add(new DeviceFilesToEndRequest(device.SerialNumber, device.Password, lastFileState));
            }
        }

        protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
        {
            // Flattens the loader's grouped result into a single sequence of files and passes the
            // current request list together with ResetEvent.
            return DataLoader.GetFilesToEnd(
                RequestType.ArrayRequest,
                FileType,
                requests,
                this.ResetEvent).SelectMany(x => x);
        }

        /// <summary>
        /// Files from devices without a request are ignored. The starting state then uses the
        /// server-side size, whereas the initial state in GetLastFileState used the client-side
        /// size.
        /// </summary>
        protected override void UpdateRequests(BinaryFile loadedFile)
        {
            var request = this.requests.FirstOrDefault(x => x.SerialNumber == loadedFile.SerialNumber);
            if (request == null)
            {
                return;
            }

            request.LastFileState.Date = loadedFile.Date;
            request.LastFileState.Size = loadedFile.SizeOnServer;
        }

        protected override void Handle(BinaryFile binaryFile)
        {
            this.LoadedFileHandler.Handle(binaryFile, false);
        }

        /// <summary>
        /// Chooses the starting point. If old data is disallowed and the local file is missing or
        /// older than the cutoff, the result is the cutoff with size 0. Otherwise an existing local
        /// file gives its own date and client size. With old data allowed and no local file, the
        /// result is a fixed default date with size 0.
        /// </summary>
        private LastFileState GetLastFileState(BinaryFile lastInfoBinaryFile, DateTime ageDate)
        {
            if (this.disallowDownloadOldData)
            {
                if (lastInfoBinaryFile == null || lastInfoBinaryFile.Date < ageDate)
                {
                    return new LastFileState(ageDate, 0);
                }
            }

            if (lastInfoBinaryFile != null)
            {
                return new LastFileState(lastInfoBinaryFile.Date, lastInfoBinaryFile.SizeOnClient);
            }

            return new LastFileState(new DateTime(2000, 1, 1), 0);
        }

        protected override void LockDeviceDirectories()
        {
            Debugger.Row(false, this.GetType().Name);

            DeviceDataLoaderModule.Logger.Trace(string.Format("#{0}: Blocking directories started. Devices to get lock: {1}.", this.TaskId, this.devices.Count));
            this.OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(this.DataLoader.Host, this.LogFileType));

            int newLockedCount = 0;
            // A device that fails to lock is removed and j steps back, so the next device is not
            // skipped. Example: with [A, B, C], if B fails it is removed at index 1, j returns to
            // 0, and the next pass handles C at index 1.
            for (int j = 0; j < this.devices.Count; j++)
            {
                ThrowIfCancellationRequested();

                var deviceSerialNumber = this.devices[j].SerialNumber;
                if (Lockers.ContainsKey(deviceSerialNumber))
                {
                    continue;
                }

                // Counts every new lock attempt, including failed ones; devices that already hold
                // a lock are skipped before this line and are not counted.
                newLockedCount++;
                var locker = this.DirectoryLocker.LockDeviceDirectory(deviceSerialNumber, FileType);
                if (locker != null)
                {
                    Lockers.Add(deviceSerialNumber, locker);
                }
                else
                {
                    this.devices.RemoveAt(j);
                    j--;
                }
            }
            DeviceDataLoaderModule.Logger.Trace(string.Format("#{0}: Blocking directories ended. Devices left: {1}.", this.TaskId, this.devices.Count));
            this.OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(this.DataLoader.Host, this.LogFileType, newLockedCount, Lockers.Count));
        }

        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            return new FileLoadingToEndTaskSnapshot(this.DataLoader.Host, this.FileType, this.devices);
        }
    }
}
