namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The online info thread's handlers (in no file: the handler's worker ran no work, reported nothing and refused a
    /// cancel, which the next change asks of it while it is busy).
    /// </summary>
    public sealed partial class DeviceDataHandler
    {
        public DeviceDataHandler()
        {
            onlineWorker.WorkerReportsProgress = true;
            onlineWorker.WorkerSupportsCancellation = true;
            onlineWorker.DoWork += worker_DoWork;
            onlineWorker.ProgressChanged += worker_ProgressChanged;
            onlineWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }
    }
}
