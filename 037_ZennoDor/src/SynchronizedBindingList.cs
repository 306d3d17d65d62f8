/*
 * Wraps an IBindingList so that its change notifications reach subscribers through a given
 * SynchronizationContext, while every read, write, sort and search call goes straight to the
 * wrapped list on the caller's thread. The inner list's ListChanged is caught by OnListChanged and
 * posted to the context. It is then raised again from OnListChangedOnUIThread through
 * RaiseListChanged, with this wrapper as sender. Post queues the work and does not wait, so
 * listeners hear of a change only after the call that made it has returned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

internal class SynchronizedBindingList : IBindingList
{
    /// <summary>
    /// Holds the data; every IList and IBindingList member of this class passes straight to it.
    /// </summary>
    private readonly IBindingList innerBindingList;
    private readonly SynchronizationContext synchronizationContext;

    public event ListChangedEventHandler ListChanged;

    public SynchronizedBindingList(IBindingList innerBindingList, SynchronizationContext synchronizationContext)
    {
        this.innerBindingList = innerBindingList ?? throw new ArgumentNullException(nameof(innerBindingList));
        this.synchronizationContext = synchronizationContext ?? throw new ArgumentNullException(nameof(synchronizationContext));

        // Without this subscription, ListChanged on the wrapper would never fire.
        this.innerBindingList.ListChanged += OnListChanged;
    }

    /// <summary>
    /// Runs on whichever thread changed the inner list. It only queues the event args, so it
    /// returns without waiting for any subscriber.
    /// </summary>
    private void OnListChanged(object sender, ListChangedEventArgs e)
    {
        this.synchronizationContext.Post(OnListChangedOnUIThread, e);
    }

    private void OnListChangedOnUIThread(object state)
    {
        // The state is the ListChangedEventArgs handed to Post above, so the cast gives back those
        // same args.
        var innerBindingListChangedEvent = state as ListChangedEventArgs;

        RaiseListChanged(innerBindingListChangedEvent);
    }

    protected virtual void RaiseListChanged(ListChangedEventArgs e)
    {
        // Subscribers see the wrapper as sender, not the inner list.
        this.ListChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Enumeration is not sent through the context: the caller reads the inner list directly on its
    /// own thread.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        return this.innerBindingList.GetEnumerator();
    }

    public void CopyTo(Array array, int index)
    {
        this.innerBindingList.CopyTo(array, index);
    }

    public int Count => this.innerBindingList.Count;

    public object SyncRoot => this.innerBindingList.SyncRoot;

    public bool IsSynchronized => this.innerBindingList.IsSynchronized;

    /// <summary>
    /// Changes run at once on the caller's thread. Any ListChanged the inner list raises for them
    /// arrives later through the context.
    /// </summary>
    public int Add(object value)
    {
        return this.innerBindingList.Add(value);
    }

    public bool Contains(object value)
    {
        return this.innerBindingList.Contains(value);
    }

    public void Clear()
    {
        this.innerBindingList.Clear();
    }

    public int IndexOf(object value)
    {
        return this.innerBindingList.IndexOf(value);
    }

    public void Insert(int index, object value)
    {
        this.innerBindingList.Insert(index, value);
    }

    public void Remove(object value)
    {
        this.innerBindingList.Remove(value);
    }

    public void RemoveAt(int index)
    {
        this.innerBindingList.RemoveAt(index);
    }

    public object this[int index]
    {
        get => this.innerBindingList[index];
        set => this.innerBindingList[index] = value;
    }

    public bool IsReadOnly => this.innerBindingList.IsReadOnly;

    public bool IsFixedSize => this.innerBindingList.IsFixedSize;

    public object AddNew()
    {
        return this.innerBindingList.AddNew();
    }

    public void AddIndex(PropertyDescriptor property)
    {
        this.innerBindingList.AddIndex(property);
    }

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        this.innerBindingList.ApplySort(property, direction);
    }

    public int Find(PropertyDescriptor property, object key)
    {
        return this.innerBindingList.Find(property, key);
    }

    public void RemoveIndex(PropertyDescriptor property)
    {
        this.innerBindingList.RemoveIndex(property);
    }

    public void RemoveSort()
    {
        this.innerBindingList.RemoveSort();
    }

    public bool AllowNew => this.innerBindingList.AllowNew;

    public bool AllowEdit => this.innerBindingList.AllowEdit;

    public bool AllowRemove => this.innerBindingList.AllowRemove;

    public bool SupportsChangeNotification => this.innerBindingList.SupportsChangeNotification;

    public bool SupportsSearching => this.innerBindingList.SupportsSearching;

    public bool SupportsSorting => this.innerBindingList.SupportsSorting;

    public bool IsSorted => this.innerBindingList.IsSorted;

    public PropertyDescriptor SortProperty => this.innerBindingList.SortProperty;

    public ListSortDirection SortDirection => this.innerBindingList.SortDirection;
}
