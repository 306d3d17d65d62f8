/*
 * Provides the shared lifecycle for a file-loading task: callers drive it through StartOrResume,
 * Pause and Cancel (or their async wrappers), and each call takes ControlLocker, calls the
 * matching abstract hook that a subclass supplies, and then updates Status. Status, Priority and
 * RequestAttempts raise PropertyChanged when they change. The other events are raised through
 * protected On… methods that subclasses call as loading goes on. Cancelled is sticky once set, and
 * after Dispose most control calls throw ObjectDisposedException.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask;

public abstract class FileLoadingTaskBase : IFileLoadingTask, IFileLoadingNotifier, IDisposable, INotifyPropertyChanged
{
    /// <summary>
    /// Serialises the control calls and GetSnapshot so that a hook and the Status update that
    /// follows it happen as one step; subclasses can lock on it too.
    /// </summary>
    protected readonly object ControlLocker = new();

    /// <summary>
    /// Made once per instance; the "N" format gives 32 hex digits with no hyphens.
    /// </summary>
    private readonly string id = Guid.NewGuid().ToString("N");

    private FileLoadingTaskStatus status;

    private int attempts;

    private int priority;

    protected FileLoadingTaskBase()
    {
        Status = FileLoadingTaskStatus.Ready;
    }

    public abstract string Name { get; set; }

    public string Id => id;

    public int Priority
    {
        get => priority;
        set
        {
            // Assigning the same value raises no PropertyChanged.
            if (Priority == value)
            {
                return;
            }

            priority = value;
            OnPropertyChanged(nameof(Priority));
        }
    }

    public FileLoadingTaskStatus Status
    {
        get => status;
        protected set
        {
            if (status == value)
            {
                return;
            }

            status = value;
            OnPropertyChanged(nameof(Status));
        }
    }

    public int RequestAttempts
    {
        get => attempts;
        set
        {
            if (Status.HasFlag(FileLoadingTaskStatus.Ready | FileLoadingTaskStatus.Running |
                               FileLoadingTaskStatus.Paused))
            {
                throw new InvalidOperationException
                    ($"{nameof(RequestAttempts)} can be set only when {nameof(Status)} is {FileLoadingTaskStatus.Ready} or {FileLoadingTaskStatus.Running} or {FileLoadingTaskStatus.Paused}, not {Status.ToString()}");
            }

            // Values of zero or less become 1, so 0 or -5 is stored as 1 and 3 stays 3.
            attempts = value > 0 ? value : 1;
            OnPropertyChanged(nameof(RequestAttempts));
        }
    }

    public abstract bool WasError { get; }

    /// <summary>
    /// Set only inside Cancel and never reset, so a cancelled task stays cancelled even if Status
    /// is later changed.
    /// </summary>
    protected bool Cancelled { get; private set; } = false;

    public event EventHandler<BillingStateEventArgs> BillingStateReceived;

    public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

    public event EventHandler<FileLoadedEventArgs> FileLoaded;

    public event EventHandler LoadingCompleted;

    public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;

    public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

    public event PropertyChangedEventHandler PropertyChanged;

    public event EventHandler ReceivingArrayChanged;

    public void StartOrResume()
    {
        StartOrResume(true);
    }

    /// <summary>
    /// With ignoreCancelled false a cancelled task is skipped silently; the public overload passes
    /// true, so a cancelled task reaches the default branch and reports completion instead.
    /// </summary>
    protected void StartOrResume(bool ignoreCancelled)
    {
        Log2.WriteLine(true, GetType().Name + "@" + nameof(StartOrResume));
        ThrowIfDisposed();

        if ((!ignoreCancelled) && Cancelled)
        {
            return;
        }

        lock (ControlLocker)
        {
            // Ready starts the work and Paused resumes it, and Status becomes Running only after
            // the hook returns, so a hook that throws leaves Status unchanged; a task already
            // Running is left as is.
            switch (Status)
            {
                case FileLoadingTaskStatus.Ready:
                    StartReadyToRunTask();
                    Status = FileLoadingTaskStatus.Running;
                    return;
                case FileLoadingTaskStatus.Paused:
                    ResumePausedTask();
                    Status = FileLoadingTaskStatus.Running;
                    return;
                case FileLoadingTaskStatus.Running:
                    return;
                default:
                    // For any other status, LoadingCompleted is raised on a thread-pool task
                    // rather than inside the lock, so a late caller still hears that the task has
                    // finished.
                    Task.Factory.StartNew(OnLoadingCompleted);
                    return;
            }
        }
    }

    public void Cancel()
    {
        // Does nothing once the task is Completed, Error or Canceled, or after Dispose; unlike
        // Pause and StartOrResume, it does not throw when disposed.
        if (((int)Status & ((int)FileLoadingTaskStatus.Completed | (int)FileLoadingTaskStatus.Error |
                            (int)FileLoadingTaskStatus.Canceled)) != 0 || Disposed)
        {
            return;
        }

        Log2.WriteLine(true, GetType().Name + "@" + nameof(Cancel));
        // Checked before the lock as a fast exit for a second Cancel call.
        if (Cancelled) return;
        lock (ControlLocker)
        {
            Cancelled = true;
            // A Ready task has no work running yet, so it takes a separate hook; every other
            // status left at this point goes to CancelRunningOrPausedTask.
            if (Status == FileLoadingTaskStatus.Ready)
            {
                CancelReadyTask();
            }
            else
            {
                CancelRunningOrPausedTask();
            }

            Status = FileLoadingTaskStatus.Canceled;
        }
    }

    public void Pause()
    {
        Log2.WriteLine(true, GetType().Name + "@" + nameof(Pause));
        ThrowIfDisposed();

        if (Cancelled)
        {
            return;
        }

        lock (ControlLocker)
        {
            // Only a Running task can be paused; Pause in any other status does nothing.
            switch (Status)
            {
                case FileLoadingTaskStatus.Running:
                    PauseRunningTask();
                    Status = FileLoadingTaskStatus.Paused;
                    break;
                default:
                    return;
            }
        }
    }

    public Task CancelAsync()
    {
        Log2.WriteLine(true, GetType().Name + "@" + nameof(CancelAsync));
        // Runs Cancel on the thread pool; an exception it throws surfaces through the returned
        // Task.
        return Task.Factory.StartNew(Cancel);
    }

    public Task PauseAsync()
    {
        Log2.WriteLine(true, GetType().Name + "@" + nameof(PauseAsync));
        // An ObjectDisposedException from Pause surfaces through the returned Task, not at this
        // call.
        return Task.Factory.StartNew(Pause);
    }

    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Copying the delegate first means a subscriber removed on another thread between the null
        // check and the call can't cause a NullReferenceException; the other On… methods use the
        // same pattern.
        var handler = PropertyChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnBillingStateReceived(BillingStateEventArgs e)
    {
        var handler = BillingStateReceived;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
    {
        var handler = FileLoadingProgress;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnFileLoaded(FileLoadedEventArgs e)
    {
        var handler = FileLoaded;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnLoadingCompleted()
    {
        var handler = LoadingCompleted;
        if (handler == null)
        {
            return;
        }

        handler(this, EventArgs.Empty);
    }

    protected virtual void OnLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
        var handler = LogMessageAppeared;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnAutoGraphLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
        var handler = AutoGraphLogMessageAppeared;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    protected virtual void OnReceivingArrayChanged()
    {
        var handler = ReceivingArrayChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, EventArgs.Empty);
    }

    public IFileLoadingTaskSnapshot GetSnapshot()
    {
        lock (ControlLocker)
        {
            // Gives null for a Running, Completed or Canceled task, so a snapshot is built only in
            // the other states and under the lock, while the task's state can't change.
            if ((Status & (FileLoadingTaskStatus.Running | FileLoadingTaskStatus.Completed |
                           FileLoadingTaskStatus.Canceled)) != 0)
            {
                return null;
            }

            return GetTaskSnapshot();
        }
    }

    /// <summary>
    /// Called under ControlLocker just before Status becomes Running.
    /// </summary>
    protected abstract void StartReadyToRunTask();

    protected abstract void ResumePausedTask();

    protected abstract void CancelRunningOrPausedTask();

    protected abstract void CancelReadyTask();

    protected abstract void PauseRunningTask();

    protected abstract IFileLoadingTaskSnapshot GetTaskSnapshot();

    public abstract int[] GetReceivingArray();

    #region IDisposable

    protected bool Disposed;

    public void Dispose()
    {
        Log2.WriteLine(true, GetType().Name + "@" + nameof(Dispose));
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clears the progress, file-loaded and completion subscribers only when called from Dispose;
    /// repeated calls return at once.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (Disposed)
        {
            return;
        }

        if (disposing)
        {
            FileLoadingProgress = null;
            FileLoaded = null;
            LoadingCompleted = null;
        }

        Disposed = true;
    }

    protected void ThrowIfDisposed()
    {
        if (!Disposed)
        {
            return;
        }

        // The task's ToString() text is used as the object name in the exception.
        throw new ObjectDisposedException(ToString());
    }

    #endregion
}
