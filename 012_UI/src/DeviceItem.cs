using GarraTix.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using System; //needed for OperationCanceledException
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

  /// <summary>
	/// A base class for bindable collections of <see cref="ExplorerItem2"/> instances whose items are loaded in the background.
	/// </summary>
	internal abstract partial class DeviceItem : ExplorerItem2, INotifyPropertyChanged, IBindingList, ICollection, IEnumerable, IList, IEnumerable<ExplorerItem2>, ITypedList
  {
		/// <summary>
		/// An object used to prevent multi-threaded race hazards when signalling waiters.
		/// </summary>
		private readonly object _syncObject = new object();

		/// <summary>
		/// The type of the items which appear in this collection.
		/// </summary>
		protected Type itemType;

		/// <summary>
		/// The visible properties of the <see cref="itemType"/>.
		/// </summary>
		private PropertyDescriptorCollection _itemProperties;

		///<summary>
		///The task used to load items in a background thread.
		///</summary>
		private Task _refreshTask;

		/// <summary>
		/// The signal on which the background loader waits.
		/// </summary>
		protected ManualResetEventSlim loadedSignal;

		/// <summary>
		/// Indicates whether the background loader is currently waiting on <see cref="loadedSignal"/>.
		/// </summary>
		protected bool isWaiting;

		/// <summary>
		/// The indication of the current state of the items in this collection.
		/// </summary>
		private DirectoryCollectionState directoryCollectionState;

		/// <summary>
		/// A delegate used to notify consumers that a property on this object has changed.
		/// </summary>
		private PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// A delegate used to notify consumers that an exception was thrown on the background loader thread.
		/// </summary>
		private EventHandler<RefreshExceptionEventArgs> _backgroundLoaderFailed;
		
		/// <summary>
		/// A delegate used to notify consumers that the load state of this object has changed.
		/// </summary>
		private EventHandler _displayRefreshNeeded;

		/// <summary>
		/// A delegate used to notify consumers that items in this collection have changed.
		/// </summary>
		private ListChangedEventHandler onListChanged;

	  /// <summary>
	  /// A reference to the current instance of an object implementing the <see cref="IZennoDor"/> interface.
	  /// </summary>
	  private IZennoDor _autoGRAPH;

	  /// <summary>
	  /// A delegate used to notify consumers that a property on this object has changed.
	  /// </summary>
	  public event PropertyChangedEventHandler PropertyChanged
	  {
		  add
		  {
			// This is a lock-free subscribe. It combines against the last seen value and retries
			// until no other thread has replaced the field in between, so concurrent add calls
			// never lose a handler.
			PropertyChangedEventHandler oldValue, newValue = _propertyChanged, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (PropertyChangedEventHandler)Delegate.Combine(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _propertyChanged, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
		  remove
		  {
			// Unsubscribing uses the same retry loop as add. Removing a handler that was never
			// added leaves the field unchanged, and the loop ends on its first pass.
			PropertyChangedEventHandler oldValue, newValue = _propertyChanged, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (PropertyChangedEventHandler)Delegate.Remove(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _propertyChanged, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
	  }
	  
	  /// <summary>
	  /// A delegate used to notify consumers that an exception was thrown on the background loader thread.
	  /// </summary>
	  public event EventHandler<RefreshExceptionEventArgs> RefreshFailed
	  {
		  add
		  {
			// This uses the same lock-free retry as PropertyChanged.add.
			EventHandler<RefreshExceptionEventArgs> oldValue, newValue = _backgroundLoaderFailed, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (EventHandler<RefreshExceptionEventArgs>)Delegate.Combine(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _backgroundLoaderFailed, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
		  remove
		  {
			EventHandler<RefreshExceptionEventArgs> oldValue, newValue = _backgroundLoaderFailed, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (EventHandler<RefreshExceptionEventArgs>)Delegate.Remove(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _backgroundLoaderFailed, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
	  }
	  
	  /// <summary>
	  /// A delegate used to notify consumers that the load state of this object has changed.
	  /// </summary>
	  public event EventHandler StateChanged
	  {
		  add
		  {
			// This uses the same lock-free retry as PropertyChanged.add.
			EventHandler oldValue, newValue = _displayRefreshNeeded, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (EventHandler)Delegate.Combine(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _displayRefreshNeeded, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
		  remove
		  {
			EventHandler oldValue, newValue = _displayRefreshNeeded, callbackValue;

			do
			{
				oldValue = newValue;
				callbackValue = (EventHandler)Delegate.Remove(oldValue, value);
				newValue = Interlocked.CompareExchange(ref _displayRefreshNeeded, callbackValue, oldValue);
			}
			while(newValue != oldValue);
		  }
	  }

	  /// <summary>
	  /// The shell hosting this object.
	  /// </summary>
	  public virtual IZennoDor Shell
	  {
		get => _autoGRAPH; set => _autoGRAPH = value;
	  }

	  /// <summary>
	  /// Any visible control to perform synchronous access.
	  /// </summary>
	  public virtual Control Host { get; set; }

	  /// <summary>
	  /// Gets the cached name of this <see cref="DeviceItem"/> object.
	  /// </summary>
    public override string UniqueName => Name;

    /// <summary>
    /// Gets and sets the indication of whether this directory is loaded, loading or failed.
    /// </summary>
    /// <remarks>
    /// Setting a new value will raise the <see cref="DeviceItem.StateChanged"/> event.
    /// </remarks>
    public virtual DirectoryCollectionState LoadState
    {
      get => directoryCollectionState;
		  protected set
			{
				// Assigning the current value raises no StateChanged, so listeners see only real
				// transitions.
				if(directoryCollectionState == value)
				  return;

				directoryCollectionState = value;
				// StateChanged is raised on the thread that sets the value. When CompleteLoad sets
				// it, that is the thread the continuation runs on, so handlers that touch controls
				// may need to marshal to Host.
				OnLoadStateChanged();
      }
    }

    /// <summary>
    /// Indicates whether this collection is immutable.
    /// </summary>
    public virtual bool IsReadOnly => false;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether new items can be added.
    /// </summary>
    public bool AllowNew => false;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether items can be edited.
    /// </summary>
    public bool AllowEdit => !IsReadOnly;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether items can be removed.
    /// </summary>
    public bool AllowRemove => !IsReadOnly;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether this list supports notifications of changes.
    /// </summary>
    public bool SupportsChangeNotification => true;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> to know if this collection supports searching.
    /// </summary>
    public bool SupportsSearching => false;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether sorting is supported.  Always returns <c>false</c>.
    /// </summary>
    public bool SupportsSorting => false;

    /// <summary>
    /// A property used by the <see cref="BindingList{T}"/> object, indicating whether the list is sorted.  Always returns <c>false</c>.
    /// </summary>
    public bool IsSorted => false;

    /// <summary>
    /// A readonly property used by the <see cref="BindingList{T}"/> object indicating the property on which the list is sorted, returning <c>null</c> always.
    /// </summary>
    public PropertyDescriptor SortProperty => null;

    /// <summary>
    /// A readonly property used by the <see cref="BindingList{T}"/> object indicating the direction on which the list is sorted, always returning <see cref="ListSortDirection.Ascending"/>.
    /// </summary>
    public ListSortDirection SortDirection => ListSortDirection.Ascending;

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool IsFixedSize => false;

    /// <summary>
    /// Always returns true.
    /// </summary>
    public bool IsSynchronized => true;

    /// <summary>
    /// An event raised when objects are added, removed or changed in this collection.
    /// </summary>
    public virtual event ListChangedEventHandler ListChanged
    {
		  add
			{
				// This uses the same lock-free retry as PropertyChanged.add.
				ListChangedEventHandler oldValue, newValue = onListChanged, callbackValue;

				do
				{
					oldValue = newValue;
					callbackValue = (ListChangedEventHandler)Delegate.Combine(oldValue, value);
					newValue = Interlocked.CompareExchange(ref onListChanged, callbackValue, oldValue);
				}
				while(newValue != oldValue);
      }
      remove
      {
				ListChangedEventHandler oldValue, newValue = onListChanged, callbackValue;

				do
				{
					oldValue = newValue;
					callbackValue = (ListChangedEventHandler)Delegate.Remove(oldValue, value);
					newValue = Interlocked.CompareExchange(ref onListChanged, callbackValue, oldValue);
				}
				while(newValue != oldValue);
      }
    }

    /// <summary>
    /// An object used to prevent multi-threaded race hazards when accessing the collection.
    /// </summary>
    public object SyncRoot => syncRoot;
		
		/// <summary>
		/// An object used to prevent multi-threaded race hazards when accessing the collection.
		/// </summary>
		private readonly object syncRoot = new object();
		
		/// <summary>
    /// Create a new instance of this collection with the specified object type.
    /// </summary>
		protected DeviceItem(Type itemType) { this.itemType = itemType; }
		
		/// <summary>
		/// Set the signal on which the background loader waits, if any.
		/// </summary>
		public virtual void SignalWaiters()
		{
			// The lock serialises all signalling through this object. If no signal has been
			// created yet, the call does nothing.
			lock(_syncObject)
			{
				loadedSignal?.Set();
			}
		}

		/// <summary>
		/// Throw a <see cref="NotSupportedException"/> if this collection is read-only, or if the data is not yet loaded.
		/// </summary>
		protected void EnsureWritable()
		{
			// Read-only is checked first, so a read-only list reports that reason even while it is
			// still loading.
			if(IsReadOnly) throw new NotSupportedException(ResourceStrings.GetString(49161));

			EnsureLoaded();
		}

		/// <summary>
		/// Throw a <see cref="NotSupportedException"/> if the data is not yet loaded.
		/// </summary>
		protected void EnsureLoaded()
		{
			// Every state except Loaded is rejected, including NotLoaded after a failed or
			// cancelled load.
			if(LoadState != DirectoryCollectionState.Loaded) throw new NotSupportedException(ResourceStrings.GetString(49170));
		}

		/// <summary>
		/// Throw an <see cref="OperationCanceledException"/> if the signal has already been set.
		/// </summary>
		protected void ThrowIfCancelled()
		{
			// A set signal is treated as a cancellation request. When there is no signal, this
			// never throws.
			if(loadedSignal?.IsSet == true)
			  throw new OperationCanceledException();
		}

		/// <summary>
		/// Add a new <see cref="ExplorerItem2"/> to this collection.
		/// </summary>
		/// <returns>The index of the new object, or -1.</returns>
		public virtual int Add(object item) => -1;
		
		/// <summary>
		/// Add an item to this collection by inserting it at the specified position.
		/// </summary>
		public virtual void Insert(int index, object item)
		{
			// The base only validates. An override has to call this before it changes anything, or
			// edits slip through while loading or read-only.
			EnsureWritable();
		}

		/// <summary>
		/// Remove an item from this collection.
		/// </summary>
		public virtual void Remove(object item)
		{
			// This validates only. The actual removal is left to overrides.
			EnsureWritable();
		}

		/// <summary>
		/// Remove an item from this collection by index.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			// This validates only. The index is not range-checked here.
			EnsureWritable();
		}

		/// <summary>
		/// Remove all items from this collection.
		/// </summary>
		public virtual void Clear()
		{
			// This validates only. The actual clearing is left to overrides.
			EnsureWritable();
		}
		
		/// <summary>
		/// Add a new item to the collection and return the object created.
		/// </summary>
		public object AddNew() => throw new NotSupportedException(ResourceStrings.GetString(49356));
		
		/// <summary>
		/// Copy the contents of this array into the specified array beginning at the specified index.
		/// </summary>
		public void CopyTo(Array array, int index) => throw new NotSupportedException(ResourceStrings.GetString(49365));

		/// <summary>
		/// Adding this property to the <see cref="BindingList{T}"/> object is a no-op.
		/// </summary>
		/// <param name="prop">N/A.</param>
		public void AddIndex(PropertyDescriptor prop) { /* No-op */ }

		/// <summary>
		/// Applies a sort to this collection using the specified <see cref="PropertyDescriptor"/>.
		/// </summary>
		public void ApplySort(PropertyDescriptor prop, ListSortDirection direction) => throw new NotSupportedException(ResourceStrings.GetString(49319));

		/// <summary>
		/// Find an index of one of the objects in this collection based on the search criteria provided and the specified <see cref="PropertyDescriptor"/>.
		/// </summary>
		public int Find(PropertyDescriptor prop, object key) => throw new NotSupportedException(ResourceStrings.GetString(49289));

		/// <summary>
		/// Removing this property from the <see cref="BindingList{T}"/> object is a no-op.
		/// </summary>
		/// <param name="prop">N/A.</param>
		public void RemoveIndex(PropertyDescriptor prop) { /* No-op */ }

		/// <summary>
		/// Remove any applied sorting to this collection.
		/// </summary>
		public void RemoveSort() => throw new NotSupportedException(ResourceStrings.GetString(49299));

		/// <summary>
		/// Return an <see cref="IEnumerator{ExplorerItem2}"/> instance for this collection.
		/// </summary>
		IEnumerator<ExplorerItem2> IEnumerable<ExplorerItem2>.GetEnumerator() => (IEnumerator<ExplorerItem2>)GetEnumerator();

		/// <summary>
		/// Get the name of the items within this collection.
		/// </summary>
		public string GetListName(PropertyDescriptor[] prop) => typeof(ExplorerItem2).Name;

		/// <summary>
		/// Get the visible properties of the <see cref="itemType"/>.
		/// </summary>
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] prop) => prop?.Any() == true ? ListBindingHelper.GetListItemProperties(prop.First().PropertyType) : _itemProperties ?? (_itemProperties = TypeDescriptor.GetProperties(itemType, new Attribute[] { new BrowsableAttribute(true) }).Sort());
		
		/// <summary>
    /// Forward a change of the underlying items to our consumers, skipping added and deleted items while the background loader is waiting.
    /// </summary>
    /// <param name="sender">Any sender for which this method is called.</param>
    /// <param name="e">Any event arangs for which this method is called.</param>
    protected void HandleListChanged(object sender, ListChangedEventArgs e)
    {
      // While the loader waits, added and deleted items are not forwarded. Other change types,
      // such as resets or changed items, always pass through.
      if(isWaiting && (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)) return;

      OnListChanged(e);
    }
    
		/// <summary>
		/// Publicly raise the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
		/// </summary>
		protected virtual void OnPropertyChanged(string name)
    {
	    // The delegate is read once, so a concurrent unsubscribe between the null test and the
	    // call cannot cause a null invocation.
	    var handler = _propertyChanged;
	    handler?.Invoke(this, new PropertyChangedEventArgs(name));
    }

		/// <summary>
		/// Raise the <see cref="DeviceItem.ListChanged"/> event if able.
		/// </summary>
		/// <param name="e">Any event arangs for which this method is called.</param>
		protected virtual void OnListChanged(ListChangedEventArgs e)
    {
	    // This reads the delegate once, as in OnPropertyChanged.
	    var handler = onListChanged;
	    handler?.Invoke(this, e);
    }
    
		/// <summary>
		/// Raise the <see cref="DeviceItem.RefreshFailed"/> event.
		/// </summary>
		protected virtual void OnRefreshFailed(RefreshExceptionEventArgs e)
		{
			// This reads the delegate once, as in OnPropertyChanged.
			var handler = _backgroundLoaderFailed;
			handler?.Invoke(this, e);
		}
		
		/// <summary>
		/// Raise the <see cref="DeviceItem.StateChanged"/> event.
		/// </summary>
		protected virtual void OnLoadStateChanged()
		{
			// This reads the delegate once, as in OnPropertyChanged.
			var handler = _displayRefreshNeeded;
			handler?.Invoke(this, EventArgs.Empty);
		}
    
    #region Abstract

		/// <summary>
		/// Gets and sets the name of this <see cref="DeviceItem"/> object.
		/// </summary>
		public abstract override string Name { get; set; }

		/// <summary>
		/// Returns the number of objects in this collection.
		/// </summary>
    public abstract int Count { get; }
    
    /// <summary>
		/// Gets or sets the item at the specified index.
		/// </summary>
		public abstract object this[int index] { get; set; }


		/// <summary>
		/// Start asynchronously initializing the state of this <see cref="DeviceItem"/> object.
		/// </summary>
		protected abstract void StartLoading(ISynchronizeInvoke DataSynchronizingObject);
    
		/// <summary>
    /// Wait for loading of this <see cref="DeviceItem"/> object using the specified signal.
		/// </summary>
		protected abstract void WaitForSignal(ISynchronizeInvoke DataSynchronizingObject, ManualResetEventSlim signal);

	  /// <summary>
		/// Get an enumerator for the underlying collection.
		/// </summary>
		public abstract IEnumerator GetEnumerator();

		/// <summary>
		/// Returns the position of this object in the collection.
		/// </summary>
		public abstract int IndexOf(object item);

		/// <summary>
		/// Returns a value indicating whether this collection contains a specific object in it's items.
		/// </summary>
		public abstract bool Contains(object item);

		#endregion

		/// <summary>
		/// Runs the background loading of a <see cref="DeviceItem"/> and applies its outcome.
		/// </summary>
		private sealed class LoadRunner
		{
			/// <summary>
			/// The collection being loaded.
			/// </summary>
			public DeviceItem Owner;

			/// <summary>
			/// The object used to synchronize access to the user interface.
			/// </summary>
			public ISynchronizeInvoke Synchronizer;

			/// <summary>
			/// Start loading the owner and wait until loading is signalled.
			/// </summary>
			internal void RunLoadWork()
			{
				// This check runs before any work starts, so a signal that is already set ends the
				// run with an OperationCanceledException and StartLoading is never called. The
				// exception carries no token, so the task ends faulted rather than cancelled, and
				// CompleteLoad handles it there.
				Owner.ThrowIfCancelled();
				Owner.StartLoading(Synchronizer);
				// This check repeats the test after StartLoading, because the signal may have been
				// set while loading started. In that case the loader stops before it enters the
				// wait.
				Owner.ThrowIfCancelled();
				// The flag is set before the wait begins, so HandleListChanged already drops added
				// and deleted items while WaitForSignal runs.
				Owner.isWaiting = true;

				try
				{
					// The wait can be cut short by disposing the signal. That case is treated as a
					// normal end of the run, so the task does not fault.
					Owner.WaitForSignal(Synchronizer, Owner.loadedSignal);
				}
				catch(ObjectDisposedException)
				{
					// The signal was disposed while waiting.
				}
				finally
				{
					// The flag is cleared in every case, including a throw, so list changes are
					// forwarded again after the wait.
					Owner.isWaiting = false;
				}
			}

			/// <summary>
			/// Update the load state of the owner once the loading task has finished.
			/// </summary>
			internal void CompleteLoad(Task task)
			{
				// Any faulted run, including a cancellation thrown by ThrowIfCancelled, resets the
				// state to NotLoaded. EnsureLoaded then keeps rejecting edits.
				if(task.IsFaulted)
				{
					var exception = task.Exception?.InnerExceptions.FirstOrDefault();

					if(exception != null)
					{
						// The state is set before RefreshFailed is raised, so handlers already see
						// NotLoaded.
						Owner.LoadState = DirectoryCollectionState.NotLoaded;

						// A cancellation is an expected way to end the run and is not reported.
						// Every other exception reaches RefreshFailed listeners.
						if(!(exception is OperationCanceledException))
							Owner.OnRefreshFailed(new RefreshExceptionEventArgs(exception));

						return;
					}
				}

				Owner.LoadState = DirectoryCollectionState.Loaded;
			}
		}

	}
