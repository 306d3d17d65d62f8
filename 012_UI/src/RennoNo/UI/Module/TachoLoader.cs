using GarraTix;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

namespace RennoNo.UI.Module;

/// <summary>
/// The module's tachograph loading (in no file, written from the module's calls: its shell, schedule, ready flag and
/// the bar button's start): by the module's tachograph schedule, its last run kept in the scheme's view settings, or
/// when the user asks, once the saved tasks are restored it queues one task per server for the devices set to load
/// tachograph files (the task creator's list), as one pool that runs them one at a time.
/// </summary>
internal class TachoLoader : PeriodicTimerTask
{
    [Translatable]
    public string str_TachoLoadingTaskName = "Tachograph files";

    private readonly ParallelTaskCreator _parallelTaskCreator;
    private readonly ServerDeviceProvider _serverDeviceProvider;
    private readonly IFileLoadingTaskProvider _taskProvider;
    private readonly ICommonFileProvider _fileStore;
    private bool _isReady;

    public TachoLoader(TaskRunContext context, ParallelTaskCreator parallelTaskCreator, ServerDeviceProvider serverDeviceProvider,
        IFileLoadingTaskProvider taskProvider, ICommonFileProvider fileStore) : base(context)
    {
        _parallelTaskCreator = parallelTaskCreator ?? throw new ArgumentNullException(nameof(parallelTaskCreator));
        _serverDeviceProvider = serverDeviceProvider ?? throw new ArgumentNullException(nameof(serverDeviceProvider));
        _taskProvider = taskProvider ?? throw new ArgumentNullException(nameof(taskProvider));
        _fileStore = fileStore ?? throw new ArgumentNullException(nameof(fileStore));
    }

    public IZennoDor Shell { get; set; }

    /// <summary>The module's tachograph schedule.</summary>
    public IPeriodSetting LoadingSetting
    {
        get => PeriodSetting;
        set => PeriodSetting = value;
    }

    /// <summary>Set when the servers' saved tasks are restored: the schedule runs from then on.</summary>
    public bool IsReady
    {
        get => _isReady;
        set
        {
            _isReady = value;
            IsRunning = value;
        }
    }

    public override void Execute() => StartLoading();

    /// <summary>Queues the tachograph tasks; nothing before the loader is ready or when no device loads tachograph files.</summary>
    public void StartLoading()
    {
        if (!IsReady)
            return;
        IFileLoadingTask[] tasks = _parallelTaskCreator.CreateTachoLoadingTask(_serverDeviceProvider.ServerKits,
            (fileManager, devices) => new TachoLoadingTaskAll(fileManager, _fileStore, devices.Select(d => d.SerialNumber))).ToArray();
        if (!tasks.Any())
            return;
        _taskProvider.Add(new FileLoadingTaskPool(1, tasks) { Name = str_TachoLoadingTaskName });
    }
}
