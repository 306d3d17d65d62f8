using System;
using RennoNo.UI.Module.Loading.LoadingTask;

// FileLoadingTaskCollection.Add(IFileLoadingTask), which IFileLoadingTaskProvider asks and no file holds, written from
// the collection's own members: RunNextTask starts the queued task, QuickTask_LoadingCompleted removes it when done.
internal partial class FileLoadingTaskCollection
{
	/// <summary>
	/// Queues the task and starts it when none runs; returns its index, or -1 for a null task or one already queued.
	/// </summary>
	public int Add(IFileLoadingTask task)
	{
		if (task is null)
			return -1;

		int index;

		lock (taskAccessor)
		{
			if (taskPool.Contains(task))
				return -1;

			// Attached before the task can start, so its completion always removes it from the pool.
			task.LoadingCompleted += QuickTask_LoadingCompleted;
			taskPool.Add(task);
			index = taskPool.Count - 1;
		}

		lock (quickTaskAccessor)
		{
			if (quickTask is null)
			{
				IsUserTaskRunning = true;
				RunNextTask();
			}
		}

		return index;
	}
}
