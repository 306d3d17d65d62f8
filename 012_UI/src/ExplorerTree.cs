using GarraTix;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

// The servers' explorer's tree (ExplorerForm), in no file: written from its callers. The root ServerList holds a
// ServerEntry per server of the settings; a server with users (ServerUsersCollection) holds a UserItem per user, a
// version 3 server (DeviceCollection) the devices the server lists; a user lists the devices the server gives it
// (BillingItem); a device lists its record files (BinaryFileItem). Devices and files are read from the server through
// the module's loader creator when their list is shown.

/// <summary>
/// An item of the explorer's tree that is marked when the program's own servers/devices hold it.
/// </summary>
internal interface IExplorerItem
{
	/// <summary>Whether a kit of the server device provider holds this item.</summary>
	bool ExistsLocally { get; set; }

	/// <summary>Whether the explorer marks the row (green).</summary>
	bool IsHighlighted { get; }
}

/// <summary>
/// A list of explorer items held in memory (the users of a server, the devices of a user, the files of a device).
/// </summary>
internal abstract class ItemListBase : DeviceItem
{
	protected readonly BindingList<ExplorerItem2> items = new BindingList<ExplorerItem2>();

	protected ItemListBase(Type itemType) : base(itemType) => items.ListChanged += HandleListChanged;

	public override int Count => items.Count;

	public override object this[int index]
	{
		get => items[index];
		set { EnsureWritable(); items[index] = (ExplorerItem2)value; }
	}

	public override IEnumerator GetEnumerator() => items.GetEnumerator();

	public override int IndexOf(object item) => item is ExplorerItem2 value ? items.IndexOf(value) : -1;

	public override bool Contains(object item) => item is ExplorerItem2 value && items.Contains(value);

	public override void RemoveAt(int index)
	{
		base.RemoveAt(index);
		lock (SyncRoot)
			items.RemoveAt(index);
	}

	public override void Clear()
	{
		base.Clear();
		ClearImpl(null);
	}

	protected override void ClearImpl(ISynchronizeInvoke synchronizer)
	{
		if (synchronizer != null && synchronizer.InvokeRequired)
			synchronizer.Invoke(new Action(items.Clear), null);
		else
			items.Clear();
	}

	protected override void StartLoading(ISynchronizeInvoke synchronizer)
	{
	}

	/// <summary>
	/// Add items the loader read, on the synchronizing object's thread.
	/// </summary>
	protected void AddLoaded(ISynchronizeInvoke synchronizer, ExplorerItem2[] loaded)
	{
		Action add = () =>
		{
			lock (SyncRoot)
				foreach (var item in loaded)
					items.Add(item);
		};
		if (synchronizer != null && synchronizer.InvokeRequired)
			synchronizer.Invoke(add, null);
		else
			add();
	}

	/// <summary>
	/// Read the devices a server gives the credentials (none: a version 3 server's own) into this list, each a
	/// <see cref="BillingItem"/>; the signal stops the reading.
	/// </summary>
	protected void LoadDevices(ServerEntry server, IUserCredentials credentials, ISynchronizeInvoke synchronizer, ManualResetEventSlim signal)
	{
		IDataLoader loader = server.ProxyCreator.Create(server.Server, credentials, ProxyTarget.Files);
		foreach (Device[] devices in loader.GetDevices(signal))
		{
			ThrowIfCancelled();
			AddLoaded(synchronizer, Array.ConvertAll(devices, d => (ExplorerItem2)new BillingItem(d, server, credentials)));
		}
	}
}

/// <summary>
/// A server of the explorer: its settings (a copy, written back by <see cref="ToServer"/>) and its children.
/// </summary>
internal abstract class ServerEntry : ItemListBase, IExplorerItem, IServer
{
	private bool existsLocally;

	protected ServerEntry(Type itemType, Server server, IProxyDataLoaderCreator proxyCreator) : base(itemType)
	{
		ProtectedServer = (Server)server.Clone();
		ProxyCreator = proxyCreator;
	}

	/// <summary>The copy of the server's settings this entry edits.</summary>
	protected Server ProtectedServer { get; }

	public Server Server => ProtectedServer;

	/// <summary>Makes the loaders that read the server's devices and files.</summary>
	public IProxyDataLoaderCreator ProxyCreator { get; }

	public override string Name
	{
		get => ProtectedServer.Name;
		set { if (ProtectedServer.Name == value) return; ProtectedServer.Name = value; OnPropertyChanged(nameof(Name)); }
	}

	public IServerAddress Address
	{
		get => ProtectedServer.Address;
		set { ProtectedServer.Address = value; OnPropertyChanged(nameof(Address)); }
	}

	public bool IsActive
	{
		get => ProtectedServer.IsActive;
		set { if (ProtectedServer.IsActive == value) return; ProtectedServer.IsActive = value; OnPropertyChanged(nameof(IsActive)); }
	}

	public ServerType Type => ProtectedServer.Type;

	public AuthenticationType SupportedAuthenticationTypes => ProtectedServer.SupportedAuthenticationTypes;

	public bool SupportRoles => ProtectedServer.SupportRoles;

	public ServerErrorCode LastErrorCode
	{
		get => ProtectedServer.LastErrorCode;
		set => ProtectedServer.LastErrorCode = value;
	}

	public bool ExistsLocally
	{
		get => existsLocally;
		set { if (existsLocally == value) return; existsLocally = value; OnPropertyChanged(nameof(ExistsLocally)); }
	}

	public bool IsHighlighted => ExistsLocally;

	public IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders)
		=> ProtectedServer.CreateDataLoader(proxyClient, userCredentials, passwordProviders);

	public IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders)
		=> ProtectedServer.CreateDataLoader(proxyClient, userCredentials, timeout, passwordProviders);

	public bool OnlyActiveEquals(IServer server) => ProtectedServer.OnlyActiveEquals(server);

	/// <summary>Hand the shell and the entry itself on to the children.</summary>
	public virtual void PropagateContext()
	{
	}

	/// <summary>A server's children come with it (its users) or are read when shown: it hands its context on.</summary>
	public override void Refresh() => PropagateContext();

	/// <summary>The server's settings as edited.</summary>
	public virtual Server ToServer() => (Server)ProtectedServer.Clone();

	public override string ToString() => Name;
}

/// <summary>
/// A version 3 server: its children are the devices the server lists.
/// </summary>
internal class DeviceCollection : ServerEntry
{
	public DeviceCollection(ServerV3 server, IProxyDataLoaderCreator proxyCreator) : base(typeof(BillingItem), server, proxyCreator)
	{
	}

	protected override void WaitForSignal(ISynchronizeInvoke synchronizer, ManualResetEventSlim signal) => LoadDevices(this, null, synchronizer, signal);
}

/// <summary>
/// A user of a server with users: its children are the devices the server gives the user.
/// </summary>
internal class UserItem : ItemListBase, IExplorerItem, IUser
{
	private IUserCredentials userCredentials;
	private bool isActive;
	private bool existsLocally;

	public UserItem(User user) : base(typeof(BillingItem))
	{
		userCredentials = user.UserCredentials;
		isActive = user.IsActive;
	}

	/// <summary>The server entry that holds this user.</summary>
	public ServerEntry Parent { get; set; }

	public Server Server => Parent?.Server;

	public override string Name
	{
		get => UserCredentials?.DisplayName;
		set { }
	}

	public IUserCredentials UserCredentials
	{
		get => userCredentials;
		set { if (ReferenceEquals(userCredentials, value)) return; userCredentials = value; OnPropertyChanged(nameof(UserCredentials)); OnPropertyChanged(nameof(Name)); }
	}

	public bool IsActive
	{
		get => isActive;
		set { if (isActive == value) return; isActive = value; OnPropertyChanged(nameof(IsActive)); }
	}

	public bool ExistsLocally
	{
		get => existsLocally;
		set { if (existsLocally == value) return; existsLocally = value; OnPropertyChanged(nameof(ExistsLocally)); }
	}

	public bool IsHighlighted => ExistsLocally;

	/// <summary>The user as the server's settings hold it.</summary>
	public User ToUser() => new User { UserCredentials = UserCredentials, IsActive = IsActive };

	protected override void WaitForSignal(ISynchronizeInvoke synchronizer, ManualResetEventSlim signal) => LoadDevices(Parent, UserCredentials, synchronizer, signal);

	public override string ToString() => Name;
}

/// <summary>
/// A device a server lists (with its billing state); its children are the device's record files on the server.
/// </summary>
internal class BillingItem : ItemListBase
{
	private readonly Device device;
	private readonly ServerEntry server;
	private readonly IUserCredentials credentials;
	private string name;

	public BillingItem(Device device, ServerEntry server, IUserCredentials credentials) : base(typeof(BinaryFileItem))
	{
		this.device = device;
		this.server = server;
		this.credentials = credentials;
		name = device.SerialNumber.ToString();
	}

	/// <summary>The device as the server gives it.</summary>
	public Device Device => device;

	public int SerialNumber => device.SerialNumber;

	public string Password => device.Password;

	public BillingState BillingState => device.BillingState;

	public override string Name
	{
		get => name;
		set { if (name == value) return; name = value; OnPropertyChanged(nameof(Name)); }
	}

	public override string UniqueName => SerialNumber.ToString();

	/// <summary>The registration number of the scheme's device with this serial number.</summary>
	public string RegNumber { get; set; }

	/// <summary>The group of the scheme's device with this serial number.</summary>
	public string GroupName { get; set; }

	protected override void WaitForSignal(ISynchronizeInvoke synchronizer, ManualResetEventSlim signal)
	{
		IDataLoader loader = server.ProxyCreator.Create(server.Server, credentials, ProxyTarget.Files);
		foreach (BinaryFile[] files in loader.GetFiles(RequestType.HeaderOnly, RequestFileType.Binary, new[] { device }, signal))
		{
			ThrowIfCancelled();
			AddLoaded(synchronizer, Array.ConvertAll(files, f => (ExplorerItem2)new BinaryFileItem(f)));
		}
	}

	public override string ToString() => Name;
}
