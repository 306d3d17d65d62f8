using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;

/// <summary>
/// Снимок состояния задачи <see cref="FileLoadingTaskPool"/>.
/// </summary>
internal class FileLoadingTaskPoolSnapshot : FileLoadingTaskSnapshotBase
{
    /// <summary>
    /// Название задачи.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// Приоритет пула.
    /// </summary>
    public int PoolPriority { get; set; }
    /// <summary>
    /// Снимки внутренних задач.
    /// </summary>
    public List<IFileLoadingTaskSnapshot> Snapshots { get; set; }

    /// <summary>
    /// Создает объект класса <see cref="FileLoadingTaskPoolSnapshot"/>.
    /// </summary>
    public FileLoadingTaskPoolSnapshot()
    {
        
    }

    /// <summary>
    /// Создает объект класса <see cref="FileLoadingTaskPoolSnapshot"/>.
    /// </summary>
    /// <param name="priority">Приоритет.</param>
    /// <param name="name">Название задачи.</param>
    /// <param name="poolPriority">Приоритет пула.</param>
    /// <param name="snapshots">Снимки внутренних задач.</param>
    public FileLoadingTaskPoolSnapshot(int priority, string name, int poolPriority, IEnumerable<IFileLoadingTaskSnapshot> snapshots)
    {
        // Priority belongs to the snapshot itself, while PoolPriority is given to the restored
        // pool's constructor; swapping the two would change the order the pool runs in.
        Priority = priority;
        Name = name;
        PoolPriority = poolPriority;
        // The child snapshots are copied into a new list, so later changes to the caller's
        // sequence do not reach this snapshot; a null sequence throws here.
        Snapshots = new List<IFileLoadingTaskSnapshot>(snapshots);
    }

    public override IFileLoadingTask RestoreTask(ServerDeviceProvider deviceProvider, IFileProvider fileProvider,
        ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts)
    {
        // A pool with no children, or whose children all fail to restore, comes back as null
        // rather than as an empty pool; a null Snapshots list throws here.
        if(Snapshots.Any())
        {
            List<IFileLoadingTask> items = new List<IFileLoadingTask>();
            foreach (IFileLoadingTaskSnapshot task in Snapshots)
            {
                // Null entries, and children that return null (for instance because their server
                // is gone), are skipped, so the rest of the pool still restores.
                if (!(task is null))
                {
                    IFileLoadingTask fileLoadingTask = task.RestoreTask(deviceProvider, fileProvider, fileHandler,
                        directoryLocker, isCompletlyOnServer, maxAttempts);
                    if(!(fileLoadingTask is null))
                    {
                        items.Add(fileLoadingTask);
                    }
                }
            }

            if (items.Any())
            {
                // Priority and Name are set after construction through the initializer, so the
                // snapshot's values replace whatever the constructor set.
                return new FileLoadingTaskPool(PoolPriority, items) { Priority = Priority, Name = Name };
            }
        }

        return null;
    }
}
