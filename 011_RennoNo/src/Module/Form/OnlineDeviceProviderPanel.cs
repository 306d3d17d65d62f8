/*
 * Shows one server panel per host that the server device provider reports. Panels are laid out
 * either side by side in a horizontal scrolling strip or as tabs, under a bottom toolbar for
 * reading, stopping, switching users, opening settings and clearing logs. The constructor
 * subscribes to the periodic loader, the device provider and the file-loading notifier. Their
 * events may arrive on worker threads, so they are marshalled to the UI thread and routed by host
 * and serial number to the matching panel and device item. The splitter position and column layout
 * are held here, pushed to every panel whenever one changes, and saved to and restored from the
 * view settings.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Extenders;

using RennoNo.Module.Loading;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Module.Settings;

using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using ServerProtocol;
// built in 012 (its module shows it): the server/device provider and loaders it drives are 012's
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading.LoadingTask;
using ImageCollection = DevExpress.Utils.ImageCollection;
using LogLevel = RennoNo.Module.MessageLevel;
#endregion

namespace RennoNo.Module.Form
{
	public class OnlineDeviceProviderPanel : ModuleControl, IOnlineInfoProgress
	{
		#region Constants

		/// <summary>
		/// Lower bound for each panel's width in side-by-side mode; once the strip would give less,
		/// panels keep this width and the scrollable container scrolls instead.
		/// </summary>
		private const int ServerPanelMinWidth = 320;

		private const int BarButtonCheckId = 1;
		private const int BarButtonReadId = 2;
		private const int BarButtonStopId = 3;
		private const int BarButtonClearId = 4;

		#endregion

		#region Fields

		private readonly IZennoDor shellProvider;
		private readonly PeriodicLastDataLoader periodicLastDataLoader;
		private readonly ServerDeviceProvider serverDeviceProvider;
		private readonly ServerSettingsProvider serverSettingsProvider;
		private readonly IFileLoadingNotifier fileLoadingNotifier;
		private readonly ILogMessageTranslator logMessageTranslator;

		/// <summary>
		/// Changed through InAuthenticate; while true, Read and Stop are disabled and the
		/// "Authentication..." item is shown.
		/// </summary>
		private bool inAuthenticate;
		private ModIndSettings.ViewMode viewMode;
		private bool displayRole;
		private bool displayServerVersion;
		/// <summary>
		/// Lets only the first VisibleChanged that happens after the handle exists ask the device
		/// provider to build the panels.
		/// </summary>
		private bool isFirstVisibleChanged = true;
		/// <summary>
		/// Splitter position shared by all panels; -1 means nothing stored, so the first created
		/// panel's own position is adopted.
		/// </summary>
		private int splitterPosition;
		/// <summary>
		/// Column order and widths shared by all panels, restored from settings and replaced or
		/// updated whenever a panel reports a change.
		/// </summary>
		private Dictionary<string, int> columnsPositions;
		private Dictionary<string, int> columnsWidths;

		private IContainer components;
		private BarManager barManager;
		private Bar barTools;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarStaticItem barStaticItem;
		private BarButtonItem barButtonStop;
		private BarCheckItem barCheckItemShare;
		private XtraScrollableControl scrollableLeftRight;
		private FlowLayoutPanel flowLayoutPanel;
		private XtraTabControl tabbedControl;
		private BarButtonItem barButtonClear;
		private BarSubItem barSubItemChangeUser;
		private ImageCollection imageCollection;
		private BarButtonItem barButtonLogin;
		private BarButtonItem barButtonRead;
		private BarButtonItem barButtonSettings;

		#endregion

		#region Translatable strings

		[Translatable]
		public string str_Ready = "Ready";

		[Translatable]
		public string str_Stopped = "Stopped";

		[Translatable]
		public string str_Receiving = "Receiving";

		[Translatable]
		public string str_NoActiveServers = "No active servers";

		[Translatable]
		public string str_TaskAlreadyInQueue = "The task is already in the queue";

		[Translatable]
		public string str_ClearLogsQuestion = "Clear the logs of all servers?";

		[Translatable]
		public string str_ClearLogsCaption = "Clear logs";

		[Translatable]
		public string str_ChangeUserButtonCaption = "Change user";

		[Translatable]
		public string str_LogoutButtonCaption = "Logout";

		#endregion

		#region Construction

		/// <summary>
		/// Builds only the designer layout; none of the provider fields are set by this
		/// constructor.
		/// </summary>
		public OnlineDeviceProviderPanel()
		{
			this.InitializeComponent();
		}

		public OnlineDeviceProviderPanel(
			IZennoDor shellProvider,
			PeriodicLastDataLoader periodicLastDataLoader,
			ServerDeviceProvider serverDeviceProvider,
			ServerSettingsProvider serverSettingsProvider,
			IFileLoadingNotifier fileLoadingNotifier,
			ILogMessageTranslator logMessageTranslator)
		{
			if (periodicLastDataLoader == null)
			{
				throw new ArgumentNullException(nameof(periodicLastDataLoader));
			}

			if (serverDeviceProvider == null)
			{
				throw new ArgumentNullException(nameof(serverDeviceProvider));
			}

			if (serverSettingsProvider == null)
			{
				throw new ArgumentNullException(nameof(serverSettingsProvider));
			}

			if (fileLoadingNotifier == null)
			{
				throw new ArgumentNullException(nameof(fileLoadingNotifier));
			}

			if (logMessageTranslator == null)
			{
				throw new ArgumentNullException(nameof(logMessageTranslator));
			}

			// The controls are built before any provider events are subscribed, so the handlers
			// always find them in place.
			this.InitializeComponent();

			this.shellProvider = shellProvider;

			this.periodicLastDataLoader = periodicLastDataLoader;
			this.periodicLastDataLoader.StateChanged
				+= this.PeriodicLastDataLoader_StateChanged;

			this.serverDeviceProvider = serverDeviceProvider;
			// Registers this panel, which implements IOnlineInfoProgress, as the device provider's
			// progress sink.
			this.serverDeviceProvider.OnlineInfoProgress = this;
			this.serverDeviceProvider.ServerListChanged
				+= this.ServerProvider_ServerListChanged;

			this.serverSettingsProvider = serverSettingsProvider;

			this.fileLoadingNotifier = fileLoadingNotifier;
			this.fileLoadingNotifier.BillingStateReceived
				+= this.FileLoadingNotifier_BillingStateReceived;
			this.fileLoadingNotifier.FileLoadingProgress
				+= this.FileLoadingNotifier_FileLoadingProgress;
			this.fileLoadingNotifier.FileLoaded
				+= this.FileLoadingNotifier_FileLoaded;
			this.fileLoadingNotifier.LogMessageAppeared
				+= this.FileLoadingNotifier_LogMessageAppeared;

			this.logMessageTranslator = logMessageTranslator;
		}

		#endregion

		#region Events

		public event EventHandler SettingsRequested;

		#endregion

		#region Properties

		/// <summary>
		///		Gets the server panel for the given host or <see langword="null"/>.
		/// </summary>
		public IOnlineDeviceProviderServer this[string host]
		{
			get
			{
				try
				{
					// getServerPanel already returns null for an empty host, a disposing control
					// or a missing handle; any exception is also mapped to null, so callers only
					// test for null.
					return this.getServerPanel(host);
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		///		Gets or sets a value indicating whether authentiation is performing.
		/// </summary>
		public bool InAuthenticate
		{
			get
			{
				return this.inAuthenticate;
			}

			set
			{
				// Assigning the same value again does not rerun UpdateState.
				if (this.inAuthenticate == value)
				{
					return;
				}

				this.inAuthenticate = value;
				this.UpdateState();
			}
		}

		/// <summary>
		///		Gets or sets panel view mode.
		/// </summary>
		public ModIndSettings.ViewMode ViewMode
		{
			get => this.viewMode;

			set
			{
				// Re-enters the setter synchronously on the UI thread, so the view switch is
				// complete when the caller continues.
				if (this.InvokeRequired)
				{
					this.Invoke(new Action(() => this.ViewMode = value));
					return;
				}

				var oldViewMode = this.viewMode;
				this.viewMode = value;
				switch (this.viewMode)
				{
					case ModIndSettings.ViewMode.LeftToRight:
						this.tabbedControl.Hide();
						this.scrollableLeftRight.Show();
						break;
					case ModIndSettings.ViewMode.Tabbed:
						this.scrollableLeftRight.Hide();
						this.tabbedControl.Show();
						break;
				}

				// The provider is asked to update the panels only on a real mode change, because
				// existing panels sit in the container that was just hidden.
				if (oldViewMode != this.viewMode)
				{
					this.serverDeviceProvider.UpdateServerPanels();
				}
			}
		}

		/// <summary>
		///	Gets or sets a value indicating whether to display the role collumn in all the server panels
		/// </summary>
		public bool DisplayRole
		{
			get => this.displayRole;
			set
			{
				this.displayRole = value;
				// The value is pushed to existing panels; panels created later pick it up in
				// CreateNewServerPanel.
				foreach (var server in this.CurrentServers)
				{
					server.DisplayRole = this.displayRole;
				}
			}
		}

		/// <summary>
		///	Gets or sets a value indicating whether to display info about server kind
		/// </summary>
		public bool DisplayServerVersion
		{
			get => this.displayServerVersion;
			set
			{
				this.displayServerVersion = value;
				foreach (var server in this.CurrentServers)
				{
					server.DisplayServerVersion = this.displayServerVersion;
				}
			}
		}

		public bool HasServers => this.CurrentServers.Any();

		/// <summary>
		///	Gets servers contained in the module right now
		/// </summary>
		public IEnumerable<OnlineDeviceProviderServer> CurrentServers
		{
			get
			{
				// Only the container of the current view mode is read; panels in the hidden
				// container are not listed.
				switch (this.ViewMode)
				{
					case ModIndSettings.ViewMode.LeftToRight:
						lock (this.flowLayoutPanel)
						{
							// ToArray takes a snapshot inside the lock, so callers can iterate
							// while panels are added or removed.
							return this.flowLayoutPanel.Controls
								.OfType<OnlineDeviceProviderServer>()
								.ToArray();
						}

					case ModIndSettings.ViewMode.Tabbed:
						lock (this.tabbedControl)
						{
							return this.tabbedControl.TabPages
								.Cast<XtraTabPage>()
								.Select(e => e.Controls[0])
								.OfType<OnlineDeviceProviderServer>()
								.ToArray();
						}
				}

				// Reached only for a view mode other than the two handled, giving an empty list.
				return new OnlineDeviceProviderServer[0];
			}
		}

		#endregion

		#region Methods

		public void UpdateState()
		{
			// BeginInvoke needs a window handle, so nothing is done before the handle exists or
			// while disposing.
			if (this.Disposing || !this.IsHandleCreated)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				// Asynchronous, so callers on worker threads do not wait for the toolbar refresh.
				this.BeginInvoke(new Action(this.UpdateState));
				return;
			}

			try
			{
				// Read needs at least one panel, no queued all-devices task and no authentication.
				// For example, two servers, an empty queue and no login gives Enabled true and an
				// empty hint.
				this.barButtonRead.Enabled = this.HasServers
					&& !this.periodicLastDataLoader.IsTaskForAllDevicesInQueue
					&& !this.InAuthenticate;
				this.barButtonStop.Enabled = this.periodicLastDataLoader.CanCancel
					&& !this.InAuthenticate;
				// The hint gives the reason Read is off, and the missing-servers reason wins over
				// the queued-task one; authentication gets no hint.
				this.barButtonRead.Hint = !this.HasServers
					? this.str_NoActiveServers
					: this.periodicLastDataLoader.IsTaskForAllDevicesInQueue
						? this.str_TaskAlreadyInQueue
						: string.Empty;
				this.barStaticItem.Visibility = this.InAuthenticate
					? BarItemVisibility.Always
					: BarItemVisibility.Never;
			}
			catch
			{
			}
		}

		/// <summary>
		///		Creates new panel for the given host or returns an existing one
		/// </summary>
		public OnlineDeviceProviderServer CreateOrGetServerPanel(string host)
		{
			// Returns null for an empty host or a control without a handle, so callers must handle
			// null.
			if (string.IsNullOrEmpty(host) || this.Disposing || !this.IsHandleCreated)
			{
				return null;
			}

			if (this.InvokeRequired)
			{
				// Uses synchronous Invoke because the caller needs the panel back.
				return (OnlineDeviceProviderServer)this.Invoke(
					new Func<OnlineDeviceProviderServer>(
						() => this.CreateOrGetServerPanel(host)));
			}

			// Looks the host up first, so repeated calls for one host return the same panel
			// instead of duplicates.
			return this.getServerPanel(host) ?? this.CreateNewServerPanel(host);
		}

		/// <summary>
		/// Compares hosts by exact string equality against the current view's panels; the first
		/// match wins.
		/// </summary>
		private OnlineDeviceProviderServer getServerPanel(string host)
		{
			if (string.IsNullOrEmpty(host) || this.Disposing || !this.IsHandleCreated)
			{
				return null;
			}

			if (this.InvokeRequired)
			{
				return (OnlineDeviceProviderServer)this.Invoke(
					new Func<OnlineDeviceProviderServer>(
						() => this.getServerPanel(host)));
			}

			return this.CurrentServers
			.FirstOrDefault(server => server.Host == host);
		}

		/// <summary>
		/// Creates a panel that carries the current display flags and translates it. It then places
		/// the panel in the current view's container, applies the shared splitter and column
		/// layout, and subscribes to the panel's layout events. Exceptions in these steps are
		/// swallowed and the panel is returned anyway.
		/// </summary>
		private OnlineDeviceProviderServer CreateNewServerPanel(string host)
		{
			var server = new OnlineDeviceProviderServer
			{
				Host = host,
				ShellProvider = this.shellProvider,
				ParentPanel = this,
				DisplayRole = this.DisplayRole,
				DisplayServerVersion = this.DisplayServerVersion
			};
			this.shellProvider.TranslateForm(server);

			try
			{
				// Only the first panel can seed splitterPosition, and only when the settings left
				// it at -1.
				if (!this.CurrentServers.Any())
				{
					if (this.splitterPosition == -1)
					{
						this.splitterPosition = server.SplitterPosition;
					}
				}

				switch (this.viewMode)
				{
					case ModIndSettings.ViewMode.LeftToRight:
						lock (this.flowLayoutPanel)
						{
							server.ShowCaption = true;
							this.flowLayoutPanel.Controls.Add(server);

							// Adding a panel changes how many share the strip width, so widths and
							// heights are recomputed.
							this.FitPanelsHorizontally();
							this.FitPanelVertical();
						}
						break;
					case ModIndSettings.ViewMode.Tabbed:
						lock (this.tabbedControl)
						{
							server.Dock = DockStyle.Fill;
							// The tab header shows the name, so the panel's own caption is turned
							// off.
							server.ShowCaption = false;
							server.Padding = new Padding(4);

							var tabPage = this.tabbedControl.TabPages
								.Add(server.DisplayName);

							server.ParentTabPage = tabPage;
							tabPage.Controls.Add(server);
							tabPage.Visible = true;
						}
						break;
				}

				server.SplitterPosition = this.splitterPosition;

				server.SetColumnsPositions(this.columnsPositions);

				foreach (var currentServer in this.CurrentServers)
				{
					foreach (var columnInfo in this.columnsWidths)
					{
						currentServer.SetColumnWidth(
							columnInfo.Key,
							columnInfo.Value);
					}
				}

				// These subscriptions let a layout change made in this panel reach all panels
				// through the handlers below.
				server.SplitterMoved += this.ServerPanel_SplitterMoved;
				server.ColumnsPositionsChanged += this.Server_ColumnsPositionChanged;
				server.ColumnWidthChanged += this.Server_ColumnWidthChanged;
			}
			catch
			{
			}

			this.UpdateState();

			return server;
		}

		public void RemoveServer(string host)
		{
			if (this.Disposing)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				// Passes host as the argument of the re-entered call on the UI thread.
				this.Invoke(
					new Action<string>(this.RemoveServer),
					host);
				return;
			}

			try
			{
				// An unknown host returns silently; in tabbed mode the whole tab page holding the
				// panel is removed.
				var server = this.getServerPanel(host);
				if (server == null)
				{
					return;
				}

				switch (this.viewMode)
				{
					case ModIndSettings.ViewMode.LeftToRight:
						lock (this.flowLayoutPanel)
						{
							this.flowLayoutPanel.Controls.Remove(server);

							// The remaining panels widen into the freed space, but never below
							// ServerPanelMinWidth.
							this.FitPanelsHorizontally();
						}
						break;
					case ModIndSettings.ViewMode.Tabbed:
						lock (this.tabbedControl)
						{
							var tabPage = this.tabbedControl.TabPages
								.FirstOrDefault(e => e.Controls.Contains(server));
							if (tabPage != null)
							{
								this.tabbedControl.TabPages.Remove(tabPage);
							}
						}
						break;
				}
			}
			catch
			{
			}

			this.UpdateState();
		}

		public void ClearPanels()
		{
			if (this.Disposing)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				this.Invoke(new Action(this.ClearPanels));
				return;
			}

			try
			{
				foreach (var server in this.CurrentServers)
				{
					// The splitter handler is detached before clearing, so removed panels no
					// longer drive the shared splitter position.
					server.SplitterMoved -= this.ServerPanel_SplitterMoved;
				}

				switch (this.ViewMode)
				{
					case ModIndSettings.ViewMode.LeftToRight:
						lock (this.flowLayoutPanel)
						{
							this.flowLayoutPanel.Controls.Clear();
						}
						break;
					case ModIndSettings.ViewMode.Tabbed:
						this.ClearTabbedServerPanels();
						break;
				}
			}
			catch
			{
			}

			this.UpdateState();
		}

		private void ClearTabbedServerPanels()
		{
			lock (this.tabbedControl)
			{
				try
				{
					// BeginUpdate holds back repaints while pages are emptied; the finally block
					// clears the pages and calls EndUpdate even if emptying a page throws.
					this.tabbedControl.BeginUpdate();

					foreach (XtraTabPage tabPage in this.tabbedControl.TabPages)
					{
						tabPage.Controls.Clear();
					}
				}
				finally
				{
					this.tabbedControl.TabPages.Clear();
					this.tabbedControl.EndUpdate();
				}
			}
		}

		/// <summary>
		///	Stops periodic reading
		/// </summary>
		public void Stop()
		{
			// Cancellation is asynchronous; the loader's StateChanged later drives UpdateState.
			this.periodicLastDataLoader.CancelAsync();
		}

		private void FitPanelsHorizontally()
		{
			if (this.viewMode != ModIndSettings.ViewMode.LeftToRight)
			{
				return;
			}

			try
			{
				var localInternalServers = this.flowLayoutPanel.Controls
					.Cast<OnlineDeviceProviderServer>()
					.ToArray();
				if (!localInternalServers.Any())
				{
					return;
				}

				// The first panel's margin is used for every panel.
				var margin = localInternalServers.First().Margin;
				// Worked example: a client width of 1000, three panels and a horizontal margin of
				// 6 give (1000-18-1)/3 = 327 each, and a strip width of 3*(327+6)-2 = 997. Four
				// panels give 975/4 = 243 by integer division, which is raised to 320; the strip
				// becomes 4*326-2 = 1302, wider than the client, so the container scrolls.
				var width = (this.scrollableLeftRight.ClientSize.Width
					- localInternalServers.Length * margin.Horizontal
					- 1)
					/ localInternalServers.Length;
				if (width < OnlineDeviceProviderPanel.ServerPanelMinWidth)
				{
					width = OnlineDeviceProviderPanel.ServerPanelMinWidth;
				}
				foreach (var server in localInternalServers)
				{
					server.Width = width;
					server.Update();
				}

				this.flowLayoutPanel.Width = localInternalServers.Length
					* (width + margin.Horizontal) - 2;
				this.flowLayoutPanel.Update();
			}
			catch (Exception)
			{
			}
		}

		private void FitPanelVertical()
		{
			if (this.viewMode != ModIndSettings.ViewMode.LeftToRight)
			{
				return;
			}

			try
			{
				var localCurrentServers = this.flowLayoutPanel.Controls
					.Cast<OnlineDeviceProviderServer>()
					.ToArray();
				if (!localCurrentServers.Any())
				{
					return;
				}

				var margin = localCurrentServers.First().Margin;
				// Every panel gets the flow panel's client height minus the first panel's vertical
				// margin; for example, 342 - 6 = 336.
				var height = this.flowLayoutPanel.ClientSize.Height
					- margin.Vertical;
				foreach (var server in localCurrentServers)
				{
					server.Height = height;
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Settings

		/// <summary>
		///		Stores the panel layout into the settings object.
		/// </summary>
		private void ModuleControl_SetControlSettings(
			object sender,
			ControlSettingsEventArgs e)
		{
			// Writes the shared splitter position, column positions and column widths into the
			// ServerFormSettings section of the view settings.
			var settingsShared = e.SettingsObject.To<ViewSettings>().ServerFormSettings;
			settingsShared.SplitterPosition = this.splitterPosition;
			settingsShared.ColumnsPositions = this.columnsPositions;
			settingsShared.ColumnsWidths = this.columnsWidths;
		}

		/// <summary>
		///		Restores the panel layout from the settings object.
		/// </summary>
		private void ModuleControl_GetControlSettings(
			object sender,
			ControlSettingsEventArgs e)
		{
			var settingsShared = e.SettingsObject.To<ViewSettings>().ServerFormSettings;
			// A restored value of -1 lets the first created panel supply the splitter position
			// (see CreateNewServerPanel).
			this.splitterPosition = settingsShared.SplitterPosition;
			this.columnsPositions = settingsShared.ColumnsPositions;
			this.columnsWidths = settingsShared.ColumnsWidths;
		}
		#endregion

		#region Event Handling
		
		private void OnlineDeviceProviderPanel_Load(object sender, EventArgs e)
		{
			this.UpdateState();
		}
		
		private void OnlineDeviceProviderPanel_VisibleChanged(object sender, EventArgs e)
		{
			// Runs once, after the handle exists, so the panels are built on first show; the
			// null-conditional covers the parameterless constructor.
			if (this.IsHandleCreated && this.isFirstVisibleChanged)
			{
				this.serverDeviceProvider?.UpdateServerPanels();
				this.isFirstVisibleChanged = false;
			}
		}

		private void OnlineDeviceProviderPanel_Resize(object sender, EventArgs e)
		{
			// Only widths are refitted here; heights follow through FlowLayoutPanel_Resize when
			// the docked flow panel resizes.
			this.FitPanelsHorizontally();
		}

		private void FlowLayoutPanel_Resize(object sender, EventArgs e)
		{
			this.FitPanelVertical();
		}

		#region Bar buttons events
		private void XtraButtonCheck_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The Read button starts the periodic loader immediately instead of waiting for its
			// next cycle.
			this.periodicLastDataLoader.ForceStart();
		}

		private void XtraButtonStop_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.Stop();
			// Disabled at once instead of waiting for the loader's StateChanged.
			this.barButtonStop.Enabled = false;
		}

		private void XtraButtonSettings_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.OnSettingsRequested();
		}

		private void XtraButtonClear_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (XtraMessageBox.Show(
				this.str_ClearLogsQuestion,
				this.str_ClearLogsCaption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// Answering Yes clears the logs of the panels in the current view only.
				foreach (var server in this.CurrentServers)
				{
					server.ClearLog();
				}
			}
		}

		#endregion

		#region ServerPanel_*

		private void ServerPanel_SplitterMoved(object sender, EventArgs e)
		{
			if (!(sender is OnlineDeviceProviderServer serverPanel))
			{
				return;
			}

			// The moved panel's position becomes the shared value and is copied to every panel,
			// including the sender.
			this.splitterPosition = serverPanel.SplitterPosition;
			foreach (var server in this.CurrentServers)
			{
				server.SplitterPosition = this.splitterPosition;
			}
		}
		#endregion

		private void Server_ColumnsPositionChanged(object sender, ColumnPositionChangedEventArgs e)
		{
			if (!(sender is OnlineDeviceProviderServer))
			{
				return;
			}

			// The whole position map is replaced from the event and then broadcast to all panels.
			this.columnsPositions = e.ColumnsPositions;
			foreach (var server in this.CurrentServers)
			{
				server.SetColumnsPositions(this.columnsPositions);
			}
		}

		private void Server_ColumnWidthChanged(
			object sender,
			ColumnWidthChangedEventsArgs e)
		{
			if (!(sender is OnlineDeviceProviderServer))
			{
				return;
			}

			// Updates the entry by column name: an existing name is overwritten and a new one is
			// added, so the dictionary holds one width per column.
			if (this.columnsWidths.ContainsKey(e.ColumnName))
			{
				this.columnsWidths[e.ColumnName] = e.ColumnWidth;
			}
			else
			{
				this.columnsWidths.Add(e.ColumnName, e.ColumnWidth);
			}

			foreach (var server in this.CurrentServers)
			{
				server.SetColumnWidth(e.ColumnName, e.ColumnWidth);
			}
		}

		private void PeriodicLastDataLoader_StateChanged(object sender, EventArgs e)
		{
			this.UpdateState();
		}

		private void FileLoadingNotifier_BillingStateReceived(
			object sender,
			BillingStateEventArgs e)
		{
			if (this.InvokeRequired)
			{
				// Re-enters this handler on the UI thread without making the notifier wait.
				var result = this.BeginInvoke(
					new Action(() => this.FileLoadingNotifier_BillingStateReceived(
						sender,
						e)));
				return;
			}

			// Resolves the host to a panel and the serial number to a device item; if either is
			// missing, the event is dropped.
			var serverItem = this[e.Host];
			if (serverItem == null)
			{
				return;
			}

			var deviceItem = serverItem[e.SerialNumber];
			if (deviceItem == null)
			{
				return;
			}

			deviceItem.BillingState = e.BillingState;
		}

		private void FileLoadingNotifier_FileLoadingProgress(
			object sender,
			FileLoadingProgressEventArgs e)
		{
			// Only Bin progress is shown, and the check runs before marshalling, so other file
			// types cost no UI-thread call.
			if (e.FileType != RequestFileType.Bin)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				var result = this.BeginInvoke(
					new Action(() => this.FileLoadingNotifier_FileLoadingProgress(
						sender,
						e)));
				return;
			}

			var serverItem = this[e.Host];
			if (serverItem == null)
			{
				return;
			}

			var deviceItem = serverItem[e.SerialNumber];
			if (deviceItem == null)
			{
				return;
			}

			deviceItem.LastFileDate = e.Date;

			deviceItem.SizeOnClient = e.SizeOnClient;
			deviceItem.SizeOnServer = e.SizeOnServer;

			// If Received dropped below the previous value, a new transfer is treated as started
			// and the full value is added; otherwise only the increase is added. For example, 400
			// then 700 adds 300, and 700 then 100 adds 100.
			deviceItem.ReceivedTotal
				+= (e.Received
					- (e.Received < deviceItem.Received ? 0 : deviceItem.Received));
			deviceItem.Received = e.Received;
			deviceItem.Expected = e.TotalSize;
			deviceItem.IsObsolete = false;
		}

		private void FileLoadingNotifier_FileLoaded(object sender, FileLoadedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(
					new Action(() => this.FileLoadingNotifier_FileLoaded(
						sender,
						e)));
				return;
			}

			var fileLoadedInfo = e.FileLoadedInfo;
			// Here the file type is checked after marshalling to the UI thread.
			if (fileLoadedInfo.Type != LogFileType.Bin)
			{
				return;
			}
			var serverItem = this[e.Host];
			if (serverItem == null)
			{
				return;
			}

			var deviceItem = serverItem[fileLoadedInfo.DeviceSerialNumber];
			if (deviceItem == null)
			{
				return;
			}

			deviceItem.LastFileDate = fileLoadedInfo.Date;

			// Uses the same delta rule as the progress handler, so a completed file does not
			// double-count bytes already reported as progress.
			deviceItem.ReceivedTotal
				+= (fileLoadedInfo.ReceivedBytes
					- (fileLoadedInfo.ReceivedBytes < deviceItem.Received
						? 0
						: deviceItem.Received));
			deviceItem.Received = fileLoadedInfo.ReceivedBytes;
			// Expected here is the size on the server minus the size on the client, whereas the
			// progress handler uses the total size.
			deviceItem.Expected = fileLoadedInfo.SizeOnServer
				- fileLoadedInfo.SizeOnClient;
			deviceItem.IsObsolete = false;
		}

		private void FileLoadingNotifier_LogMessageAppeared(
			object sender,
			MainLogMessageEventArgsBase e)
		{
			// The filter runs before marshalling, so dropped messages never reach the UI thread.
			if (!IfNeedsToAddToLog(e))
			{
				return;
			}

			if (this.InvokeRequired)
			{
				var result = this.BeginInvoke(
					new Action(() => this.FileLoadingNotifier_LogMessageAppeared(
						sender,
						e)));
				return;
			}

			var serverItem = this[e.Host];
			if (serverItem == null)
			{
				return;
			}

			var messageTranslated = this.logMessageTranslator.Translate(e);
			// The original event args are appended to that server panel's log.
			serverItem.AddLog(e);
		}

		/// <summary>
		/// Checks if the given log message needs to be added to the log
		/// </summary>
		/// <param name="e">
		/// log message for checking
		/// </param>
		/// <returns>
		/// <see langword="true"/> if the message is suitable for adding
		/// to the log; otherwise, <see langword="false"/>
		/// </returns>
		private static bool IfNeedsToAddToLog(MainLogMessageEventArgsBase e)
		{
			// Getting-exclusive-access messages are always dropped; obtained messages are dropped
			// only at level None, and every other message type passes.
			if (e is GettingExclusiveAccessLogMessageEventArgs)
			{
				return false;
			}

			if (e is ExclusiveAccessObtainedLogMessageEventArgs obtained)
			{
				if (obtained.Level == LogLevel.None)
				{
					return false;
				}
			}
			return true;
		}

		private void ServerProvider_ServerListChanged(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(
					new Action(() => this.ServerProvider_ServerListChanged(sender, e)));
				return;
			}

			// Rebuilds the Users submenu on every list change: the old links are cleared, Login is
			// re-added first, then one item is added per server kit that has credentials.
			this.barSubItemChangeUser.ClearLinks();

			// Login is enabled only when the settings provider reports active servers with users.
			this.barButtonLogin.Enabled = this.serverSettingsProvider.AnyActiveServersWithUsers();

			var barItems = this.serverDeviceProvider
				.ServerKits
				.Where(serverKit => serverKit.UserCredentials != null)
				.Select(
					serverKit =>
					{
						var barItem = new BarButtonItem
						{
							ImageOptions = { ImageIndex = 3 },
							Caption = serverKit.UserCredentials.Username,
							Tag = serverKit
						};
						// The item's Tag carries its server kit, which the click handler reads
						// back.
						barItem.ItemClick += this.XtraButtonChangeUser_ItemClick;
						return (BarItem)barItem;
					})
				.ToArray();
			var barItemLinkLogin = this.barSubItemChangeUser
				.AddItem(this.barButtonLogin);
			for (int i = 0; i < barItems.Length; ++i)
			{
				var barItemLinkUser = this.barSubItemChangeUser.AddItem(barItems[i]);
				// A separator goes before the first user item, dividing the users from Login.
				if (i == 0)
				{
					barItemLinkUser.BeginGroup = true;
				}
			}
		}

		/// <summary>
		/// Logs in as the chosen user
		/// </summary>
		private void XtraButtonChangeUser_ItemClick(
			object sender,
			ItemClickEventArgs e)
		{
			// An item whose Tag is not a server kit is ignored.
			var serverKit = (e.Item as BarButtonItem)?.Tag as ServerDeviceProvider.ServerKit;
			if (serverKit == null)
			{
				return;
			}
			this.serverDeviceProvider.ChangeUser(serverKit);
		}

		private void XtraButtonLogout_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Reads the server kit from the clicked item's Tag, the same way as the change-user
			// handler.
			var serverKit = (e.Item as BarButtonItem)?.Tag as ServerDeviceProvider.ServerKit;
			if (serverKit == null)
			{
				return;
			}
			this.serverDeviceProvider.Logout(serverKit);
		}

		private void XtraButtonLogin_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.serverDeviceProvider.Login();
		}

		#endregion

		protected virtual void OnSettingsRequested()
		{
			this.SettingsRequested?.Invoke(this, EventArgs.Empty);
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			// The components container owns the bar manager and the image collection, so both are
			// disposed here.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the bottom-docked toolbar and the Users submenu with Login, a hidden Share check
		/// item, and an image collection of user icons. It also builds two fill-docked views, a
		/// scrollable strip holding a left-docked, non-wrapping flow panel and a tab control;
		/// ViewMode shows only one of them. Finally it wires the settings, load, visibility and
		/// resize handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
			this.barManager = new BarManager(this.components);
			this.barTools = new Bar();
			this.barButtonRead = new BarButtonItem();
			this.barButtonStop = new BarButtonItem();
			this.barStaticItem = new BarStaticItem();
			this.barSubItemChangeUser = new BarSubItem();
			this.barButtonLogin = new BarButtonItem();
			this.barButtonSettings = new BarButtonItem();
			this.barButtonClear = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.imageCollection = new ImageCollection(this.components);
			this.barCheckItemShare = new BarCheckItem();
			this.scrollableLeftRight = new XtraScrollableControl();
			this.flowLayoutPanel = new FlowLayoutPanel();
			this.tabbedControl = new XtraTabControl();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.barManager).BeginInit();
			((ISupportInitialize)this.imageCollection).BeginInit();
			this.scrollableLeftRight.SuspendLayout();
			((ISupportInitialize)this.tabbedControl).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new Bar[] { this.barTools });
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollection;
			this.barManager.Items.AddRange(new BarItem[]
			{
				this.barStaticItem,
				this.barButtonRead,
				this.barButtonStop,
				this.barCheckItemShare,
				this.barButtonClear,
				this.barSubItemChangeUser,
				this.barButtonLogin,
				this.barButtonSettings
			});
			this.barManager.MaxItemId = 20;
			// 
			// barTools
			// 
			this.barTools.BarName = "Tools";
			this.barTools.DockCol = 0;
			this.barTools.DockRow = 0;
			this.barTools.DockStyle = BarDockStyle.Bottom;
			this.barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.barButtonRead),
				new LinkPersistInfo(this.barButtonStop, true),
				new LinkPersistInfo(this.barStaticItem, true),
				new LinkPersistInfo(this.barSubItemChangeUser),
				new LinkPersistInfo(this.barButtonSettings),
				new LinkPersistInfo(this.barButtonClear, true)
			});
			this.barTools.OptionsBar.AllowQuickCustomization = false;
			this.barTools.OptionsBar.DisableCustomization = true;
			this.barTools.OptionsBar.DrawDragBorder = false;
			this.barTools.OptionsBar.UseWholeRow = true;
			this.barTools.Text = "Tools";
			// 
			// barButtonRead
			// 
			this.barButtonRead.Caption = "Read";
			this.barButtonRead.Id = 8;
			this.barButtonRead.ImageOptions.Image = (Image)resources.GetObject("barButtonRead.ImageOptions.Image");
			this.barButtonRead.ImageOptions.LargeImage = (Image)resources.GetObject("barButtonRead.ImageOptions.LargeImage");
			this.barButtonRead.Name = "barButtonRead";
			this.barButtonRead.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.barButtonRead.ItemClick += this.XtraButtonCheck_ItemClick;
			// 
			// barButtonStop
			// 
			this.barButtonStop.Caption = "Stop";
			this.barButtonStop.Enabled = false;
			this.barButtonStop.Id = 9;
			this.barButtonStop.ImageOptions.Image = (Image)resources.GetObject("barButtonStop.ImageOptions.Image");
			this.barButtonStop.ImageOptions.LargeImage = (Image)resources.GetObject("barButtonStop.ImageOptions.LargeImage");
			this.barButtonStop.Name = "barButtonStop";
			this.barButtonStop.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.barButtonStop.ItemClick += this.XtraButtonStop_ItemClick;
			// 
			// barStaticItem
			// 
			this.barStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItem.Caption = "Authentication...";
			this.barStaticItem.Id = 1;
			this.barStaticItem.Name = "barStaticItem";
			this.barStaticItem.Visibility = BarItemVisibility.Never;
			// 
			// barSubItemChangeUser
			// 
			this.barSubItemChangeUser.Alignment = BarItemLinkAlignment.Right;
			this.barSubItemChangeUser.Caption = "Users";
			this.barSubItemChangeUser.Id = 15;
			this.barSubItemChangeUser.ImageOptions.ImageIndex = 0;
			this.barSubItemChangeUser.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.barButtonLogin)
			});
			this.barSubItemChangeUser.Name = "barSubItemChangeUser";
			this.barSubItemChangeUser.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			// 
			// barButtonLogin
			// 
			this.barButtonLogin.Caption = "Login...";
			this.barButtonLogin.Id = 16;
			this.barButtonLogin.ImageOptions.ImageIndex = 2;
			this.barButtonLogin.Name = "barButtonLogin";
			this.barButtonLogin.ItemClick += this.XtraButtonLogin_ItemClick;
			// 
			// barButtonSettings
			// 
			this.barButtonSettings.Alignment = BarItemLinkAlignment.Right;
			this.barButtonSettings.Caption = "Settings";
			this.barButtonSettings.Id = 19;
			this.barButtonSettings.ImageOptions.Image = (Image)resources.GetObject("barButtonSettings.ImageOptions.Image");
			this.barButtonSettings.Name = "barButtonSettings";
			this.barButtonSettings.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.barButtonSettings.ItemClick += this.XtraButtonSettings_ItemClick;
			// 
			// barButtonClear
			// 
			this.barButtonClear.Alignment = BarItemLinkAlignment.Right;
			this.barButtonClear.Caption = "Clear";
			this.barButtonClear.Id = 13;
			this.barButtonClear.ImageOptions.Image = (Image)resources.GetObject("barButtonClear.ImageOptions.Image");
			this.barButtonClear.ImageOptions.LargeImage = (Image)resources.GetObject("barButtonClear.ImageOptions.LargeImage");
			this.barButtonClear.Name = "barButtonClear";
			this.barButtonClear.ItemClick += this.XtraButtonClear_ItemClick;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new Size(612, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 342);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new Size(612, 31);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new Size(0, 342);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(612, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new Size(0, 342);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
			this.imageCollection.InsertGalleryImage("users_16x16.png", "images/people/users_16x16.png", ImageResourceCache.Default.GetImage("images/people/users_16x16.png"), 0);
			this.imageCollection.Images.SetKeyName(0, "users_16x16.png");
			this.imageCollection.InsertGalleryImage("user_16x16.png", "images/people/user_16x16.png", ImageResourceCache.Default.GetImage("images/people/user_16x16.png"), 1);
			this.imageCollection.Images.SetKeyName(1, "user_16x16.png");
			this.imageCollection.InsertGalleryImage("login_16x16.png", "images/people/login_16x16.png", ImageResourceCache.Default.GetImage("images/people/login_16x16.png"), 2);
			this.imageCollection.Images.SetKeyName(2, "login_16x16.png");
			this.imageCollection.InsertGalleryImage("customer_16x16.png", "images/people/customer_16x16.png", ImageResourceCache.Default.GetImage("images/people/customer_16x16.png"), 3);
			this.imageCollection.Images.SetKeyName(3, "customer_16x16.png");
			this.imageCollection.InsertGalleryImage("Logout", "images/people/logout_16x16.png", ImageResourceCache.Default.GetImage("images/people/logout_16x16.png"), 4);
			this.imageCollection.Images.SetKeyName(4, "Logout");
			// 
			// barCheckItemShare
			// 
			this.barCheckItemShare.Alignment = BarItemLinkAlignment.Right;
			this.barCheckItemShare.AllowAllUp = true;
			this.barCheckItemShare.BindableChecked = true;
			this.barCheckItemShare.Caption = "Share";
			this.barCheckItemShare.Checked = true;
			this.barCheckItemShare.GroupIndex = 123;
			this.barCheckItemShare.Id = 10;
			this.barCheckItemShare.ImageOptions.Image = RennoNo.Properties.Resources.Share;
			this.barCheckItemShare.Name = "barCheckItemShare";
			this.barCheckItemShare.Visibility = BarItemVisibility.Never;
			// 
			// scrollableLeftRight
			// 
			this.scrollableLeftRight.Controls.Add(this.flowLayoutPanel);
			this.scrollableLeftRight.Dock = DockStyle.Fill;
			this.scrollableLeftRight.Location = new Point(0, 0);
			this.scrollableLeftRight.Name = "scrollableLeftRight";
			this.scrollableLeftRight.Size = new Size(612, 342);
			this.scrollableLeftRight.TabIndex = 22;
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Dock = DockStyle.Left;
			this.flowLayoutPanel.Location = new Point(0, 0);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new Size(0, 342);
			this.flowLayoutPanel.TabIndex = 0;
			this.flowLayoutPanel.WrapContents = false;
			this.flowLayoutPanel.Resize += this.FlowLayoutPanel_Resize;
			// 
			// tabbedControl
			// 
			this.tabbedControl.Dock = DockStyle.Fill;
			this.tabbedControl.Location = new Point(0, 0);
			this.tabbedControl.Name = "tabbedControl";
			this.tabbedControl.Size = new Size(612, 342);
			this.tabbedControl.TabIndex = 27;
			// 
			// OnlineDeviceProviderPanel
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabbedControl);
			this.Controls.Add(this.scrollableLeftRight);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "OnlineDeviceProviderPanel";
			this.ShowHideShortcutKeys = Keys.L | Keys.Shift | Keys.Control;
			this.Size = new Size(612, 373);
			this.Text = "Online loading";
			this.SetControlSettings += this.ModuleControl_SetControlSettings;
			this.GetControlSettings += this.ModuleControl_GetControlSettings;
			this.Load += this.OnlineDeviceProviderPanel_Load;
			this.VisibleChanged += this.OnlineDeviceProviderPanel_VisibleChanged;
			this.Resize += this.OnlineDeviceProviderPanel_Resize;
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.barManager).EndInit();
			((ISupportInitialize)this.imageCollection).EndInit();
			this.scrollableLeftRight.ResumeLayout(false);
			((ISupportInitialize)this.tabbedControl).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
