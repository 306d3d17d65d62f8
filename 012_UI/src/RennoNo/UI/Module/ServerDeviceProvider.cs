/*
 * Keeps the set of authenticated server sessions ("kits") and the devices each one exposes, and
 * feeds them to the shell and to per-server panels. UpdateServerKitsAsync runs MainProc, which
 * lets only one AuthenticateServers pass run at a time. That pass snapshots the active servers,
 * logs each one in, queues credential prompts for users without a password, and queues servers
 * that answer with a reauthentication request for a background retry loop. The kit list doubles as
 * the lock for itself and for the serial-number index, and UpdateSelectedDeviceList rebuilds the
 * device tables from both. Credential answers arrive through RequestProcessed and go to
 * UpdateCredentials, and OnServerListChanged announces any change to the list.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using RennoNo.UI.Module.Form;
using RennoNo.UI.Module.Loading.LoadingTask;
using ZennoDor.Modules.OnlineDeviceProvider;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RennoNo.UI.Module;

public partial class ServerDeviceProvider : IDisposable
{
	/// <summary>
	/// Server address text mapped to the server and the usernames that still await a credentials
	/// answer; an empty string stands for a request made without credentials.
	/// UpdateCredentials(request, response) ignores answers for hosts missing from this map.
	/// </summary>
	private readonly Dictionary<string, Tuple<ServerWithUsers, List<string>>> _serverToUsernameCollectionDictionary = new Dictionary<string, Tuple<ServerWithUsers, List<string>>>();

	/// <summary>
	/// One slot, taken by MainProc with a zero wait, so a second authentication pass that starts
	/// while one is running returns at once instead of queuing.
	/// </summary>
	private readonly SemaphoreSlim _authenticationSyncLocker = new SemaphoreSlim(1, 1);

	/// <summary>
	/// The authenticated kits. The list object is also the lock that the methods take while reading
	/// or changing it and the serial index below.
	/// </summary>
	private readonly List<EditableServerKit> _selectedDeviceDataCollection = new List<EditableServerKit>();

	/// <summary>
	/// Serial number mapped to every kit that lists that device. A list with more than one kit
	/// means the device is reachable through several sessions, which UpdateSelectedDeviceList files
	/// as a duplicate.
	/// </summary>
	private readonly Dictionary<int, List<EditableServerKit>> _integerToSelectedDeviceDataCollectionDictionary = new Dictionary<int, List<EditableServerKit>>();

	/// <summary>
	/// Kit Host string mapped to serial and device item. Items are created once and then refreshed
	/// in place, so flags such as IsObsolete carry over between rebuilds.
	/// </summary>
	private readonly Dictionary<string, Dictionary<int, PDeviceItem>> _serverDevicesDictionary = new Dictionary<string, Dictionary<int, PDeviceItem>>();

	/// <summary>
	/// Stops the reconnect loop: MonitorContinuousAuthentication waits on it for 30000 ms between
	/// passes and exits once it is set.
	/// </summary>
	private readonly ManualResetEventSlim _reconnectWaiter = new ManualResetEventSlim(false);

	/// <summary>
	/// Server and credential pairs whose login failed with a reauthentication answer. The reconnect
	/// loop retries them, always under the lock below.
	/// </summary>
	private readonly List<Tuple<Server, IUserCredentials>> _requestServerReconnect = new List<Tuple<Server, IUserCredentials>>();

	private readonly object _requestServerReconnectSyncLocker = new object();

	private GarraTix.UI.IZennoDor _shellProvider;

	private readonly ICredentialsRequester _credentialsRequester;

	private readonly IFileLoadingTaskProvider _fileLoadingTaskProvider;

	private readonly CredentialsRequester _serverCredentialsRequester;

	private readonly CredentialsRequester _multiServerCredentialsRequester;

	/// <summary>
	/// Created only when a non-null ShellProvider is assigned; while it is null, offline data is
	/// neither saved nor loaded.
	/// </summary>
	private OfflineDataEncryptor _offlineDataEncryptor;

	private IOnlineInfoProgress _onlineInfoProgress;

	/// <summary>
	/// Serial number mapped to the shell tree nodes of that device. It is rebuilt by
	/// UpdateSelectedDeviceList and dropped on Dispose.
	/// </summary>
	private Dictionary<int, DeviceNode[]> _serialToDeviceNodes;

	/// <summary>
	/// Cached wrappers for ServerKits; OnServerListChanged sets it back to null so the next read
	/// rebuilds it.
	/// </summary>
	private ReadOnlyCollection<ServerKit> _serverKits;

	/// <summary>
	/// Both endpoint maps are replaced with new instances on every rebuild, so an access-info
	/// object from GetDevAccessInfo keeps the dictionaries that were current when it was made.
	/// </summary>
	private Dictionary<HostEndPoint, HashSet<int>> _serialNumbersByEndPoints;

	private Dictionary<HostEndPoint, int> _lastErrorsByEndPoints;

	private ServerSettingsProvider _serverSettingsProvider;

	private bool _disposed;

	private readonly IProxyDataLoaderCreator _proxyDataLoaderCreator;

	private string _moduleName;

	private const bool UseCachedData = true;

	private const string AGNETUserRoleName = "AGNETRoleName";

	private const int ReconnectLoginingTimeoutMilliseconds = 2000;

	private const int ReconnectTimeoutMilliseconds = 30000;

	/// <summary>
	/// The running reconnect task, or null; the task's continuation clears it.
	/// </summary>
	private Task _lastReconnectTask;

	[Translatable]
	public string str_LoadingDeviceListError = "При загрузке списка устройств произошла ошибка." + Environment.NewLine + "Обновите его ещё раз.";

	/// <summary>
	/// Format string with the server address at {0}, shown as a popup by
	/// RegisterServerRequestCredentials.
	/// </summary>
	[Translatable]
	public string str_ServerIsNotAvailableReconnecting = "Сервер с адресом {0} не доступен. Попытка переподключения к серверу";

	public event EventHandler ServerListChanged;

	public GarraTix.UI.IZennoDor ShellProvider
	{
		get
		{
			return this._shellProvider;
		}
		set
		{
			// Assigning the same instance again does nothing. A non-null value is passed on to
			// both requesters and gets a new offline encryptor, while null only clears the field.
			if (this._shellProvider == value)
			{
				return;
			}
			this._shellProvider = value;
			if (this._shellProvider != null)
			{
				_serverCredentialsRequester.Shell = ShellProvider;
				_multiServerCredentialsRequester.Shell = ShellProvider;
				_offlineDataEncryptor = new OfflineDataEncryptor(new FileSerializer(ShellProvider));
			}
		}
	}

	public string TranslatedModuleName
	{
		get
		{
			return _moduleName;
		}
		set
		{
			_moduleName = value;
		}
	}

	public ReadOnlyCollection<ServerKit> ServerKits
	{
		get
		{
			// The collection is built once from the current kits and then reused. Each wrapper
			// reads its kit live, but which kits are in the collection stays fixed until
			// OnServerListChanged clears the cache.
			ReadOnlyCollection<ServerKit> serverKits = _serverKits;
			if (serverKits != null)
			{
				return serverKits;
			}
			List<EditableServerKit> selectedDeviceDataCollection = _selectedDeviceDataCollection;
			lock (selectedDeviceDataCollection)
			{
				return (_serverKits = _selectedDeviceDataCollection
					.Select(e => new ServerKit(e))
					.ToList().AsReadOnly());
			}
		}
	}

	public IOnlineInfoProgress OnlineInfoProgress
	{
		get
		{
			return _onlineInfoProgress;
		}
		set
		{
			// Records whether the sink changed before assigning it, so the panels are rebuilt only
			// for a new instance.
			bool num = this._onlineInfoProgress != value;
			this._onlineInfoProgress = value;
			if (num)
			{
				UpdateServerPanels();
			}
		}
	}

	public ServerDeviceProvider()
	{
	}

	public ServerDeviceProvider(ICredentialsRequester credentialsRequester, IFileLoadingTaskProvider fileLoadingTaskProvider, IProxyDataLoaderCreator dataLoaderCreator)
	{
		// dataLoaderCreator is not checked; it goes straight to both requesters and to every kit's
		// data loader.
		if (credentialsRequester == null)
		{
			throw new ArgumentNullException("credentialsRequester");
		}
		if (fileLoadingTaskProvider == null)
		{
			throw new ArgumentNullException("fileLoadingTaskProvider");
		}
		_credentialsRequester = credentialsRequester;
		// Credential answers and file-task starts flow back into this class through these two
		// handlers.
		_credentialsRequester.RequestProcessed += _credentialsRequester_RequestProcessed;
		_fileLoadingTaskProvider = fileLoadingTaskProvider;
		_fileLoadingTaskProvider.NextTaskStarting += fileLoadingTaskProvider_NextTaskStarting;
		_proxyDataLoaderCreator = dataLoaderCreator;
		_serverCredentialsRequester = new CredentialsRequester(dataLoaderCreator);
		_multiServerCredentialsRequester = new MultiServerCredentialsRequester(dataLoaderCreator);
	}

	protected virtual void OnServerListChanged()
	{
		// The cache is cleared before the event fires, so handlers that read ServerKits get the
		// new list; the shell devices are invalidated afterwards.
		_serverKits = null;
		ServerListChanged?.Invoke(this, EventArgs.Empty);
		InvalidateShellDevices();
	}

	private void InvalidateShellDevices()
	{
		ShellProvider.InvokeMethod(ShowCommonShellFilteredDevices);
	}

	public IDeviceAccessInfo GetDevAccessInfo(GarraTix.IZennoDor shellProvider)
	{
		// Hands over the endpoint maps as they stand now; the shellProvider argument is not used.
		return new ServerDeviceAccessInfo(_serialNumbersByEndPoints, _lastErrorsByEndPoints, new SCAuthenticator());
	}

	private void UpdateEndPointDictionaries()
	{
		// Both maps are rebuilt under the kit lock so they describe the same set of kits.
		lock (_selectedDeviceDataCollection)
		{
			UpdateHostToSerialNumbersDictionary();
			UpdateLastErrorDictionary();
		}
	}

	private void UpdateHostToSerialNumbersDictionary()
	{
		// Each kit becomes an endpoint built from its server and username (null for kits without
		// credentials) mapped to its set of serial numbers. Two kits with the same endpoint would
		// make ToDictionary throw.
		_serialNumbersByEndPoints = _selectedDeviceDataCollection.ToDictionary((EditableServerKit e) => ServerExtensions.ToHostEndPoint(e.Server, e.UserCredentials?.Username), (EditableServerKit e) => e.Devices.Select((Device d) => d.SerialNumber).ToHashSet());
	}

	private void UpdateLastErrorDictionary()
	{
		_lastErrorsByEndPoints = _selectedDeviceDataCollection.ToDictionary((EditableServerKit e) => ServerExtensions.ToHostEndPoint(e.Server, e.UserCredentials?.Username), (EditableServerKit e) => (int)e.Server.LastErrorCode);
	}

	public IEnumerable<GroupOrElementInfo> GetDeviceInfos(int serialNumber)
	{
		// Returns an empty array for an unknown serial or before the first rebuild.
		if (_serialToDeviceNodes != null && _serialToDeviceNodes.TryGetValue(serialNumber, out var value))
		{
			return value;
		}
		return new DeviceNode[0];
	}

	public void SetServerSettingsProvider(ServerSettingsProvider serverSettingsProvider)
	{
		_serverSettingsProvider = serverSettingsProvider;
		UpdateServers();
	}

	/// <summary>
	/// Points each kit at the settings entry with the same server type and address, so kits share
	/// the server objects the settings hold. A kit with no match keeps its old server. The read
	/// lock is taken once per kit.
	/// </summary>
	public void UpdateServers()
	{
		lock (_selectedDeviceDataCollection)
		{
			foreach (EditableServerKit selectedDevData in _selectedDeviceDataCollection)
			{
				_serverSettingsProvider.RwLock.EnterReadLock();
				Server server = _serverSettingsProvider.FirstOrDefault((Server e) => e.Type == selectedDevData.Server.Type && e.Address.Equals(selectedDevData.Server.Address));
				_serverSettingsProvider.RwLock.ExitReadLock();
				if (server != null)
				{
					selectedDevData.Server = server;
				}
			}
		}
		// Panels are refreshed after the kit lock is released, since UpdateServerPanels takes that
		// lock itself.
		UpdateServerPanels();
	}

	public Task UpdateServerKitsAsync()
	{
		// Runs on the thread pool; the task ends at once when another authentication pass is
		// already running.
		return Task.Factory.StartNew(MainProc);
	}

	private void AuthenticateServers()
	{
		List<EditableServerKit> list = null;
		// The reconnect loop is stopped and waited for first, so it cannot add kits while the list
		// is rebuilt. After that the retry queue, pending prompts and pending usernames are
		// cleared.
		CancelReconnectWaiting();
		ClearContinuousReconnectList();
		_credentialsRequester.Clear();
		_serverToUsernameCollectionDictionary.Clear();
		list = new List<EditableServerKit>();
		ServerProtocol.Structure.Server[] array;
		_serverSettingsProvider.RwLock.EnterReadLock();
		try
		{
			// Copies the servers under the read lock so the slow logins below run without holding
			// it.
			array = _serverSettingsProvider.ToList().ToArray();
		}
		finally
		{
			_serverSettingsProvider.RwLock.ExitReadLock();
		}
		foreach (ServerProtocol.Structure.Server server in array.Where((Server e) => e.IsActive))
		{
			if (server is ServerWithUsers server2)
			{
				if (server2.Users.Any())
				{
					foreach (User item in server2.Users.Where((User e) => e.IsActive))
					{
						// A basic credential with an empty password is not tried; a credentials
						// prompt is queued for that user instead.
						if (item.UserCredentials is BasicUserCredentials basicUserCredentials2 && string.IsNullOrEmpty(basicUserCredentials2.Password))
						{
							RegisterServerCredentials(server2, item.UserCredentials, ServerErrorCode.NoError);
							continue;
						}
						// A null kit with the reauthentication flag set goes to the retry queue;
						// any other failure is dropped for this pass.
						EditableServerKit authenticateServerUser = AuthenticateServerUser(server2, item.UserCredentials, out var isReauthenticationReceived, 30000);
						if (authenticateServerUser != null)
						{
							list.Add(authenticateServerUser);
						}
						else if (isReauthenticationReceived)
						{
							RegisterServerRequestCredentials(server, item.UserCredentials);
						}
					}
					continue;
				}
				// A server with users but an empty user list gets one prompt with no credentials.
				// A server whose users are all inactive gets nothing.
				RegisterServerCredentials(server2, null, ServerErrorCode.NoError);
				continue;
			}
			// Servers that are not ServerWithUsers are logged in without credentials.
			EditableServerKit authenticateServer = AuthenticateServerUser(server, null, out var isReauthenticationReceived2, 30000);
			if (authenticateServer != null)
			{
				list.Add(authenticateServer);
			}
			else if (isReauthenticationReceived2)
			{
				RegisterServerRequestCredentials(server, null);
			}
		}
		lock (_selectedDeviceDataCollection)
		{
			foreach (EditableServerKit selectedDevData in _selectedDeviceDataCollection)
			{
				// Old kits are removed from the shell's server log before the list and index are
				// replaced wholesale.
				RemoveUpdating(selectedDevData);
			}
			_selectedDeviceDataCollection.Clear();
			_integerToSelectedDeviceDataCollectionDictionary.Clear();
			_selectedDeviceDataCollection.AddRange(list);
			foreach (EditableServerKit selectedDevData2 in _selectedDeviceDataCollection)
			{
				RegisterKitDevices(selectedDevData2);
			}
		}
		// Order: rebuild the device tables, announce the change, register the new kits with the
		// shell, and then start the retry loop if anything was queued.
		UpdateSelectedDeviceList();
		OnServerListChanged();
		foreach (EditableServerKit item2 in list)
		{
			AddUpdating(item2);
		}
		StartReconnectTask();
	}

	public void UpdateSelectedDeviceList()
	{
		lock (_selectedDeviceDataCollection)
		{
			// Groups the shell's device nodes by serial; a serial that sits on several nodes keeps
			// all of them.
			_serialToDeviceNodes = (from e in GetDeviceAccessibleByUser()
									group e by e.SerialNumber).ToDictionary((IGrouping<int, DeviceNode> g) => g.Key, (IGrouping<int, DeviceNode> g) => g.ToArray());
			// Each kit's unique and duplicate lists are emptied before they are refilled from the
			// index.
			foreach (EditableServerKit selectedDevData in _selectedDeviceDataCollection)
			{
				selectedDevData.UniqueDevices.Clear();
				selectedDevData.DuplicateDevices.Clear();
			}
			// Only the first node of each serial is used. Serials that are in the shell but on no
			// kit are skipped, and serials that are on kits but not in the shell never reach the
			// unique or duplicate lists.
			foreach (DeviceNode item in _serialToDeviceNodes.Values.Select((DeviceNode[] e) => e.First()))
			{
				if (_integerToSelectedDeviceDataCollectionDictionary.TryGetValue(item.SerialNumber, out var value))
				{
					if (!value.Any())
					{
						continue;
					}
					foreach (EditableServerKit item2 in value)
					{
						(value.Count == 1 ? item2.UniqueDevices : item2.DuplicateDevices).Add(item2.Devices.First((Device e) => e.SerialNumber == item.SerialNumber));
						// Device items are kept per kit Host. A new serial gets an item built from
						// the node, and a known one has its registration number, name and group
						// refreshed.
						if (!_serverDevicesDictionary.TryGetValue(item2.Host, out var value2))
						{
							value2 = new Dictionary<int, PDeviceItem>();
							_serverDevicesDictionary.Add(item2.Host, value2);
						}
						if (!value2.TryGetValue(item.SerialNumber, out var value3))
						{
							value3 = CreatePDeviceItem(item);
							value2.Add(item.SerialNumber, value3);
						}
						else
						{
							value3.RegNumber = item.RegistrationNumber;
							value3.Name = item.Name;
							value3.GroupName = item.Parent?.Name ?? string.Empty;
						}
						// The billing state always comes from the kit's own device, so the same
						// serial can show different states under different hosts.
						value3.BillingState = item2.GetDevice(item.SerialNumber).BillingState;
					}
				}
			}
		}
		// Runs after the lock is released; both calls take the kit lock again.
		UpdateEndPointDictionaries();
		UpdateServerPanels();
	}

	public void UpdateAccessibleDeviceList(CancellationToken cancellationToken = default(CancellationToken))
	{
		cancellationToken.ThrowIfCancellationRequested();
		List<EditableServerKit> list;
		lock (_selectedDeviceDataCollection)
		{
			// Works on clones, so the network refresh runs without holding the kit lock. Each
			// clone shares the server, credentials and rights but has its own device lookup.
			list = _selectedDeviceDataCollection.Select((EditableServerKit e) => e.Clone()).Cast<EditableServerKit>().ToList();
		}
		bool flag = false;
		foreach (EditableServerKit item in list)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (item.Refresh())
			{
				flag = true;
				// Every clone that changed is written to its offline file, whether or not the kit
				// still exists when the results are copied back.
				SaveOfflineData(item);
			}
		}
		cancellationToken.ThrowIfCancellationRequested();
		if (!flag)
		{
			return;
		}
		bool flag2 = false;
		List<EditableServerKit> selectedDeviceDataCollection = _selectedDeviceDataCollection;
		lock (selectedDeviceDataCollection)
		{
			cancellationToken.ThrowIfCancellationRequested();
			// Results are copied back into the live kit with the same Host; a kit removed in the
			// meantime is skipped. No cancellation check runs inside this loop, so either none or
			// all of the matching kits are updated.
			foreach (EditableServerKit item2 in list)
			{
				EditableServerKit selectedDevData = _selectedDeviceDataCollection.FirstOrDefault((EditableServerKit e) => e.Host == item2.Host);
				if (selectedDevData != null)
				{
					selectedDevData.Role = item2.Role;
					selectedDevData.UserRights = item2.UserRights;
					selectedDevData.SetDevices(item2.Devices);
					flag2 = true;
				}
			}
			if (flag2)
			{
				// The index is cleared before all kits are registered again, since registering a
				// kit twice would make its devices look duplicated.
				_integerToSelectedDeviceDataCollectionDictionary.Clear();
				foreach (EditableServerKit selectedDevData2 in _selectedDeviceDataCollection)
				{
					RegisterKitDevices(selectedDevData2);
				}
			}
		}
		if (flag2)
		{
			UpdateSelectedDeviceList();
			InvalidateShellDevices();
		}
	}

	public void UpdateServerPanels()
	{
		IOnlineInfoProgress onlineInfoProgress = OnlineInfoProgress;
		// Without a progress sink there are no panels to update.
		if (onlineInfoProgress == null)
		{
			return;
		}
		// Existing panels are keyed by host; every key still left at the end belongs to a host
		// that has no kit.
		Dictionary<string, OnlineDeviceProviderServer> dictionary = OnlineInfoProgress.CurrentServers.ToDictionary((OnlineDeviceProviderServer e) => e.Host);
		string[] array;
		lock (_selectedDeviceDataCollection)
		{
			array = _selectedDeviceDataCollection.Select((EditableServerKit e) => e.Host).ToArray();
		}
		string[] array2 = array;
		foreach (string text in array2)
		{
			if (!dictionary.TryGetValue(text, out var value))
			{
				// Creates panels for hosts that lack one; a null result leaves that host without a
				// panel.
				value = OnlineInfoProgress.CreateOrGetServerPanel(text);
				if (value != null)
				{
					dictionary.Add(text, value);
				}
			}
		}
		lock (_selectedDeviceDataCollection)
		{
			foreach (EditableServerKit selectedDevData in _selectedDeviceDataCollection)
			{
				string host = selectedDevData.Host;
				bool hasDeviceItems = _serverDevicesDictionary.TryGetValue(host, out var value2);
				if (dictionary.TryGetValue(host, out var onlineDeviceProviderServer))
				{
					string item = ServerExtensions.ToHostEndPoint(selectedDevData.Server, selectedDevData.UserCredentials?.Username).ToString();
					// Every unique or duplicate serial was given a device item under this host in
					// UpdateSelectedDeviceList, so the indexer finds it. A host with no items gets
					// an empty list.
					IEnumerable<PDeviceItem> devices = hasDeviceItems ? selectedDevData.UniqueDevices.Union(selectedDevData.DuplicateDevices).Select((Device e) => value2[e.SerialNumber]) : new PDeviceItem[0];
					string role = selectedDevData.Role;
					Version serverVersion = selectedDevData.ServerVersion;
					string[] array3 = selectedDevData.UserRights.Select((InheritedUserRight e) => e.RightType.ToString()).ToArray();
					onlineDeviceProviderServer.Initialize(item, devices, role, serverVersion, string.Join(", ", array3));
				}
				// Example: panels {A, B} and kits {A, C} create C, initialise A and C, and leave B
				// to be removed below.
				dictionary.Remove(host);
			}
		}
		foreach (KeyValuePair<string, OnlineDeviceProviderServer> item2 in dictionary)
		{
			OnlineInfoProgress.RemoveServer(item2.Key);
		}
	}

	public List<int> GetAvailableDevices(IEnumerable<int> serialNumbers)
	{
		// Keeps only the serials that appear on some kit, in input order.
		return serialNumbers.Where(ContainsSerialNumber).ToList();
	}

	public Dictionary<IDataLoader, int[]> GetServerDevicesDictionary()
	{
		List<EditableServerKit> selectedDeviceDataCollection = _selectedDeviceDataCollection;
		lock (selectedDeviceDataCollection)
		{
			// One entry per kit with a new data loader and all of the kit's serials.
			return _selectedDeviceDataCollection.ToDictionary((EditableServerKit e) => e.GetDataLoader(), (EditableServerKit e) => e.Devices.Select((Device d) => d.SerialNumber).ToArray());
		}
	}

	public Dictionary<IDataLoader, int[]> GetServerDevicesDictionary(IEnumerable<int> devSerialNumbers)
	{
		// Waits at most one second for the kit lock and returns an empty map on timeout instead of
		// blocking the caller.
		if (!Monitor.TryEnter(_selectedDeviceDataCollection, TimeSpan.FromSeconds(1.0)))
		{
			return new Dictionary<IDataLoader, int[]>(0);
		}
		try
		{
			// Example: kit A with {1, 2}, kit B with {3} and a request for {2, 3, 4} give A→[2]
			// and B→[3]; kits with no shared serial are left out.
			return _selectedDeviceDataCollection
				.Select((EditableServerKit e) => new Tuple<IDataLoader, int[]>(e.GetDataLoader(), e.Devices.Select((Device d) => d.SerialNumber).Intersect(devSerialNumbers).ToArray()))
				.Where((Tuple<IDataLoader, int[]> e) => e.Item2.Length != 0)
				.ToDictionary((Tuple<IDataLoader, int[]> e) => e.Item1, (Tuple<IDataLoader, int[]> e) => e.Item2);
		}
		finally
		{
			Monitor.Exit(_selectedDeviceDataCollection);
		}
	}

	public void Login()
	{
		_serverSettingsProvider.RwLock.EnterReadLock();
		// Queues one multi-server prompt covering every active server with users; the answer
		// reaches UpdateCredentials(response).
		RequestMultiServerCredentials(_serverSettingsProvider.Where((Server e) => e.IsActive).OfType<ServerWithUsers>().ToList());
		_serverSettingsProvider.RwLock.ExitReadLock();
	}

	public void ChangeUser(IServerKit serverKit)
	{
		if (!(serverKit.Server is ServerWithUsers server))
		{
			return;
		}
		// Queues a prompt prefilled with the kit's current credentials; the answer makes
		// UpdateCredentials log that kit out before logging the new user in.
		RegisterServerCredentials(server, serverKit.UserCredentials, ServerErrorCode.NoError);
	}

	public void Logout(IServerKit serverKit)
	{
		List<EditableServerKit> selectedDeviceDataCollection = _selectedDeviceDataCollection;
		lock (selectedDeviceDataCollection)
		{
			for (int i = 0; i < _selectedDeviceDataCollection.Count; i++)
			{
				// Kits are matched by Host, that is address plus username, and only the first
				// match is removed.
				if (!(_selectedDeviceDataCollection[i].Host == serverKit.Host))
				{
					continue;
				}
				_selectedDeviceDataCollection.RemoveAt(i);
				ServerWithUsers serverWithUsers = serverKit.Server as ServerWithUsers;
				User user = serverWithUsers?.Users.FirstOrDefault((User e) => e.Name == serverKit.UserCredentials.DisplayName);
				if (user != null)
				{
					// The matching stored user is deactivated, and settings are saved only if it
					// was active before.
					bool isActive = user.IsActive;
					user.IsActive = false;
					if (isActive)
					{
						SaveServerSettings();
					}
				}
				RemoveUpdating(serverKit);
				break;
			}
		}
		UpdateSelectedDeviceList();
		OnServerListChanged();
	}

	public void UpdateCredentials(CredentialsRequest credentialsRequest, CredentialsRequest credentialsResponse)
	{
		// Answers for hosts with no pending request are ignored.
		if (!_serverToUsernameCollectionDictionary.TryGetValue(credentialsRequest.Host, out var value))
		{
			return;
		}
		EditableServerKit serverKit;
		lock (_selectedDeviceDataCollection)
		{
			serverKit = _selectedDeviceDataCollection.FirstOrDefault((EditableServerKit e) => e.Server.Address.ToString() == credentialsRequest.Host && e.UserCredentials.DisplayName == credentialsRequest.UserCredentials.DisplayName);
		}
		// A kit already open for the requested user is logged out first, so the new login can
		// replace it.
		if (credentialsResponse != null && serverKit != null)
		{
			Logout(serverKit);
		}
		lock (_selectedDeviceDataCollection)
		{
			// A null answer counts as cancelled. If a kit already exists for the answered user,
			// nothing is logged in. In both cases only the pending username is dropped.
			if (credentialsResponse == null || _selectedDeviceDataCollection.Any((EditableServerKit e) => e.Server.Address.ToString() == credentialsRequest.Host && e.UserCredentials.DisplayName == credentialsResponse.UserCredentials.DisplayName))
			{
				RemovePendingUsername(credentialsRequest.Host, credentialsRequest.UserCredentials?.Username ?? string.Empty);
				return;
			}
		}
		ServerWithUsers server = value.Item1;
		bool saveServerSettings = false;
		// On failure without the reauthentication flag nothing is queued and the pending username
		// stays registered.
		EditableServerKit serverKit2 = AuthenticateServerUser(server, credentialsResponse.UserCredentials, out var isReauthenticationReceived, 30000);
		if (serverKit2 != null)
		{
			RemovePendingUsername(credentialsRequest.Host, credentialsRequest.UserCredentials?.Username ?? string.Empty);
			lock (_selectedDeviceDataCollection)
			{
				_selectedDeviceDataCollection.Add(serverKit2);
				RegisterKitDevices(serverKit2);
				AddUpdating(serverKit2);
			}
			User item2 = new User
			{
				IsActive = true,
				UserCredentials = credentialsResponse.UserCredentials
			};
			// CanAdd refuses a user that is already stored. That user is then found by display
			// name, reactivated, and given the new credentials when they differ ignoring an
			// unsaved password. Settings are saved only if one of these steps changed something.
			if (server.CanAdd(item2) == ReplacingItemError.NoError)
			{
				server.Users.Add(item2);
				saveServerSettings = true;
			}
			else
			{
				User user = server.Users.First((User e) => e.Name == credentialsResponse.UserCredentials.DisplayName);
				saveServerSettings = !user.IsActive;
				user.IsActive = true;
				if (!user.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials))
				{
					user.UserCredentials = credentialsResponse.UserCredentials;
					saveServerSettings = true;
				}
			}
			UpdateSelectedDeviceList();
			OnServerListChanged();
		}
		else if (isReauthenticationReceived)
		{
			// Only queued here; the retry loop is started by StartReconnectTask.
			RegisterServerRequestCredentials(server, credentialsResponse.UserCredentials);
		}
		// When the answer switched to another username, the stored user for the old display name
		// is deactivated.
		if (credentialsRequest.UserCredentials != null && credentialsRequest.UserCredentials.Username != credentialsResponse.UserCredentials.Username)
		{
			User user2 = server.Users.FirstOrDefault((User e) => e.Name == credentialsRequest.UserCredentials.DisplayName);
			if (user2 != null)
			{
				user2.IsActive = false;
				saveServerSettings = true;
			}
		}
		if (saveServerSettings)
		{
			SaveServerSettings();
		}
	}

	public void UpdateCredentials(CredentialsRequest credentialsResponse)
	{
		if (credentialsResponse == null)
		{
			return;
		}
		lock (_selectedDeviceDataCollection)
		{
			// Multi-server answers carry their own server, and there is no pending-username
			// bookkeeping. An already open kit for the same host and display name ends the call.
			if (_selectedDeviceDataCollection.Any((EditableServerKit e) => e.Server.Address.ToString() == credentialsResponse.Host && e.UserCredentials.DisplayName == credentialsResponse.UserCredentials.DisplayName))
			{
				return;
			}
		}
		ServerWithUsers server = credentialsResponse.Server;
		bool saveServerSettings = false;
		EditableServerKit serverKit = AuthenticateServerUser(server, credentialsResponse.UserCredentials, out var isReauthenticationReceived, 30000);
		if (serverKit != null)
		{
			lock (_selectedDeviceDataCollection)
			{
				_selectedDeviceDataCollection.Add(serverKit);
				RegisterKitDevices(serverKit);
				AddUpdating(serverKit);
			}
			User user = new User
			{
				IsActive = true,
				UserCredentials = credentialsResponse.UserCredentials
			};
			if (server.CanAdd(user) == ReplacingItemError.NoError)
			{
				server.Users.Add(user);
				saveServerSettings = true;
			}
			else
			{
				User user2 = server.Users.First((User e) => e.Name == credentialsResponse.UserCredentials.DisplayName);
				saveServerSettings = !user2.IsActive;
				user2.IsActive = true;
				if (!user2.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials))
				{
					user2.UserCredentials = credentialsResponse.UserCredentials;
					saveServerSettings = true;
				}
			}
			UpdateSelectedDeviceList();
			OnServerListChanged();
		}
		else if (isReauthenticationReceived)
		{
			RegisterServerRequestCredentials(server, credentialsResponse.UserCredentials);
		}
		if (saveServerSettings)
		{
			SaveServerSettings();
		}
	}

	private void RemovePendingUsername(string host, string username)
	{
		if (!_serverToUsernameCollectionDictionary.TryGetValue(host, out var value))
		{
			return;
		}
		// Removes one occurrence, so a username registered twice needs two answers. The host is
		// dropped once its list is empty, and later answers for it are then ignored.
		value.Item2.Remove(username);
		if (!value.Item2.Any())
		{
			_serverToUsernameCollectionDictionary.Remove(host);
		}
	}

	private void _credentialsRequester_RequestProcessed(object sender, RequestProcessedEventArgs e)
	{
		// Single-server requests go to the two-argument overload and all others to the
		// one-argument form. A null response reaches the first as a cancel and makes the second
		// return at once.
		if (e.Request is CredentialsRequest request)
		{
			UpdateCredentials(request, (CredentialsRequest)e.Response);
		}
		else
		{
			UpdateCredentials((CredentialsRequest)e.Response);
		}
	}

	private void fileLoadingTaskProvider_NextTaskStarting(object sender, EventArgs e)
	{
		// Marks every known device item, under every host, as obsolete when the next file loading
		// task starts.
		foreach (PDeviceItem item in _serverDevicesDictionary.Values.SelectMany((Dictionary<int, PDeviceItem> d) => d.Values))
		{
			item.IsObsolete = true;
		}
	}

	private static string GetRoleByUserName(IUserManager userManager, string userName, ManualResetEventSlim dataLoadingCompletedEvent)
	{
		ObjectAttribute[] attributes = userManager.GetAttributesValues(new MivotixObject(userName, ObjectType.User), new string[] { ResourceStrings.GetString(38423) }, dataLoadingCompletedEvent);
		// Blank values are dropped. A value whose Parent is null is preferred, otherwise the first
		// remaining one is used, and null comes back when none is left.
		List<ObjectAttribute> filledAttributes = attributes.Where((ObjectAttribute e) => !string.IsNullOrWhiteSpace(e.Value)).ToList();
		return filledAttributes.FirstOrDefault((ObjectAttribute e) => e.Parent == null)?.Value ?? filledAttributes.FirstOrDefault()?.Value;
	}

	private static List<Device> GetDistinctDevices(IDataLoader dataLoader, ManualResetEventSlim dataLoadingCompletedEvent)
	{
		List<Device> devices = dataLoader.GetDevices(dataLoadingCompletedEvent).SelectMany((Device[] e) => e).ToList();
		Dictionary<int, Device> devicesBySerial = new Dictionary<int, Device>();
		// Keeps the first device seen for each serial, but a later Active one replaces it.
		// Example: serial 5 arriving as [non-active X, Active Y, non-active Z] keeps Y.
		foreach (Device device in devices)
		{
			if (!devicesBySerial.ContainsKey(device.SerialNumber))
			{
				devicesBySerial.Add(device.SerialNumber, device);
			}
			else if (device.BillingState == BillingState.Active)
			{
				devicesBySerial[device.SerialNumber] = device;
			}
		}
		return devicesBySerial.Values.ToList();
	}

	private void RegisterKitDevices(EditableServerKit serverKit)
	{
		// Adds the kit once for each of its devices; callers clear the index before registering
		// all kits again, because a repeat would count the kit twice.
		foreach (Device device in serverKit.Devices)
		{
			if (!_integerToSelectedDeviceDataCollectionDictionary.ContainsKey(device.SerialNumber))
			{
				_integerToSelectedDeviceDataCollectionDictionary.Add(device.SerialNumber, new List<EditableServerKit>());
			}
			_integerToSelectedDeviceDataCollectionDictionary[device.SerialNumber].Add(serverKit);
		}
	}

	private IEnumerable<DeviceNode> GetDeviceAccessibleByUser()
	{
		GroupOrElementInfo[] nodes = ShellProvider?.GetElementNodes(ElementType.Device, default(Guid), true);
		// Only element nodes are used, and nodes the shell has no serial for are dropped; with no
		// shell or no nodes the result is empty.
		return nodes?.Where((GroupOrElementInfo e) => e.Type == GroupNodeType.Element).Select(CreateDeviceNode).Where((DeviceNode e) => e != null) ?? new DeviceNode[0];
	}

	private void SaveServerSettings()
	{
		// Does nothing while no settings provider is set.
		_serverSettingsProvider?.SavePwd();
	}

	private void RegisterServerCredentials(ServerWithUsers server, IUserCredentials userCredentials, ServerErrorCode errorCode)
	{
		string host = server.Address.ToString();
		if (!_serverToUsernameCollectionDictionary.ContainsKey(host))
		{
			_serverToUsernameCollectionDictionary.Add(host, new Tuple<ServerWithUsers, List<string>>(server, new List<string>()));
		}
		// Kits without credentials register the empty string as their username.
		_serverToUsernameCollectionDictionary[host].Item2.Add(userCredentials?.Username ?? string.Empty);
		CredentialsRequest request = new CredentialsRequest(server, userCredentials, errorCode);
		_credentialsRequester.Add(_serverCredentialsRequester, request);
	}

	private void RequestMultiServerCredentials(IEnumerable<ServerWithUsers> servers)
	{
		MultiServerCredentialsRequest request = new MultiServerCredentialsRequest(servers);
		_credentialsRequester.Add(_multiServerCredentialsRequester, request);
	}

	private static PDeviceItem CreatePDeviceItem(DeviceNode deviceNode)
	{
		return new PDeviceItem(deviceNode.SerialNumber, deviceNode.RegistrationNumber, deviceNode.GUID, deviceNode.Name, deviceNode.Parent?.Name ?? string.Empty);
	}

	private void SaveOfflineData(EditableServerKit serverKit)
	{
		if (_offlineDataEncryptor == null)
		{
			return;
		}
		try
		{
			// A kit without credentials uses the default credentials both for the file name and
			// for encryption, matching what LoadOfflineData does.
			IUserCredentials userCredentials = serverKit.UserCredentials ?? CreateDefaultCredentials();
			string fileName = GetOfflineDataFileName(serverKit.Server, userCredentials);
			string folder = GetOfflineDataFolder();
			Directory.CreateDirectory(folder);
			OfflineData offlineData = serverKit.GetOfflineData();
			// File.Create overwrites any earlier file, and any failure is logged instead of
			// thrown.
			using (FileStream stream = File.Create(Path.Combine(folder, fileName)))
			{
				_offlineDataEncryptor.Save(stream, userCredentials, offlineData);
			}
		}
		catch (Exception ex)
		{
			ShellProvider.Logger.LogError(ResourceStrings.GetString(38625) + ex.Message, ex);
		}
	}

	private OfflineData LoadOfflineData(IServer server, IUserCredentials userCredentials)
	{
		if (_offlineDataEncryptor == null)
		{
			return null;
		}
		if (userCredentials == null)
		{
			userCredentials = CreateDefaultCredentials();
		}
		string path = GetOfflineDataFilePath(server, userCredentials);
		// A missing file or a missing encryptor gives null; errors from reading or decrypting
		// reach the caller.
		if (!File.Exists(path))
		{
			return null;
		}
		using (FileStream stream = File.OpenRead(path))
		{
			return _offlineDataEncryptor.Load(stream, userCredentials);
		}
	}

	private string GetOfflineDataFilePath(IServer server, IUserCredentials userCredentials)
	{
		string fileName = GetOfflineDataFileName(server, userCredentials);
		return Path.Combine(GetOfflineDataFolder(), fileName);
	}

	private string GetOfflineDataFolder()
	{
		// Files are stored per scheme under the user data folder.
		return Path.Combine(ShellProvider.UserDataFolder, ResourceStrings.GetString(38599), ShellProvider.SchemeGuid.ToString());
	}

	private string GetOfflineDataFileName(IServer server, IUserCredentials userCredentials)
	{
		// The name is the scheme GUID joined to the address hash, then to the username hash when
		// credentials exist, then the extension. Hashing keeps raw addresses and usernames out of
		// the file name.
		string fileName = string.Join(ResourceStrings.GetString(38612), new object[] { ShellProvider.SchemeGuid, ComputeHash(server.Address.ToString()) });
		if (userCredentials != null)
		{
			fileName = string.Join(ResourceStrings.GetString(38612), new string[] { fileName, ComputeHash(userCredentials.Username) });
		}
		return fileName + ResourceStrings.GetString(38570);
	}

	private static IUserCredentials CreateDefaultCredentials()
	{
		// The same resource string is used for both the username and the password.
		return new BasicUserCredentials(ResourceStrings.GetString(38561), ResourceStrings.GetString(38561), false);
	}

	private static string ComputeHash(string value)
	{
		// The UTF-8 bytes are hashed with MD5, and each byte is formatted with a resource format
		// string before the parts are joined.
		byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(value));
		return string.Concat(hash.Select((byte e) => e.ToString(ResourceStrings.GetString(38590))));
	}

	public ServerDeviceItem[] GetServerDeviceItems(string host, IEnumerable<int> serialNumbers = null)
	{
		// An unknown host gives an empty array.
		if (!_serverDevicesDictionary.TryGetValue(host, out var deviceItems))
		{
			return new ServerDeviceItem[0];
		}
		IEnumerable<PDeviceItem> items;
		if (serialNumbers != null)
		{
			// Requested serials with no item under this host are dropped; the rest keep the order
			// of the request.
			items = serialNumbers.Select(delegate (int serialNumber)
			{
				deviceItems.TryGetValue(serialNumber, out var deviceItem);
				return deviceItem;
			}).Where((PDeviceItem e) => e != null);
		}
		else
		{
			items = deviceItems.Values;
		}
		return items.Select((PDeviceItem e) => new ServerDeviceItem(e.Guid, e.Serial, e.Name, e.GroupName, GetDevicePassword(host, e.Serial), false)).ToArray();
	}

	private void AddUpdating(IServerKit serverKit)
	{
		HostSetting setting = GetDeviceServerHostSetting(serverKit);
		if (setting != null)
		{
			// Registration goes through the shell's InvokeMethod, while removal calls ServerLog
			// directly.
			ShellProvider.InvokeMethod(() => ShellProvider.ServerLog(ServerLog.ServerUpdate, setting));
		}
	}

	private void RemoveUpdating(IServerKit serverKit)
	{
		HostSetting setting = GetDeviceServerHostSetting(serverKit);
		if (setting != null)
		{
			ShellProvider.ServerLog(ServerLog.ServerRemove, setting);
		}
	}

	private static HostSetting GetDeviceServerHostSetting(IServerKit serverKit)
	{
		Server server = serverKit.Server;
		// Only network servers with a network address and basic credentials yield a setting; every
		// other kit is left out of the shell's server log.
		if (server.Type != ServerType.Net)
		{
			return null;
		}
		NetServerAddress netServerAddress = server.Address as NetServerAddress;
		BasicUserCredentials basicUserCredentials = serverKit.UserCredentials as BasicUserCredentials;
		if (netServerAddress == null || basicUserCredentials == null)
		{
			return null;
		}
		return new HostSetting
		{
			Host = netServerAddress.IpUrl,
			Port = netServerAddress.Port,
			Login = basicUserCredentials.Username,
			Password = basicUserCredentials.Password,
			Version = GarraTix.ServerVersion.OnlineDeviceProvider
		};
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	private void Dispose(bool disposing)
	{
		// A second call does nothing. Disposing stops the retry loop and waits for it, then drops
		// the node map.
		if (!_disposed)
		{
			if (disposing)
			{
				CancelReconnectWaiting();
				_serialToDeviceNodes?.Clear();
				_serialToDeviceNodes = null;
			}
			_disposed = true;
		}
	}

	private void StartReconnectTask()
	{
		Task lastReconnectTask = _lastReconnectTask;
		// Fast exit without the lock when a task already exists; the check is repeated under the
		// lock together with the need for a non-empty queue.
		if (lastReconnectTask != null)
		{
			return;
		}
		lock (_requestServerReconnectSyncLocker)
		{
			if (_lastReconnectTask != null || !_requestServerReconnect.Any())
			{
				return;
			}
			// Reset so the new loop waits between passes, because CancelReconnectWaiting may have
			// left the event set when no task was running.
			_reconnectWaiter.Reset();
			_lastReconnectTask = new Task(MonitorContinuousAuthentication);
		}
		// The continuation clears the field when the task ends, so a later call can start a new
		// loop.
		_lastReconnectTask.ContinueWith<Task>(ResetLastReconnectTask);
		_lastReconnectTask.Start();
	}

	private void CancelReconnectWaiting()
	{
		// Setting the event ends the loop's wait and cuts its current pass short; the call then
		// blocks until the task finishes.
		_reconnectWaiter.Set();
		Task lastReconnectTask = _lastReconnectTask;
		lastReconnectTask?.Wait();
	}

	private void ClearContinuousReconnectList()
	{
		lock (_requestServerReconnectSyncLocker)
		{
			_requestServerReconnect.Clear();
		}
	}

	private void RegisterServerRequestCredentials(Server server, IUserCredentials userCredentials)
	{
		// Shows the unavailable-server popup before queuing the pair for retry.
		ShellProvider.ShowPopup(TranslatedModuleName, string.Format(str_ServerIsNotAvailableReconnecting, server.Address), false);
		lock (_requestServerReconnectSyncLocker)
		{
			_requestServerReconnect.Add(new Tuple<Server, IUserCredentials>(server, userCredentials));
		}
	}

	private void MonitorContinuousAuthentication()
	{
		List<EditableServerKit> next = new List<EditableServerKit>();
		do
		{
			next.Clear();
			lock (_requestServerReconnectSyncLocker)
			{
				// Each queued pair is retried with 2000 as the final argument. An entry leaves the
				// queue on success or on a failure without the reauthentication flag, so only
				// reauthentication failures stay. Example: S1 succeeds and is removed, S2 asks
				// again and waits for the next pass.
				for (int i = 0; i < _requestServerReconnect.Count; i++)
				{
					Server server = _requestServerReconnect[i].Item1;
					IUserCredentials userCredentials = _requestServerReconnect[i].Item2;
					EditableServerKit authenticateServerUser = AuthenticateServerUser(server, userCredentials, out var isReauthenticationReceived, 2000);
					if (authenticateServerUser != null)
					{
						next.Add(authenticateServerUser);
					}
					if (authenticateServerUser != null || !isReauthenticationReceived)
					{
						_requestServerReconnect.RemoveAt(i);
						i--;
					}
					// Stops the pass early once cancellation is signalled, leaving the rest of the
					// queue untouched.
					if (_reconnectWaiter.IsSet)
					{
						break;
					}
				}
			}
			if (next.Any())
			{
				lock (_selectedDeviceDataCollection)
				{
					// New kits are appended and registered without clearing the index, since they
					// were never registered before.
					_selectedDeviceDataCollection.AddRange(next);
					foreach (EditableServerKit selectedDevData in next)
					{
						RegisterKitDevices(selectedDevData);
					}
				}
				UpdateSelectedDeviceList();
				OnServerListChanged();
				foreach (EditableServerKit item in next)
				{
					AddUpdating(item);
				}
			}
		}
		while (!_reconnectWaiter.Wait(30000));
		_reconnectWaiter.Reset();
	}

	private void ShowCommonShellFilteredDevices()
	{
		// Tells the shell's device provider that its device data sources have changed.
		ShellProvider.DevicesProvider.InvalidSources(SourceChangeType.DeviceDataLoader);
	}

	private void MainProc()
	{
		// A zero wait means a pass that is already running makes this call return at once.
		if (!_authenticationSyncLocker.Wait(0))
		{
			return;
		}
		try
		{
			// The InAuthenticate flag is raised for the whole pass and cleared in finally, even
			// when the pass throws.
			OnlineInfoProgress.InAuthenticate = true;
			AuthenticateServers();
		}
		finally
		{
			_authenticationSyncLocker.Release();
			OnlineInfoProgress.InAuthenticate = false;
		}
	}

	private bool ContainsSerialNumber(int serialNumber)
	{
		// Reads the serial index without taking the kit lock.
		return _integerToSelectedDeviceDataCollectionDictionary.ContainsKey(serialNumber);
	}

	private DeviceNode CreateDeviceNode(GroupOrElementInfo eip)
	{
		int? num = ShellProvider.GetSerialNumber(eip.GUID);
		if (!num.HasValue)
		{
			// Null for nodes the shell has no serial for; GetDeviceAccessibleByUser filters these
			// out.
			return null;
		}
		return new DeviceNode(num.Value, ShellProvider.GetRegistrationNumber(eip.GUID), eip);
	}

	private Task ResetLastReconnectTask(Task task)
	{
		_lastReconnectTask = null;
		return null;
	}

	/// <summary>
	/// One logged-in server session: server, credentials, role, rights and devices, plus the unique
	/// and duplicate lists that UpdateSelectedDeviceList fills.
	/// </summary>
	public class EditableServerKit : IServerKit, ICloneable
	{
		private readonly IProxyDataLoaderCreator _dataLoaderCreator;

		private string _role;

		private Dictionary<int, Device> _serialNumberToDeviceDict;

		public Server Server { get; set; }

		public IUserCredentials UserCredentials { get; private set; }

		public string Role
		{
			get
			{
				return _role;
			}
			set
			{
				_role = value?.Trim();
			}
		}

		public InheritedUserRight[] UserRights { get; set; }

		/// <summary>
		/// Example: address "srv:1234" with user "bob" gives "srv:1234 (bob)", and without
		/// credentials just "srv:1234". This string is the kit's key in the device-item map and in
		/// Logout.
		/// </summary>
		public string Host
		{
			get
			{
				object result;
				if (UserCredentials != null)
				{
					result = Server.Address.ToString() + " (" + UserCredentials.Username + ")";
				}
				else
				{
					IServerAddress address = Server.Address;
					result = address.ToString();
				}
				return (string)result;
			}
		}

		public Version ServerVersion { get; private set; }

		public ReadOnlyCollection<Device> Devices { get; private set; }

		public List<Device> UniqueDevices { get; private set; }

		public List<Device> DuplicateDevices { get; private set; }

		public EditableServerKit(IProxyDataLoaderCreator dataLoaderCreator, Server server, IUserCredentials userCredentials, string role, InheritedUserRight[] userRights, IList<Device> devices, Version version)
		{
			_dataLoaderCreator = dataLoaderCreator;
			Server = server;
			UserCredentials = userCredentials;
			Role = role;
			UserRights = userRights;
			// Devices are set before the lists are created; devices with repeated serials make
			// SetDevices throw.
			SetDevices(devices);
			ServerVersion = version;
			UniqueDevices = new List<Device>();
			DuplicateDevices = new List<Device>();
		}

		public IDataLoader GetDataLoader()
		{
			return _dataLoaderCreator.Create(Server, UserCredentials, ProxyTarget.Device);
		}

		public Device GetDevice(int serialNumber)
		{
			// Null for a serial this kit does not list.
			if (_serialNumberToDeviceDict.TryGetValue(serialNumber, out var value))
			{
				return value;
			}
			return null;
		}

		public string GetDevicePassword(int serialNumber)
		{
			Device device = GetDevice(serialNumber);
			if (device == null)
			{
				return null;
			}
			return device.Password;
		}

		public bool HasUserRight(RightType rightType)
		{
			// Only a Granted result counts; missing rights mean no right.
			if (UserRights == null)
			{
				return false;
			}
			RightStateAdvanced rightStateAdvanced = SchemeItemRightsHolderImplements.May(UserRights, rightType);
			return rightStateAdvanced == RightStateAdvanced.Granted;
		}

		public bool Refresh()
		{
			bool result = false;
			ManualResetEventSlim dataLoadingCompletedEvent = new ManualResetEventSlim();
			IDataLoader dataLoader = GetDataLoader();
			if (dataLoader == null)
			{
				return false;
			}
			try
			{
				IUserManager userManager = dataLoader.GetUserManager();
				// The role is fetched only for servers that support roles, and a different value
				// marks the kit as changed.
				if (Server.SupportRoles)
				{
					string text = ServerDeviceProvider.GetRoleByUserName(userManager, UserCredentials.Username, dataLoadingCompletedEvent);
					if (Role != text)
					{
						Role = text;
						result = true;
					}
				}
				InheritedUserRight[] rights = userManager?.GetRights(dataLoadingCompletedEvent);
				// Missing rights are treated as an empty array before the comparison.
				if (rights == null)
				{
					rights = new InheritedUserRight[0];
				}
				InheritedUserRight[] userRights = rights;
				if (!UserRights.SequenceEqual(userRights))
				{
					UserRights = userRights;
					result = true;
				}
				IEnumerable<Device[]> devices = dataLoader.GetDevices(dataLoadingCompletedEvent);
				List<Device> list = ((devices != null) ? devices.SelectMany((Device[] e) => e).ToList() : new List<Device>());
				List<Device> list2 = list;
				if (list2 == null)
				{
					list2 = new List<Device>(0);
				}
				List<Device> list3 = list2;
				// The comparison runs in order, so the same devices in another order count as a
				// change. A change also empties the unique and duplicate lists, which wait for the
				// next rebuild.
				if (!Devices.SequenceEqual(list3))
				{
					SetDevices(list3);
					UniqueDevices.Clear();
					DuplicateDevices.Clear();
					result = true;
				}
				return result;
			}
			catch (Exception)
			{
				// Any exception is swallowed; whatever was already changed stays, and the result
				// reports it.
				return result;
			}
		}

		public object Clone()
		{
			// The copy shares the server, credentials, rights array and device list, but gets its
			// own serial lookup and empty unique and duplicate lists.
			return new EditableServerKit(_dataLoaderCreator, Server, UserCredentials, Role, UserRights, Devices, ServerVersion);
		}

		public void SetDevices(IList<Device> devices)
		{
			if (devices == null)
			{
				devices = new Device[0];
			}
			// Wraps the given list without copying it, so later changes to that list show through
			// Devices.
			Devices = new ReadOnlyCollection<Device>(devices);
			_serialNumberToDeviceDict = devices.ToDictionary((Device e) => e.SerialNumber);
		}

		public OfflineData GetOfflineData()
		{
			object username;
			if (UserCredentials == null)
			{
				username = null;
			}
			else
			{
				IUserCredentials userCredentials = UserCredentials;
				username = ((userCredentials != null) ? userCredentials.Username : null);
			}
			if (username == null)
			{
				// Kits without a username are stored under "common".
				username = "common";
			}
			IEnumerable<int> serialNumbers = Devices.Select((Device e) => e.SerialNumber);
			return new OfflineData((string)username, Role, UserRights, serialNumbers.ToArray());
		}
	}

	/// <summary>
	/// Read-only view over one kit that forwards every member, so it always shows the kit's current
	/// values.
	/// </summary>
	public class ServerKit : IServerKit
	{
		private readonly EditableServerKit _editableServerKit;

		public Server Server => _editableServerKit.Server;

		public IUserCredentials UserCredentials => _editableServerKit.UserCredentials;

		public string Role => _editableServerKit.Role;

		public ReadOnlyCollection<Device> Devices => _editableServerKit.Devices;

		public string Host => _editableServerKit.Host;

		public Version ServerVersion => _editableServerKit.ServerVersion;

		public ReadOnlyCollection<Device> UniqueDevices => _editableServerKit.UniqueDevices.AsReadOnly();

		public ReadOnlyCollection<Device> DuplicateDevices => _editableServerKit.DuplicateDevices.AsReadOnly();

		public ServerKit(EditableServerKit editableServerKit)
		{
			_editableServerKit = editableServerKit;
		}

		public IDataLoader GetDataLoader()
		{
			return _editableServerKit.GetDataLoader();
		}

		public Device GetDevice(int serialNumber)
		{
			return _editableServerKit.GetDevice(serialNumber);
		}

		public string GetDevicePassword(int serialNumber)
		{
			return _editableServerKit.GetDevicePassword(serialNumber);
		}

		public bool HasUserRight(RightType rightType)
		{
			return _editableServerKit.HasUserRight(rightType);
		}
	}

	/// <summary>
	/// Common shape of both kit types, used by Logout, ChangeUser and the shell log helpers.
	/// </summary>
	public interface IServerKit
	{
		Server Server { get; }

		IUserCredentials UserCredentials { get; }

		string Role { get; }

		ReadOnlyCollection<Device> Devices { get; }

		string Host { get; }

		Version ServerVersion { get; }

		IDataLoader GetDataLoader();

		Device GetDevice(int serialNumber);

		string GetDevicePassword(int serialNumber);

		bool HasUserRight(RightType rightType);
	}

	/// <summary>
	/// A shell tree node extended with the device's serial and registration number; only Parent,
	/// GUID and Name are copied from the source node.
	/// </summary>
	private class DeviceNode : GroupOrElementInfo
	{
		public int SerialNumber { get; private set; }

		public string RegistrationNumber { get; private set; }

		public DeviceNode(int serialNumber, string registrationNumber, GroupOrElementInfo eip)
		{
			SerialNumber = serialNumber;
			RegistrationNumber = registrationNumber;
			base.Parent = eip.Parent;
			base.GUID = eip.GUID;
			base.Name = eip.Name;
		}
	}
}
