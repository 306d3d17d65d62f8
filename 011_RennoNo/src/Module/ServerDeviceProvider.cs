/*
 * Keeps a list of live sessions, each a server with optional user credentials plus the role,
 * rights, version and devices loaded from it, and maps device serial numbers to the sessions that
 * list them. UpdateServerKits rebuilds that list from the active servers in the settings provider
 * through TryGetEditableServerKit, which authorizes, loads data or falls back to a cached offline
 * file, and sends failed logins to the credentials requester. Sessions that fail with no cache are
 * queued for a background loop that retries every 30000 ms. After each change,
 * UpdateSelectedDeviceList splits devices into unique and duplicate, and UpdateServerPanels
 * refreshes the panels.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.Extenders;
using RennoNo.Module.Form;
using ZennoDor;
using ZennoDor.Halpers;
using ZennoDor.Modules.OnlineDeviceProvider;
using BINParser;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace RennoNo.Module
{
	public partial class ServerDeviceProvider : IDisposable
	{
		/// <summary>
		/// Limit in ms passed to data loaders created by the retry loop, shorter than the 30000 ms
		/// used for first attempts.
		/// </summary>
		private const int delayInterruptLimit = 2000;
		/// <summary>
		/// Serves as the loader limit for normal connection attempts and as the wait in ms between
		/// passes of FixActivityState.
		/// </summary>
		private const int delayRetry = 30000;
		/// <summary>
		/// The running retry loop, or null when none runs; the continuation ResetTask puts it back
		/// to null when the loop ends.
		/// </summary>
		private Task task;
		[TranslatableAttribute]
		public string str_LoadingDeviceListError = Environment.NewLine + Environment.NewLine + AutoGRAPHProtocolConstant.promptCheckServerSettings;

		#region Constants
		/// <summary>
		/// Passed by the public Dispose so that Dispose(bool) also stops the retry loop.
		/// </summary>
		private const bool dispose = true;
		private const string agNETRole = "AGNETRoleName";
		#endregion

		#region Fields
		/// <summary>
		/// Signals the retry loop to stop. ClearTask sets it, and it is reset before a new loop
		/// starts and after a loop exits.
		/// </summary>
		private readonly ManualResetEventSlim resetEventSlim = new ManualResetEventSlim();
		/// <summary>
		/// Server and credentials pairs whose connection failed with no offline cache, waiting for
		/// the retry loop; guarded by syncActivityServerKit, not by editableServerKitList.
		/// </summary>
		private readonly List<Tuple<Server, IUserCredentials>> editableServerKitInactiveList = new List<Tuple<Server, IUserCredentials>>();
		private readonly object syncActivityServerKit = new object();
		/// <summary>
		/// The {0} placeholder receives the server address in AddToEditableServerKitInactiveList.
		/// </summary>
		[TranslatableAttribute]
		public string str_ServerIsNotAvailableReconnecting = "Server {0} is not available, reconnecting...";
		/// <summary>
		/// Keyed by server address text; holds the server and the usernames (empty string for none)
		/// sent to the requester. UpdateCredentials only acts on hosts recorded here, and an entry
		/// goes away when its username list empties.
		/// </summary>
		private readonly Dictionary<string, Tuple<ServerWithUsers, List<string>>> incorrectCrendentialsServers = new Dictionary<string, Tuple<ServerWithUsers, List<string>>>();
		/// <summary>
		/// Used as the first argument of credentialsRequester.Add for per-server requests; the
		/// multi item below is used only by Login. Both receive the shell provider in the
		/// ShellProvider setter.
		/// </summary>
		private readonly ShellServerItem credentialsRequestFwkItem = new ShellServerItem();
		private readonly ShellServerItem credentialsRequestMultiItem = new ClusterServerItem();
		/// <summary>
		/// Count of one lets a single UpdateServerKitsExclusive run at a time; others return at
		/// once instead of waiting.
		/// </summary>
		private readonly SemaphoreSlim updateSemaphoreSlim = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Backing delegate for ServerListChanged, changed only through compare-exchange in the
		/// event accessors.
		/// </summary>
		private EventHandler serverListChanged;
		private IZennoDor shellProvider;
		private IOnlineInfoProgress onlineInfoProgress;
		private readonly ICredentialsRequester credentialsRequester;
		private readonly IFileLoadingTaskProvider fileLoadingTaskProvider;
		/// <summary>
		/// Current sessions. Methods lock on this list to guard it and, in most places,
		/// devToServerDict, hostToDeviceDict, serverDevices and serverErrors as well.
		/// </summary>
		private readonly List<EditableServerKit> editableServerKitList = new List<EditableServerKit>();
		private Arguer arguer;
		/// <summary>
		/// Shell elements grouped by serial number, rebuilt by UpdateSelectedDeviceList; null until
		/// that has run once, which GetDeviceInfos requires.
		/// </summary>
		private Dictionary<int, DeviceElementInfo[]> devs = null;
		/// <summary>
		/// Cached wrappers for ServerKits; OnServerListChanged sets it to null so the next read
		/// rebuilds it.
		/// </summary>
		private ReadOnlyCollection<ServerKit> serverKits;
		/// <summary>
		/// Both maps are keyed by host endpoint and rebuilt by AddToDict(); they feed
		/// GetDevAccessInfo and stay null until the first rebuild.
		/// </summary>
		private Dictionary<HostEndPoint, HashSet<int>> serverDevices;
		private Dictionary<HostEndPoint, int> serverErrors;
		/// <summary>
		/// Serial number to every session that lists the device; a list with more than one session
		/// marks the device as duplicate.
		/// </summary>
		private readonly Dictionary<int, List<EditableServerKit>> devToServerDict = new Dictionary<int, List<EditableServerKit>>();
		/// <summary>
		/// Session Host text to panel items by serial number. It is never cleared on rebuild, so
		/// items are reused and edited in place across updates.
		/// </summary>
		private readonly Dictionary<string, Dictionary<int, PDeviceItem>> hostToDeviceDict = new Dictionary<string, Dictionary<int, PDeviceItem>>();
		/// <summary>
		/// Passed together with devicePasswordProvider to every data loader this class creates in
		/// TryGetEditableServerKit.
		/// </summary>
		private readonly IDevicePasswordProvider atgDevicePasswordProvider = new AtgDevicePasswordProvider(AutoGRAPHProtocolConstant.TechnologyACDPasswords);
		private ServerSettingsProvider serverSettingsProvider;
		private bool disposed;
		private IDevicePasswordProvider devicePasswordProvider;
		private string translatedModuleName;
		#endregion

		#region Constructors
		/// <summary>
		/// Leaves credentialsRequester and fileLoadingTaskProvider null, so methods that reach the
		/// requester need the other constructor.
		/// </summary>
		public ServerDeviceProvider()
		{
		}

		public ServerDeviceProvider(ICredentialsRequester credentialsRequester, IFileLoadingTaskProvider fileLoadingTaskProvider)
		{
			if (credentialsRequester == null)
				throw new ArgumentNullException(nameof(credentialsRequester));
			if (fileLoadingTaskProvider == null)
				throw new ArgumentNullException(nameof(fileLoadingTaskProvider));

			this.credentialsRequester = credentialsRequester;
			// Responses to credential prompts come back through this handler into one of the
			// UpdateCredentials overloads.
			this.credentialsRequester.RequestProcessed += credentialsRequester_RequestProcessed;
			this.fileLoadingTaskProvider = fileLoadingTaskProvider;
			// Each file loading task that starts marks every panel device item obsolete.
			this.fileLoadingTaskProvider.NextTaskStarting += fileLoadingTaskManager_BeginLoading;
		}

		/// <summary>
		/// Starts the retry loop only when none runs and the queue is not empty. The check is
		/// repeated under the lock so two callers cannot both create a task; the first, unlocked
		/// check just skips the lock in the common case.
		/// </summary>
		private void StartFixActivityState()
		{
			if (task != null)
				return;

			lock (syncActivityServerKit)
			{
				if (task != null || !editableServerKitInactiveList.Any())
					return;

				// Clears a stop signal left by an earlier ClearTask, otherwise the new loop would
				// end after its first pass.
				resetEventSlim.Reset();
				task = new Task(FixActivityState);
			}
			// The continuation is attached before Start, so it always runs after the loop ends and
			// returns task to null, letting a later call start a new loop.
			var continuationTask = task.ContinueWith<Task>(ResetTask);
			task.Start();
		}

		/// <summary>
		/// Continuation body: clears task so StartFixActivityState can start again; the returned
		/// value carries nothing.
		/// </summary>
		private Task ResetTask(Task completedTask)
		{
			task = null;
			return null;
		}

		/// <summary>
		/// Signals the loop to leave its wait and blocks until it finishes its current pass. With
		/// no loop running only the event is set, and StartFixActivityState resets it before the
		/// next loop.
		/// </summary>
		private void ClearTask()
		{
			resetEventSlim.Set();
			task?.Wait();
		}

		private void ClearEditableServerKitItemList()
		{
			lock (syncActivityServerKit)
				editableServerKitInactiveList.Clear();
		}

		/// <summary>
		/// Shows a popup with the server address, then queues the pair. Starting the loop is left
		/// to StartFixActivityState.
		/// </summary>
		private void AddToEditableServerKitInactiveList(Server server, IUserCredentials userCredentials)
		{
			ShellProvider.ShowPopup(TranslatedModuleName,
				string.Format(str_ServerIsNotAvailableReconnecting, server.Address), false);

			lock (syncActivityServerKit)
				editableServerKitInactiveList.Add(new Tuple<Server, IUserCredentials>(server, userCredentials));
		}

		/// <summary>
		/// Body of the retry loop. Each pass walks the queue under its lock and retries every pair
		/// with the 2000 ms limit. A pair leaves the queue when it connects or when
		/// TryGetEditableServerKit reports needExit false, as after failed authorization, which is
		/// handed to the credentials requester. Connected sessions are merged into the main list,
		/// then mappings, views and host settings are updated. The loop then waits up to 30000 ms
		/// on the event and ends once it is set.
		/// </summary>
		private void FixActivityState()
		{
			List<EditableServerKit> editableServerKitActivityList = new List<EditableServerKit>();
			bool needExit;
			do
			{
				editableServerKitActivityList.Clear();

				lock (syncActivityServerKit)
				{
					var i = 0;
					while (i < editableServerKitInactiveList.Count)
					{
						Server server = editableServerKitInactiveList[i].Item1;
						IUserCredentials userCredentials = editableServerKitInactiveList[i].Item2;
						EditableServerKit editableServerKit;
						bool needExit2;
						editableServerKit = TryGetEditableServerKit(server, userCredentials, out needExit2, delayInterruptLimit);
						if (editableServerKit != null)
							editableServerKitActivityList.Add(editableServerKit);

						// A null result with needExit2 true means no live session and no cache, so
						// the pair stays queued for the next pass.
						if (editableServerKit != null || !needExit2)
						{
							editableServerKitInactiveList.RemoveAt(i);
							// Offsets the i++ below so the element shifted into index i is not
							// skipped. Removing index 0 from [A, B] leaves B at 0; i goes to -1,
							// then back to 0.
							i--;
						}

						// A stop signal ends the pass early; the Wait below then returns true at
						// once and the loop exits.
						if (resetEventSlim.IsSet)
							break;

						i++;
					}
				}

				if (editableServerKitActivityList.Any())
				{
					lock (editableServerKitList)
					{
						// AddToDict(kit) appends to the existing serial lists, so a device already
						// held by another session gains a second owner and becomes duplicate.
						editableServerKitList.AddRange(editableServerKitActivityList);
						foreach (EditableServerKit editableServerKit in editableServerKitActivityList)
							AddToDict(editableServerKit);
					}

					// The serial mapping is updated first because UpdateSelectedDeviceList reads
					// devToServerDict to split unique and duplicate devices.
					UpdateSelectedDeviceList();

					OnServerListChanged();

					foreach (EditableServerKit editableServerKit in editableServerKitActivityList)
						AddToHostSettingLogger(editableServerKit);
				}

				// Wait returns true when signalled, which ends the loop, and false after the 30000
				// ms timeout, which starts another pass.
				needExit = resetEventSlim.Wait(delayRetry);
			}
			while (!needExit);

			// Leaves the event cleared for the next loop.
			resetEventSlim.Reset();
		}
		#endregion

		#region Events
		/// <summary>
		/// Lock-free add and remove: each accessor reads the delegate, builds the combined or
		/// reduced one and swaps it in, retrying when another thread changed the field between the
		/// read and the swap.
		/// </summary>
		public event EventHandler ServerListChanged
		{
			add
			{
				EventHandler handler = serverListChanged;
				EventHandler comparand;
				do
				{
					comparand = handler;
					// CompareExchange returns the value seen before the swap; when it equals
					// comparand the swap took place and the loop ends.
					handler = System.Threading.Interlocked.CompareExchange(ref serverListChanged, (EventHandler)System.Delegate.Combine(comparand, value), comparand);
				} while (handler != comparand);
			}
			remove
			{
				EventHandler handler = serverListChanged;
				EventHandler comparand;
				do
				{
					comparand = handler;
					handler = System.Threading.Interlocked.CompareExchange(ref serverListChanged, (EventHandler)System.Delegate.Remove(comparand, value), comparand);
				} while (handler != comparand);
			}
		}

		#endregion
		#region Properties
		/// <summary>
		/// Setting the same reference does nothing. A non-null value is passed to both credential
		/// items and used to build the Arguer for offline files and the device password provider;
		/// setting null keeps the previous ones. TryGetEditableServerKit uses ShellProvider, so it
		/// must be set before connecting.
		/// </summary>
		public IZennoDor ShellProvider
		{
			get { return shellProvider; }
			set
			{
				if (ReferenceEquals(shellProvider, value))
					return;

				shellProvider = value;

				if (shellProvider != null)
				{
					credentialsRequestFwkItem.ShellProvider = ShellProvider;
					credentialsRequestMultiItem.ShellProvider = ShellProvider;

					arguer = new Arguer(new ShellLogger(ShellProvider));
					devicePasswordProvider = new ZennoDorDevicePasswordProvider(shellProvider);
				}
			}
		}

		public string TranslatedModuleName
		{
			get { return translatedModuleName; }
			set { translatedModuleName = value; }
		}

		/// <summary>
		/// Returns the cached wrappers, or wraps each session in a ServerKit under the list lock
		/// after a change. The wrappers point at the live sessions, so in-place updates show
		/// through them.
		/// </summary>
		public ReadOnlyCollection<ServerKit> ServerKits
		{
			get
			{
				if (serverKits != null)
					return serverKits;

				lock (editableServerKitList)
					return serverKits =
						editableServerKitList
							.Select(s => new ServerKit(s))
							.ToList()
							.AsReadOnly();
			}
		}

		/// <summary>
		/// Panels are refreshed only when the reference changes; with null, UpdateServerPanels
		/// returns at once.
		/// </summary>
		public IOnlineInfoProgress OnlineInfoProgress
		{
			get { return onlineInfoProgress; }
			set
			{
				bool reset = onlineInfoProgress != value;
				onlineInfoProgress = value;
				if (reset)
					UpdateServerPanels();
			}
		}
		#endregion

		#region OnEvents

		/// <summary>
		/// The cache is cleared before raising the event so handlers reading ServerKits get a
		/// rebuilt list; the shell's device sources are invalidated afterwards.
		/// </summary>
		protected virtual void OnServerListChanged()
		{
			serverKits = null;
			// The local copy keeps a concurrent remove from changing the delegate between the null
			// check and the call.
			var handler = serverListChanged;
			handler?.Invoke(this, EventArgs.Empty);
			UpdateAutoGRAPHView();
		}

		/// <summary>
		/// Runs InvalidateDeviceSources through the shell's InvokeMethod.
		/// </summary>
		private void UpdateAutoGRAPHView()
		{
			var result = ShellProvider.InvokeMethod(new Action(InvalidateDeviceSources));
		}

		private void InvalidateDeviceSources()
		{
			ShellProvider.DevicesProvider.InvalidSources(SourceChangeType.Devices);
		}


		/// <summary>
		/// Wraps the maps last built by AddToDict(), which are null before the first rebuild.
		/// </summary>
		public IDeviceAccessInfo GetDevAccessInfo(IZennoDor shellProvider)
		{
			return new ServerDeviceAccessInfo(serverDevices, serverErrors, new SCAuthenticator());
		}
		#endregion


		#region Methods

		/// <summary>
		/// Rebuilds both endpoint-keyed maps under the list lock. ToDictionary throws if two
		/// sessions produce the same endpoint.
		/// </summary>
		private void AddToDict()
		{
			lock (editableServerKitList)
			{
				ToServerHostDict();
				ToServerErrorDict();
			}
		}

		/// <summary>
		/// Key is the server's endpoint for the session username, or for null without credentials;
		/// the value is the set of its device serial numbers.
		/// </summary>
		private void ToServerHostDict()
		{
			serverDevices = editableServerKitList.ToDictionary(e => e.Server.ToHostEndpoint(e.UserCredentials?.Username),
				e => new HashSet<int>(e.Devices.Select(d => d.SerialNumber)));
		}

		/// <summary>
		/// Value is the server's last error code stored as an int.
		/// </summary>
		private void ToServerErrorDict()
		{
			serverErrors = editableServerKitList.ToDictionary(e => e.Server.ToHostEndpoint(e.UserCredentials?.Username),
				e => (int)e.Server.LastErrorCode);
		}


		/// <summary>
		/// Finds the sessions that list the serial, keeps those whose Host text equals host, and
		/// returns the first non-null password among them. It returns null when the serial is
		/// unknown or no session matches.
		/// </summary>
		public string GetDevicePassword(string host, int serialNumber)
		{
			if (!devToServerDict.TryGetValue(serialNumber, out List<EditableServerKit> editableServerItemSettingsList))
				return null;

			foreach (EditableServerKit editableServerItemSettings in editableServerItemSettingsList.Where(s => s.Host == host))
			{
				string password = editableServerItemSettings.Devices.Where(d => d.SerialNumber == serialNumber).Select(d => d.Password)
					.FirstOrDefault();
				if (password != null)
					return password;
			}

			return null;
		}

		/// <summary>
		/// Returns every shell element carrying the serial, or an empty array when there is none.
		/// </summary>
		public IEnumerable<GroupOrElementInfo> GetDeviceInfos(int serialNumber)
		{
			if (devs.TryGetValue(serialNumber,
				out DeviceElementInfo[] genericAutoGRAPHDeviceMeasurementDevice))
				return genericAutoGRAPHDeviceMeasurementDevice;
			return new DeviceElementInfo[0];
		}

		/// <summary>
		/// Stores the provider and at once swaps fresh Server objects into the existing sessions.
		/// </summary>
		public void SetServerSettingsProvider(ServerSettingsProvider serverSettingsProvider)
		{
			this.serverSettingsProvider = serverSettingsProvider;
			UpdateServers();
		}

		/// <summary>
		/// Each session takes the settings server with the same serial number, so edited settings
		/// replace the old objects; sessions with no match keep theirs. The read lock is held only
		/// around each lookup.
		/// </summary>
		public void UpdateServers()
		{
			lock (editableServerKitList)
			{
				foreach (EditableServerKit editableServerKit in editableServerKitList)
				{
					serverSettingsProvider.RwLock.EnterReadLock();
					Server server = serverSettingsProvider.FirstOrDefault(s => s.SerialNumber == editableServerKit.Server.SerialNumber);
					serverSettingsProvider.RwLock.ExitReadLock();
					if (server != null)
						editableServerKit.Server = server;
				}
			}

			UpdateServerPanels();
		}

		/// <summary>
		/// A call made while another update runs gets a task that completes without doing anything.
		/// </summary>
		public Task UpdateServerKitsAsync()
		{
			return Task.Factory.StartNew(UpdateServerKitsExclusive);
		}

		private void UpdateServerKitsExclusive()
		{
			// Wait(0) tries to take the semaphore without blocking.
			if (!updateSemaphoreSlim.Wait(0))
				return;

			try
			{
				// Requires OnlineInfoProgress to be set; the finally block clears the flag even
				// when the update throws.
				OnlineInfoProgress.InAuthenticate = true;
				UpdateServerKits();
			}
			finally
			{
				updateSemaphoreSlim.Release();
				OnlineInfoProgress.InAuthenticate = false;
			}
		}


		/// <summary>
		/// Full rebuild. It stops the retry loop, empties its queue and clears pending credential
		/// requests, then tries each active server from a copy of the settings. For a server with
		/// users, each active user is tried, and a basic credential with an empty password goes
		/// straight to the requester. A server with no users gets a request with null credentials,
		/// and one whose users are all inactive gets nothing. Other servers are tried with null
		/// credentials. Failures with no cache are queued, the new list replaces the old one, and
		/// the loop restarts.
		/// </summary>
		private void UpdateServerKits()
		{
			// The loop is stopped first, otherwise it could merge sessions into the list that is
			// about to be replaced.
			ClearTask();

			ClearEditableServerKitItemList();

			credentialsRequester.Clear();
			incorrectCrendentialsServers.Clear();

			List<EditableServerKit> localEditableServerKitList = new List<EditableServerKit>();
			serverSettingsProvider.RwLock.EnterReadLock();
			// A copy is taken so the read lock is not held during network calls.
			List<Server> serverList = serverSettingsProvider.ToList();
			serverSettingsProvider.RwLock.ExitReadLock();
			foreach (Server activeServer in serverList.Where(s => s.IsActive))
			{
				if (activeServer is ServerWithUsers server)
				{
					if (server.Users.Any())
					{
						foreach (User user in server.Users.Where(u => u.IsActive))
						{
							BasicUserCredentials basicUserCredentials = user.UserCredentials as BasicUserCredentials;
							// With an empty password no connection is tried; credentials are
							// requested with ServerErrorCode.None.
							if (basicUserCredentials != null
								&& string.IsNullOrEmpty(basicUserCredentials.Password))
							{
								AddToServerUserCredentialsDictIfNeed(server, user.UserCredentials, ServerErrorCode.None);
								continue;
							}

							bool areDistinctLoginServersMatch;
							// The out value is needExit: true when neither a live session nor
							// offline data could be had, which queues the pair for retry.
							EditableServerKit editableServerKit = TryGetEditableServerKit(server, user.UserCredentials, out areDistinctLoginServersMatch, delayRetry);
							if (editableServerKit != null)
								localEditableServerKitList.Add(editableServerKit);
							else if (areDistinctLoginServersMatch)
								AddToEditableServerKitInactiveList(activeServer, user.UserCredentials);
						}
					}
					else
						AddToServerUserCredentialsDictIfNeed(server, null, ServerErrorCode.None);


					// Skips the credential-less attempt below, which is only for servers that have
					// no users.
					continue;
				}

				bool areDistinctLoginServersMatch2;
				EditableServerKit editableServerKit2 = TryGetEditableServerKit(activeServer, null, out areDistinctLoginServersMatch2, delayRetry);
				if (editableServerKit2 != null)
					localEditableServerKitList.Add(editableServerKit2);
				else if (areDistinctLoginServersMatch2)
					AddToEditableServerKitInactiveList(activeServer, null);
			}


			lock (editableServerKitList)
			{
				// Removes the host settings of the old sessions from the shell server log before
				// the list is replaced.
				foreach (EditableServerKit editableServerKit in editableServerKitList)
					UpdateAgtmDebugLogger(editableServerKit);

				editableServerKitList.Clear();
				// The serial mapping is rebuilt from scratch; hostToDeviceDict is kept so panel
				// items keep their identity.
				devToServerDict.Clear();
				editableServerKitList.AddRange(localEditableServerKitList);
				foreach (EditableServerKit editableServerKit in editableServerKitList)
					AddToDict(editableServerKit);
			}

			// Also rebuilds serverDevices and serverErrors and refreshes the panels.
			UpdateSelectedDeviceList();
			OnServerListChanged();

			foreach (EditableServerKit editableServerKit in localEditableServerKitList)
				AddToHostSettingLogger(editableServerKit);

			// Starts the retry loop when any pair was queued above.
			StartFixActivityState();
		}

		/// <summary>
		/// Clears every session's unique and duplicate lists and groups the shell elements by
		/// serial into devs. For each serial held by at least one session, a sole owner gets the
		/// Device in UniqueDevices, and several owners each get it in DuplicateDevices. Each host
		/// also gets a PDeviceItem per serial. For example, serial 100 held by sessions A and B
		/// lands in both DuplicateDevices lists and gets an item under each host. Serials absent
		/// from the shell get no item.
		/// </summary>
		public void UpdateSelectedDeviceList()
		{
			lock (editableServerKitList)
			{
				foreach (EditableServerKit editableServerKit in editableServerKitList)
				{
					editableServerKit.UniqueDevices.Clear();
					editableServerKit.DuplicateDevices.Clear();
				}

				// The devices property queries the shell again on each enumeration.
				devs = devices
					.GroupBy(e => e.SerialNumber)
					.ToDictionary(e => e.Key, e => e.ToArray());

				// When several shell elements share a serial, only the first one feeds the panel
				// item.
				foreach (DeviceElementInfo genericAutoGRAPHDeviceDeviceInfo in devs.Values.Select(d => d.First()))
				{
					if (!devToServerDict.TryGetValue(genericAutoGRAPHDeviceDeviceInfo.SerialNumber, out List<EditableServerKit> editableServerItemSettingsList))
						continue;
					if (!editableServerItemSettingsList.Any())
						continue;

					foreach (EditableServerKit editableServerKit in editableServerItemSettingsList)
					{
						(editableServerItemSettingsList.Count == 1 ? editableServerKit.UniqueDevices : editableServerKit.DuplicateDevices)
							.Add(editableServerKit.Devices.First(d => d.SerialNumber == genericAutoGRAPHDeviceDeviceInfo.SerialNumber));

						string hostName = editableServerKit.Host;
						if (!hostToDeviceDict.TryGetValue(hostName, out Dictionary<int, PDeviceItem> devices))
						{
							devices = new Dictionary<int, PDeviceItem>();
							hostToDeviceDict.Add(hostName, devices);
						}

						// An existing item gets the new registration number, name and group in
						// place instead of being replaced.
						if (!devices.TryGetValue(genericAutoGRAPHDeviceDeviceInfo.SerialNumber, out PDeviceItem device))
						{
							device = Map(genericAutoGRAPHDeviceDeviceInfo);
							devices.Add(genericAutoGRAPHDeviceDeviceInfo.SerialNumber, device);
						}
						else
						{
							device.RegNumber = genericAutoGRAPHDeviceDeviceInfo.RegNumber;
							device.Name = genericAutoGRAPHDeviceDeviceInfo.Name;
							device.GroupName = genericAutoGRAPHDeviceDeviceInfo.Parent?.Name ?? string.Empty;
						}

						// Billing state comes from this session's own Device, so items under
						// different hosts can differ.
						device.BillingState = editableServerKit.GetDevice(genericAutoGRAPHDeviceDeviceInfo.SerialNumber).BillingState;
					}
				}
			}

			// The endpoint maps and panels are rebuilt after the session lists are final.
			AddToDict();
			UpdateServerPanels();
		}

		/// <summary>
		/// Refreshes clones of the sessions outside the lock, so network calls do not block other
		/// users of the list. If any clone changed, every clone whose Host matches a live session
		/// writes its role, rights and devices back, and the serial mapping and views are rebuilt.
		/// Cancellation is checked between steps, and cancelling before the write-back leaves the
		/// sessions unchanged.
		/// </summary>
		public void UpdateAccessibleDeviceList(CancellationToken cancellationToken = default(CancellationToken))
		{
			cancellationToken.ThrowIfCancellationRequested();

			List<EditableServerKit> list;
			lock (editableServerKitList)
				list = editableServerKitList.Select(e => e.Clone()).Cast<EditableServerKit>().ToList();

			var anyChanged = false;
			foreach (var editableServerKit in list)
			{
				cancellationToken.ThrowIfCancellationRequested();
				if (editableServerKit.Refresh())
				{
					anyChanged = true;
					// Changed clones refresh the offline cache for their server and user.
					AddToAgtmDebugLogger(editableServerKit);
				}
			}

			cancellationToken.ThrowIfCancellationRequested();
			if (!anyChanged)
				return;

			var needUpdate = false;
			lock (editableServerKitList)
			{
				cancellationToken.ThrowIfCancellationRequested();

				foreach (var editableServerKit in list)
				{
					// Sessions removed meanwhile have no match and are skipped.
					var editableServerKitToUpdate = editableServerKitList.FirstOrDefault(e => e.Host == editableServerKit.Host);
					if (editableServerKitToUpdate != null)
					{
						editableServerKitToUpdate.Role = editableServerKit.Role;
						editableServerKitToUpdate.UserRights = editableServerKit.UserRights;
						editableServerKitToUpdate.SetDevices(editableServerKit.Devices);
						needUpdate = true;
					}
				}

				if (needUpdate)
				{
					devToServerDict.Clear();
					foreach (var editableServerKit in editableServerKitList)
						AddToDict(editableServerKit);
				}
			}

			if (needUpdate)
			{
				UpdateSelectedDeviceList();
				UpdateAutoGRAPHView();
			}
		}

		/// <summary>
		/// Builds a host-to-panel map from the current panels and creates panels for session hosts
		/// that lack one. Each panel is then filled with the endpoint text, its device items, the
		/// role, the version and the rights joined by the constant separator. Panels whose host has
		/// no session are removed. Without OnlineInfoProgress it returns at once.
		/// </summary>
		public void UpdateServerPanels()
		{
			if (OnlineInfoProgress == null)
				return;

			Dictionary<string, OnlineDeviceProviderServer> hostToServer =
				OnlineInfoProgress.CurrentServers.ToDictionary(s => s.Host);
			string[] hosts;
			lock (editableServerKitList)
				hosts = editableServerKitList.Select(e => e.Host).ToArray();

			foreach (string host in hosts)
			{
				OnlineDeviceProviderServer serverPanel;
				// CreateOrGetServerPanel may return null; that host is then skipped when panels
				// are filled.
				if (!hostToServer.TryGetValue(host, out serverPanel))
				{
					serverPanel = OnlineInfoProgress.CreateOrGetServerPanel(host);
					if (serverPanel != null)
						hostToServer.Add(host, serverPanel);
				}
			}

			lock (editableServerKitList)
			{
				foreach (EditableServerKit editableServerKit in editableServerKitList)
				{
					bool serverAsDict;
					Dictionary<int, PDeviceItem> devices;

					string host = editableServerKit.Host;
					serverAsDict = hostToDeviceDict.TryGetValue(host, out devices);
					OnlineDeviceProviderServer serverPanel;
					if (hostToServer.TryGetValue(host, out serverPanel))
					{
						string username = editableServerKit.Server.ToHostEndpoint(editableServerKit.UserCredentials?.Username)
							.ToString();
						IEnumerable<PDeviceItem> deviceItems;
						if (!serverAsDict)
							deviceItems = new PDeviceItem[0];
						else
							deviceItems = editableServerKit.UniqueDevices
								.Union(editableServerKit.DuplicateDevices)
								.Select(d => devices[d.SerialNumber]);

						string role = editableServerKit.Role;
						Version version = editableServerKit.ServerVersion;
						string rights =
							string.Join(AutoGRAPHProtocolConstant.splitterRuleNameWithPartName,
								editableServerKit.UserRights.Select(r => r.RightType.ToString()));

						serverPanel.Initialize(username, deviceItems, role, version, rights);
					}

					// Removing handled hosts leaves only panels with no session, which are dropped
					// below.
					hostToServer.Remove(host);
				}
			}

			foreach (KeyValuePair<string, OnlineDeviceProviderServer> pair in hostToServer)
				OnlineInfoProgress.RemoveServer(pair.Key);
		}

		/// <summary>
		/// Keeps, in input order, the serials that at least one session lists; repeated input
		/// values are kept.
		/// </summary>
		public List<int> GetAvailableDevices(IEnumerable<int> serialNumbers)
		{
			return serialNumbers.Where(d => devToServerDict.ContainsKey(d)).ToList();
		}

		/// <summary>
		/// One new data loader per session, mapped to all its serial numbers; GetDataLoader creates
		/// a new loader on every call.
		/// </summary>
		public Dictionary<IDataLoader, int[]> GetServerDevicesDictionary()
		{
			lock (editableServerKitList)
				return editableServerKitList.ToDictionary(e => e.GetDataLoader(), e => e.Devices.Select(d => d.SerialNumber).ToArray());
		}

		/// <summary>
		/// Like the overload above, but each session's serials are intersected with the requested
		/// ones and sessions left with none are dropped. If the lock is not taken within one second
		/// it returns an empty dictionary.
		/// </summary>
		public Dictionary<IDataLoader, int[]> GetServerDevicesDictionary(IEnumerable<int> devSerialNumbers)
		{
			if (!Monitor.TryEnter(editableServerKitList, TimeSpan.FromSeconds(1)))
				return new Dictionary<IDataLoader, int[]>(0);

			try
			{
				return editableServerKitList
					.Select(e => new Tuple<IDataLoader, int[]>(e.GetDataLoader(), e.Devices.Select(d => d.SerialNumber).Intersect(devSerialNumbers).ToArray()))
					.Where(t => t.Item2.Length != 0)
					.ToDictionary(t => t.Item1, t => t.Item2);
			}
			finally
			{
				Monitor.Exit(editableServerKitList);
			}
		}

		/// <summary>
		/// Queues one multi-server credentials request, through the multi item, for all active
		/// servers that have users. Its answer reaches the response-only UpdateCredentials.
		/// </summary>
		public void Login()
		{
			serverSettingsProvider.RwLock.EnterReadLock();
			List<ServerWithUsers> loadServerList = serverSettingsProvider.Where(s => s.IsActive).OfType<ServerWithUsers>().ToList();

			var credentialsRequest = new MultiServerCredentialsRequest(loadServerList);
			credentialsRequester.Add(credentialsRequestMultiItem, credentialsRequest);
			serverSettingsProvider.RwLock.ExitReadLock();
		}

		/// <summary>
		/// Queues a credentials request for the session's server and current credentials; servers
		/// without users are ignored.
		/// </summary>
		public void ChangeUser(IServerKit serverKit)
		{
			if (serverKit.Server is ServerWithUsers server)
			{
				AddToServerUserCredentialsDictIfNeed(server, serverKit.UserCredentials, ServerErrorCode.None);
			}
		}

		/// <summary>
		/// Removes the first session with the same Host and deactivates the saved user matched with
		/// EqualsWithoutUnsavedPassword, saving only if the user was active. It then removes the
		/// host setting and refreshes the device split and listeners.
		/// </summary>
		public void Logout(IServerKit serverKit)
		{
			lock (editableServerKitList)
			{
				for (var i = 0; i < editableServerKitList.Count; i++)
				{
					if (editableServerKitList[i].Host == serverKit.Host)
					{
						editableServerKitList.RemoveAt(i);
						User user = (serverKit.Server as ServerWithUsers)?.Users.FirstOrDefault(u =>
							u.UserCredentials.EqualsWithoutUnsavedPassword(serverKit.UserCredentials));
						if (user != null)
						{
							var needSave = user.IsActive;
							user.IsActive = false;
							if (needSave)
								SaveWithServers();

							UpdateAgtmDebugLogger(serverKit);
						}

						break;
					}
				}
			}

			UpdateSelectedDeviceList();
			OnServerListChanged();
		}

		/// <summary>
		/// Handles the answer to a per-server request, only for hosts recorded in
		/// incorrectCrendentialsServers. A non-null response first logs out the session on that
		/// host. A null response, or a host already connected, only drops the username from the
		/// record. Otherwise it connects with the new credentials; on success it adds the session
		/// and adds or reactivates the saved user. A changed username deactivates the old user, and
		/// any change is saved.
		/// </summary>
		public void UpdateCredentials(CredentialsRequest credentialsRequest, CredentialsRequest credentialsResponse)
		{
			if (!incorrectCrendentialsServers.TryGetValue(credentialsRequest.Host,
				out Tuple<ServerWithUsers, List<string>> tuple))
				return;

			ServerWithUsers server;
			var needSaveUsers = false;

			EditableServerKit editableServerKit;
			lock (editableServerKitList)
				editableServerKit = editableServerKitList.FirstOrDefault(s => s.Host == credentialsRequest.Host);
			// Logout needs an existing session, so it is called only when one was found.
			if (credentialsResponse != null
				&& editableServerKit != null)
				Logout(editableServerKit);

			lock (editableServerKitList)
			{
				if (credentialsResponse == null
					|| editableServerKitList.Any(s => s.Host == credentialsResponse.Host))
				{
					RemoveFromUsernameIncorrectLoginDict(credentialsRequest.Host,
						credentialsRequest.UserCredentials?.Username ?? string.Empty);

					return;
				}
			}

			server = tuple.Item1;

			bool areDistinctLoginServersMatch;
			var return_can_not_connect = TryGetEditableServerKit(server, credentialsResponse.UserCredentials,
				out areDistinctLoginServersMatch, delayRetry);

			if (return_can_not_connect != null)
			{
				RemoveFromUsernameIncorrectLoginDict(credentialsRequest.Host,
					credentialsRequest.UserCredentials?.Username ?? string.Empty);
				lock (editableServerKitList)
				{
					editableServerKitList.Add(return_can_not_connect);
					AddToDict(return_can_not_connect);
					AddToHostSettingLogger(return_can_not_connect);
				}

				User userNew = new User()
				{
					IsActive = true,
					UserCredentials = credentialsResponse.UserCredentials
				};

				// When CanAdd refuses the new user, a saved user matching the credentials must
				// exist, as First requires one.
				if (server.CanAdd(userNew) == ReplacingItemError.None)
				{
					server.Users.Add(userNew);
					needSaveUsers = true;
				}
				else
				{
					User user =
						server.Users.First(u => u.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials));
					// Saving is needed only if the matched user was inactive.
					needSaveUsers = !user.IsActive;
					user.IsActive = true;
					if (!user.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials))
					{
						user.UserCredentials = credentialsResponse.UserCredentials;
						needSaveUsers = true;
					}
				}

				UpdateSelectedDeviceList();

				OnServerListChanged();
			}
			else if (areDistinctLoginServersMatch)
				AddToEditableServerKitInactiveList(server, credentialsResponse.UserCredentials);

			// When the answer names a different user than the request, the old user is
			// deactivated. This reads the response credentials, so they must be set.
			if (credentialsRequest.UserCredentials != null)
				if (credentialsRequest.UserCredentials.Username != credentialsResponse.UserCredentials.Username)
				{
					User user = server.Users.FirstOrDefault(u =>
						u.UserCredentials.EqualsWithoutUnsavedPassword(credentialsRequest.UserCredentials));
					if (user != null)
					{
						user.IsActive = false;
						needSaveUsers = true;
					}
				}

			if (needSaveUsers)
				SaveWithServers();
		}

		/// <summary>
		/// Handles answers to Login's multi-server request. A null response or an already connected
		/// host does nothing; otherwise it connects and updates users like the overload above,
		/// without the record bookkeeping or username change.
		/// </summary>
		public void UpdateCredentials(CredentialsRequest credentialsResponse)
		{
			if (credentialsResponse == null)
				return;

			lock (editableServerKitList)
				if (editableServerKitList.Any(s => s.Host == credentialsResponse.Host))
					return;

			ServerWithUsers server = credentialsResponse.Server;
			var needSaveUsers = false;

			bool areDistinctLoginServersMatch;
			EditableServerKit return_can_not_connect = TryGetEditableServerKit(server, credentialsResponse.UserCredentials, out areDistinctLoginServersMatch, delayRetry);
			if (return_can_not_connect != null)
			{
				lock (editableServerKitList)
				{
					editableServerKitList.Add(return_can_not_connect);
					AddToDict(return_can_not_connect);
					AddToHostSettingLogger(return_can_not_connect);
				}

				User userNew = new User()
				{
					IsActive = true,
					UserCredentials = credentialsResponse.UserCredentials
				};

				if (server.CanAdd(userNew) == ReplacingItemError.None)
				{
					server.Users.Add(userNew);
					needSaveUsers = true;
				}
				else
				{
					User user =
						server.Users.First(u =>
							u.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials));
					needSaveUsers = !user.IsActive;
					user.IsActive = true;
					if (!user.UserCredentials.EqualsWithoutUnsavedPassword(credentialsResponse.UserCredentials))
					{
						user.UserCredentials = credentialsResponse.UserCredentials;
						needSaveUsers = true;
					}
				}

				UpdateSelectedDeviceList();

				OnServerListChanged();
			}
			else if (areDistinctLoginServersMatch)
				AddToEditableServerKitInactiveList(server, credentialsResponse.UserCredentials);

			if (needSaveUsers)
				SaveWithServers();
		}

		/// <summary>
		/// List.Remove drops only the first match, so each recorded duplicate needs its own
		/// removal. For example ["", ""] becomes [""], and the host entry stays.
		/// </summary>
		private void RemoveFromUsernameIncorrectLoginDict(string host, string username)
		{
			if (!incorrectCrendentialsServers.TryGetValue(host, out Tuple<ServerWithUsers, List<string>> tuple))
				return;

			tuple.Item2.Remove(username);
			if (!tuple.Item2.Any())
				incorrectCrendentialsServers.Remove(host);
		}

		/// <summary>
		/// Requests of type CredentialsRequest go to the two-argument overload and all others to
		/// the response-only one; the response must be a CredentialsRequest or null for the cast to
		/// succeed.
		/// </summary>
		private void credentialsRequester_RequestProcessed(object sender, RequestProcessedEventArgs e)
		{
			if (e.Request is CredentialsRequest credentialsRequest)
				UpdateCredentials(credentialsRequest, (CredentialsRequest)e.Response);
			else
				UpdateCredentials((CredentialsRequest)e.Response);
		}
		#endregion

		#region Item Settings Interface
		private void fileLoadingTaskManager_BeginLoading(object sender, EventArgs e)
		{
			foreach (PDeviceItem deviceItem in hostToDeviceDict.Values.SelectMany(v => v.Values))
				deviceItem.IsObsolete = true;
		}
		#endregion
		#region Main
		/// <summary>
		/// Creates a data loader with the given limit and authorizes. On None it loads role, rights
		/// and devices, tries the version, writes the offline cache and returns a session. A
		/// DataLoaderException while loading, or ConnectToServerFailed, falls back to the offline
		/// cache and shows a popup. AuthorizationFailed queues a credentials request and returns
		/// null with needExit false. Other codes, exceptions or a missing cache return null with
		/// needExit true, which callers treat as retry later.
		/// </summary>
		private EditableServerKit TryGetEditableServerKit(Server server, IUserCredentials userCredentials, out bool needExit, int limit = delayRetry)
		{
			var predicted = new ManualResetEventSlim();
			needExit = false;
			// Requires ShellProvider to be set, because the proxy client comes from it.
			IDataLoader dataLoader = server.CreateDataLoader(ShellProvider.ProxyProvider.CreateProxyClient(ProxyTarget.ServerItem), userCredentials, limit,
				devicePasswordProvider, atgDevicePasswordProvider);
			string role = null;
			InheritedUserRight[] userRights = new InheritedUserRight[0];
			List<Device> devices = null;
			Version version = null;
			try
			{
				OfflineData infoOffline;
				ServerErrorCode code = dataLoader.Authorization();
				switch (code)
				{
					case ServerErrorCode.AuthorizationFailed:
						// This cast needs a server with users; for any other type it throws, and
						// the outer catch returns null with needExit true.
						var server1 = (ServerWithUsers)server;
						AddToServerUserCredentialsDictIfNeed(server1, userCredentials, code);
						return null;
					case ServerErrorCode.None:
						try
						{
							IUserManager userManager = dataLoader.GetUserManager();
							if (userManager != null)
							{
								// Role is read only when the server supports roles, and then the
								// credentials must not be null.
								if (server.SupportRoles)
									role = GetRole(userManager, userCredentials.Username, predicted);
								userRights = userManager.GetRights(predicted);
							}

							devices = GetDevices(dataLoader, predicted);
							try
							{
								// A failed version query leaves version null and the session is
								// still returned.
								version = dataLoader.GetServerVersion(predicted);
							}
							catch (Exception)
							{
							}

							EditableServerKit editableServerKit =
								new EditableServerKit(ShellProvider, server, userCredentials, role, userRights, devices, version);
							// The cache is rewritten on every successful load, so the offline
							// fallback has the latest data.
							AddToAgtmDebugLogger(editableServerKit);
							return editableServerKit;
						}
						catch (DataLoaderException)
						{
							// An exception thrown while reading the cache here reaches the outer
							// catch and gives null with needExit true.
							infoOffline = GetSaveInfoItemSettings(server, userCredentials);
							if (infoOffline != null)
							{
								role = infoOffline.Role;
								userRights = infoOffline.UserRights;
								// Cached serial numbers become devices with
								// BillingState.NotUsesMoney and a null third argument.
								devices = infoOffline.Devices.Select(p => new Device(p, BillingState.NotUsesMoney, null)).ToList();
								ShellProvider.ShowPopup(TranslatedModuleName,
									string.Format(str_LoadingDeviceListError, dataLoader.Host), false);
							}
							else
							{
								needExit = true;
								return null;
							}
						}

						break;
					case ServerErrorCode.ConnectToServerFailed:
						infoOffline = GetSaveInfoItemSettings(server, userCredentials);
						if (infoOffline != null)
						{
							role = infoOffline.Role;
							userRights = infoOffline.UserRights;
							devices = infoOffline.Devices.Select(p => new Device(p, BillingState.NotUsesMoney, null)).ToList();
							ShellProvider.ShowPopup(TranslatedModuleName,
								string.Format(str_LoadingDeviceListError, dataLoader.Host), false);
						}
						else
						{
							needExit = true;
							return null;
						}

						break;
					default:
						needExit = true;
						return null;
				}
			}
			catch (Exception)
			{
				needExit = true;
				return null;
			}

			// Reached only through the offline fallback, so the version stays null.
			return new EditableServerKit(ShellProvider, server, userCredentials, role, userRights, devices, version);
		}

		/// <summary>
		/// Reads one attribute of the user. It prefers the first non-blank value whose Parent is
		/// null, then any non-blank value, and returns null when there is none.
		/// </summary>
		private static string GetRole(IUserManager userManager, string username, ManualResetEventSlim predicted)
		{
			var objectAttributes = userManager.GetAttributesValues(new MivotixObject(username, ObjectType.User),
				 new[] { AutoGRAPHProtocolConstant.commonPartAutoGRAPHAgentAttribute}, predicted);
			var role =
				objectAttributes.Where(a => !string.IsNullOrWhiteSpace(a.Value)).FirstOrDefault(a => a.Parent == null)?.Value ??
				objectAttributes.Where(a => !string.IsNullOrWhiteSpace(a.Value)).FirstOrDefault()?.Value;
			return role;
		}

		/// <summary>
		/// Flattens the device groups and keeps one Device per serial, where a later entry replaces
		/// an earlier one only when it uses money. For serial 7 listed NotUsesMoney then UsesMoney,
		/// the UsesMoney entry wins; in the reverse order it is kept as the first one.
		/// </summary>
		private static List<Device> GetDevices(IDataLoader dataLoader, ManualResetEventSlim predicted)
		{
			List<Device> items = dataLoader.GetDevices(predicted).SelectMany(d => d).ToList();
			Dictionary<int, Device> dict = new Dictionary<int, Device>();
			foreach (Device device in items)
			{
				if (dict.ContainsKey(device.SerialNumber))
				{
					if (device.BillingState == BillingState.UsesMoney)
						dict[device.SerialNumber] = device;
				}
				else
					dict.Add(device.SerialNumber, device);
			}

			return dict.Values.ToList();
		}

		/// <summary>
		/// Appends the session to each of its serials' owner lists, creating lists as needed.
		/// Nothing checks for repeats, so callers clear devToServerDict before rebuilding it from a
		/// whole list.
		/// </summary>
		private void AddToDict(EditableServerKit editableServerKit)
		{
			foreach (Device device in editableServerKit.Devices)
			{
				if (!devToServerDict.ContainsKey(device.SerialNumber))
					devToServerDict.Add(device.SerialNumber, new List<EditableServerKit>());
				devToServerDict[device.SerialNumber].Add(editableServerKit);
			}
		}

		/// <summary>
		/// Lazy sequence of shell elements that have a serial number. It is empty when
		/// shellProvider is null or the node query returns null.
		/// </summary>
		private IEnumerable<DeviceElementInfo> devices => shellProvider
			?.GetElementNodes(ElementType.RegularElement, Guid.Empty, true)
			?.Where(e => e.Type == GroupNodeType.Element)
			.Select(ToSerialNumberDeviceInfo)
			.Where(e => e != null)
			?? Enumerable.Empty<DeviceElementInfo>();

		/// <summary>
		/// Returns null for elements without a serial number; the devices property filters those
		/// out.
		/// </summary>
		private DeviceElementInfo ToSerialNumberDeviceInfo(GroupOrElementInfo element)
		{
			int? serialNumber = ShellProvider.GetSerialNumber(element.GUID);
			if (!serialNumber.HasValue)
				return null;

			return new DeviceElementInfo(serialNumber.Value, ShellExtensionMethods.GetRegistrationNumber(ShellProvider, element.GUID), element);
		}

		/// <summary>
		/// An element without a parent gets an empty group name.
		/// </summary>
		private static PDeviceItem Map(DeviceElementInfo deviceInfo)
		{
			return new PDeviceItem(deviceInfo.SerialNumber, deviceInfo.RegNumber, deviceInfo.GUID, deviceInfo.Name,
				deviceInfo.Parent?.Name ?? string.Empty);
		}

		/// <summary>
		/// Saves through the settings provider only when one has been set.
		/// </summary>
		private void SaveWithServers()
		{
			serverSettingsProvider?.SavePwd();
		}

		/// <summary>
		/// Records the username, or an empty string for null, under the server address and queues a
		/// per-server request carrying the error code. Two calls for one server with null
		/// credentials record ["", ""].
		/// </summary>
		private void AddToServerUserCredentialsDictIfNeed(ServerWithUsers server, IUserCredentials userCredentials, ServerErrorCode errorCode)
		{
			string hostName = ((Server)server).Address.ToString();
			if (!incorrectCrendentialsServers.ContainsKey(hostName))
				incorrectCrendentialsServers.Add(hostName, new Tuple<ServerWithUsers, List<string>>(server, new List<string>()));
			incorrectCrendentialsServers[hostName].Item2.Add(userCredentials?.Username ?? string.Empty);
			var credentialsRequest = new CredentialsRequest(server, userCredentials, errorCode);
			credentialsRequester.Add(credentialsRequestFwkItem, credentialsRequest);
		}

		/// <summary>
		/// Writes the session's offline data to a file named from the scheme, server and user;
		/// sessions without credentials use the default placeholder credentials. It does nothing
		/// until the Arguer exists, and errors are logged instead of thrown.
		/// </summary>
		private void AddToAgtmDebugLogger(EditableServerKit editableServerKit)
		{
			if (arguer == null)
				return;

			try
			{
				IUserCredentials userCredentials = editableServerKit.UserCredentials ?? DefaultOfflineUserCredentials;
				var offlineStateHostName = GetOfflineDataHostName(editableServerKit.Server, userCredentials);
				var directory = GetOfflineDataFolderPath();
				// Creates any missing folders, and does nothing if they already exist.
				DirectoryInfo returnDirectory = Directory.CreateDirectory(directory);
				OfflineData offlineData = editableServerKit.GetOfflineData();
				using (var stream = File.OpenWrite(Path.Combine(directory, offlineStateHostName)))
					arguer.Serialize(stream, userCredentials, offlineData);
			}
			catch (Exception exception)
			{
				ShellProvider.Logger.LogError(AutoGRAPHProtocolConstant.noAccessToConnectionSettings + exception.Message, exception);
			}
		}

		/// <summary>
		/// Reads the file written by AddToAgtmDebugLogger, using the same credentials rule. It
		/// returns null when there is no Arguer or no file; exceptions from reading propagate to
		/// the caller.
		/// </summary>
		private OfflineData GetSaveInfoItemSettings(IServer server, IUserCredentials userCredentials)
		{
			if (arguer == null)
				return null;

			if (userCredentials == null)
				userCredentials = DefaultOfflineUserCredentials;

			var fileName = GetOfflineDataFilePath(server, userCredentials);
			if (!File.Exists(fileName))
				return null;

			using (var stream = File.OpenRead(fileName))
				return arguer.Deserialize(stream, userCredentials);
		}

		private string GetOfflineDataFilePath(IServer server, IUserCredentials userCredentials)
		{
			var fileName = GetOfflineDataHostName(server, userCredentials);
			return Path.Combine(GetOfflineDataFolderPath(), fileName);
		}

		/// <summary>
		/// The folder is the user data folder, then the TechnologyACD constant, then the scheme
		/// GUID.
		/// </summary>
		private string GetOfflineDataFolderPath()
		{
			return Path.Combine(ShellProvider.UserDataFolder,
				AutoGRAPHProtocolConstant.TechnologyACD, ShellProvider.SchemeGuid.ToString());
		}

		/// <summary>
		/// Joins the scheme GUID, the hash of the address and, when credentials exist, the hash of
		/// the username with underscores and adds the extension. Both callers pass non-null
		/// credentials, so the username hash is always present.
		/// </summary>
		private string GetOfflineDataHostName(IServer server, IUserCredentials userCredentials)
		{
			var strings = new List<string>() { ShellProvider.SchemeGuid.ToString(), GetHash(server.Address.ToString()) };
			if (userCredentials != null)
				strings.Add(GetHash(userCredentials.Username));
			return string.Join("_", strings) + AutoGRAPHProtocolConstant.extensionAcdFile;
		}

		/// <summary>
		/// A new instance on each access, so all credential-less sessions of one server share one
		/// cache file name.
		/// </summary>
		private static IUserCredentials DefaultOfflineUserCredentials => new BasicUserCredentials(
			"offline_agtm_manager_user_name", "offline_agtm_manager_user_name"/*name is not mistake*/, false);

		/// <summary>
		/// MD5 of the UTF-8 bytes, each byte formatted with the constant format string and
		/// concatenated; used only to build file names.
		/// </summary>
		private static string GetHash(string s)
		{
			var md5 = MD5.Create();
			var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s));
			return string.Join(null, hash.Select(b => b.ToString(AutoGRAPHProtocolConstant.dllAndWinappFormatHexContatct)));
		}
		#endregion

		/// <summary>
		/// Looks up items by session Host text. Given serials, it returns items in that order and
		/// skips unknown ones; otherwise it returns all items for the host. An unknown host gives
		/// an empty array.
		/// </summary>
		public ServerDeviceItem[] GetServerDeviceItems(string host, IEnumerable<int> serialNumbers = null)
		{
			if (!hostToDeviceDict.TryGetValue(host, out Dictionary<int, PDeviceItem> dictionary))
				return new ServerDeviceItem[0];

			var devices = serialNumbers != null
				? serialNumbers.Select(s => dictionary.TryGetValue(s, out PDeviceItem item) ? item : null).Where(i => i != null)
				: dictionary.Values;
			return devices.Select(d => ToServerDeviceItem(host, d)).ToArray();
		}

		#region HostSetting
		/// <summary>
		/// Only servers whose type is Net, with a network address and basic credentials, produce a
		/// host setting; it is added through the shell's InvokeMethod.
		/// </summary>
		private void AddToHostSettingLogger(IServerKit serverKit)
		{
			HostSetting hostSetting = ToHostSettings(serverKit);
			if (hostSetting == null)
				return;

			var result = ShellProvider.InvokeMethod(new Action(() => ShellProvider.InvokeAddHostSetting(hostSetting)));
		}

		/// <summary>
		/// Removes the session's host setting from the shell server log; the same conditions as for
		/// adding apply.
		/// </summary>
		private void UpdateAgtmDebugLogger(IServerKit serverKit)
		{
			HostSetting hostSetting = ToHostSettings(serverKit);
			if (hostSetting == null)
				return;

			ShellProvider.ServerLog(ServerLog.Remove, hostSetting);
		}

		/// <summary>
		/// Returns null for servers not of type Net, and for other address or credential types.
		/// Otherwise it copies address, port, login and password, with version None.
		/// </summary>
		private static HostSetting ToHostSettings(IServerKit serverKit)
		{
			Server server = serverKit.Server;
			if (server.Type != ServerType.Net)
				return null;

			NetServerAddress netServerAddress = server.Address as NetServerAddress;
			BasicUserCredentials basicUserCredentials = serverKit.UserCredentials as BasicUserCredentials;

			if (netServerAddress == null || basicUserCredentials == null)
				return null;
			return new HostSetting
			{
				Host = netServerAddress.IpUrl,
				Port = netServerAddress.Port,
				Login = basicUserCredentials.Username,
				Password = basicUserCredentials.Password,
				Version = ServerVersion.None
			};
		}
		#endregion

		#region IDisposable

		/// <summary>
		/// Stops the retry loop; later calls do nothing because of the disposed flag.
		/// </summary>
		public void Dispose()
		{
			Dispose(dispose);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposed)
				return;

			if (disposing)
				ClearTask();

			disposed = true;
		}
		#endregion

		#region ServerKit
		/// <summary>
		/// Read surface shared by live sessions and the read-only wrappers handed out by
		/// ServerKits.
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
		/// One session of a server and credentials with changeable role, rights and device list.
		/// SetDevices keeps a serial lookup in step with Devices, and UpdateSelectedDeviceList
		/// fills the unique and duplicate lists.
		/// </summary>
		public class EditableServerKit : IServerKit, ICloneable
		{
			protected readonly IZennoDor ShellProvider;
			private string role;

			public EditableServerKit(IZennoDor shellProvider, Server server, IUserCredentials userCredentials, string role,
				InheritedUserRight[] userRights, IList<Device> devices, Version version)
			{
				ShellProvider = shellProvider;
				UserRights = userRights;
				Server = server;
				UserCredentials = userCredentials;
				Role = role;
				ServerVersion = version;
				// SetDevices builds a dictionary keyed by serial number, so the device list must
				// not repeat a serial.
				SetDevices(devices);
				UniqueDevices = new List<Device>();
				DuplicateDevices = new List<Device>();
			}

			#region Properties
			public Server Server { get; set; }

			public IUserCredentials UserCredentials { get; private set; }

			public string Role
			{
				get { return role; }
				// Stores the role trimmed, so " admin " becomes "admin"; null stays null.
				set { role = value?.Trim(); }
			}

			public InheritedUserRight[] UserRights { get; set; }

			/// <summary>
			/// Identity key used throughout the provider: address text, followed by the username in
			/// parentheses when credentials exist. Address "srv:1" with user "u" gives "srv:1(u)".
			/// </summary>
			public string Host =>
				UserCredentials != null
					? Server.Address + "(" + UserCredentials.Username + ")"
					: Server.Address.ToString();

			public Version ServerVersion { get; private set; }
			public ReadOnlyCollection<Device> Devices { get; private set; }

			public List<Device> UniqueDevices { get; private set; }

			public List<Device> DuplicateDevices { get; private set; }
			#endregion

			/// <summary>
			/// Creates a new loader on each call with new password providers; unlike
			/// TryGetEditableServerKit it passes no limit.
			/// </summary>
			public IDataLoader GetDataLoader()
			{
				return Server.CreateDataLoader(ShellProvider.ProxyProvider.CreateProxyClient(ProxyTarget.ServerItem), UserCredentials,
					new ZennoDorDevicePasswordProvider(ShellProvider), new AtgDevicePasswordProvider(AutoGRAPHProtocolConstant.TechnologyACDPasswords));
			}

			public Device GetDevice(int serialNumber)
			{
				if (devices.TryGetValue(serialNumber, out Device device))
					return device;
				return null;
			}

			public string GetDevicePassword(int serialNumber)
			{
				Device device = GetDevice(serialNumber);
				return device?.Password;
			}

			public bool HasUserRight(RightType rightType)
			{
				if (UserRights == null)
					return false;

				return SchemeItemRightsHolderImplements
						   .May(UserRights, rightType) ==
					   RightStateAdvanced.Allowed;
			}

			/// <summary>
			/// Reads role (when roles are supported), rights and devices again and replaces only
			/// what differs; a device change also clears the unique and duplicate lists. An
			/// exception returns whatever had changed so far, keeping those updates. Null results
			/// count as empty.
			/// </summary>
			public bool Refresh()
			{
				var predicted = new ManualResetEventSlim();

				var anyChanged = false;
				var dataLoader = GetDataLoader();
				if (dataLoader == null)
					return false;

				try
				{
					var userManager = dataLoader.GetUserManager();
					if (Server.SupportRoles)
					{
						var role = GetRole(userManager, UserCredentials.Username, predicted);
						if (Role != role)
						{
							Role = role;
							anyChanged = true;
						}
					}

					var userRights = userManager?.GetRights(predicted) ?? new InheritedUserRight[0];
					// Compares the rights element by element in order.
					if (!UserRights.SequenceEqual(userRights))
					{
						UserRights = userRights;
						anyChanged = true;
					}

					var devices = dataLoader.GetDevices(predicted)?.SelectMany(e => e).ToList() ?? new List<Device>(0);
					if (!Devices.SequenceEqual(devices))
					{
						SetDevices(devices);
						UniqueDevices.Clear();
						DuplicateDevices.Clear();
						anyChanged = true;
					}

					return anyChanged;
				}
				catch (Exception)
				{
					return anyChanged;
				}
			}


			/// <summary>
			/// Shares Server, credentials, rights and device list with this session; the unique and
			/// duplicate lists start empty.
			/// </summary>
			public object Clone()
			{
				return new EditableServerKit(ShellProvider, Server, UserCredentials, Role, UserRights, Devices, ServerVersion);
			}

			/// <summary>
			/// Serial lookup behind GetDevice, rebuilt by every SetDevices call.
			/// </summary>
			private Dictionary<int, Device> devices;

			public void SetDevices(IList<Device> devices)
			{
				// Null is treated as an empty device list.
				if (devices == null)
					devices = new Device[0];
				Devices = new ReadOnlyCollection<Device>(devices);
				this.devices = devices.ToDictionary(d => d.SerialNumber);
			}

			/// <summary>
			/// Keeps only the username (or the placeholder), the role, the rights and the serial
			/// numbers, which is all the offline fallback restores.
			/// </summary>
			public OfflineData GetOfflineData()
			{
				var username = UserCredentials?.Username ?? "offline_agtm_manager_user_name";
				return new OfflineData(username, Role, UserRights, Devices.Select(d => d.SerialNumber).ToArray());
			}
		}

		/// <summary>
		/// Read-only view over a live session: every member reads the wrapped session at call time,
		/// and the device lists are returned wrapped as read-only.
		/// </summary>
		public class ServerKit : IServerKit
		{
			private readonly EditableServerKit editableServerKit;

			public ServerKit(EditableServerKit editableServerKit)
			{
				this.editableServerKit = editableServerKit;
			}

			#region Properties
			public Server Server => editableServerKit.Server;

			public IUserCredentials UserCredentials => editableServerKit.UserCredentials;

			public string Role => editableServerKit.Role;

			public ReadOnlyCollection<Device> Devices => editableServerKit.Devices;

			public string Host => editableServerKit.Host;

			public Version ServerVersion => editableServerKit.ServerVersion;

			public ReadOnlyCollection<Device> UniqueDevices => editableServerKit.UniqueDevices.AsReadOnly();

			public ReadOnlyCollection<Device> DuplicateDevices => editableServerKit.DuplicateDevices.AsReadOnly();
			#endregion

			#region Methods
			public IDataLoader GetDataLoader()
			{
				return editableServerKit.GetDataLoader();
			}

			public Device GetDevice(int serialNumber)
			{
				return editableServerKit.GetDevice(serialNumber);
			}

			public string GetDevicePassword(int serialNumber)
			{
				return editableServerKit.GetDevicePassword(serialNumber);
			}

			public bool HasUserRight(RightType rightType)
			{
				return editableServerKit.HasUserRight(rightType);
			}
			#endregion
		}
		#endregion
		#region HelpClasses

		/// <summary>
		/// Copy of a shell element with its serial and registration numbers added.
		/// </summary>
		private class DeviceElementInfo : GroupOrElementInfo
		{
			public DeviceElementInfo(int serialNumber, string regNumber, GroupOrElementInfo item)
			{
				SerialNumber = serialNumber;
				RegNumber = regNumber;
				GUID = item.GUID;
				Name = item.Name;
				Parent = item.Parent;
			}

			public int SerialNumber { get; private set; }

			public string RegNumber { get; private set; }
		}
		#endregion
	}
}
