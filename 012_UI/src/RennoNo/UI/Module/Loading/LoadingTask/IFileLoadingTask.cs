using System;
using System.ComponentModel;
using System.Threading.Tasks;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	/// <summary>The states of a loading task; a set of them is tested with HasFlag (FileLoadingTaskBase.RequestAttempts).</summary>
	[Flags]
	public enum FileLoadingTaskStatus
	{
		Ready = 1,
		Running = 2,
		Paused = 4,
		Completed = 8,
		Canceled = 16,
		Failed = 32,
		Error = 64,
		// a task that has ended, however it ended (DownloadsQueueForm shows it no cancel button; a pool that has ended is not cancelled again)
		Stopped = Completed | Canceled | Failed | Error,
	}

	/// <summary>What a loading task (or a pool of them) reports while it loads files.</summary>
	public interface IFileLoadingNotifier
	{
		event EventHandler<BillingStateEventArgs> BillingStateReceived;

		event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

		event EventHandler<FileLoadedEventArgs> FileLoaded;

		event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
	}

	/// <summary>
	/// A task that loads files from a server (FileLoadingTaskBase): it is started, paused and cancelled,
	/// reports its state and what it loads, and gives a snapshot from which it is restored.
	/// </summary>
	public interface IFileLoadingTask : IDisposable, INotifyPropertyChanged
	{
		string Name { get; set; }

		int Priority { get; set; }

		FileLoadingTaskStatus Status { get; }

		int RequestAttempts { get; set; }

		bool WasError { get; }

		event EventHandler<BillingStateEventArgs> BillingStateReceived;

		event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

		event EventHandler<FileLoadedEventArgs> FileLoaded;

		event EventHandler LoadingCompleted;

		event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;

		event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

		event EventHandler ReceivingArrayChanged;

		void StartOrResume();

		void Cancel();

		Task CancelAsync();

		Task PauseAsync();

		void Pause();

		IFileLoadingTaskSnapshot GetSnapshot();

		int[] GetReceivingArray();
	}
}
