/*
 * Holds a list of server entries as one node in an explorer tree. It keeps them in a BindingList
 * and passes the Shell and Host it receives on to each entry. The list is filled synchronously by
 * LoadItems, so it counts as loaded from construction and has no background loading. The public
 * collection methods check writability or load state through the base class and then work on Items
 * under SyncRoot. CompareServers reports name and address clashes as combined flags, and Add uses
 * this check to turn away duplicates.
 */
using ServerProtocol.Structure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using RennoNo.UI.Module.Form.ExplorerItems;

internal class ServerList : DeviceItem
{
    private string name;
    protected BindingList<ServerEntry> Items { get; set; } = new();

    public override GarraTix.UI.IZennoDor Shell
    {
        get => base.Shell;
        set
        {
            // The early return skips walking the children when the same shell is assigned again.
            if (base.Shell == value)
            {
                return;
            }

            base.Shell = value;
            using var enumerator = Items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Reads back the Shell getter, so each child gets whatever base.Shell now returns.
                enumerator.Current!.Shell = Shell;
            }
        }
    }

    public override Control Host
    {
        get => base.Host;
        set
        {
            if (base.Host == value)
            {
                return;
            }

            base.Host = value;
            using var enumerator = Items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current!.Host = Host;
            }
        }
    }

    public override string Name
    {
        get => name;
        set
        {
            // Change notification is raised only for a real change, so setting the same name twice
            // notifies once.
            if (name == value)
            {
                return;
            }

            name = value;
            OnPropertyChanged(ResourceStrings.GetString(50021));
        }
    }

    public override int Count => Items.Count;

    public override object this[int index]
    {
        get => Items[index];
        set
        {
            EnsureWritable();
            // A value that is not a ServerEntry makes this cast throw InvalidCastException.
            Items[index] = (ServerEntry)value;
        }
    }

    public ServerList()
      : base(typeof(ServerEntry))
    {
        LoadState = DirectoryCollectionState.Loaded;
        // Items raise ListChanged for each add, remove, insert and clear, and this handler
        // receives them.
        Items.ListChanged += new ListChangedEventHandler(HandleListChanged);
    }

    public override void NotifyReset(ISynchronizeInvoke sender)
    {
        // The sender is not used; a Reset change is raised with index 0.
        OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
    }

    public override void OnLoaded()
    {
    }

    // the servers come from the settings (LoadItems): nothing is loaded in the background
    protected override void StartLoading(ISynchronizeInvoke syncInvoke)
    {
    }

    protected override void ClearImpl(ISynchronizeInvoke syncInvoke)
    {
        if (syncInvoke != null)
        {
            // Off the invoker's thread, the clear is marshalled and run synchronously through
            // ClearItems; otherwise it runs on the calling thread.
            if (syncInvoke.InvokeRequired)
            {
                syncInvoke.Invoke(new Action(ClearItems), null);
                return;
            }
        }

        Items.Clear();
    }

    protected override void WaitForSignal(ISynchronizeInvoke syncInvoke, ManualResetEventSlim loadingEvent)
    {
    }

    public override IEnumerator GetEnumerator() => Items.GetEnumerator();

    public override int IndexOf(object value)
    {
        EnsureLoaded();

        if (!(value is ServerEntry serverEntry))
            return -1;

        lock (SyncRoot)
            return Items.IndexOf(serverEntry);
    }

    public override int Add(object value)
    {
        EnsureWritable();

        if (!(value is ServerEntry serverEntry))
            return -1;

        // Any clash gives a non-zero flag value; for example, an entry at the same address under
        // another name sets Address and the add returns -1.
        if (CompareServers(serverEntry.Server) != default)
            return -1;

        serverEntry.Shell = Shell;

        lock (SyncRoot)
        {
            Items.Add(serverEntry);
            // The entry was appended, so its index is the new count minus one.
            return Items.Count - 1;
        }
    }

    public override void Insert(int index, object value)
    {
        EnsureWritable();

        if (!(value is ServerEntry serverEntry))
            return;

        lock (SyncRoot)
        {
            serverEntry.Shell = Shell;
            // An index outside 0..Count makes the BindingList throw ArgumentOutOfRangeException.
            Items.Insert(index, serverEntry);
        }
    }

    public override void Remove(object value)
    {
        EnsureWritable();

        // Values of other types are ignored without an error.
        if (!(value is ServerEntry serverEntry))
            return;

        lock (SyncRoot)
            Items.Remove(serverEntry);
    }

    public override void RemoveAt(int index)
    {
        EnsureWritable();

        lock (SyncRoot)
            Items.RemoveAt(index);
    }

    public override void Clear()
    {
        EnsureWritable();
        // A null invoker makes ClearImpl clear Items directly on the calling thread.
        ClearImpl(syncInvoke: null);
    }

    public override bool Contains(object value)
    {
        EnsureLoaded();

        if (!(value is ServerEntry serverEntry))
            return false;

        lock (SyncRoot)
            return Items.Contains(serverEntry);
    }

    public virtual void LoadItems(IEnumerable<ServerEntry> values)
    {
        // LoadState stays Loading while entries are added; if an entry throws partway, it is never
        // set back to Loaded.
        LoadState = DirectoryCollectionState.Loading;
        Items.Clear();
        using var enumerator = values.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var current = enumerator.Current;
            Items.Add(current);
            // Shell is assigned after the add, so ListChanged for that entry fires before the
            // entry has its shell.
            current.Shell = Shell;
            current.Refresh();
        }

        LoadState = DirectoryCollectionState.Loaded;
    }

    public IEnumerable<Server> EnumerateServers()
    {
        foreach (var serverEntry in Items)
        {
            // The sequence is lazy, so ToServer runs only as the caller iterates, and changing
            // Items during that iteration throws.
            yield return serverEntry.ToServer();
        }
    }

    public ReplacingItemError CompareServers(IServer existing, IServer candidate)
    {
        if (existing == null)
        {
            // A null existing server means nothing is being replaced, so every entry is checked.
            return CompareServers(candidate);
        }

        ReplacingItemError error = default;

        foreach (var serverEntry in Items)
        {
            // Skips the entry being replaced so it does not clash with itself; for entries {A@x,
            // B@y}, replacing A@x with B@x skips A and sets only Name from B.
            if (serverEntry.Server.Address.Equals(existing.Address))
            {
                continue;
            }

            if (serverEntry.Name == candidate.Name)
            {
                error |= ReplacingItemError.Name;
            }

            if (serverEntry.Address.Equals(candidate.Address))
            {
                error |= ReplacingItemError.Address;
            }
        }

        return error;
    }

    public ReplacingItemError CompareServers(IServer server)
    {
        // With no entries, or no matches, this returns default, meaning no clash.
        ReplacingItemError error = default;

        foreach (var serverEntry in Items)
        {
            if (serverEntry.Name == server.Name)
            {
                error |= ReplacingItemError.Name;
            }

            if (serverEntry.Address.Equals(server.Address))
            {
                error |= ReplacingItemError.Address;
            }
        }

        return error;
    }

    /// <summary>
    /// Gives ClearImpl a parameterless method it can pass to Invoke.
    /// </summary>
    private void ClearItems() => Items.Clear();
}
