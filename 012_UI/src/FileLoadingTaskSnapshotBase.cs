using System.Runtime.Serialization;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;

/// <summary>
/// Базовый класс снимка состояния задачи по переносу файлов.
/// </summary>
internal abstract class FileLoadingTaskSnapshotBase : IFileLoadingTaskSnapshot
{
    /// <summary>
    /// Приоритет задачи.
    /// </summary>
    [DataMember]
    public int Priority { get; set; }

    /// <summary>
    /// Создает объект класса <see cref="FileLoadingTaskSnapshotBase"/>.
    /// </summary>
    protected FileLoadingTaskSnapshotBase()
    {
    }

    /// <summary>
    /// Each snapshot builds a live task from the current providers; a null result means the task
    /// can no longer be restored and should be dropped.
    /// </summary>
    public abstract IFileLoadingTask RestoreTask(ServerDeviceProvider deviceProvider, IFileProvider fileProvider,
        ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts);
}

/// <summary>
/// RestoreTask as its callers (the module, the pool's snapshot) ask it of 011's IFileLoadingTaskSnapshot, which has no
/// members: a snapshot made by 012's tasks restores itself; any other gives null, which they drop.
/// </summary>
internal static class FileLoadingTaskSnapshotExtensions
{
    public static IFileLoadingTask RestoreTask(this IFileLoadingTaskSnapshot snapshot, ServerDeviceProvider deviceProvider,
        IFileProvider fileProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, bool isCompletlyOnServer, int maxAttempts)
        => (snapshot as FileLoadingTaskSnapshotBase)?.RestoreTask(deviceProvider, fileProvider, fileHandler, directoryLocker, isCompletlyOnServer, maxAttempts);
}
