/*
 * Downloads per-device files of the tacho type and stores them through a common file provider,
 * with pause, resume and cancel control. A subclass's Prepare supplies the wanted files per
 * device; GetCommonFiles optionally drops files already stored and requests the rest from the file
 * manager lazily, device by device. CreateTask consumes that sequence and saves each file, then
 * raises loaded and log events. A one-slot semaphore, held while each file is fetched and saved,
 * lets PauseRunningTask block the loop between files, and ResumePausedTask releases it. ResetEvent
 * carries cancellation and is checked before each device request and after each file.
 */
namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ServerProtocol;
using ServerProtocol.Universal;

public abstract partial class TachoLoadingTaskBase : FileLoadingTaskBase
{
    private const bool downloadableFilesOnly = true;

    private const LogFileType logFileType = LogFileType.Tacho;

    protected const CommonFileType CommonFileType = ServerProtocol.Universal.CommonFileType.Tacho;

    protected internal const string Directory = "tacho";
    protected internal const string FileExtension = ".ddd";

    /// <summary>
    /// One slot shared by the loading loop and the pause and resume methods; whoever holds it keeps
    /// the other waiting.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

    protected readonly IFileManager FileManager;
    protected readonly ICommonFileProvider FileProvider;

    protected readonly List<int> Devices;

    protected readonly LoadingMode LoadingMode;

    private Task _task;

    private int _requestsCount;

    private string _name;

    private readonly bool _wasError = false;
    protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);

    protected TachoLoadingTaskBase(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices, LoadingMode loadingMode)
    {
        this.FileManager = fileManager ?? throw new ArgumentNullException(ResourceStrings.GetString(47760));
        this.FileProvider = fileProvider ?? throw new ArgumentNullException(ResourceStrings.GetString(48492));
        if (devices is null)
            throw new ArgumentNullException(ResourceStrings.GetString(48511));
        // Duplicate device pelrimex are removed, so each device is queried once; an empty set after
        // that is rejected.
        this.Devices = new List<int>(devices.Distinct());
        if (!this.Devices.Any())
            throw new ArgumentException(ResourceStrings.GetString(48503), ResourceStrings.GetString(48511));
        this.LoadingMode = loadingMode;
    }

    /// <summary>
    /// Joins the task id, the data loader host and the tacho log type, with the same resource
    /// separator between each part.
    /// </summary>
    public string TaskId => this.Id + ResourceStrings.GetString(47763) + this.FileManager.DataLoader.Host + ResourceStrings.GetString(47763) + logFileType.ToString();

    public override string Name
    {
        get => this._name;
        set => this._name = value;
    }

    public override bool WasError => this._wasError;

    protected override void ResumePausedTask()
    {
        // Releasing the slot that PauseRunningTask holds lets the loop's next Wait in CreateTask
        // go ahead.
        Log2.Write(true, this.GetType().Name + ResourceStrings.GetString(48421));
        this._semaphore.Release();
    }

    protected override void CancelRunningOrPausedTask()
    {
        Log2.Write(true, this.GetType().Name + ResourceStrings.GetString(48395));

        this.ResetEvent.Set();
        // A paused loop is blocked on the semaphore, so it is resumed here to let it reach a
        // ResetEvent check.
        if (this.Status == FileLoadingTaskStatus.Paused)
            this.StartOrResume(true);

        try
        {
            // Blocks until the loop has finished, so cancellation returns only after loading has
            // stopped.
            this._task.Wait();
        }
        catch (AggregateException ex)
        {
            foreach (var _ in ex.InnerExceptions)
            {
            }
        }
    }

    protected override void CancelReadyTask()
    {
        this.OnLoadingCompleted();
    }

    protected override void PauseRunningTask()
    {
        Log2.Write(true, this.GetType().Name + ResourceStrings.GetString(48400));
        // Takes the slot once the loop releases it after a file, so the loop's next Wait blocks
        // until resume.
        this._semaphore.Wait();
    }

    protected override IFileLoadingTaskSnapshot? GetTaskSnapshot()
    {
        return null;
    }

    public override int[] GetReceivingArray()
    {
        try
        {
            // Hands out a copy of the de-duplicated device ids, or an empty array on failure.
            return this.Devices.ToArray();
        }
        catch (Exception)
        {
            return Array.Empty<int>();
        }
    }

    private IEnumerable<ICommonFile> GetCommonFiles()
    {
        var commonFileMap = this.Prepare();

        if (this.LoadingMode == LoadingMode.Delta)
        {
            // Goes over a copy of the keys so the map's lists can be replaced inside the loop.
            foreach (var device in commonFileMap.Keys.ToArray())
            {
                // In Delta mode only files the provider lacks are kept; with files a and b for
                // device 5 and a already stored, only b is requested.
                commonFileMap[device] = commonFileMap[device].Where(this.IsFileNotExists).ToList();
            }
        }

        foreach (var pair in commonFileMap)
        {
            // A device whose list is empty, for example after Delta filtering, is never queried.
            if (!pair.Value.Any())
                continue;

            this.ResetEvent.ThrowCancelIfSet();
            // Runs only when enumeration reaches this device, so the cancel check above happens
            // per device, inside the consumer's MoveNext.
            var commonFilesEnumerable = this.FileManager.GetDeviceFiles(
                pair.Key,
                CommonFileType,
                pair.Value.Select(p => p.Name)
            );

            foreach (var commonFile in commonFilesEnumerable)
            {
                yield return commonFile;
            }
        }
    }

    protected abstract Dictionary<int, List<CommonFile>> Prepare();

    protected void UpdateRequests(ICommonFile loadedFile)
    {
    }

    protected virtual void Handle(ICommonFile commonFile)
    {
        this.FileProvider.Save(commonFile);
    }

    private void CreateTask(IEnumerable<ICommonFile> commonFiles)
    {
        // The first fetch happens while the slot is held, so a pause cannot start in the middle of
        // it.
        this._semaphore.Wait();
        this.ResetEvent.ThrowCancelIfSet();
        using IEnumerator<ICommonFile> enumerator = commonFiles.GetEnumerator();

        while (enumerator.MoveNext())
        {
            ICommonFile file = enumerator.Current;
            Log2.Write(this.GetType().Name + ResourceStrings.GetString(48614));
            this.Handle(file);
            this._requestsCount++;
            // The slot is free only between files, which is where a pause can take effect.
            this._semaphore.Release();

            // Files with no content are still saved and counted, but raise no events.
            if (file.Content is not null)
            {
                this.OnFileLoaded(new FileLoadedEventArgs(this.FileManager.DataLoader.Host, new FileLoadedInfo(file, logFileType)));
                this.OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(this.FileManager.DataLoader.Host, logFileType, file));
            }

            this.ResetEvent.ThrowCancelIfSet();
            this._semaphore.Wait();
        }
    }

    private bool IsFileNotExists(CommonFile file)
    {
        return !this.FileProvider.Exists(file);
    }
}
