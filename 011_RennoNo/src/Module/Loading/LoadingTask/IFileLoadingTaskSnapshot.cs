namespace RennoNo.Module.Loading.LoadingTask
{
    /// <summary>
    /// The saved state of a file loading task, from which the task is restored (RequestRestoreTaskEventArgs).
    /// </summary>
    public interface IFileLoadingTaskSnapshot
    {
    }
}
