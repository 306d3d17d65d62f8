/*
 * Exposes a server's users as a bindable, lockable list of UserItem wrappers for the UI. The
 * constructor copies each User from the server into a BindingList, marks the collection Loaded and
 * only then hooks ListChanged, so the initial fill raises no handler calls. Shell and Host set on
 * the collection are pushed down to every item, and Add, Insert and PropagateContext also give
 * items this collection as Parent. Mutators call EnsureWritable first and then lock SyncRoot,
 * while ToServer turns the items back into Users on a server copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using GarraTix.UI;
using System.Windows.Forms;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol.Structure;

internal class ServerUsersCollection : ServerEntry, IServerWithUsers, IServer, IActivatable, INotifyPropertyChanged
{
	private readonly BindingList<UserItem> usersCollection = new BindingList<UserItem>();

	private readonly ServerWithUsers myserver;

	public ServerWithUsers Server => myserver;

	protected BindingList<UserItem> UserItems => usersCollection;

	public override IZennoDor Shell
	{
		get
		{
			return base.Shell;
		}
		set
		{
			// Skipping an unchanged value avoids walking every item again.
			if (base.Shell == value)
			{
				return;
			}
			base.Shell = value;
			using IEnumerator<UserItem> iEnumerator = usersCollection.GetEnumerator();
			while (iEnumerator.MoveNext())
			{
				iEnumerator.Current.Shell = base.Shell;
			}
		}
	}

	public override Control Host
	{
		get
		{
			return base.Host;
		}
		set
		{
			if (base.Host == value)
			{
				return;
			}
			base.Host = value;
			using IEnumerator<UserItem> iEnumerator = usersCollection.GetEnumerator();
			while (iEnumerator.MoveNext())
			{
				iEnumerator.Current.Host = base.Host;
			}
		}
	}

	public override int Count => usersCollection.Count;

	public override object this[int index]
	{
		get
		{
			return usersCollection[index];
		}
		set
		{
			// The direct cast throws InvalidCastException for a non-UserItem value, whereas Add
			// returns -1 instead.
			EnsureWritable();
			UserItem item = (UserItem)value;
			usersCollection[index] = item;
		}
	}

	public ServerUsersCollection(ServerWithUsers server, IProxyDataLoaderCreator proxyCreator)
		: base(typeof(UserItem), server, proxyCreator)
	{
		// The field holds the base's ProtectedServer, cast to ServerWithUsers, rather than the
		// argument itself.
		myserver = (ServerWithUsers)base.ProtectedServer;
		foreach (User user in server.Users)
		{
			UserItem value = new UserItem(user);
			usersCollection.Add(value);
		}
		LoadState = DirectoryCollectionState.Loaded;
		usersCollection.ListChanged += HandleListChanged;
	}

	public override void NotifyReset(ISynchronizeInvoke synchronizingObject)
	{
		// The synchronizing object is not used, and a Reset event tells bound views to re-read the
		// whole list.
		OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
	}

	public override void OnLoaded()
	{
	}

	protected override void ClearImpl(ISynchronizeInvoke synchronizingObject)
	{
		// When called off the UI thread, the clear is marshalled through ClearItems; Clear passes
		// null, so it always clears on the calling thread.
		if (synchronizingObject != null && synchronizingObject.InvokeRequired)
		{
			synchronizingObject.Invoke(new Action(ClearItems), null);
		}
		else
		{
			usersCollection.Clear();
		}
	}

	protected override void WaitForSignal(ISynchronizeInvoke e, ManualResetEventSlim sync)
	{
	}

	public override IEnumerator GetEnumerator()
	{
		return usersCollection.GetEnumerator();
	}

	public override int IndexOf(object value)
	{
		EnsureLoaded();
		// A value of any other type is reported as absent without taking the lock.
		if (!(value is UserItem))
		{
			return -1;
		}
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			UserItem item = (UserItem)value;
			return usersCollection.IndexOf(item);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	public override int Add(object value)
	{
		EnsureWritable();
		if (!(value is UserItem))
		{
			return -1;
		}
		UserItem iUser = (UserItem)value;
		// Any nonzero flag rejects the item; at present that can only be NameDuplicate.
		if (CanAdd(iUser) != 0)
		{
			return -1;
		}
		iUser.Shell = base.Shell;
		iUser.Parent = this;
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			usersCollection.Add(iUser);
			// Read inside the lock, so it is the new item's index: with 3 items already present,
			// the result is 3.
			return usersCollection.Count - 1;
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	public override void Insert(int index, object value)
	{
		EnsureWritable();
		// Unlike Add, this path runs no duplicate-name check and silently ignores non-UserItem
		// values.
		UserItem iUser = value as UserItem;
		if (iUser == null)
		{
			return;
		}
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			iUser.Shell = base.Shell;
			iUser.Parent = this;
			usersCollection.Insert(index, iUser);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	public override void Remove(object value)
	{
		EnsureWritable();
		if (!(value is UserItem))
		{
			return;
		}
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			UserItem item = (UserItem)value;
			usersCollection.Remove(item);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	public override void RemoveAt(int index)
	{
		EnsureWritable();
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			// An index outside 0..Count-1 throws from the BindingList.
			usersCollection.RemoveAt(index);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	public override void Clear()
	{
		EnsureWritable();
		ClearImpl(null);
	}

	public override bool Contains(object value)
	{
		EnsureLoaded();
		if (!(value is UserItem))
		{
			return false;
		}
		object syncRoot = SyncRoot;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			UserItem item = (UserItem)value;
			return usersCollection.Contains(item);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	/// <summary>
	/// Reapplies Shell and Parent to every item, for example after items were placed without going
	/// through Add or Insert.
	/// </summary>
	public override void PropagateContext()
	{
		using IEnumerator<UserItem> enumerator = usersCollection.GetEnumerator();
		while (enumerator.MoveNext())
		{
			UserItem current = enumerator.Current;
			current.Shell = base.Shell;
			current.Parent = this;
		}
	}

	public override Server ToServer()
	{
		// The base copy's Users are cleared and refilled, so the result mirrors this collection's
		// current items and order.
		ServerWithUsers serverWithUsers = (ServerWithUsers)base.ToServer();
		serverWithUsers.Users.Clear();
		using IEnumerator<UserItem> enumerator = usersCollection.GetEnumerator();
		while (enumerator.MoveNext())
		{
			UserItem current = enumerator.Current;
			serverWithUsers.Users.Add(current.ToUser());
		}
		return serverWithUsers;
	}

	public ReplacingItemError CanReplace(IUser user, IUser newUser)
	{
		ReplacingItemError replacingItemError = ReplacingItemError.NoError;
		using IEnumerator<UserItem> enumerator = usersCollection.GetEnumerator();
		while (enumerator.MoveNext())
		{
			UserItem current = enumerator.Current;
			// The item being replaced is skipped, so keeping its own name gives NoError, while
			// taking another item's name gives NameDuplicate.
			if (!current.Equals(user) && current.Name == newUser.Name)
			{
				replacingItemError |= ReplacingItemError.NameDuplicate;
			}
		}
		return replacingItemError;
	}

	public ReplacingItemError CanAdd(IUser user)
	{
		ReplacingItemError replacingItemError = ReplacingItemError.NoError;
		using IEnumerator<UserItem> enumerator = usersCollection.GetEnumerator();
		while (enumerator.MoveNext())
		{
			// Flags are ORed, so several matches still yield just NameDuplicate.
			if (enumerator.Current.Name == user.Name)
			{
				replacingItemError |= ReplacingItemError.NameDuplicate;
			}
		}
		return replacingItemError;
	}

	private void ClearItems()
	{
		usersCollection.Clear();
	}
}
