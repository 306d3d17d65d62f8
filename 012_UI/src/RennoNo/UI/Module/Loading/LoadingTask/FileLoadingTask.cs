/*
 * Runs one download-and-handle pass for a device data loader in the background and reports the
 * outcome as status changes and log events. StartReadyToRunTask launches RunLoading on a worker
 * task. RunLoading locks device directories, lets the subclass prepare requests, pulls files
 * lazily through a retry loop and hands each file to LoadedFileHandler, then unlocks the
 * directories again. Subclasses supply the request preparation, the raw file stream, per-file
 * request updates and directory locking. A one-slot semaphore gates each file so that pause and
 * resume can hold the loop between files. ResetEvent is the cancellation flag checked at those
 * same points, and it also cuts retry delays short.
 */
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;

namespace RennoNo.UI.Module.Loading.LoadingTask;

public abstract class FileLoadingTask : FileLoadingTaskBase
{
    /// <summary>
    /// Debug tracing calls below pass this flag, so with false they write nothing.
    /// </summary>
    protected const bool WriteDebug = false;

    /// <summary>
    /// One-slot gate shared by HandleFiles and pause/resume: the loop holds it while handling a
    /// file, and a pause takes it between files so the loop cannot go on until ResumePausedTask
    /// releases it.
    /// </summary>
    private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Set by CancelRunningOrPausedTask and cleared only when a run starts; it is both the
    /// cancellation flag and the interruptible wait used between retry attempts.
    /// </summary>
    protected ManualResetEventSlim              ResetEvent      = new ManualResetEventSlim();
    /// <summary>
    /// Keys are what GetReceivingArray reports; each value is passed to
    /// DirectoryLocker.UnlockDeviceDirectory when the run ends.
    /// </summary>
    protected readonly Dictionary<int, object>  Lockers         = new Dictionary<int, object>();
    /// <summary>
    /// Looked up by device serial number when a file has to be fetched again; a missing entry
    /// leaves the password null.
    /// </summary>
    protected readonly Dictionary<int, string?> DevicePasswordDict = new Dictionary<int, string?>();

    protected IDataLoader DataLoader = null!;

    protected RequestFileType FileType = RequestFileType.Bin;

    public string TaskId
    {
        // Joins Id, the loader host and FileType with the same resource-string separator;
        // DataLoader must be assigned before this is read.
        get { return $"{Id}{ResourceStrings.GetString(33827)}{DataLoader.Host}{ResourceStrings.GetString(33827)}{FileType}"; }
    }

    public override bool WasError
    {
        get { return Status == FileLoadingTaskStatus.Failed; }
    }

    private LogFileType logFileType;

    protected LogFileType LogFileType
    {
        get
        {
            // Computed from FileType on first read and then kept, so a later change to FileType is
            // not reflected here.
            if(logFileType == default)
            {
                logFileType = GetLogFileType(FileType);
            }

            return logFileType;
        }
    }

    protected readonly IFileProvider        FileProvider;
    protected readonly ILoadedFileHandler   LoadedFileHandler;
    protected readonly IDirectoryLocker     DirectoryLocker;

    /// <summary>
    /// Milliseconds to wait between retry attempts; the wait is on ResetEvent, so cancelling ends
    /// it early.
    /// </summary>
    const int               delayAfterException = 3000;

    /// <summary>
    /// Count of files handled, reported in the completed, cancelled and failed log messages.
    /// </summary>
    int handled;
    /// <summary>
    /// Last progress report seen, kept so RunLoading can close out a transfer that stopped midway.
    /// </summary>
    FileLoadingProgressEventArgs fileLoadingProgressEventArgs = null!;

    Task? awaitingTask;

    protected abstract void PrepareRequests();
    protected abstract IEnumerable<BinaryFile> LoadFilesNoAttemptsControl();
    protected abstract void UpdateRequests(BinaryFile loadedFile);
    protected abstract void LockDeviceDirectories();

    protected FileLoadingTask(IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker)
    {
        if (fileProvider == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString(33824));
        }
        if (loadedFileHandler == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString(33843));
        }
        if (directoryLocker == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString(33793));
        }

        FileProvider        = fileProvider;
        LoadedFileHandler   = loadedFileHandler;
        DirectoryLocker     = directoryLocker;
    }

    protected override void StartReadyToRunTask()
    {
        Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(33809)}");

        // Clears a cancellation left from an earlier run so the new run is not cancelled at once.
        ResetEvent.Reset();

        var getAndHandleListTask = Task.Factory.StartNew(RunLoading);

        // Runs when the loading task did not fault; RunLoading swallows
        // OperationCanceledException, so a cancelled run also ends here and is told apart only by
        // ResetEvent being set.
        var completionContinuation = getAndHandleListTask.ContinueWith(finishedTask =>
        {
            Status = ResetEvent.IsSet
                ? FileLoadingTaskStatus.Canceled
                    : FileLoadingTaskStatus.Completed;

            var status = Status;
            if(status == FileLoadingTaskStatus.Completed)
            {
                OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(DataLoader.Host, LogFileType, handled));
            }
            else if(status == FileLoadingTaskStatus.Canceled)
            {
                OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(DataLoader.Host, LogFileType, handled));
            }
        }, TaskContinuationOptions.NotOnFaulted).ContinueWith(t => { });

        var faultContinuation = getAndHandleListTask.ContinueWith(faultedTask =>
        {
            Status = FileLoadingTaskStatus.Failed;

            // Only the first inner exception of the aggregate is reported, and it goes to both the
            // AutoGraph log and the ordinary log.
            Exception? exception = faultedTask.Exception?.InnerException;
            var taskFaultedAutoGRAPHLogMessageEventArgs = new TaskFailedLogMessageEventArgs(DataLoader.Host, LogFileType, exception?.Message, exception, handled);

            OnAutoGraphLogMessageAppeared(taskFaultedAutoGRAPHLogMessageEventArgs);
            Status = FileLoadingTaskStatus.Failed;
            OnLogMessageAppeared(taskFaultedAutoGRAPHLogMessageEventArgs);
        }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { });

        // Both continuations are followed by an empty ContinueWith, so the tasks waited on here
        // finish normally even when their condition skips the continuation; OnLoadingCompleted
        // runs from finally in every case.
        awaitingTask = getAndHandleListTask.ContinueWith(t =>
        {
            try
            {
                Task.WaitAll(new[] { completionContinuation, faultContinuation });
            }
            catch(AggregateException)
            {
            }
            finally
            {
                OnLoadingCompleted();
            }
        });

        void RunLoading()
        {
            DeviceDataLoaderModule.Logger.Trace($"{ResourceStrings.GetString(34658)}{TaskId}{ResourceStrings.GetString(34673)}");

            // DataLoader events are forwarded only while the worker runs; the finally detaches
            // them.
            DataLoader.BillingStateReceived += OnBillingStateReceived;
            DataLoader.FileLoadingProgress += OnFileLoadingProgress;

            OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(DataLoader.Host, LogFileType));

            try
            {
                ThrowIfCancellationRequested();

                // Locking and the receiving-array notice come before any request, and the finally
                // undoes both even when loading throws or is cancelled.
                LockDeviceDirectories();
                OnReceivingArrayChanged();

                HandleFiles(LoadFiles());

                DeviceDataLoaderModule.Logger.Trace($"{ResourceStrings.GetString(34679)}{TaskId}{ResourceStrings.GetString(34673)}");
            }
            catch (OperationCanceledException)
            {
                DeviceDataLoaderModule.Logger.Trace($"{ResourceStrings.GetString(34630)}{TaskId}{ResourceStrings.GetString(34673)}");
            }
            finally
            {
                DataLoader.FileLoadingProgress -= OnFileLoadingProgress;
                DataLoader.BillingStateReceived -= OnBillingStateReceived;

                // If the last progress report stopped short of TotalSize, one more report is
                // raised from it, with 0 and the received count as its last two arguments.
                if(fileLoadingProgressEventArgs != null && fileLoadingProgressEventArgs.Received != fileLoadingProgressEventArgs.TotalSize)
                {
                    OnFileLoadingProgress(new FileLoadingProgressEventArgs(
                        fileLoadingProgressEventArgs.Host,
                        fileLoadingProgressEventArgs.SerialNumber, 
                        fileLoadingProgressEventArgs.Date, 
                        fileLoadingProgressEventArgs.FileType, 
                        fileLoadingProgressEventArgs.SizeOnClient, 
                        fileLoadingProgressEventArgs.SizeOnServer, 
                        0, 
                        fileLoadingProgressEventArgs.Received));
                }

                UnlockDeviceDirectories();
                OnReceivingArrayChanged();

                // HandleFiles can leave while holding the slot, for example when cancellation or
                // an exception hits after its Wait; it is released only when held, since releasing
                // a free one-slot semaphore throws SemaphoreFullException.
                if(semaphoreSlim.CurrentCount == 0)
                {
                    semaphoreSlim.Release();
                }
            }
        }
    }

    protected override void ResumePausedTask()
    {
        Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(34020)}");

        // Hands back the slot taken by PauseRunningTask, letting HandleFiles continue with the
        // next file.
        semaphoreSlim.Release();
    }

    protected override void CancelRunningOrPausedTask()
    {
        Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(33994)}");

        ResetEvent.Set();

        // A paused run sits on the semaphore in HandleFiles, where it cannot see the flag, so
        // StartOrResume is called before waiting for the run to end.
        if(Status == FileLoadingTaskStatus.Paused)
        {
            StartOrResume(true);
        }

        try
        {
            // Blocks the caller until the run and its status continuations have finished.
            awaitingTask!.Wait();
        }
        catch(AggregateException)
        {
        }
    }

    protected override void CancelReadyTask()
    {
        OnLoadingCompleted();
    }

    protected override void PauseRunningTask()
    {
        Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(34007)}");

        // Blocks the caller until HandleFiles releases the slot after its current file, then keeps
        // it so the loop stops at its next Wait.
        semaphoreSlim.Wait();
    }

    protected void ThrowIfCancellationRequested()
    {
        ResetEvent.ThrowCancelIfSet();
    }

    IEnumerable<BinaryFile> LoadFiles()
    {
        PrepareRequests();
        return LoadFilesControllingAttempts();
    }
    IEnumerable<BinaryFile> LoadFilesControllingAttempts()
    {
        // Each pass enumerates LoadFilesNoAttemptsControl afresh. With RequestAttempts = 3 the
        // check sees 3, 2 and 1 and leaves attempts at 2, 1 and 0, so a failure on the third pass
        // finds attempts <= 0 and is rethrown. A value of 0 or less yields no files.
        int attempts = RequestAttempts;

        while(attempts-- > 0)
        {
            var enumerable = LoadFilesNoAttemptsControl();
            bool hasNext = true;

            using (var enumerator = enumerable.GetEnumerator())
            {
                BinaryFile? current = null;

                do
                {
                    try
                    {
                        // Only MoveNext is guarded, since C# forbids yield return inside a try
                        // with a catch; exceptions thrown while the consumer handles a file are
                        // not retried here.
                        hasNext = enumerator.MoveNext();
                    }
                    catch(OperationCanceledException)
                    {
                        throw;
                    }
                    catch(Exception exception)
                    {
                        if(attempts <= 0)
                        {
                            throw;
                        }

                        OnLogMessageAppeared(new AttemptFailedLogMessageEventArgs(DataLoader.Host, LogFileType, exception));
                        // Waits the delay unless cancellation is set first; break leaves hasNext
                        // true, so the outer loop retries after the cancellation check.
                        ResetEvent.Wait(delayAfterException);
                        break;
                    }

                    if(hasNext)
                    {
                        current = enumerator.Current;
                        yield return current;

                        // Runs when the consumer asks for the next file, letting the subclass
                        // adjust its requests before the next MoveNext or a retry.
                        UpdateRequests(current);
                        current = null;
                    }
                } while(hasNext);
            }

            ThrowIfCancellationRequested();

            // A complete enumeration ends the retries.
            if(!hasNext)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Overridable hook; the default passes true as the handler's second argument.
    /// </summary>
    protected virtual void Handle(BinaryFile binaryFile)
    {
        LoadedFileHandler.Handle(binaryFile, true);
    }

    void HandleFiles(IEnumerable<BinaryFile> i_binaryFiles)
    {
        string? password = null;
        FileRequest fileRequest = null!;
        DeviceFilesRequest requestForOneFile = null!;

        // The slot is held while each file is handled and given up only between files; foreach
        // fetches the next file after the Wait at the loop end, so a pause also stops further
        // loading.
        semaphoreSlim.Wait();

        ThrowIfCancellationRequested();

        BinaryFile binaryFile = null!;

        foreach(var loadedFile in i_binaryFiles)
        {
            Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(33957)}");

            binaryFile = loadedFile;

            // Files without data are logged to both logs but neither handled nor counted.
            if(binaryFile.BinaryData == null)
            {
                var emptyFileLoadedLogMessageEventArgs = new EmptyFileLoadedLogMessageEventArgs(DataLoader.Host, LogFileType, binaryFile);
                OnAutoGraphLogMessageAppeared(emptyFileLoadedLogMessageEventArgs);
                OnLogMessageAppeared(emptyFileLoadedLogMessageEventArgs);
            }
            else
            {
                try
                {
                    Handle(binaryFile);
                    handled++;
                }
                catch(CheckSizeException checkSizeException)
                {
                    OnAutoGraphLogMessageAppeared(new CheckFileSizeWarningLogMessageEventArgs(DataLoader.Host, LogFileType, checkSizeException.Filename, checkSizeException.ExpectedSize, checkSizeException.RealSize));

                    // On a size mismatch the file is requested again by creation time, using its
                    // date, 0, SizeOnServer, whether it is of type Last, and its device password;
                    // a second CheckSizeException is not caught here and faults the run.
                    DevicePasswordDict.TryGetValue(binaryFile.DeviceSerialNumber, out password);

                    fileRequest = new FileRequest(binaryFile.Date, 0, binaryFile.SizeOnServer, binaryFile.Type == ServerProtocol.Structure.FileType.Last);
                    requestForOneFile = new DeviceFilesRequest(binaryFile.DeviceSerialNumber, password, new[] { fileRequest });
                    // Only the first file of the first result group is taken.
                    binaryFile = DataLoader.GetFiles(RequestType.CreateTime, FileType, new[] { requestForOneFile }, ResetEvent).ToList().FirstOrDefault()?.FirstOrDefault()!;

                    Handle(binaryFile);
                    handled++;
                }
            }

            semaphoreSlim.Release();

            // The loaded notice is raised after the release, so listeners run while the slot is
            // free.
            if(binaryFile.BinaryData != null)
            {
                OnFileLoaded(new FileLoadedEventArgs(DataLoader.Host, new FileLoadedInfo(binaryFile, LogFileType)));
                OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(DataLoader.Host, LogFileType, binaryFile));
            }

            ThrowIfCancellationRequested();

            semaphoreSlim.Wait();
        }
    }

    protected virtual void UnlockDeviceDirectories()
    {
        Log2.WriteLineIf(WriteDebug, $"{GetType().Name}{ResourceStrings.GetString(33932)}");

        // Each lock taken for the run is released and the map emptied, which also empties
        // GetReceivingArray.
        foreach(var sl in Lockers)
        {
            DirectoryLocker.UnlockDeviceDirectory(sl.Value);
        }

        Lockers.Clear();
    }

    public override int[] GetReceivingArray()
    {
        try
        {
            // Any exception while copying the keys yields an empty array instead of reaching the
            // caller.
            return Lockers.Keys.ToArray();
        }
        catch(Exception)
        {
            return new int[] { };
        }
    }

    protected override void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
    {
        // Remembered for the closing progress check in RunLoading.
        fileLoadingProgressEventArgs = e;
        base.OnFileLoadingProgress(e);
    }

    void OnBillingStateReceived(object? sender, BillingStateEventArgs e)
    {
        OnBillingStateReceived(e);
    }
    void OnFileLoadingProgress(object? sender, FileLoadingProgressEventArgs e)
    {
        OnFileLoadingProgress(e);
    }

    protected override void Dispose(bool disposing)
    {
        // Repeated calls return at once.
        if(Disposed)
        {
            return;
        }
        if(disposing)
        {
            ResetEvent?.Dispose();
            semaphoreSlim?.Dispose();
        }

        base.Dispose(disposing);

        Disposed = true;
    }

    static LogFileType GetLogFileType(RequestFileType i_requestFileType)
    {
        // Only Bin, Route and Last are mapped; any other value throws.
        return i_requestFileType switch
        {
            RequestFileType.Bin   => LogFileType.Bin,
            RequestFileType.Route => LogFileType.Route,
            RequestFileType.Last  => LogFileType.Last,
            _ => throw new ArgumentOutOfRangeException(ResourceStrings.GetString(34667), i_requestFileType, null)
        };
    }
}
