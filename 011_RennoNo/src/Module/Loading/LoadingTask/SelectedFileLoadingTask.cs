/*
 * Downloads specific files listed per device in the requests given at construction, so
 * PrepareRequests has nothing to do. Each load sends request objects rebuilt from the stored ones.
 * UpdateRequests removes a file entry once a file arrives whose serial number and date match it,
 * so the stored requests hold only what is still outstanding. Directory locks are taken per serial
 * number in sorted order, and a lock that cannot be obtained aborts the task with
 * TimeoutException.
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
    /// Задача загрузки выбранных файлов.
    /// </summary>
    public class SelectedFileLoadingTask : FileLoadingTask
    {
        /// <summary>
        /// Stored as passed by the caller; UpdateRequests removes entries from the FileRequests
        /// lists of these objects.
        /// </summary>
        private readonly List<DeviceFilesRequest> requests;
        private string name = "Загрузка выбранных данных";

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="fileType">Загружаемые файлы.</param>
        /// <param name="dataLoader">Объект для загрузки файлов.</param>
        /// <param name="requests">Запросы по файлам.</param>
        /// <param name="fileProvider">Служба для предоставления информации о файлах.</param>
        /// <param name="loadedFileHandler">Обработчик загруженных файлов.</param>
        /// <param name="directoryLocker">Сервис блокировки директорий.</param>
        public SelectedFileLoadingTask(
            RequestFileType fileType, 
            IDataLoader dataLoader, 
            List<DeviceFilesRequest> requests,
            IFileProvider fileProvider,
            ILoadedFileHandler loadedFileHandler,
            IDirectoryLocker directoryLocker)
            : base(fileProvider, loadedFileHandler, directoryLocker)
        {
            // Checked before any field is assigned, so a rejected instance is never partly set up.
            if (!requests.Any())
            {
                throw new ArgumentException("Коллекция приборов не может быть пустой.", "requests");
            }

            this.FileType = fileType;
            this.DataLoader = dataLoader;
            this.requests = requests;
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
        }

        protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
        {
            // Builds new request objects from each stored request's serial number, password and
            // file list.
            var networkRequests = this.requests.Select(
                x => new DeviceFilesRequest(x.SerialNumber, x.DevicePassword, x.FileRequests)).ToList();
            return DataLoader.GetFiles(RequestType.ArrayRequest, FileType, networkRequests, this.ResetEvent)
                .SelectMany(x => x);
        }

        /// <summary>
        /// Matching needs the same serial number and a From value exactly equal to the loaded
        /// file's date. A file that matches nothing leaves the requests unchanged.
        /// </summary>
        protected override void UpdateRequests(BinaryFile loadedFile)
        {
            var request = this.requests.FirstOrDefault(x => x.SerialNumber == loadedFile.SerialNumber);
            var fileRequest = request != null ? request.FileRequests.FirstOrDefault(x => x.From == loadedFile.Date) : null;

            if (fileRequest == null)
            {
                return;
            }

            var removed = request.FileRequests.Remove(fileRequest);
        }

        protected override void LockDeviceDirectories()
        {
            Debugger.Row(false, string.Format(Debugger.RowMessageFormat, this.GetType().Name));

            // Counts distinct serial numbers, and the same value is logged as "left" at the end,
            // because this method never drops a device.
            int devicesCount = this.requests.Select(x => x.SerialNumber).Distinct().Count();
            DeviceDataLoaderModule.Logger.Trace(string.Format("#{0}: Blocking directories started. Devices to get lock: {1}.", this.TaskId, devicesCount));
            this.OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(this.DataLoader.Host, this.LogFileType));

            int newLockedCount = 0;
            // Sorting means every task of this type acquires serial numbers in the same sequence.
            // A serial number that appears again is skipped by the ContainsKey check, because the
            // first occurrence has already added it.
            foreach (var deviceSerialNumber in this.requests.Select(x => x.SerialNumber).OrderBy(x => x))
            {
                ThrowIfCancellationRequested();

                if (Lockers.ContainsKey(deviceSerialNumber))
                {
                    continue;
                }

                newLockedCount++;
                var locker = this.DirectoryLocker.LockDeviceDirectory(
                    deviceSerialNumber, 
                    FileType, 
                    TimeSpan.FromMilliseconds(120), 
                    TimeSpan.FromMinutes(30), 
                    this.ResetEvent);
                if (locker == null)
                {
                    // Locks taken for earlier serial numbers stay in Lockers when this is thrown.
                    throw new TimeoutException("Ошибка выполнения: вышло время ожидания доступа к директории прибора.");
                }

                Lockers.Add(deviceSerialNumber, locker);
            }
            DeviceDataLoaderModule.Logger.Trace(string.Format("#{0}: Blocking directories ended. Devices left: {1}.", this.TaskId, devicesCount));
            this.OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(this.DataLoader.Host, this.LogFileType, newLockedCount, Lockers.Count));
        }

        /// <summary>
        /// Reflects the current requests, so file entries already removed by UpdateRequests do not
        /// appear.
        /// </summary>
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            return new SelectedFileLoadingTaskSnapshot(this.DataLoader.Host, this.FileType, this.requests);
        }
    }
}
