using NLog;
using ServerProtocol;
using ServerProtocol.Universal;
using System.Runtime.CompilerServices;
using System.Text;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

/// <summary>
///     A log-file loading task, which loads only already existing the newest log-files or updates
///     existing files respectively according to <see cref="LoadingMode" />.
/// </summary>
public abstract class LogLoadingTaskBase : FileLoadingTaskBase
{
	protected const CommonFileType CommonFileType = ServerProtocol.Universal.CommonFileType.Log;
	protected internal const string Directory = "log\\";
	protected internal const string FileExtension = ".txt";

	private const bool ShouldUpdateRequests = true;
	private const LogFileType LogFileType = RennoNo.Module.LogFileType.Log;

	protected readonly IFileManager FileManager;
	protected readonly ICommonFileProvider FileProvider;
	protected readonly List<int> Devices;
	protected readonly LoadingMode LoadingMode;

	private readonly SemaphoreSlim asynchronousLockingSemaphore = new(1, 1);
	private Task? queueFilesForLoadingTask;
	private int loadedFilesCount;

	/// <summary>
	///     Initializes a new instance of this <see cref="LogLoadingTaskBase" />.
	/// </summary>
	/// <param name="fileManager">
	///     The <see cref="IFileManager" /> containing the <see cref="DataLoader" />
	///     through which the files are to be loaded.
	/// </param>
	/// <param name="fileProvider">
	///     The <see cref="ICommonFileProvider" /> through which files whose loading
	///     have already been completed.
	/// </param>
	/// <param name="devices">
	///     An <see cref="IEnumerable{Int32}" /> containing the destination
	///     devices' pelrimex of this <see cref="LogLoadingTaskBase" />.
	/// </param>
	/// <param name="loadingMode">
	///     The <see cref="UI.Module.Loading.LoadingTask.LoadingMode" /> of
	///     this <see cref="LogLoadingTaskBase" />.
	/// </param>
	/// <exception cref="ArgumentNullException"></exception>
	/// <exception cref="ArgumentException"></exception>
	protected LogLoadingTaskBase(IFileManager fileManager, ICommonFileProvider fileProvider,
		IEnumerable<int> devices, LoadingMode loadingMode)
	{
		if (fileManager == null)
			throw new ArgumentNullException(nameof(fileManager));
		if (fileProvider == null)
			throw new ArgumentNullException(nameof(fileProvider));
		if (devices == null)
			throw new ArgumentNullException(nameof(devices));

		FileManager = fileManager;
		FileProvider = fileProvider;
		// Duplicate device pelrimex are removed; the empty check follows it, so an input made only of
		// duplicates of one id is still accepted.
		Devices = new List<int>(devices.Distinct());
		LoadingMode = loadingMode;
		// A task with no destination devices is rejected at construction.
		if (!Devices.Any())
			throw new ArgumentException("Keine Ziele angegeben", nameof(devices));
	}

	protected ManualResetEventSlim ResetEvent = new(false);
	private string name;
	private bool wasError;

	/// <summary>
	///     Gets a unique string that identifies this <see cref="LogLoadingTaskBase" /> among
	///     all other <see cref="ILoadingTask"/>s.
	/// </summary>
	public string TaskId
		=> Id + "-" + FileManager.DataLoader.Host + "-" + LogFileType;

	/// <summary>
	///     Gets the name of this <see cref="LogLoadingTaskBase" />.
	/// </summary>
	public override string Name
	{
		get => name;
		set => name = value;
	}

	/// <summary>
	///     Gets a value indicating whether this <see cref="LogLoadingTaskBase?" /> has chance
	///     to completed succesfully or is already known to complete admittedly fault.
	/// </summary>
	public override bool WasError => wasError;

	protected override void StartReadyToRunTask()
	{
		Log2.WriteLine(GetType().Name + ResourceStrings.GetString(47657));
		// The reset event is cleared on each start so that a cancel from an earlier run does not
		// stop this one immediately.
		ResetEvent.Reset();

		var backgroundTask = Task.Factory.StartNew(() =>
		{
			DeviceDataLoaderModule.Logger.Trace($"Loading log files of {TaskId} is starting...");
			OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType));

			try
			{
				ResetEvent.ThrowCancelIfSet();
				OnReceivingArrayChanged();
				QueueFilesForLoading(QueueFilesForLoading());
				DeviceDataLoaderModule.Logger.Trace($"Loading log files of {TaskId} has completed.");
			}
			catch (OperationCanceledException)
			{
				DeviceDataLoaderModule.Logger.Trace($"Loading log files of {TaskId} has been cancelled.");
			}
			finally
			{
				OnReceivingArrayChanged();
				// If the loop ended while holding the semaphore (by cancel or by finishing the
				// sequence), it is released here so a later pause or resume does not deadlock; it
				// is only released when the count is zero, so the count never exceeds one.
				if (asynchronousLockingSemaphore.CurrentCount == 0)
					asynchronousLockingSemaphore.Release();
			}
		});

		var onLoadingStarted = backgroundTask.ContinueWith(_ =>
		{
			// The status is derived from the reset event rather than the task result, because a
			// cancel raises OperationCanceledException, which the background task catches, so that
			// task never ends as canceled.
			Status = ResetEvent.IsSet ? FileLoadingTaskStatus.Canceled : FileLoadingTaskStatus.Completed;
			var status = Status;
			if (status == FileLoadingTaskStatus.Completed)
				OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(FileManager.DataLoader.Host,
					LogFileType, loadedFilesCount));
			else if (status == FileLoadingTaskStatus.Canceled)
				OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(FileManager.DataLoader.Host,
					LogFileType, loadedFilesCount));
		}, TaskContinuationOptions.NotOnFaulted).ContinueWith(_ => { });

		var onLoadingStartError = backgroundTask.ContinueWith(task =>
		{
			var failedMessage = new TaskFailedLogMessageEventArgs(
				FileManager.DataLoader.Host,
				LogFileType,
				task.Exception?.InnerException?.Message,
				task.Exception?.InnerException,
				loadedFilesCount);
			OnAutoGraphLogMessageAppeared(failedMessage);
			wasError = true;
			Status = FileLoadingTaskStatus.Failed;
			OnLogMessageAppeared(failedMessage);
		}, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(_ => { });

		queueFilesForLoadingTask = backgroundTask.ContinueWith(_ =>
		{
			try
			{
				// Exactly one of the two continuations runs and the other is canceled; the
				// trailing empty ContinueWith on each lets both be awaited without that
				// cancellation surfacing, and OnLoadingCompleted runs in either case.
				Task.WaitAll(onLoadingStarted, onLoadingStartError);
			}
			catch (AggregateException)
			{
			}
			finally
			{
				OnLoadingCompleted();
			}
		});
	}

	protected override void ResumePausedTask()
	{
		Log2.WriteLine(true, GetType().Name + ": ResumingPausedTask");
		asynchronousLockingSemaphore.Release();
	}

	protected override void CancelRunningOrPausedTask()
	{
		Log2.WriteLine(true, GetType().Name + ": CancelRunningOrPausedTask");

		// Cancelling sets the event first so that, when a paused task is resumed below, the loop
		// throws at its next cancel check instead of loading another file.
		ResetEvent.Set();
		if (Status == FileLoadingTaskStatus.Paused)
			StartOrResume(true);
		try
		{
			// Blocks the caller until the completion continuation has run, so status and
			// completion events are raised before cancel returns.
			queueFilesForLoadingTask?.Wait();
		}
		catch (AggregateException aggregateException)
		{
			foreach (var exc in aggregateException.InnerExceptions)
				_ = exc;
		}
	}

	/// <summary>
	///     Finalizes the filesLoadingThread assuming it had been cancelled without having been started before.
	/// </summary>
	protected override void CancelReadyTask()
	{
		// A task that is cancelled before it starts never runs the background work, so the
		// completion notification is raised directly.
		OnLoadingCompleted();
	}

	protected override void PauseRunningTask()
	{
		Log2.WriteLine(true, GetType().Name + ResourceStrings.GetString(47855));
		asynchronousLockingSemaphore.Wait();
	}

	/// <summary>
	/// The sequence is lazy: nothing is requested from the server until the consumer enumerates,
	/// and devices with no files left are skipped without a request.
	/// </summary>
	private IEnumerable<DeviceFile> QueueFilesForLoading()
	{
		var commonFiles = Prepare();

		// In delta mode, files the provider already holds for a device are dropped before any
		// request is made, so only missing files are fetched.
		if (LoadingMode == LoadingMode.Delta)
		{
			// The keys are copied into an array because assigning dictionary values while
			// enumerating the keys directly would invalidate the enumerator.
			var commonFileDestinations = commonFiles.Keys.ToArray();
			for (var destinationIterator = 0;
				 destinationIterator < commonFileDestinations.Length;
				 destinationIterator++)
			{
				var destination = commonFileDestinations[destinationIterator];
				commonFiles[destination] = commonFiles[destination]
					.Where(file => !FileProvider.Exists(destination, file))
					.ToList();
			}
		}

		ICommonFile? commonFile;

		using var enumerator = commonFiles.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var destinationFilesKV = enumerator.Current;
			if (!destinationFilesKV.Value.Any())
				continue;

			ManualResetEventExtensionMethods.ThrowCancelIfSet(ResetEvent);
			using var filesEnumerator =
				(from file in destinationFilesKV.Value
				 	select file.Name)
				.TakeBy(10)
				.GetEnumerator();

			while (filesEnumerator.MoveNext())
			{
				var fileKeys = filesEnumerator.Current;

				var commonFilesDictionary = FileManager.GetDeviceFiles(destinationFilesKV.Key,
					CommonFileType, fileKeys);
				using var commonFilesEnumerator = commonFilesDictionary.GetEnumerator();

				while (commonFilesEnumerator.MoveNext())
				{
					commonFile = commonFilesEnumerator.Current;
					yield return new DeviceFile(destinationFilesKV.Key, commonFile);
				}
			}
		}
	}

	/// <summary>
	///     Prepares this <see cref="LogLoadingTaskBase" /> to load all concerned <see cref="CommonFile" />s.
	/// </summary>
	/// <returns>
	///     A <see cref="Dictionary{Key,Value}" /> whose keys are the pelrimex of the concerned src-devices of the <see cref="CommonFile" />s to be
	///     loaded and whose values are the <see cref="CommonFile" />s. If <see cref="LoadingMode" /> of this
	///     <see cref="UI.Module.Loading.LoadingTask.LoadingTask" /> is
	///     <see cref="UI.Module.Loading.LoadingTask.LoadingMode.Delta" />, all of these <see cref="CommonFile" />s must necessarily not yet be completely downloaded.
	/// </returns>
	protected abstract Dictionary<int, List<CommonFile>> Prepare();

	protected void UpdateRequests(ICommonFile loadedFile)
	{
	}

	/// <summary>
	///     Handles the loaded downloaded <see cref="CommonFile" />.
	/// </summary>
	/// <param name="device">The src-id of the device of the <paramref name="commonFile" />.</param>
	/// <param name="commonFile">The downloaded log file.</param>
	protected virtual void Handle(int device, ICommonFile commonFile)
	{
		((ICommonFileSaver)FileProvider).Save(device, commonFile);
	}

	private void QueueFilesForLoading(IEnumerable<DeviceFile> commonFilesForLoading)
	{
		// The semaphore is held while a file is fetched and handled and released in between, so a
		// pause (which takes the semaphore) only lands between files; the first Wait here blocks
		// until any pause taken before start is resumed.
		asynchronousLockingSemaphore.Wait();
		ManualResetEventExtensionMethods.ThrowCancelIfSet(ResetEvent);

		using var enumerator = commonFilesForLoading.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var task = enumerator.Current;

			Log2.WriteLine(GetType().Name + ResourceStrings.GetString(47869));
			Handle(task.DeviceId, task.File);
			++loadedFilesCount;
			// Releasing before the events and re-waiting after the cancel check opens a window in
			// which PauseRunningTask can acquire the semaphore and halt the loop before the next
			// file is enumerated.
			asynchronousLockingSemaphore.Release();

			// A file with null content has still been handled and counted, but no loaded-file
			// events are raised for it.
			if (task.File.Content != null)
			{
				OnFileLoaded(new FileLoadedEventArgs(FileManager.DataLoader.Host,
					new FileLoadedInfo(task.File, LogFileType)));
				OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType, task.File));
			}

			ManualResetEventExtensionMethods.ThrowCancelIfSet(ResetEvent);
			// Enumerating the next item triggers the next server request in the lazy sequence, so
			// this Wait must come before MoveNext for a pause to stop further downloads.
			asynchronousLockingSemaphore.Wait();
		}
	}

	protected override IFileLoadingTaskSnapshot? GetTaskSnapshot()
		=> null;

	/// <summary>
	///     Gets an array containing the src-<see cref="ClientId" />s of the receiving clients.
	/// </summary>
	/// <returns>An array containing the src-<see cref="ClientId" />s of the receiving clients.</returns>
	public override int[] GetReceivingArray()
	{
		try
		{
			return Devices.ToArray();
		}
		catch (Exception)
		{
			// Any failure while copying the device pelrimex yields an empty array instead of an
			// exception.
			return new int[0];
		}
	}

	private class DeviceFile
	{
		private readonly int deviceId;
		private readonly ICommonFile file;

		public int DeviceId => deviceId;

		public ICommonFile File => file;

		public DeviceFile(int deviceId, ICommonFile file)
		{
			this.deviceId = deviceId;
			this.file = file;
		}
	}
}
