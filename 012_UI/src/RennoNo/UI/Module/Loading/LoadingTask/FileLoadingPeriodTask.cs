namespace RennoNo.UI.Module.Loading.LoadingTask;

using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using TKHelpers.Collections;

public class FileLoadingPeriodTask : FileLoadingTask
{
    private const int BatchSize = 30;

    protected LoadingMode LoadingMode;

    private readonly List<FilesRequestForPeriod> requestsForPeriodCollection;
    private readonly Dictionary<int, FilesRequestForPeriod> requestsForPeriodMap;

    public override string Name { get; set; } = "Периоды наблюдений";

    /// <summary>
    /// Конструктор для мастера загрузки.
    /// </summary>
    protected FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker)
    : base(fileProvider, loadedFileHandler, directoryLocker)
    {
        LoadingMode = loadingMode;

        FileType = fileType;
        DataLoader = dataLoader;
    }

    /// <summary>
    /// Конструктор для прямой загрузки файлов загрузки.
    /// Формирует запросы на загрузку файлов из полученных устройств и периода.
    /// </summary>
    /// <exception cref="ArgumentNullException">devices</exception>
    /// <exception cref="ArgumentException">В коллекции devices повторяются устройства с одинаковыми серийными номерами.</exception>
    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader, List<Device> devices, DateTime startPeriod, DateTime endPeriod, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) : this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
        if (devices == null) throw new ArgumentNullException(nameof(devices));
        if (!devices.Any()) throw new ArgumentException("Пустая коллекция запросов", nameof(devices));

        // The requests built here are the same objects stored in the map, so moving DateFrom
        // forward through the map also changes what the snapshot and any repeated request send.
        requestsForPeriodCollection = dataLoader.GetFilesRequestsForPeriods(devices, startPeriod, endPeriod).ToList();

        try
        {
            // ToDictionary throws ArgumentException on a repeated serial number. That exception is
            // rethrown with a message naming the devices argument.
            requestsForPeriodMap = requestsForPeriodCollection.ToDictionary(e => e.DeviceSerialNumber);
        }
        catch (ArgumentException)
        {
            throw new ArgumentException("В коллекции запросов повторяются устройства с одинаковыми серийными номерами.", nameof(devices));
        }
    }

    /// <summary>
    /// Конструктор для прямой загрузки файлов загрузки.
    /// </summary>
    /// <exception cref="ArgumentException">В коллекции requests повторяются устройства с одинаковыми серийными номерами.</exception>
    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader, List<FilesRequestForPeriod> requests, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker)
    : this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
        // A null requests argument fails here with ArgumentNullException from Any, not with the
        // documented exceptions.
        if (!requests.Any()) throw new ArgumentException("Пустая коллекция запросов.", nameof(requests));

        requestsForPeriodCollection = requests;

        try
        {
            requestsForPeriodMap = requestsForPeriodCollection.ToDictionary(e => e.DeviceSerialNumber);
        }
        catch (ArgumentException)
        {
            throw new ArgumentException("В коллекции запросов повторяются устройства с одинаковыми серийными номерами.", nameof(requests));
        }
    }

    /// <summary>
    /// Requests are already built in the constructor, so there is nothing left to prepare.
    /// </summary>
    protected override void PrepareRequests()
    {
    }

    protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
    {
        // Full mode reloads every file in the period as a Forced request and skips the size
        // comparison.
        if (LoadingMode == LoadingMode.Full)
            return DataLoader.GetFiles(RequestType.Forced, FileType, requestsForPeriodCollection, ResetEvent).SelectMany(e => e);

        var files = DataLoader.GetFiles(RequestType.Default, FileType, requestsForPeriodCollection, ResetEvent).SelectMany(e => e);
        return GetFilesWithWrongSize(files);
    }

    private IEnumerable<BinaryFile> GetFilesWithWrongSize(IEnumerable<BinaryFile> e)
    {
        // Default-mode file listings are taken in batches of BatchSize, so the Forced reload and
        // the cancellation check run once per 30 files instead of once per file.
        foreach (var binaryFiles in e.TakeBy(BatchSize))
        {
            if (binaryFiles.Length == 0) continue;

            ThrowIfCancellationRequested();

            // Only files whose client and server sizes differ are reloaded, as a Forced request. A
            // batch where every size matches sends an empty request collection.
            var filesFromServer = DataLoader.GetFiles(RequestType.Forced, FileType, binaryFiles.Where(e => e.SizeOnClient != e.SizeOnServer).Select(GetFileRequest), ResetEvent).SelectMany(e => e);

            foreach (var file in filesFromServer)
            {
                yield return file;
            }
        }
    }

    protected override void UpdateRequests(BinaryFile loadedFile)
    {
        // Devices that are not in the map are ignored here, unlike in Handle, where the indexer
        // throws for an unknown serial number.
        if (requestsForPeriodMap.TryGetValue(loadedFile.DeviceSerialNumber, out var request))
        {
            // Для случая, когда в запросе был указан период с датой к загрузке, следующей после даты последней записи.
            request.DateFrom = loadedFile.Date.AddDays(1);
        }
    }
    /// <summary>
    /// Обрабатывает полученные файлы.
    /// Обновляет дату с которой загружать для загруженных файлов. Нужно для того чтобы если до окончания загрузки соединение будет прервано, то загрузка могла быть продолжена с места остановки.
    /// </summary>
    protected override void Handle(BinaryFile binaryFile)
    {
        // In Full mode the handler is told to replace the data; otherwise it receives the
        // differing files only.
        LoadedFileHandler.Handle(binaryFile, LoadingMode == LoadingMode.Full);

        // Для случая, когда в запросе был указан период с датой к загрузке, следующей после даты последней записи.
        requestsForPeriodMap[binaryFile.DeviceSerialNumber].DateFrom = binaryFile.Date.AddDays(1);
    }

    protected override void LockDeviceDirectories()
    {
        object? lockerOwner = null;

        DeviceDataLoaderModule.Logger.Trace($"Задача {TaskId} - Попытка получения эксклюзивного доступа к {requestsForPeriodMap.Keys.Count} каталогам устройств на клиенте.");

        OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host, LogFileType));

        // Количество каталогов устройств на клиенте к которым успешно был получен эксклюзивный доступ
        var lockedCount = 0;

        // Directories are locked in ascending serial-number order. Every task then acquires locks
        // in the same order, which keeps two tasks from each holding a lock the other waits for.
        foreach (var deviceSerialNumber in requestsForPeriodMap.Keys.OrderBy(sn => sn))
        {
            ThrowIfCancellationRequested();

            // На случай когда на предыдущей итерации был получен эксклюзивный доступ к каталогу этого устройства как к текущему
            if (Lockers.ContainsKey(deviceSerialNumber)) continue;

            // Waits up to 30 minutes per device, checking in 120 ms steps. A null result means the
            // wait expired, and it is turned into a TimeoutException.
            lockerOwner = DirectoryLocker.LockDeviceDirectory(deviceSerialNumber, FileType, TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30), ResetEvent);

            if (lockerOwner == null) throw new TimeoutException("Истекло время ожидания освобождения эксклюзивного доступа к папке файлов прибора.");

            // Each lock is recorded as soon as it is taken, so the locks already held are known if
            // a later device times out or the task is cancelled.
            Lockers.Add(deviceSerialNumber, lockerOwner);

            lockedCount++;
        }

        DeviceDataLoaderModule.Logger.Trace($"Задача {TaskId} - Получение эксклюзивного доступа к {requestsForPeriodMap.Keys.Count} каталогам устройств на клиенте."); //Завершено

        OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host, LogFileType, lockedCount, Lockers.Count));
    }

    protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
    {
        return new PeriodTaskSnapshot(DataLoader.Host, FileType, LoadingMode, requestsForPeriodCollection);
    }

    protected override void Dispose(bool disposing)
    {
        // Guards against a second dispose call reaching the base class.
        if (Disposed) return;

        base.Dispose(disposing);
        Disposed = true;
    }

    //---
    private DeviceFilesRequest GetFileRequest(BinaryFile e)
    {
        var request = requestsForPeriodMap[e.DeviceSerialNumber];

        // Resumes from the client's size only when the client copy is shorter than the server's;
        // otherwise the offset is 0 and the whole file is reloaded. For example, client 400 and
        // server 1000 request bytes from 400, while client 1200 and server 1000 request from 0.
        return new DeviceFilesRequest(e.DeviceSerialNumber, request.DevicePassword, new[] { new FileRequest(e.Date, e.SizeOnClient < e.SizeOnServer ? e.SizeOnClient : 0, e.SizeOnServer) });
    }
}
