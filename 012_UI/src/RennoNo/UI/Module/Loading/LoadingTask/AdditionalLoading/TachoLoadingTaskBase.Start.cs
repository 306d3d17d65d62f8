namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;

// The start of the tachograph task, in no 012 file, written from 011's older twin (StartReadyToRunTask there) and the
// log task's: the files are fetched and saved on a worker; the task ends completed, cancelled or failed, and says so.
public abstract partial class TachoLoadingTaskBase
{
    protected override void StartReadyToRunTask()
    {
        DeviceDataLoaderModule.Logger.Trace(GetType().Name + " start");
        // A cancel left from an earlier run must not stop this one.
        ResetEvent.Reset();

        var worker = Task.Factory.StartNew(() =>
        {
            OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(FileManager.DataLoader.Host, logFileType));
            try
            {
                OnReceivingArrayChanged();
                CreateTask(GetCommonFiles());
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                OnReceivingArrayChanged();
                // A loop ended while it held the semaphore gives it back, so a later pause does not hang.
                if (_semaphore.CurrentCount == 0)
                    _semaphore.Release();
            }
        });

        var ended = worker.ContinueWith(_ =>
        {
            Status = ResetEvent.IsSet ? FileLoadingTaskStatus.Canceled : FileLoadingTaskStatus.Completed;
            if (Status == FileLoadingTaskStatus.Completed)
                OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(FileManager.DataLoader.Host, logFileType, _requestsCount));
            else
                OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(FileManager.DataLoader.Host, logFileType, _requestsCount));
        }, TaskContinuationOptions.NotOnFaulted).ContinueWith(_ => { });

        var failed = worker.ContinueWith(task =>
        {
            var message = new TaskFailedLogMessageEventArgs(FileManager.DataLoader.Host, logFileType,
                task.Exception?.InnerException?.Message, task.Exception?.InnerException, _requestsCount);
            OnAutoGraphLogMessageAppeared(message);
            Status = FileLoadingTaskStatus.Failed;
            OnLogMessageAppeared(message);
        }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(_ => { });

        // Cancelling waits on this: it ends after the completion or failure has been reported.
        _task = worker.ContinueWith(_ =>
        {
            try
            {
                Task.WaitAll(ended, failed);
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
}
