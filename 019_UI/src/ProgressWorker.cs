/*
 * Runs background work with progress reporting. Polling measures time since StartWork, raises one
 * ProgressChanged with -1 once past 100 ms, and caches cancellation once it is seen.
 */
using System.ComponentModel;
using System.Diagnostics;

internal class ProgressWorker : BackgroundWorker
{
	private const int ShowDelayMilliseconds = 100;
	private Stopwatch stopwatch;
	private int pollInterval;
	private bool cancellationPending;
	private bool cancelRequested;
	internal object workArgument;
	private bool showPending = true;

	internal ProgressWorker()
	{
		WorkerReportsProgress = true;
	}

	internal bool CancelRequested
	{
		get
		{
			return cancelRequested;
		}
	}

	internal int Progress
	{
		get
		{
			return pollInterval;
		}
	}

	internal void StartWork(object e, int interval)
	{
		pollInterval = interval;
		stopwatch = Stopwatch.StartNew();
		RunWorkerAsync(e);
	}

	internal bool PollProgress()
	{
		// Once cancellation has been seen, later polls return true without reading the timer.
		if (cancellationPending)
		{
			return true;
		}
		// Without StartWork the stopwatch is null, so elapsed counts as maximal and the checks
		// below always run.
		long elapsed = stopwatch == null ? long.MaxValue : stopwatch.ElapsedMilliseconds;
		if (elapsed < pollInterval)
		{
			return false;
		}
		if (showPending && elapsed > ShowDelayMilliseconds)
		{
			showPending = false;
			ReportProgress(-1);
		}
		cancellationPending = CancellationPending;
		return CancellationPending;
	}

	internal void RequestCancel()
	{
		if (WorkerSupportsCancellation)
		{
			cancelRequested = true;
			CancelAsync();
		}
	}
}
