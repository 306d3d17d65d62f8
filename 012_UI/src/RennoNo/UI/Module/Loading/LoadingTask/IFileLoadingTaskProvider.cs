using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	/// <summary>
	/// The queue of file loading tasks (FileLoadingTaskCollection; FileLoadingTaskProviderEventWrapper hands it on to the UI
	/// thread), written from its implementers and callers: a bindable list of the tasks that adds, cancels and
	/// snapshots them, the attempts a request gets, whether a user's task runs, the devices being received, and the
	/// tasks' events.
	/// </summary>
	public interface IFileLoadingTaskProvider : IBindingList, ITypedList, IFileLoadingNotifier, IDisposable
	{
		event EventHandler NextTaskStarting;

		event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;

		event EventHandler LoadingCompleted;

		event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

		event EventHandler ReceivingArrayChanged;

		int RequestAttempts { get; set; }

		bool IsUserTaskRunning { get; }

		int Add(IFileLoadingTask task);

		void Cancel(IFileLoadingTask task);

		List<IFileLoadingTaskSnapshot> GetTasksSnapshots();

		int[] GetReceivingArray();
	}
}
