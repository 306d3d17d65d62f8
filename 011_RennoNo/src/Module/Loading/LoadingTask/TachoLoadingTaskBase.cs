/*
 * Base class for tasks that fetch tachograph files from devices through a file manager and save
 * them through a common-file provider, using the same start, pause, resume and cancel scheme as
 * the photo task. Starting runs one background worker that asks the subclass for per-device file
 * lists as it goes, in Delta mode drops files the provider already has, requests the remaining
 * files device by device and saves each one. A one-slot semaphore shared with the pause and resume
 * calls gates the worker between files, and ResetEvent serves as the cancel signal.
 * TachoLoadingTaskAll builds the lists from each device's tacho directory and always runs in Delta
 * mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.Module.Loading.LoadingTaskSnapshot;
using RennoNo.Module.Settings;
using ServerProtocol;
using ServerProtocol.Universal;
using CommonFileType = ServerProtocol.Universal.CommonFileType;

namespace RennoNo.Module.Loading.LoadingTask
{
    public abstract class TachoLoadingTaskBase : FileLoadingTaskBase {
        private const bool logEnabled = true;
        private const LogFileType fileType = LogFileType.Tacho;
        protected const CommonFileType CommonFileType = CommonFileType.Tacho;
        /// <summary>
        /// Directory name and extension that TachoLoadingTaskAll.Prepare requires of a device file
        /// path.
        /// </summary>
        protected internal const string DeviceTachoDirectory = "tacho";
        protected internal const string TachoFileExtension = ".ddd";

        protected readonly IFileManager FileManager;
        protected readonly ICommonFileProvider FileProvider;
        /// <summary>
        /// Distinct device serials; nothing here removes entries, and GetReceivingArray reports all
        /// of them.
        /// </summary>
        protected readonly List<int> Devices;
        protected readonly LoadingMode LoadingMode;

        private Task task;
        private int savedCount;
        private string name;
        /// <summary>
        /// Volatile because the fault continuation writes it on a pool thread while WasError can be
        /// read from other threads.
        /// </summary>
        private volatile bool wasError;

        /// <summary>
        /// Keys are device serials and values are the files wanted from that device;
        /// PrepareAndFilter uses only their Name when requesting them.
        /// </summary>
        protected abstract Dictionary<int, List<ICommonFile>> Prepare();

        /// <summary>
        /// Gate shared by the worker and pause/resume: the worker holds it while fetching and
        /// saving a file, and a pause takes it in the gap between files.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim();

        protected TachoLoadingTaskBase(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices, LoadingMode loadingMode) {
            if (fileManager == null) {
                throw new ArgumentNullException("fileManager");
            }
            if (fileProvider == null) {
                throw new ArgumentNullException("fileProvider");
            }
            if (devices == null) {
                throw new ArgumentNullException("devices");
            }

            FileManager = fileManager;
            FileProvider = fileProvider;
            LoadingMode = loadingMode;

            // Duplicates are removed before the emptiness check, so a device is asked for files
            // only once.
            Devices = new List<int>(devices.Distinct());
            if (Devices.Any() == false) {
                throw new ArgumentException("devices shouldn't be empty", "devices");
            }
        }

        public string TaskId { get { return Id + "#" + FileManager.DataLoader.Host + " (tacho)"; } }

        public override string Name {
            get { return name; }
            set { name = value; }
        }

        public override bool WasError { get { return wasError; } }

        protected override void StartReadyToRunTask() {
            Logger.Trace(GetType().Name + " start");
            ResetEvent.Reset();
            var firstTask = Task.Factory.StartNew(() => LoadAndSaveToDb(PrepareAndFilter()));
            // The empty continuations let Task.WaitAll below complete even though one of the two
            // branches is always skipped as canceled.
            var loadedTask = firstTask.ContinueWith(t => OnLoadingCompleted(), TaskContinuationOptions.NotOnFaulted).ContinueWith(t => { });
            var errorTask = firstTask.ContinueWith(t => { wasError = true; OnError(t.Exception); }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { });
            // Completes only after the completion or error branch has finished;
            // CancelRunningOrPausedTask waits on this.
            task = firstTask.ContinueWith(t => Task.WaitAll(loadedTask, errorTask));
        }

        protected override void ResumePausedTask() {
            Logger.Trace(logEnabled, GetType().Name + " resuming");
            semaphore.Release();
        }

        protected override void CancelRunningOrPausedTask() {
            Logger.Trace(logEnabled, GetType().Name + " cancelling");
            ResetEvent.Set();
            // A paused worker is blocked on the semaphore; resuming lets it get past that Wait and
            // reach a cancellation check.
            if (Status == FileLoadingTaskStatus.Paused) {
                StartOrResume(true);
            }
            try {
                // Blocks until the worker and its handlers are done; an AggregateException from
                // the wait is ignored.
                task.Wait();
            } catch (AggregateException) {
            }
        }

        protected override void CancelReadyTask() {
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask() {
            Logger.Trace(logEnabled, GetType().Name + " pausing");
            semaphore.Wait();
        }

        private IEnumerable<ICommonFile> PrepareAndFilter() {
            var downloads = Prepare();
            if (LoadingMode == LoadingMode.Delta) {
                // Keys are copied first because assigning into downloads while enumerating its
                // live key collection would invalidate the enumerator; a list whose files all
                // exist becomes empty and is skipped below.
                foreach (var key in downloads.Keys.ToArray()) {
                    downloads[key] = downloads[key].Where(e => FileProvider.Exists(e) == false).ToList();
                }
            }
            foreach (var keyValuePair in downloads) {
                // Devices with nothing to fetch cause no GetDeviceFiles call; cancellation is
                // checked once per device before its request.
                if (keyValuePair.Value.Any()) {
                    ResetEvent.ThrowCancelIfSet();
                    // Only names are sent, so the items yielded are the files returned by the file
                    // manager, not the entries from Prepare.
                    var commonFileList = FileManager.GetDeviceFiles(keyValuePair.Key, CommonFileType, keyValuePair.Value.Select(e => e.Name));
                    foreach (var commonFile in commonFileList) {
                        yield return commonFile;
                    }
                }
            }
        }

        protected void UpdateRequests(ICommonFile loadedFile) {

        }

        protected virtual void Handle(ICommonFile commonFile) {
            FileProvider.Save(commonFile);
        }

        void LoadAndSaveToDb(IEnumerable<ICommonFile> downloads) {
            // The slot is held while the next file is fetched by the enumerator and handled, and
            // released only around the event calls.
            semaphore.Wait();
            var held = true;
            try {
                ResetEvent.ThrowCancelIfSet();
                foreach (var file in downloads) {
                    Logger.Trace(GetType().Name + " saving ");


                    Handle(file);

                    savedCount++;
                    // held tracks ownership so finally releases only a slot the worker holds; with
                    // a maximum count of 1 an extra Release would throw.
                    var releaseResult = semaphore.Release();
                    held = false;

                    // Events are raised only for files that carry content.
                    if (file.Content != null) {
                        OnFileLoaded(new FileLoadedEventArgs(FileManager.DataLoader.Host, new FileLoadedInfo(file, LogFileType.Tacho)));

                        OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Tacho, file));
                    }

                    // Cancellation is checked before taking the slot again, so a cancel during the
                    // event calls ends the loop here.
                    ResetEvent.ThrowCancelIfSet();
                    semaphore.Wait();
                    held = true;
                }
            } finally {
                if (held) {
                    semaphore.Release();
                }
            }
        }

        protected override IFileLoadingTaskSnapshot GetTaskSnapshot() {
            return null;
        }

        public override int[] GetReceivingArray() {
            try {
                // Reports every device given to the task; any exception yields an empty array.
                return Devices.ToArray();
            } catch (Exception e) {
                return new int[0];
            }
        }
    }

    /// <summary>
    /// Always runs in Delta mode, so files the provider already has are filtered out before any
    /// request.
    /// </summary>
    public class TachoLoadingTaskAll : TachoLoadingTaskBase {
        public TachoLoadingTaskAll(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices)
            : base(fileManager, fileProvider, devices, LoadingMode.Delta) {
        }

        protected override Dictionary<int, List<ICommonFile>> Prepare() {
            var result = new Dictionary<int, List<ICommonFile>>();
            foreach (var device in Devices) {
                // Keeps files directly in the tacho directory with a .ddd extension, both compared
                // case-insensitively. Example: "TACHO/a.DDD" is kept, "tacho/sub/a.ddd" is dropped
                // because its directory part is not just tacho, and "a.ddd" is dropped because its
                // directory part is empty.
                var deviceFiles = FileManager.GetDeviceFileList(device, CommonFileType)
                    .Where(e => {
                        var deviceDir = Path.GetDirectoryName(e.Name);
                        return deviceDir.Equals(DeviceTachoDirectory, StringComparison.InvariantCultureIgnoreCase) &&
                                e.Name.EndsWith(TachoFileExtension, StringComparison.InvariantCultureIgnoreCase);
                    })
                    .ToList();
                result.Add(device, deviceFiles);
                // Cancellation is checked after each device's listing, so a long Prepare can stop
                // between devices.
                ResetEvent.ThrowCancelIfSet();
            }
            return result;
        }
    }
}
