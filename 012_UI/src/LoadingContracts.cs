using System;
using System.Collections.Generic;
using RennoNo.Module.Loading.LoadingTask;

// The contracts of the module's loading helpers in DataLoader.cs and PeriodicTimerTask.cs, written from them.

/// <summary>Keeps the unfinished loading tasks' snapshots between runs of the program.</summary>
internal interface SnapshotStoreBase
{
    void SaveSnapshots(List<IFileLoadingTaskSnapshot> snapshots);

    List<IFileLoadingTaskSnapshot> LoadSnapshots();
}

/// <summary>Where a periodic task keeps the time of its last run (it reschedules from it).</summary>
internal interface TaskRunContext
{
    DateTime LastRunDateTime { get; set; }
}

/// <summary>Takes the loading's messages for the log window.</summary>
internal interface LogSinkBase
{
    void Info(LogMessageEventArgsBase logMessage);
}

/// <summary>A task the module runs by its schedule.</summary>
internal interface PeriodicTaskBase
{
    void Execute();
}
