/*
 * Keeps a pool of file-loading tasks, runs one of them at a time as the quick task, and exposes
 * the pool as a read-only bindable list for WinForms data binding. GetNextTask picks the task with
 * the lowest Priority that is neither running nor being cancelled. The running task's progress,
 * billing, log, receiving-array and file-loaded events are re-raised from this collection. When a
 * task completes it is removed and disposed, and then the next task is started or
 * IsUserTaskRunning is cleared. taskAccessor guards the pool and the cancellation set,
 * quickTaskAccessor guards changes of the current task, and where both are taken quickTaskAccessor
 * is acquired first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;

#pragma warning disable CS0659, CS0067

internal partial class FileLoadingTaskCollection : IFileLoadingTaskProvider, IBindingList, ITypedList, IDisposable, IFileLoadingNotifier
{
	#region Fields

	private const bool SleepingMode = true;
	/// <summary>
	/// Guards taskPool and cancellationTaskPool; the indexer, enumerator, Contains, IndexOf and
	/// every change to either set take it.
	/// </summary>
	private readonly object taskAccessor = new object();
	/// <summary>
	/// Serialises replacing, pausing and reading the current task.
	/// </summary>
	private readonly object quickTaskAccessor = new object();
	private readonly object syncRoot = new object();
	private readonly BindingList<IFileLoadingTask> taskPool = new BindingList<IFileLoadingTask>();
	/// <summary>
	/// Tasks for which CancelAsync was requested; they stay in taskPool until their completion
	/// removes them, and GetNextTask skips them meanwhile.
	/// </summary>
	private readonly HashSet<IFileLoadingTask> cancellationTaskPool = new HashSet<IFileLoadingTask>();
	/// <summary>
	/// Sorted browsable properties of IFileLoadingTask, handed to binding controls by
	/// GetItemProperties.
	/// </summary>
	private readonly PropertyDescriptorCollection properties;
	/// <summary>
	/// The started task; volatile so the unlocked reads in GetReceivingArray and
	/// QuickTask_LoadingCompleted see the latest reference.
	/// </summary>
	private volatile IFileLoadingTask quickTask;

	#endregion

	#region Evento

	public event EventHandler NextTaskStarting;

	public event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;

	public event ListChangedEventHandler ListChanged;

	public event EventHandler<BillingStateEventArgs> BillingStateReceived;

	public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

	public event EventHandler<FileLoadedEventArgs> FileLoaded;

	public event EventHandler LoadingCompleted;

	public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;

	public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

	public event EventHandler ReceivingArrayChanged;

	#endregion

	#region Properties

	public bool IsReadOnly
	{
		get => false;
	}

	public bool IsFixedSize
	{
		get => false;
	}

	public bool AllowNew
	{
		get => false;
	}

	public bool AllowEdit
	{
		get => false;
	}

	public bool AllowRemove
	{
		get => false;
	}

	public bool SupportsSearching
	{
		get => false;
	}

	public bool SupportsSorting
	{
		get => false;
	}

	public bool IsSorted
	{
		get => false;
	}

	public PropertyDescriptor SortProperty
	{
		get => null;
	}

	public ListSortDirection SortDirection
	{
		get => ListSortDirection.Ascending;
	}

	public bool SupportsChangeNotification
	{
		get => true;
	}

	public bool IsSynchronized
	{
		get => true;
	}

	public object SyncRoot
	{
		get => syncRoot;
	}

	public object this[int index] 
	{
		get
		{
			lock (taskAccessor)
			{
				return taskPool[index];
			}
		}
		set => ThrowIfReadOnly();
	}

	public int Count => taskPool.Count;

	public int RequestAttempts { get; set; }

	public bool IsUserTaskRunning { get; private set; }
	public PeriodicLastDataLoader PeriodicLoader { get; set; }

	#endregion

	#region Constructors

	/// <summary>
	/// Caches the property descriptors and forwards taskPool's ListChanged, so bound controls see
	/// additions and removals with this collection as sender.
	/// </summary>
	public FileLoadingTaskCollection()
	{
		properties = TypeDescriptor.GetProperties(typeof(IFileLoadingTask),
			new Attribute[] { new BrowsableAttribute(true) }).Sort();

		taskPool.ListChanged += TaskPool_ListChanged;
		IsUserTaskRunning = false;
	}
	
	#endregion

	#region Method

	protected virtual void RaiseNextTaskStarting()
	{
		var handler = NextTaskStarting;

		if (handler is null)
			return;

		handler.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Does nothing for a null snapshot or when nobody is subscribed.
	/// </summary>
	protected virtual void OnRequestRestoreTask(IFileLoadingTaskSnapshot taskSnapshot)
	{
		if (taskSnapshot is null)
			return;

		var handler = RequestRestoreTask;

		if (handler is null)
			return;

		handler.Invoke(this, new RequestRestoreTaskEventArgs(taskSnapshot));
	}

	protected virtual void OnListChanged(ListChangedEventArgs e)
	{
		var handler = ListChanged;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	/// <summary>
	/// Stores the chosen task in quickTask, raises NextTaskStarting, copies RequestAttempts to it,
	/// wires its events to the forwarding handlers and starts it. With no eligible task it only
	/// writes a log entry, leaving quickTask null.
	/// </summary>
	private void RunNextTask()
	{
		quickTask = GetNextTask();

		// Local copy, so the rest works on one task even if another thread replaces quickTask.
		var next = quickTask;

		if (next is null)
		{
			Log2.Write(true, string.Format(Log2.MessageFormat, ResourceStrings.GetString(40616)));
			return;
		}

		RaiseNextTaskStarting();

		next.RequestAttempts = RequestAttempts;
		next.FileLoadingProgress += QuickTask_FileLoadingProgress;
		next.BillingStateReceived += QuickTask_BillingStateReceived;
		next.LogMessageAppeared += QuickTask_LogMessageAppeared;
		next.AutoGraphLogMessageAppeared += QuickTask_AutoGraphLogMessageAppeared;
		next.ReceivingArrayChanged += QuickTask_ReceivingArrayChanged;
		next.FileLoaded += QuickTask_FileLoaded;
		// Started only after every subscription, so events raised at start are already forwarded.
		next.StartOrResume();
	}

	/// <summary>
	/// Linear scan for the smallest Priority; only a strictly smaller value replaces the pick, so
	/// ties keep the earlier task. Example: priorities 3, 1, 1 pick the second task. Returns null
	/// when the pool is empty or every task is running or cancelling.
	/// </summary>
	private IFileLoadingTask GetNextTask()
	{
		int nextPriority = int.MaxValue;
		IFileLoadingTask nextTask = null;

		lock (taskAccessor)
		{
			foreach (var task in taskPool)
			{
				if (task == quickTask)
					continue;

				if (cancellationTaskPool.Contains(task))
					continue;

				if (task.Priority >= nextPriority)
					continue;

				nextPriority = task.Priority;
				nextTask = task;
			}
		}

		return nextTask;
	}
	/// <summary>
	/// Both sets change under one lock so they never disagree.
	/// </summary>
	private void RemoveTask(IFileLoadingTask task)
	{
		lock (taskAccessor)
		{
			taskPool.Remove(task);
			cancellationTaskPool.Remove(task);
		}
	}
	/// <summary>
	/// Completion handler: removes and disposes the finished task; if it was current, clears
	/// quickTask and starts the next one. The unlocked check skips locking for a task that is not
	/// current; the check inside the lock stops two completions from both advancing.
	/// </summary>
	private void QuickTask_LoadingCompleted(object sender, EventArgs e)
	{
		var task = (IFileLoadingTask)sender;
		RemoveTask(task);
		task.Dispose();

		if (task == quickTask)
		{
			lock (quickTaskAccessor)
			{
				if (task == quickTask)
				{
					quickTask = null;

					// Runs after removal: if this was the last task the flag drops to false. If
					// only cancelling tasks remain, RunNextTask finds none and just logs.
					if (taskPool.Any() is false)
						IsUserTaskRunning = false;
					else
						RunNextTask();
				}
			}
		}

		// Raised for every completion so listeners refresh the receiving array.
		OnReceivingArrayChanged();
	}
	/// <summary>
	/// Ignores tasks not in the pool or already cancelling, so CancelAsync is requested at most
	/// once per task, and it is called outside the lock. The task stays listed until its completion
	/// event.
	/// </summary>
	public void Cancel(IFileLoadingTask task)
	{
		lock (taskAccessor)
		{
			if (taskPool.Contains(task) is false)
				return;

			if (cancellationTaskPool.Contains(task))
				return;

			cancellationTaskPool.Add(task);
		}

		task.CancelAsync();
	}
	/// <summary>
	/// Pauses the running task while every task is snapshotted, then resumes it; holding both locks
	/// keeps quickTask and the pool fixed meanwhile. Null snapshots are dropped, so the list can be
	/// shorter than Count.
	/// </summary>
	public List<IFileLoadingTaskSnapshot> GetTasksSnapshots()
	{
		lock (quickTaskAccessor)
		{
			lock (taskAccessor)
			{
				quickTask?.Pause();

				var snapshots = taskPool
					.Select(task => task.GetSnapshot())
					.Where(snapshot => snapshot != null)
					.ToList();

				quickTask?.StartOrResume();

				return snapshots;
			}
		}
	}

	/// <summary>
	/// Cheap unlocked null check first; the ?. inside the lock covers quickTask becoming null in
	/// between. Returns null when no task runs.
	/// </summary>
	public int[] GetReceivingArray()
	{
		if (quickTask is null)
			return null;

		lock (quickTaskAccessor)
		{
			return quickTask?.GetReceivingArray();
		}
	}

	/// <summary>
	/// The IBindingList editing, sorting, searching and indexing members all throw
	/// NotSupportedException, matching the false Allow and Supports flags.
	/// </summary>
	public object AddNew()
	{
		throw new NotSupportedException();
	}

	public void AddIndex(PropertyDescriptor property)
	{
		throw new NotSupportedException();
	}

	public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
	{
		throw new NotSupportedException();
	}

	public int Find(PropertyDescriptor property, object key)
	{
		throw new NotSupportedException();
	}

	public void RemoveIndex(PropertyDescriptor property)
	{
		throw new NotSupportedException();
	}

	public void RemoveSort()
	{
		throw new NotSupportedException();
	}

	public void CopyTo(Array array, int index)
	{
		throw new NotSupportedException("Copy not supported. Ask me why.");
	}

	public void Insert(int index, object value)
	{
		throw new NotSupportedException();
	}

	public void Clear()
	{
		throw new NotSupportedException();
	}

	public void Remove(object value)
	{
		throw new NotSupportedException();
	}

	public void RemoveAt(int index)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Enumerates a copy taken under the lock, so iteration holds no lock and later pool changes
	/// don't disturb it.
	/// </summary>
	public System.Collections.IEnumerator GetEnumerator()
	{
		lock (taskAccessor)
		{
			return new List<IFileLoadingTask>(taskPool).GetEnumerator();
		}
	}

	/// <summary>
	/// A value that is not a task returns -1 instead of throwing; tasks go to the typed Add
	/// overload.
	/// </summary>
	public int Add(object value)
	{
		if (value is not IFileLoadingTask fileLoadingTask)
			return -1;

		return Add(fileLoadingTask);
	}

	public bool Contains(object value)
	{
		if (value is not IFileLoadingTask fileLoadingTask)
			return false;

		lock (taskAccessor)
		{
			return taskPool.Contains(fileLoadingTask);
		}
	}

	public int IndexOf(object value)
	{
		if (value is not IFileLoadingTask fileLoadingTask)
			return -1;

		lock (taskAccessor)
		{
			return taskPool.IndexOf(fileLoadingTask);
		}
	}

	public string GetListName(PropertyDescriptor[] listAccessors)
	{
		return typeof(IFileLoadingTask).Name;
	}

	/// <summary>
	/// With accessors, properties come from the first accessor's type through ListBindingHelper;
	/// otherwise the cached task descriptors.
	/// </summary>
	public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
	{
		if (listAccessors is not null && listAccessors.Length > 0)
			return ListBindingHelper.GetListItemProperties(listAccessors.First().PropertyType);

		return properties;
	}

	protected void ThrowIfReadOnly()
	{
		if (IsReadOnly)
			throw new NotSupportedException("Интерфейс IReadOnlyList<IFileLoadingTask> не поддердиваестя, чтобы он не значал.");
	}
	#endregion

	#region IDisposable Members
	private bool _disposed = false;
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// A second call returns early. The first pass unsubscribes the completion handler from every
	/// task in either set, the second disposes them and clears both sets, so disposing a task no
	/// longer reaches QuickTask_LoadingCompleted.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (_disposed is true)
			return;

		if (disposing is true)
		{
			object localTaskAccessor = taskAccessor;

			lock (localTaskAccessor)
			{
				// Union removes duplicates, so a task in both sets is handled once.
				var tasks = taskPool.Union(cancellationTaskPool).ToList();

				foreach (var task in tasks)
					task.LoadingCompleted -= QuickTask_LoadingCompleted;
			}

			localTaskAccessor = taskAccessor;

			lock (localTaskAccessor)
			{
				var tasks = taskPool.Union(cancellationTaskPool).ToList();

				foreach (var task in tasks)
					task.Dispose();

				taskPool.Clear();
				cancellationTaskPool.Clear();
			}

			PeriodicLoader = null;
		}

		_disposed = true;
	}
	#endregion

	#region Events handlers
	/// <summary>
	/// These handlers re-raise the running task's events from this collection, so subscribers
	/// attach once here instead of to each task.
	/// </summary>
	private void QuickTask_BillingStateReceived(object sender, BillingStateEventArgs e)
	{
		OnBillingStateReceived(e);
	}

	private void QuickTask_FileLoaded(object sender, FileLoadedEventArgs e)
	{
		OnFileLoaded(e);
	}

	private void QuickTask_LogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
	{
		OnLogMessageAppeared(e);
	}

	private void QuickTask_AutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
	{
		OnAutoGraphLogMessageAppeared(e);
	}

	private void QuickTask_ReceivingArrayChanged(object sender, EventArgs e)
	{
		OnReceivingArrayChanged();
	}

	private void QuickTask_FileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
	{
		OnFileLoadingProgress(e);
	}

	private void TaskPool_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
	{
		OnListChanged(e);
	}

	/// <summary>
	/// Each raiser copies the delegate to a local before the null check, so an unsubscription
	/// between check and call can't lead to invoking null.
	/// </summary>
	protected virtual void OnBillingStateReceived(BillingStateEventArgs e)
	{
		var handler = BillingStateReceived;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
	{
		var handler = FileLoadingProgress;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	protected virtual void OnFileLoaded(FileLoadedEventArgs e)
	{
		var handler = FileLoaded;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	protected virtual void OnLogMessageAppeared(MainLogMessageEventArgsBase e)
	{
		var handler = LogMessageAppeared;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	protected virtual void OnAutoGraphLogMessageAppeared(MainLogMessageEventArgsBase e)
	{
		var handler = AutoGraphLogMessageAppeared;

		if (handler is null)
			return;

		handler.Invoke(this, e);
	}

	protected virtual void OnReceivingArrayChanged()
	{
		var handler = ReceivingArrayChanged;

		if (handler is null)
			return;

		handler.Invoke(this, EventArgs.Empty);
	}

	#endregion
}
