/*
 * Wraps a file-loading task provider so that it can serve as a bound list and event source while
 * keeping its own sender identity. Every list, binding and task member simply forwards to the
 * wrapped provider. The constructor subscribes to all ten provider events, and each handler
 * re-raises the event with the wrapper as sender. ListChanged, NextTaskStarting and
 * RequestRestoreTask are moved to the invoker's thread first; the other seven events are raised at
 * once, on whichever thread the provider used.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using System;
using System.Collections.Generic;
using System.ComponentModel;

internal class FileLoadingTaskProviderEventWrapper : IFileLoadingTaskProvider, IFileLoadingNotifier, IDisposable
{
	/// <summary>
	/// Target of every forwarded member. Dispose also disposes it, so the wrapper takes over its
	/// lifetime.
	/// </summary>
	private readonly IFileLoadingTaskProvider _provider;
	/// <summary>
	/// Decides, through InvokeRequired, whether ListChanged, NextTaskStarting and
	/// RequestRestoreTask must be re-posted before they are raised.
	/// </summary>
	private readonly ISynchronizeInvoke _invoker;
	/// <summary>
	/// Makes a second Dispose call do nothing, so the provider is disposed at most once.
	/// </summary>
	private bool _disposed = false;

	#region IBindingList

	/// <summary>
	/// Raised only from OnListChanged, after _provider_ListChanged has reached the invoker's
	/// thread. The sender is this wrapper, not the provider.
	/// </summary>
	public event ListChangedEventHandler ListChanged;

	public System.Collections.IEnumerator GetEnumerator() => _provider.GetEnumerator();
	
	public void CopyTo(Array array, int index) => _provider.CopyTo(array, index);

	public int Count => _provider.Count;

	#region ICollection

	public object SyncRoot => _provider.SyncRoot;

	public bool IsSynchronized => _provider.IsSynchronized;

	#endregion

	#region IList

	public int Add(object value) => _provider.Add(value);

	public bool Contains(object value) => _provider.Contains(value);

	public void Clear() => _provider.Clear();

	public int IndexOf(object value) => _provider.IndexOf(value);

	public void Insert(int index, object value) => _provider.Insert(index, value);

	public void Remove(object value) => _provider.Remove(value);

	public void RemoveAt(int index) => _provider.RemoveAt(index);

	/// <summary>
	/// The getter returns null for any index at or past Count, for example index 5 when Count is 5,
	/// instead of forwarding it. A negative index is still passed to the provider. The setter
	/// forwards through the non-generic IList indexer.
	/// </summary>
	public object this[int index] { get => index < _provider.Count ? _provider[index] : null; set => ((System.Collections.IList)_provider)[index] = value; }

	public bool IsReadOnly => _provider.IsReadOnly;

	public bool IsFixedSize => _provider.IsFixedSize;

	#endregion

	public object AddNew() => _provider.AddNew();

	public void AddIndex(PropertyDescriptor property) => _provider.AddIndex(property);

	public void ApplySort(PropertyDescriptor property, ListSortDirection direction) => _provider.ApplySort(property, direction);

	public int Find(PropertyDescriptor property, object key) => _provider.Find(property, key);

	public void RemoveIndex(PropertyDescriptor property) => _provider.RemoveIndex(property);

	public void RemoveSort() => _provider.RemoveSort();

	public bool AllowNew => _provider.AllowNew;

	public bool AllowEdit => _provider.AllowEdit;

	public bool AllowRemove => _provider.AllowRemove;

	public bool SupportsChangeNotification => _provider.SupportsChangeNotification;

	public bool SupportsSearching => _provider.SupportsSearching;

	public bool SupportsSorting => _provider.SupportsSorting;

	public bool IsSorted => _provider.IsSorted;

	public PropertyDescriptor SortProperty => _provider.SortProperty;

	public ListSortDirection SortDirection => _provider.SortDirection;

	public string GetListName(PropertyDescriptor[] listAccessors) => _provider.GetListName(listAccessors);

	public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => _provider.GetItemProperties(listAccessors);

	#endregion

	/// <summary>
	/// Both arguments are checked before any subscription is made, so a null argument throws
	/// ArgumentNullException and leaves the provider untouched.
	/// </summary>
	public FileLoadingTaskProviderEventWrapper(IFileLoadingTaskProvider provider, ISynchronizeInvoke invoker)
	{
		if (provider == null)
			throw new ArgumentNullException(nameof(provider));
		if (invoker == null)
			throw new ArgumentNullException(nameof(invoker));
		_provider = provider;
		_invoker = invoker;

		// From here on the provider holds references to these handlers. Nothing in this class
		// removes them again.
		_provider.NextTaskStarting += _provider_NextTaskStarting;
		_provider.BillingStateReceived += _provider_BillingStateReceived;
		_provider.FileLoadingProgress += _provider_FileLoadingProgress;
		_provider.ReceivingArrayChanged += _provider_ReceivingArrayChanged;
		_provider.ListChanged += _provider_ListChanged;
		_provider.FileLoaded += _provider_FileLoaded;
		_provider.LogMessageAppeared += _provider_LogMessageAppeared;
		_provider.RequestRestoreTask += _provider_RequestRestoreTask;
		_provider.AutoGraphLogMessageAppeared += _provider_AutoGraphLogMessageAppeared;
		_provider.LoadingCompleted += _provider_LoadingCompleted;
	}

	/// <summary>
	/// If the provider raises this off the invoker's thread, BeginInvoke queues a call to this same
	/// handler without blocking the provider. On that thread InvokeRequired is false, so the second
	/// pass raises the event. The captured sender and e are passed along as they are.
	/// </summary>
	private void _provider_ListChanged(object sender, ListChangedEventArgs e)
	{
		if (_invoker.InvokeRequired)
			_invoker.BeginInvoke(new Action(()=>_provider_ListChanged(sender, e)), null);
		else
			OnListChanged(e);
	}

	/// <summary>
	/// Replaces the provider as sender with this wrapper, so subscribers see the object they bound
	/// to.
	/// </summary>
	protected virtual void OnListChanged(ListChangedEventArgs e) => ListChanged?.Invoke(this, e) ;

	#region IFileLoadingTaskProvider

	public event EventHandler NextTaskStarting;
	public event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;

	public int RequestAttempts
	{
		get => _provider.RequestAttempts;
		set => _provider.RequestAttempts = value;
	}

	public bool IsUserTaskRunning => _provider.IsUserTaskRunning;

	/// <summary>
	/// Uses the same re-post pattern as _provider_ListChanged. The original EventArgs is dropped,
	/// because OnNextTaskStarting always passes EventArgs.Empty.
	/// </summary>
	private void _provider_NextTaskStarting(object sender, EventArgs e)
	{
		if (_invoker.InvokeRequired)
			_invoker.BeginInvoke(new Action(()=>_provider_NextTaskStarting(sender, e)), null);
		else
			OnNextTaskStarting();
	}

	protected virtual void OnNextTaskStarting() => NextTaskStarting?.Invoke(this, EventArgs.Empty);

	/// <summary>
	/// Re-posted like ListChanged. The same RequestRestoreTaskEventArgs instance reaches the
	/// wrapper's subscribers.
	/// </summary>
	private void _provider_RequestRestoreTask(object sender, RequestRestoreTaskEventArgs e)
	{
		if (_invoker.InvokeRequired)
			_invoker.BeginInvoke(new Action(() => _provider_RequestRestoreTask(sender, e)), null);
		else
			OnRequestRestoreTask(e);
	}

	protected virtual void OnRequestRestoreTask(RequestRestoreTaskEventArgs e) => RequestRestoreTask?.Invoke(this, e);

	public int Add(IFileLoadingTask task) => _provider.Add(task);

	public void Cancel(IFileLoadingTask task) => _provider.Cancel(task);

	public List<IFileLoadingTaskSnapshot> GetTasksSnapshots() => _provider.GetTasksSnapshots();

	#endregion

	#region IFileLoadingNotifier

	public event EventHandler<BillingStateEventArgs> BillingStateReceived;

	public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

	public event EventHandler<FileLoadedEventArgs> FileLoaded;

	public event EventHandler LoadingCompleted;

	public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;

	public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

	/// <summary>
	/// Unlike the three re-posted events, this handler and the five after it raise their events at
	/// once on the provider's calling thread, with no use of _invoker.
	/// </summary>
	private void _provider_BillingStateReceived(object sender, BillingStateEventArgs e)
	{
		OnBillingStateReceived(e);
	}

	private void _provider_FileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
	{
		OnFileLoadingProgress(e);
	}

	private void _provider_FileLoaded(object sender, FileLoadedEventArgs e)
	{
		OnFileLoaded(e);
	}

	private void _provider_LoadingCompleted(object sender, EventArgs e)
	{
		OnLoadingCompleted();
	}

	private void _provider_LogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
	{
		OnLogMessageAppeared(e);
	}

	private void _provider_AutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
	{
		OnAutoGraphLogMessageAppeared(e);
	}

	protected virtual void OnBillingStateReceived(BillingStateEventArgs e) => BillingStateReceived?.Invoke(this, e);

	protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e) => FileLoadingProgress?.Invoke(this, e);

	protected virtual void OnFileLoaded(FileLoadedEventArgs e) => FileLoaded?.Invoke(this, e);

	protected virtual void OnLoadingCompleted() => LoadingCompleted?.Invoke(this, EventArgs.Empty);

	protected virtual void OnLogMessageAppeared(MainLogMessageEventArgsBase e) => LogMessageAppeared?.Invoke(this, e);

	protected virtual void OnAutoGraphLogMessageAppeared(MainLogMessageEventArgsBase e) => AutoGraphLogMessageAppeared?.Invoke(this, e);

	#endregion

	#region IFileLoadingTaskProvider

	public int[] GetReceivingArray() => _provider.GetReceivingArray();

	public event EventHandler ReceivingArrayChanged;

	/// <summary>
	/// Also raised directly on the provider's thread. OnReceivingArrayChanged sends EventArgs.Empty
	/// instead of the incoming args.
	/// </summary>
	private void _provider_ReceivingArrayChanged(object sender, EventArgs e)
	{
		OnReceivingArrayChanged();
	}

	protected virtual void OnReceivingArrayChanged() => ReceivingArrayChanged?.Invoke(this, EventArgs.Empty);

	#endregion

	/// <summary>
	/// Suppressing finalization is safe here because Dispose(false) would only set the _disposed
	/// flag.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// When disposing is true, this drops all subscribers of ListChanged and NextTaskStarting and
	/// then disposes the provider. The other events keep their subscribers. With disposing false,
	/// only the flag is set.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (_disposed)
			return;
		if (disposing)
		{
			ListChanged = null;
			NextTaskStarting = null;
			_provider.Dispose();
		}
		_disposed = true;
	}
}
