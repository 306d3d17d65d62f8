/*
 * Wraps an IBindingList so that every data member and property forwards straight to it, while its
 * list-change notifications are raised again on a given SynchronizationContext. The constructor
 * subscribes to the wrapped list's ListChanged. Each notification is posted to the context, and
 * when the context runs the callback, this wrapper raises its own ListChanged with itself as
 * sender. Reads and writes are not marshalled: they run on the caller's thread against the wrapped
 * list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

internal class SynchronizedBindingList : IBindingList, ICollection, IEnumerable, IList
{
    private readonly IBindingList _wrapped;
    private readonly SynchronizationContext _context;

    public event ListChangedEventHandler ListChanged;

    public SynchronizedBindingList(IBindingList wrappedList, SynchronizationContext context)
    {
        if (wrappedList == null)
            throw new ArgumentNullException(nameof(wrappedList));
        this._wrapped = wrappedList;
        this._context = context != null ? context : throw new ArgumentNullException(nameof(context));
        // The wrapped list holds this handler, so the wrapped list keeps the wrapper reachable for
        // as long as the wrapped list lives.
        this._wrapped.ListChanged += new ListChangedEventHandler(this.OnListChanged);
    }

    /// <summary>
    /// Post queues the callback and returns without waiting. A handler may therefore see the list
    /// after later edits: if two items are added in a row, both events can arrive after both adds.
    /// </summary>
    private void OnListChanged(object sender, ListChangedEventArgs e) => this._context.Post(new SendOrPostCallback(this.InvokeListChanged), e);

    private void InvokeListChanged(object state)
    {
        // The state is the ListChangedEventArgs posted by the forwarding handler above.
        this.OnListChanged(state as ListChangedEventArgs);
    }

    protected virtual void OnListChanged(ListChangedEventArgs e)
    {
        // Copying the event to a local first means a handler that unsubscribes between the null
        // check and the call cannot cause a null invocation.
        ListChangedEventHandler listeners = this.ListChanged;
        if (listeners == null)
            return;
        // The sender is the wrapper, not the wrapped list, so subscribers see the object they
        // bound to.
        listeners(this, e);
    }

    /// <summary>
    /// From here down, each member calls the wrapped list directly on the current thread, without
    /// posting to the context.
    /// </summary>
    public IEnumerator GetEnumerator() => this._wrapped.GetEnumerator();

    public void CopyTo(Array array, int index) => this._wrapped.CopyTo(array, index);

    public int Count => this._wrapped.Count;

    public object SyncRoot => this._wrapped.SyncRoot;

    public bool IsSynchronized => this._wrapped.IsSynchronized;

    public int Add(object value) => this._wrapped.Add(value);

    public bool Contains(object value) => this._wrapped.Contains(value);

    public void Clear() => this._wrapped.Clear();

    public int IndexOf(object value) => this._wrapped.IndexOf(value);

    public void Insert(int index, object value) => this._wrapped.Insert(index, value);

    public void Remove(object value) => this._wrapped.Remove(value);

    public void RemoveAt(int index) => this._wrapped.RemoveAt(index);

    public object this[int index]
    {
        get => this._wrapped[index];
        set => this._wrapped[index] = value;
    }

    public bool IsReadOnly => this._wrapped.IsReadOnly;

    public bool IsFixedSize => this._wrapped.IsFixedSize;

    public object AddNew() => this._wrapped.AddNew();

    public void AddIndex(PropertyDescriptor prop) => this._wrapped.AddIndex(prop);

    public void ApplySort(PropertyDescriptor prop, ListSortDirection direction) => this._wrapped.ApplySort(prop, direction);

    public int Find(PropertyDescriptor prop, object key) => this._wrapped.Find(prop, key);

    public void RemoveIndex(PropertyDescriptor prop) => this._wrapped.RemoveIndex(prop);

    public void RemoveSort() => this._wrapped.RemoveSort();

    public bool AllowNew => this._wrapped.AllowNew;

    public bool AllowEdit => this._wrapped.AllowEdit;

    public bool AllowRemove => this._wrapped.AllowRemove;

    public bool SupportsChangeNotification => this._wrapped.SupportsChangeNotification;

    public bool SupportsSearching => this._wrapped.SupportsSearching;

    public bool SupportsSorting => this._wrapped.SupportsSorting;

    public bool IsSorted => this._wrapped.IsSorted;

    public PropertyDescriptor SortProperty => this._wrapped.SortProperty;

    public ListSortDirection SortDirection => this._wrapped.SortDirection;
}
