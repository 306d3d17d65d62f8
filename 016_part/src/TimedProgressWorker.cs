using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

// BackgroundWorker that only checks its cancellation state once the given time has passed since it was started.
class TimedProgressWorker : BackgroundWorker
{
    bool lastKnownCancellationPending, isbackgroundWorkerUIDone;
    int milliSecToSleep;
    Stopwatch timetobackgroundWorkerToSleep;
    bool showStartThreadMsg;
    CancellationTokenSource cts = new CancellationTokenSource();
    internal object Tag;

    internal TimedProgressWorker() : base()
    {
        WorkerReportsProgress = true;
    }

    internal bool Stopped
    {
        get { return isbackgroundWorkerUIDone; }
    }

    internal int Progress
    {
        get { return milliSecToSleep; }
    }

    internal CancellationToken CancelToken
    {
        get { return cts.Token; }
    }

    // BackgroundWorker thread sleep logic start
    internal void Start(Object obj, int milliseconds)
    {
        milliSecToSleep = milliseconds;
        timetobackgroundWorkerToSleep = Stopwatch.StartNew();
        cts = new CancellationTokenSource();
        RunWorkerAsync(obj);
    }

    // Returns false while the waiting time has not passed yet.
    // Once the cancellation has been seen, this keeps returning true.
    internal bool TickProgress()
    {
        // Latched: once a pending cancellation has been seen, later calls return true without
        // checking the timer again.
        if (true == lastKnownCancellationPending)
            return true;
        // Before Start the stopwatch is null, so the delay check is skipped and cancellation is
        // read at once.
        if (timetobackgroundWorkerToSleep != null && timetobackgroundWorkerToSleep.ElapsedMilliseconds < milliSecToSleep)
            return false;
        // Progress -1 is reported only on the first call past the delay, never again.
        if (false == showStartThreadMsg)
        {
            showStartThreadMsg = true;
            ReportProgress(-1);
        }
        // The latch is set from CancellationPending and the value is returned, so the first true
        // sticks.
        lastKnownCancellationPending = CancellationPending;
        return CancellationPending;
    }

    // Marks the worker as stopped, cancels its token and requests the cancellation of the worker.
    internal void RequestCancel()
    {
        // Nothing happens unless WorkerSupportsCancellation was set; the constructor enables only
        // progress reporting.
        if (WorkerSupportsCancellation == true)
        {
            isbackgroundWorkerUIDone = true;
            cts.Cancel();
            CancelAsync();
        }
    }
}
