/*
 * Builds file-loading tasks for the devices of several server kits, grouping them by file type and
 * by whether a kit lists a device as unique or duplicate. The photo and tacho variants first pull
 * phone elements from the shell provider and keep the serial numbers whose per-phone external
 * settings enable photo or tacho loading from the server. Those serial lists are rebuilt by the
 * Update methods and read as locked snapshots, so updates and task creation may run on different
 * threads. Thread and block limits come from UpdateModuleSettings and apply only when a generic
 * load is split into parallel per-block tasks sharing one loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Module.Settings;

using GarraTix;

using ServerDeviceProvider;

using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.Module
{
    /// <summary>
    /// Every public task-creation method is an iterator, so nothing runs, including the delegate
    /// null check, until the caller starts enumerating the result.
    /// </summary>
    public class ParallelTaskCreator : IParallelTaskCreator
    {
        #region Fields

        /// <summary>
        /// Fixed at true, so the split into parallel tasks depends only on whether the requested
        /// file type equals default(RequestFileType).
        /// </summary>
        private const bool multiThreadCreate = true;

        /// <summary>
        /// Zero until UpdateModuleSettings runs; it is passed as the minimum block size to
        /// SplitByThreadsCount.
        /// </summary>
        private int minDevBlockSize;

        /// <summary>
        /// Zero until UpdateModuleSettings runs; it caps the number of blocks when devices are
        /// split, and it is also passed to CombiningLogMessagesFileLoadingTaskPool.
        /// </summary>
        private int maxLoadingThreadCount;

        /// <summary>
        /// When null, both Update methods clear their lists, so the photo and tacho task creators
        /// then yield nothing.
        /// </summary>
        private IZennoDor shell;

        /// <summary>
        /// Each list is its own lock object; every read and write of it goes through a lock on that
        /// same instance.
        /// </summary>
        private readonly List<int> photoSerialNumbers = new List<int>();
        private readonly List<int> tachoSerialNumbers = new List<int>();

        #endregion
        #region ctor

        public ParallelTaskCreator()
        {
        }

        #endregion
        #region Properties

        public IZennoDor ShellProvider
        {
            get
            {
                return shell;
            }
            set
            {
                shell = value;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Copies the two limits used by CreateLoadingTasksWithSameLoader, so it should be called
        /// before generic tasks are created.
        /// </summary>
        public void UpdateModuleSettings(ModIndSettings settings)
        {
            minDevBlockSize = settings.MinDeviceBlockSize;
            maxLoadingThreadCount = settings.MaxLoadingThreadCount;
        }

        /// <summary>
        /// Rebuilds the photo serial list from phone elements whose settings have photo loading
        /// from the server enabled.
        /// </summary>
        public void UpdatePhotoDevices()
        {
            // Without a provider the list is emptied instead of being left stale.
            if (ShellProvider == null)
            {
                lock (photoSerialNumbers)
                {
                    photoSerialNumbers.Clear();
                }

                return;
            }

            #pragma warning disable CS0612 // Тип или член устарел
            //записная книжка
            var elgrp =
                ShellProvider.GetElementNodes(
                    ElementType.MobilePhone,
                    Guid.Empty,
                    true);

            //телефоны
            IEnumerable<int> devices = (elgrp != null) ?
                elgrp.
                Where(grp => grp.Type ==
                GroupNodeType.etPhone).Select(GetPhotoDeviceInfo).Where(IsPhotoFromServer).Select
                (
                arg => arg.Item1) :
                null;
            #pragma warning restore CS0612 // Тип или член устарел

            // A null element list from the provider is treated the same as having no phones, which
            // leaves the list cleared below.
            if (devices == null)
            {
                devices = new int[0];
            }

            // The query above is lazy, so the provider's serial number and settings calls actually
            // run here while the lock is held.
            lock (photoSerialNumbers)
            {
                photoSerialNumbers.Clear();

                foreach (var device in devices)
                {
                    // Removes repeats, so a serial number that belongs to two enabled phone
                    // elements is stored once.
                    if (!photoSerialNumbers.Contains
                        (device))
                    {
                        photoSerialNumbers.Add
                            (device);
                    }
                }
            }


        }

        /// <summary>
        /// Same flow as UpdatePhotoDevices, but phones are kept when their TachoFromServer setting
        /// is enabled, and the tacho list is filled.
        /// </summary>
        public void UpdateTachoDevices()
        {
            if (ShellProvider == null)
            {
                lock (tachoSerialNumbers)
                {
                    tachoSerialNumbers.Clear();
                }

                return;
            }

            #pragma warning disable CS0612 // Тип или член устарел
            //записная книжка
            var elgrp =
                ShellProvider.GetElementNodes(
                    ElementType.MobilePhone,
                    Guid.Empty,
                    true);

            //телефоны
            IEnumerable<int> devices = (elgrp != null) ?
                elgrp.
                Where(grp => grp.Type ==
                GroupNodeType.etPhone).Select(GetTachoDeviceInfo).Where(IsTachoFromServer).Select
                (
                arg => arg.Item1) :
                null;
            #pragma warning restore CS0612 // Тип или член устарел

            // A null element list leaves the tacho list empty after the clear below.
            if (devices == null)
            {
                devices = new int[0];
            }

            lock (tachoSerialNumbers)
            {
                tachoSerialNumbers.Clear();

                foreach (var device in devices)
                {
                    if (!tachoSerialNumbers.Contains
                        (device))
                    {
                        tachoSerialNumbers.Add
                            (device);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an array copy, so callers can iterate it outside the lock while an update
        /// replaces the list.
        /// </summary>
        int[] GetPhotoSerialNumbersCopy()
        {
            int[] result;

            lock (photoSerialNumbers)
            {
                result = photoSerialNumbers.
                    ToArray();
            }

            return result;
        }

        int[] GetTachoSerialNumbersCopy()
        {
            int[] result;

            lock (tachoSerialNumbers)
            {
                result = tachoSerialNumbers.
                    ToArray();
            }

            return result;
        }

        /// <summary>
        /// Converts a list of serial numbers into a device filter: a device passes when its
        /// SerialNumber is in that list.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(
            IList<ServerKit> serverKits,
            RequestFileType[] fileTypes,
            Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask,
            IList<int> devices)
        {
            return CreateLoadingTasks(
                serverKits,
                fileTypes,
                createTask,
                device =>
            devices.Contains(device.SerialNumber));
        }

        /// <summary>
        /// Создает список задач, оптимизированный для загрузки данных с устройств.
        /// <p>
        /// <b>Внимание:</b> многопоточиность метода регулируется константой <see cref="multiThreadCreate"/>.
        /// </p>
        /// </summary>
        /// <param name="serverKits">Конструкции для построения задач.</param>
        /// <param name="fileTypes">Типы файлов.</param>
        /// <param name="createTask">Функция построения задачи.</param>
        /// <param name="deviceFilter">Фильтр устройств.</param>
        /// <returns>Список задач <see cref="IFileLoadingTask"/>.
        /// </returns>
        public IEnumerable<IFileLoadingTask> CreateLoadingTasks(
            IList<ServerKit> serverKits,
            RequestFileType[] fileTypes,
            Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask,
            Func<Device, bool> deviceFilter = null)
        {
            // As this is an iterator, the exception appears on the first MoveNext, not at the call
            // itself.
            if (createTask == null)
            {
                string message = "Delegate does`n exist.";
                throw new ArgumentNullException(message);
            }

            //создание задачи для каждого типа архива
            for (int typeIdx = 0; typeIdx < fileTypes.Length; typeIdx++)
            {
                var fileType = fileTypes[typeIdx];

                // Holds the duplicate-device tasks for the current file type only; a new list is
                // created for each type.
                List<IFileLoadingTask> tasks = new List<IFileLoadingTask>();

                foreach (var serverKit in serverKits)
                {
                    IList<Device> uniqueDevices;
                    IList<Device> duplicateDevices;

                    // With a filter the device lists are copied into arrays; without one the kit's
                    // own lists are used as they are.
                    if (deviceFilter != null)
                    {
                        uniqueDevices = serverKit.UniqueDevices.Where(deviceFilter).ToArray();
                        duplicateDevices = serverKit.DuplicateDevices.Where(deviceFilter).ToArray();
                    }
                    else
                    {
                        uniqueDevices = serverKit.UniqueDevices;
                        duplicateDevices = serverKit.DuplicateDevices;
                    }

                    IFileLoadingTask uniqueDeviceTask = null;
                    if (uniqueDevices.Any())
                    {

                        // Only the default file type is split across threads. Any other type gets
                        // one task over all the unique devices of this kit.
                        uniqueDeviceTask =
                            (multiThreadCreate && fileType == default(RequestFileType)) ?
                            CreateLoadingTasksWithSameLoader(
                                serverKit.GetDataLoader(),
                                uniqueDevices,
                                (loader, loaderDevices) => createTask(fileType, loader, loaderDevices))
                            :
                            createTask(
                                fileType,
                                serverKit.GetDataLoader(),
                                uniqueDevices);
                    }

                    IFileLoadingTask duplicateDeviceTask = null;
                    if (duplicateDevices.Any())
                    {
                        // Duplicate devices get the same split rule, but the resulting task is
                        // held back rather than yielded at once.
                        duplicateDeviceTask = (multiThreadCreate && fileType == default(RequestFileType)) ?
                            CreateLoadingTasksWithSameLoader(
                                serverKit.GetDataLoader(),
                                duplicateDevices,
                                (loader, loaderDevices) => createTask(fileType, loader, loaderDevices))
                            :
                            createTask(
                                fileType,
                                serverKit.GetDataLoader(),
                                duplicateDevices);
                    }

                    // Unique-device tasks are yielded kit by kit as soon as they are built, before
                    // that type's duplicate pool.
                    if (uniqueDeviceTask != null)
                    {
                        yield return uniqueDeviceTask;
                    }

                    if (duplicateDeviceTask != null)
                    {
                        tasks.Add
                            (duplicateDeviceTask);
                    }
                }

                // For each file type, all duplicate tasks from every kit are wrapped in one
                // FileLoadingTaskPool built with 1, yielded after that type's unique tasks. For
                // example, two kits and two file types yield at most two unique tasks plus one
                // pool per type.
                if (tasks.Any())
                {
                    yield return new FileLoadingTaskPool(
                        1,
                        tasks);
                }
            }
        }

        /// <summary>
        /// Serial-list overload of the photo creator; the list is checked once for each device the
        /// kits offer.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(
            IList<ServerKit> serverKits,
            Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask,
            IList<int> devices)
        {
            return CreatePhotoLoadingTask(
                serverKits,
                createTask,
                device =>
            devices.Contains(device.SerialNumber));
        }

        /// <summary>
        /// Builds photo tasks for each kit over devices that pass the optional filter and are in
        /// the photo serial snapshot. Unique tasks are yielded directly, and duplicate tasks are
        /// gathered into one pool at the end.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(
                IList<ServerKit> serverKits,
            Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask,
            Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
            {
                string message = "Delegate does`n exist.";
                throw new ArgumentNullException(message);
            }

            // Taken once when enumeration starts, so an update during enumeration does not change
            // which devices are chosen.
            int[] photoSerialNumbers = GetPhotoSerialNumbersCopy();

            // An empty snapshot, for example before UpdatePhotoDevices has run or with no
            // provider, yields no tasks at all.
            if (!photoSerialNumbers.Any())
            {
                yield break;
            }

            List<IFileLoadingTask> tasks = new List<IFileLoadingTask>();

            foreach (var serverKit in serverKits)
            {
                // The caller's filter and membership in the photo serial snapshot must both be
                // true for a device to be kept.
                var uniqueDevices =
                    serverKit.UniqueDevices.Where(device =>
                        (deviceFilter == null || deviceFilter(device)) &&
                        photoSerialNumbers.Contains(device.SerialNumber)).ToArray();

                var duplicateDevices =
                    serverKit.DuplicateDevices.Where(device =>
                        (deviceFilter == null || deviceFilter(device)) &&
                        photoSerialNumbers.Contains(device.SerialNumber)).ToArray();

                IFileLoadingTask uniqueDeviceTask = null;

                if (uniqueDevices.Any())
                {
                    uniqueDeviceTask = createTask(
                    serverKit.GetDataLoader(),
                    uniqueDevices);
                }

                IFileLoadingTask duplicateLastDeviceTask = null;

                if (duplicateDevices.Any())
                {
                    duplicateLastDeviceTask = createTask(
                        serverKit.GetDataLoader(),
                        duplicateDevices);
                }

                // Photo tasks are never split into threads; each kit gives at most one
                // unique-device task.
                if (uniqueDeviceTask != null)
                {
                    yield return uniqueDeviceTask;
                }


                if (duplicateLastDeviceTask != null)
                {
                    tasks.Add
                        (duplicateLastDeviceTask);
                }

            }
            // The single pool holds the duplicate-device photo tasks of all kits and is yielded
            // after every unique task.
            if (tasks.Any())
            {
                yield return new FileLoadingTaskPool(
                    1,
                    tasks);
            }
        }

        /// <summary>
        /// Builds at most one tacho task per kit, over the unique and duplicate devices combined,
        /// using the file manager of the kit's data loader.
        /// </summary>
        public IEnumerable<IFileLoadingTask> CreateTachoLoadingTask(
            IList<ServerKit> serverKits,
            Func<IFileManager, IList<Device>, IFileLoadingTask> createTask,
            Func<Device, bool> deviceFilter = null)
        {
            if (createTask == null)
            {
                string message = "Delegate does`n exist.";
                throw new ArgumentNullException(message);
            }

            // Snapshot of the tacho serials; when it is empty, enumeration ends at once with no
            // tasks.
            int[] tachoSerialNumbers = GetTachoSerialNumbersCopy();

            if (!tachoSerialNumbers.Any())
            {
                yield break;
            }

            foreach (var serverKit in serverKits)
            {
                var uniqueDevices =
                    serverKit.UniqueDevices.Where(device =>
                        (deviceFilter == null || deviceFilter(device)) &&
                        tachoSerialNumbers.Contains(device.SerialNumber)).ToArray();

                var duplicateDevices =
                    serverKit.DuplicateDevices.Where(device =>
                        (deviceFilter == null || deviceFilter(device)) &&
                        tachoSerialNumbers.Contains(device.SerialNumber)).ToArray();

                IFileLoadingTask tachoTask = null;
                // Union merges the two lists and drops devices that are equal by Device's own
                // equality, so a device in both lists is passed once.
                var tachoDevices = uniqueDevices.
                    Union(
                    duplicateDevices).ToArray();

                if (tachoDevices.Any())
                {
                    var dataLoader =
                        serverKit.GetDataLoader();
                    var tachoFileManager =
                        dataLoader.GetFileManager();

                    // A kit whose loader returns no file manager is skipped without a task, and
                    // the remaining kits are still processed.
                    if (tachoFileManager != null)
                    {
                        tachoTask = createTask(
                            tachoFileManager,
                            tachoDevices);
                    }
                }


                // Tacho tasks are yielded directly; unlike the photo and generic paths, no pool is
                // built for them.
                if (tachoTask != null)
                {
                    yield return tachoTask;
                }
            }
        }

        #endregion
        #region not Public Methods

        /// <summary>
        /// Создаёт одну задачу для загрузки, если в <paramref name="devices"/> подходящее количество устройств.
        /// <p>
        /// В противном случае создаёт объединение задач с общим количеством устройств, равным <paramref name="devices"/>.
        /// </p>
        /// </summary>
        /// <param name="loader">Загрузчик, использующийся в задачах.</param>
        /// <param name="devices">Устройства для загрузки файлов.</param>
        /// <param name="createTask">Функция создания задач.</param>
        /// <returns>Задача, созданная <paramref name="createTask"/>, либо <see cref="CombiningLogMessagesFileLoadingTaskPool"/>.</returns>
        IFileLoadingTask CreateLoadingTasksWithSameLoader(
            IDataLoader loader,
            IList<Device> devices,
            Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask)
        {
            // Splits the devices into blocks by the configured thread count and minimum block
            // size; the result is used both for its Count and as a sequence of blocks.
            var enumerator = devices.SplitByThreadsCount(maxLoadingThreadCount, minDevBlockSize);

            // With a single block, the original device list is passed unchanged to one task and no
            // pool is made.
            if (enumerator.Count == 1)//мало устройств для распределения задач по потокам
            {
                return createTask(loader,devices);
            }

            // Each block becomes its own task on the same loader; for example, three blocks give
            // three tasks sharing that loader.
            var tasks = new List<IFileLoadingTask>(enumerator
                .Select(x => createTask(loader, x.ToArray())));

            // The per-block tasks are combined into one pool, which the caller receives as a
            // single task.
            var result = new CombiningLogMessagesFileLoadingTaskPool(
                maxLoadingThreadCount,
                tasks);

            return result;
        }
        #endregion
        #region Addressbook_methods
        #pragma warning disable CS0612 // Тип или член устарел
        /// <summary>
        /// Pairs the element's serial number with its GUID; the GUID is needed later to read that
        /// element's settings.
        /// </summary>
        System.Tuple<int, Guid> GetPhotoDeviceInfo(GroupOrElementInfo grp)
        {
            var ser =
            ShellProvider.GetSerialNumber(grp.GUID);


            // Elements without a serial number give null, which IsPhotoFromServer rejects, so they
            // never reach the serial list.
            if (ser == null)
            {
                return null;
            }

            var result2 = new System.Tuple<int, Guid>(
                ser.Value,
                grp.GUID);

            return result2;
        }

        /// <summary>
        /// проверка, включена ли у телефона загрузка фото
        /// </summary>
        bool IsPhotoFromServer(System.Tuple<int, Guid>
                arg)
        {
            // Rejects elements that had no serial number.
            if (arg == null)
            {
                return false;
            }

            // Reads external user settings for this phone only; NoInherit keeps values from parent
            // groups out of the decision.
            var settings =
                ShellProvider.
                GetMySettings(
                    SettingsType.UserSettingsExternal,
                    ElementType.MobilePhone,
                    arg.Item2,
                    InheritType.NoInherit);

            // Settings that cannot be turned into an AdditionalLoadingDevSettings object give null
            // here.
            var config = settings.
                Deserialize<AdditionalLoadingDevSettings>();

            // Missing config counts as disabled, so only phones that explicitly enable it are
            // kept.
            bool PhotoFromServer =
                config?.
                PhotoFromServer ?? false;

            return PhotoFromServer;
        }

        /// <summary>
        /// Same pairing as GetPhotoDeviceInfo, used by UpdateTachoDevices; a missing serial gives
        /// null.
        /// </summary>
        System.Tuple<int, Guid> GetTachoDeviceInfo(GroupOrElementInfo grp)
        {
            var ser =
            ShellProvider.GetSerialNumber(grp.GUID);


            if (ser == null)
            {
                return null;
            }

            var result2 = new System.Tuple<int, Guid>(
                ser.Value,
                grp.GUID);

            return result2;
        }

        /// <summary>
        /// Same settings lookup as IsPhotoFromServer, but it decides by TachoFromServer; null input
        /// or missing config returns false.
        /// </summary>
        bool IsTachoFromServer(System.Tuple<int, Guid>
                arg)
        {
            if (arg == null)
            {
                return false;
            }

            var settings =
                ShellProvider.
                GetMySettings(
                    SettingsType.UserSettingsExternal,
                    ElementType.MobilePhone,
                    arg.Item2,
                    InheritType.NoInherit);

            var config = settings.
                Deserialize<AdditionalLoadingDevSettings>();

            // Defaults to false when the settings could not be read, which excludes the phone from
            // tacho loading.
            bool TachoFromServer =
                config?.
                TachoFromServer ?? false;

            return TachoFromServer;
        }
        #pragma warning restore CS0612 // Тип или член устарел
        #endregion
    }
}
