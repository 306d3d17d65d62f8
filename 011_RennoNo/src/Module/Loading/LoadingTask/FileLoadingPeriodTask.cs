/*
 * Loads binary files for a list of devices over date periods. In Full mode it returns everything
 * the data loader sends; in other modes it first asks for a diff, then re-requests in full only
 * the files whose local size differs from the server size. The per-device requests are held both
 * in a list and in a dictionary keyed by serial number, and both refer to the same request
 * objects. So when Handle or UpdateRequests moves DateFrom forward, the snapshot and any later
 * requests see the new value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RennoNo.Module.Loading.LoadingModeData;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;

namespace RennoNo.Module.Loading.LoadingTask
{
  public class FileLoadingPeriodTask : FileLoadingTask
  {
    /// <summary>
    /// Batch size given to TakeBy when grouping the diff results into arrays in
    /// GetFilesWhereFileNotFound.
    /// </summary>
    private const int MaxRequestsLength = 30;
    private readonly List<FilesRequestForPeriod> _requests;
    private readonly Dictionary<int, FilesRequestForPeriod> _requestDictionary;
    private string name = $"Обработка файлов (DataTask)";
    protected LoadingMode LoadingMode;

    /// <summary>
    /// Sets only the shared dependencies; if only this constructor runs, _requests and
    /// _requestDictionary stay null.
    /// </summary>
    protected FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader,
      IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) : base(
      fileProvider, loadedFileHandler, directoryLocker)
    {
      LoadingMode = loadingMode;
      FileType = fileType;
      DataLoader = dataLoader;
    }

    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader,
      List<Device> devices, DateTime startPeriod, DateTime endPeriod, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler,
      IDirectoryLocker directoryLocker) : this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
      if (devices == null)
      {
        throw new ArgumentNullException(nameof(devices));
      }
      if (!devices.Any())
      {
        throw new ArgumentException("Список устройств пуст.", nameof(devices));
      }

      // ToList builds the request set once, so the dictionary below and later loader calls work on
      // the same objects.
      _requests = dataLoader.GetFilesRequestsForPeriods(devices, startPeriod, endPeriod).ToList();
      try
      {
        // ToDictionary throws ArgumentException on a repeated key, for example two requests for
        // serial 1001, and that is rethrown as an error about loading one device twice.
        _requestDictionary = _requests.ToDictionary(e => e.DeviceSerialNumber);
      }
      catch (ArgumentException)
      {
        throw new ArgumentException($"Недопустимо задавать задание на загрузку одного устройства повторно.", nameof(devices));
      }
    }

    public FileLoadingPeriodTask(LoadingMode loadingMode, RequestFileType fileType, IDataLoader dataLoader,
      List<FilesRequestForPeriod> requests, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker) :
      this(loadingMode, fileType, dataLoader, fileProvider, loadedFileHandler, directoryLocker)
    {
      // A null list fails here inside Any; the list itself is kept rather than copied, so the
      // caller's request objects get their DateFrom changed as files are handled.
      if (!requests.Any())
      {
        throw new ArgumentException("Список устройств пуст.", nameof(requests));
      }
      _requests = requests;
      try
      {
        _requestDictionary = _requests.ToDictionary(e => e.DeviceSerialNumber);
      }
      catch (ArgumentException)
      {
        throw new ArgumentException($"Недопустимо задавать задание на загрузку одного устройства повторно.", nameof(requests));
      }
    }

	public override string Name
	{
		get => name;
		set => name = value;
	}

	protected override void PrepareRequests()
    {
    }

    protected override IEnumerable<BinaryFile> LoadFilesNoAttemptsControl()
    {
      // Full mode flattens the per-device results as they are; every other mode goes through the
      // size comparison below.
      if (LoadingMode == LoadingMode.Full)
      {
        return DataLoader.GetFiles(RequestType.Full, FileType, _requests, ResetEvent)
          .SelectMany(e => e);
      }
      var result = DataLoader.GetFiles(RequestType.Diff, FileType, _requests, ResetEvent)
        .SelectMany(e => e);
      return GetFilesWhereFileNotFound(result);
    }

    private IEnumerable<BinaryFile> GetFilesWhereFileNotFound(IEnumerable<BinaryFile> files)
    {
      foreach (var bf in files.TakeBy(MaxRequestsLength))
      {
        // A null or empty batch ends the whole sequence, not just that batch.
        if (bf == null || bf.Length == 0)
          yield break;
        ThrowIfCancellationRequested();
        UpdateSizeOnClientForEachFiles(bf);
        // Only files whose sizes differ are requested again; a file missing locally has client
        // size 0, so one of 500 bytes on the server is fetched.
        var files1 = bf.Where(e => e.SizeOnClient != e.SizeOnServer).Select(GetFilesRequest);
        var getFiles = DataLoader.GetFiles(RequestType.Full, FileType, files1, ResetEvent)
          .SelectMany(e => e);
        foreach (var binaryFile in getFiles)
        {
          yield return binaryFile;
        }
      }
    }

    protected override void UpdateRequests(BinaryFile loadedFile)
    {
      if (_requestDictionary.TryGetValue(loadedFile.DeviceSerialNumber, out var request))
      {
        // Moves the period start to the day after the loaded file, so a file dated the 10th makes
        // the next request start on the 11th; unknown serials are ignored.
        request.DateFrom = loadedFile.Date.AddDays(1);
      }
    }

    protected override void Handle(BinaryFile binaryFile)
    {
      LoadedFileHandler.Handle(binaryFile, LoadingMode == LoadingMode.Full);
      // Unlike UpdateRequests, the indexer throws KeyNotFoundException if the file's serial is not
      // among the requests.
      _requestDictionary[binaryFile.DeviceSerialNumber].DateFrom = binaryFile.Date.AddDays(1);
    }

    private void UpdateSizeOnClientForEachFiles(BinaryFile[] files)
    {
      foreach (var bf in files)
      {
        var bfClient = FileProvider.GetFile(bf, false);
        // A file with no local copy counts as size 0.
        bf.SizeOnClient = bfClient == null ? 0 : bfClient.SizeOnClient;
      }
    }

    protected override void LockDeviceDirectories()
    {
      DeviceDataLoaderModule.Logger.Trace($"{TaskId}: требуется получить доступ к блокировке {_requestDictionary.Keys.Count} устройств.");
      OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host, LogFileType));
      int needToLockCount = 0;
      // Devices are locked in ascending serial order, and ones already in Lockers are skipped, so
      // needToLockCount counts only newly taken locks.
      foreach (var deviceId in _requestDictionary.Keys.OrderBy(k => k))
      {
        ThrowIfCancellationRequested();
        if (!Lockers.ContainsKey(deviceId))
        {
          needToLockCount++;
          var locker = DirectoryLocker.LockDeviceDirectory(deviceId, FileType, TimeSpan.FromMilliseconds(120),
            TimeSpan.FromMinutes(30), ResetEvent);
          if (locker == null)
          {
            // Locks taken before the failure stay in Lockers.
            throw new TimeoutException("Не удалось получить монопольный доступ к устройствам по истечению времени ожидания.");
          }
          Lockers.Add(deviceId, locker);
        }
      }
      DeviceDataLoaderModule.Logger.Trace($"{TaskId}: программой получен доступ к блокировке {_requestDictionary.Keys.Count} устройств.");
      OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host, LogFileType, needToLockCount, Lockers.Count));
    }

    protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
    {
      return new FilePeriodTaskSnapshot(DataLoader.Host, FileType, LoadingMode, _requests);
    }

    protected override void Dispose(bool disposing)
    {
      // The Disposed flag keeps repeated calls from running base disposal again.
      if (Disposed)
        return;
      base.Dispose(disposing);
      Disposed = true;
    }

    private DeviceFilesRequest GetFilesRequest(BinaryFile binaryFile)
    {
      int deviceSerialNumber = binaryFile.DeviceSerialNumber;
      string devicePassword = _requestDictionary[binaryFile.DeviceSerialNumber].DevicePassword;
      // The second argument is 0 when the client has as much as the server or more, otherwise the
      // client size: client 300 and server 500 gives 300, while client 600 and server 500 gives 0.
      FileRequest[] fileRequests = { new FileRequest(binaryFile.Date, (binaryFile.SizeOnClient >= binaryFile.SizeOnServer) ? 0 : binaryFile.SizeOnClient, binaryFile.SizeOnServer) };
      return new DeviceFilesRequest(deviceSerialNumber, devicePassword, fileRequests);
    }
  }
}
