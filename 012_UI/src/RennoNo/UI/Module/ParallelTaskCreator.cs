/*
 * Builds file-loading tasks that split a set of server kits and their devices into work units, one
 * task per kit, for each requested file type or data kind. UpdatePhotoDevices and
 * UpdateTachoDevices refresh two cached lists of device serial numbers from the shell's device
 * settings. CreatePhotoLoadingTask and CreateTachoLoadingTask then load only from devices in those
 * lists, so the matching update must run first or they yield nothing. Tasks for unique devices are
 * yielded one per kit, while tasks for duplicate devices are gathered across all kits and yielded
 * last as one pool. When UpdateModuleSettings has been called, its two values decide how a device
 * list is chunked for the default file type.
 */
using GarraTix;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading.LoadingTask;
using NLog;
using static RennoNo.UI.Module.ServerDeviceProvider;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RennoNo.UI.Module
{
    public class ParallelTaskCreator : IParallelTaskCreator
    {
        /// <summary>
        /// Serial numbers of devices whose settings ask for photos from the server. Each list also
        /// serves as its own lock object, shared by the update method that rewrites it and the
        /// snapshot method that copies it.
        /// </summary>
        readonly List<Int32> _photoDevices = new List<Int32>();
        readonly List<Int32> _tachoDevices = new List<Int32>();

        /// <summary>
        /// Set only by UpdateModuleSettings and read only by _createTaskF when it chunks a device
        /// list.
        /// </summary>
        Int32 _minDeviceBlockSize;
        Int32 _maxLoadingThreadCount;

        /// <summary>
        /// While this is null, both update methods empty their cached device lists.
        /// </summary>
        IZennoDor _shell;
        public IZennoDor ShellProvider
        {
            get => _shell; set => _shell = value;
        }

        #region
        const Boolean PhotosFromServer = true;
        #endregion

        public ParallelTaskCreator()
        {
        }

        public void UpdateModuleSettings(ModIndSettings settings)
        {
            _minDeviceBlockSize = settings.MinDeviceBlockSize;
            _maxLoadingThreadCount = settings.MaxLoadingThreadCount;
        }

        public void UpdatePhotoDevices()
        {
            Log2.WriteLine(ResourceStrings.GetString(37570));

            var shell = ShellProvider;

            // Without a shell there is no device source, so the cache is emptied rather than left
            // holding stale serials.
            if(shell == null)
            {
                lock(_photoDevices)
                {
                    _photoDevices.Clear();
                }
                return;
            }

            var elements = ShellProvider.GetElementNodes(ElementType.enDevice, default(Guid), true);

            // A null node result becomes an empty sequence, so the cache is simply cleared. Nodes
            // without a serial number come back from _selectF as null and are dropped by _whereF.
            var photoDevices = elements?
                .Where(e => e.Type == GroupNodeType.enElement)
                .Select(_selectF)
                .Where(_whereF)
                .Select(e => e.Item1)
                ?? new int[0];

            // The query is lazy, so the shell calls run inside this lock while the list is
            // rebuilt. The Contains check keeps each serial once even if two nodes report the same
            // number.
            lock (_photoDevices)
            {
                _photoDevices.Clear();
                foreach (var deviceNumber in photoDevices)
                    if (!_photoDevices.Contains(deviceNumber))
                        _photoDevices.Add(deviceNumber);
            }
        }

        public void UpdateTachoDevices()
        {
            Log2.WriteLine(ResourceStrings.GetString(37543));

            var shell = ShellProvider;

            if (shell == null)
            {
                lock (_tachoDevices)
                {
                    _tachoDevices.Clear();
                }
                return;
            }

            var elements = ShellProvider.GetElementNodes(ElementType.enDevice, default(Guid), true);

            var tachoDevices = elements?
                .Where(e => e.Type == GroupNodeType.enElement)
                .Select(_selectF2)
                .Where(_whereF2)
                .Select(e => e.Item1)
                ?? new int[0];

            lock (_tachoDevices)
            {
                _tachoDevices.Clear();
                foreach (var deviceNumber in tachoDevices)
                    if (!_tachoDevices.Contains(deviceNumber))
                        _tachoDevices.Add(deviceNumber);
            }
        }

        /// <summary>
        /// Copies the list under its lock so callers can enumerate a fixed snapshot while an update
        /// rewrites the list.
        /// </summary>
        private Int32[] _photoF()
        {
            Int32[] result;
            lock (_photoDevices)
                result = _photoDevices.ToArray();
            return result;
        }

        private Int32[] _tachoF()
        {
            Int32[] result;
            lock (_tachoDevices)
                result = _tachoDevices.ToArray();
            return result;
        }

        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<Int32> devices)
        {
            // The filter keeps a device only when its SerialNumber is in the given list. That list
            // is read lazily, as the tasks are enumerated.
            return CreateLoadingTasks(serverKits, fileTypes, createTask, device => devices.Contains(device.SerialNumber));
        }

        /// <summary>
        /// Being an iterator, this does no work and throws no ArgumentNullException until
        /// enumeration starts. Example for one file type and two kits that each have unique and
        /// duplicate devices: it yields kit 1's unique task, kit 2's unique task, then one
        /// FileLoadingTaskPool holding both duplicate tasks. The whole sequence repeats for each
        /// file type.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));

            for (var typeIndex = 0; typeIndex < fileTypes.Length; ++typeIndex)
            {
                var fileType = fileTypes[typeIndex];
                // Created fresh for each file type, so duplicate-device tasks are never pooled
                // across file types.
                var otherTasks = new List<IFileLoadingTask>();
                foreach (var serverKit in serverKits)
                {
                    IList<Device> devices = serverKit.UniqueDevices;
                    IList<Device> deviceColliders = serverKit.DuplicateDevices;

                    // ToArray fixes the filtered result, so the later Any check and the task see
                    // the same devices.
                    if (deviceFilter != null)
                    {
                        devices = devices.Where(deviceFilter).ToArray();
                        deviceColliders = deviceColliders.Where(deviceFilter).ToArray();
                    }

                    IFileLoadingTask fileLoaderEx = null;
                    IFileLoadingTask fileLoaderEx2 = null;

                    if (devices.Any())
                    {
                        // Only the default file type goes through _createTaskF, which may split
                        // the devices into several parallel tasks. Any other type gets a single
                        // task for the whole list.
                        if (fileType != default(RequestFileType))
                            fileLoaderEx = createTask(fileType, serverKit.GetDataLoader(), devices);
                        else
                            fileLoaderEx = _createTaskF(serverKit.GetDataLoader(), devices, (loader, list) => createTask(fileType, loader, list));
                    }

                    if (deviceColliders.Any())
                    {
                        if (fileType != default(RequestFileType))
                            fileLoaderEx2 = createTask(fileType, serverKit.GetDataLoader(), deviceColliders);
                        else
                            fileLoaderEx2 = _createTaskF(serverKit.GetDataLoader(), deviceColliders, (loader, list) => createTask(fileType, loader, list));
                    }

                    if (fileLoaderEx != null)
                    {
                        yield return fileLoaderEx;
                    }

                    if (fileLoaderEx2 != null)
                        otherTasks.Add(fileLoaderEx2);
                }
                if (otherTasks.Any()) 
                    yield return new FileLoadingTaskPool(1, otherTasks);
            }
        }

        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<Int32> devices)
        {
            return CreatePhotoLoadingTask(serverKits, createTask, device => devices.Contains(device.SerialNumber));
        }

        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));

            // Snapshot of the cached photo serials; an empty cache ends the sequence before any
            // kit is looked at.
            var devices = _photoF();

            if (!devices.Any())
                yield break;

            var otherTasks = new List<IFileLoadingTask>();
            foreach (var serverKit in serverKits)
            {
                IList<Device> uniqueDevices = serverKit.UniqueDevices;
                IList<Device> duplicateDevices = serverKit.DuplicateDevices;

                if (deviceFilter != null)
                {
                    uniqueDevices = uniqueDevices.Where(deviceFilter).ToArray();
                    duplicateDevices = duplicateDevices.Where(deviceFilter).ToArray();
                }

                IFileLoadingTask fileLoaderEx = null;
                IFileLoadingTask fileLoaderEx2 = null;

                // A device needs to pass both the optional filter and membership in the photo
                // snapshot to be loaded.
                var uniqueD = uniqueDevices.Where(e => devices.Contains(e.SerialNumber)).ToArray();
                var duplicateD = duplicateDevices.Where(e => devices.Contains(e.SerialNumber)).ToArray();

                if (uniqueD.Any())
                {
                    fileLoaderEx = createTask(serverKit.GetDataLoader(), uniqueD);
                }

                if (duplicateD.Any())
                {
                    fileLoaderEx2 = createTask(serverKit.GetDataLoader(), duplicateD);
                }

                if (fileLoaderEx != null)
                {
                    yield return fileLoaderEx;
                }

                if (fileLoaderEx2 != null)
                    otherTasks.Add(fileLoaderEx2);
            }
            // Duplicate-device tasks from all kits are yielded together after every unique-device
            // task.
            if (otherTasks.Any())
                yield return new FileLoadingTaskPool(1, otherTasks);
        }

        public IEnumerable<IFileLoadingTask> CreateTachoLoadingTask(IList<ServerKit> serverKits, Func<IFileManager, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));

            var devices = _tachoF();

            if (!devices.Any())
                yield break;

            foreach (var serverKit in serverKits)
            {
                // Uses the kit's whole device list with no unique/duplicate split, so each kit
                // yields at most one task.
                IList<Device> uniqueDevices = serverKit.Devices;

                if (deviceFilter != null)
                {
                    uniqueDevices = uniqueDevices.Where(deviceFilter).ToArray();
                }

                IFileLoadingTask fileLoaderEx = null;

                var uniqueD = uniqueDevices.Where(e => devices.Contains(e.SerialNumber)).ToArray();

                if (uniqueD.Any())
                {
                    var fileManager = serverKit.GetDataLoader().GetFileManager();
                    // A kit whose loader gives no file manager is skipped without producing a
                    // task.
                    if (fileManager != null)
                        fileLoaderEx = createTask(fileManager, uniqueD);
                }
                
                if (fileLoaderEx != null)
                {
                    yield return fileLoaderEx;
                }
            }
        }

        public IEnumerable<IFileLoadingTask> CreateLogLoadingTask(IList<ServerKit> serverKits,
            Func<IFileManager, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
                throw new ArgumentNullException(nameof(createTask));
            
            foreach (var serverKit in serverKits)
            {
                // Unlike the photo and tacho paths, this one is not limited by a cached serial
                // list; only the optional filter narrows the devices.
                IList<Device> uniqueDevices = serverKit.Devices;

                if (deviceFilter != null)
                {
                    uniqueDevices = uniqueDevices.Where(deviceFilter).ToArray();
                }
                else
                {
                    // ToArray always creates a new array, so even without a filter the task gets
                    // its own copy of the kit's device list.
                    uniqueDevices = uniqueDevices.ToArray();
                }

                IFileLoadingTask fileLoaderEx = null;

                if (uniqueDevices.Any())
                {
                    var fileManager = serverKit.GetDataLoader().GetFileManager();
                    if (fileManager != null)
                        fileLoaderEx = createTask(fileManager, uniqueDevices);
                }

                if (fileLoaderEx != null)
                {
                    yield return fileLoaderEx;
                }
            }
        }

        /// <summary>
        /// If SplitIntoChunks returns one bucket, the original list goes to a single task.
        /// Otherwise, for example with three buckets, three tasks are built, each over its own
        /// bucket array, and wrapped in a CombiningLogMessagesFileLoadingTaskPool given
        /// _maxLoadingThreadCount.
        /// </summary>
        private IFileLoadingTask _createTaskF(IDataLoader loader, IList<Device> devices, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask)
        {
            var buckets = ListChunkExtensions.SplitIntoChunks(devices, _maxLoadingThreadCount, _minDeviceBlockSize);
            if (buckets.Count == 1)
                return createTask(loader, devices);
            var tasks = new List<IFileLoadingTask>(buckets.Select(bucket => createTask(loader, bucket.ToArray())));
            return new CombiningLogMessagesFileLoadingTaskPool(_maxLoadingThreadCount, tasks);
        }

        /// <summary>
        /// Pairs a device node's serial number with its GUID, which _whereF needs for the settings
        /// lookup. It returns null when the shell has no serial for that GUID.
        /// </summary>
        private Tuple<Int32, Guid> _selectF(GroupOrElementInfo group)
        {
            var serial = ShellProvider.GetSerialNumber(group.GUID);
            if (serial == null)
                return null;
            return new Tuple<int, Guid>(serial.Value, group.GUID);
        }

        /// <summary>
        /// Reads the device's common settings with inheritance applied. The device is kept only
        /// when an AdditionalLoadingDevSettings entry exists and has PhotoFromServer set; a null
        /// tuple or a missing entry excludes it.
        /// </summary>
        private bool _whereF(Tuple<Int32, Guid> device)
        {
            if(device != null)
            { 
                var settings = SettingsArrayExtensions.FirstOrDefaultSetting<AdditionalLoadingDevSettings>(
                    ShellProvider.GetMySettings(SettingsType.enCommon, ElementType.enDevice, device.Item2, InheritType.enInherit));
                if (settings == null)
                    return false;
                return settings.PhotoFromServer;
            }
            return false;
        }

        /// <summary>
        /// Same pairing as _selectF, used for the tacho query.
        /// </summary>
        private Tuple<Int32, Guid> _selectF2(GroupOrElementInfo group)
        {
            var serial = ShellProvider.GetSerialNumber(group.GUID);
            if (serial == null)
                return null;
            return new Tuple<int, Guid>(serial.Value, group.GUID);
        }

        /// <summary>
        /// Same lookup as _whereF, but the device is kept on TachoFromServer instead of
        /// PhotoFromServer.
        /// </summary>
        private bool _whereF2(Tuple<Int32, Guid> device)
        {
            if (device != null)
            {
                var settings = SettingsArrayExtensions.FirstOrDefaultSetting<AdditionalLoadingDevSettings>(
                    ShellProvider.GetMySettings(SettingsType.enCommon, ElementType.enDevice, device.Item2, InheritType.enInherit));
                if (settings == null)
                    return false;
                return settings.TachoFromServer;
            }
            return false;
        }
    }
}
