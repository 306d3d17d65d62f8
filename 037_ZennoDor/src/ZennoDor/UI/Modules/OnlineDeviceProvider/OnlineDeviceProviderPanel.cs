/*
 * Hosts a WinForms/DevExpress view that shows one OnlineDeviceProviderServer panel per server host
 * for an online device provider. Attach picks the layout once: panels side by side in a scrollable
 * flow panel, or one panel per tab. The provider calls the IDeviceProviderView members from any
 * thread. Each member moves the work onto the UI thread with Invoke, swallows exceptions, and
 * looks up the host's panel (creating it on first use) before passing items or link-state updates
 * to it. UpdateState recomputes the start/stop buttons and the state caption from the panels'
 * loader states and the authentication flag. Attach must run before the other members, because
 * viewMode decides which container every lookup, add and remove uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{

    public partial class OnlineDeviceProviderPanel : ModuleControl, IDeviceProviderView
    {
        /// <summary>
        /// Set from outside the panel; while true, OnUpdateState disables both the start and stop
        /// buttons and shows the authenticating text.
        /// </summary>
        private bool inAuthenticate;

        public bool InAuthenticate { get => inAuthenticate; set => inAuthenticate = value; }

        /// <summary>
        /// Stays null until Attach supplies it; OnToolStart, Stop and OnPanelLoad return or skip
        /// work when it is null.
        /// </summary>
        private OnlineDeviceProvider? onlineDeviceProvider;
        /// <summary>
        /// Fixed by Attach; it selects the container that ServerPanels, GetPanelByHost and
        /// OnSedServerDelete work on.
        /// </summary>
        private ViewMode viewMode;
        /// <summary>
        /// Lower bound in pixels for each panel's width in one-panel mode; with many hosts the flow
        /// panel grows wider than the view instead of narrowing the panels further.
        /// </summary>
        private const int minSize = 320;
        /// <summary>
        /// Gap allowance per panel in the width calculation of OnSetPanelsSizes.
        /// </summary>
        private const int delimiterWidth = 7;

        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar statusBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem stateCaption;
        private BarStaticItem stateIndicator;
        private BarEditItem progressItem;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private BarStaticItem timeoutCaption;
        private BarStaticItem timeoutIndicator;
        internal BarButtonItem refreshItem;
        private BarButtonItem stopItem;
        private DevExpress.Utils.ImageCollection serverImages;
        private XtraScrollableControl scrollablePanelsContainer;
        private FlowLayoutPanel flowPanelContainer;
        private XtraTabControl tabsPanelControl;
        private DevExpress.Utils.ImageCollection tabsImageCollection;

        public OnlineDeviceProviderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the provider and mode, shows only the container for that mode, then starts the
        /// provider; OnPanelLoad also calls Start when a provider is set.
        /// </summary>
        void IDeviceProviderView.Attach(OnlineDeviceProvider prov, ViewMode viewMode)
        {
            onlineDeviceProvider = prov;
            this.viewMode = viewMode;

            // Any other mode leaves both containers as the designer set them.
            switch (viewMode)
            {
                case ViewMode.InOnePanel:
                    this.tabsPanelControl.Hide();
                    this.scrollablePanelsContainer.Show();
                    break;
                case ViewMode.InTabs:
                    this.scrollablePanelsContainer.Hide();
                    this.tabsPanelControl.Show();
                    break;
            }

            if (prov != null)
                prov.Start();
        }

        TimeSpan IDeviceProviderView.Time
        {
            set
            {
                try
                {
                    // Invoke needs a live window handle, so updates that arrive before the handle
                    // exists or during disposal are dropped; any exception from the call is
                    // swallowed.
                    if (Disposing || !IsHandleCreated || IsDisposed) return;
                    if (InvokeRequired)
                        Invoke((Action<TimeSpan>)OnSetTimeout, value);
                    else
                        OnSetTimeout(value);
                }
                catch { }
            }
        }

        private void OnSetTimeout(TimeSpan value)
        {
            // Shows whole total minutes and two-digit seconds. For example, 1 h 5 min 7 s gives
            // TotalMinutes 65.11, so the caption is "65:07"; hours are folded into the minutes.
            timeoutIndicator.Caption = ((int)value.TotalMinutes).ToString() + ":" + value.Seconds.ToString("00");
        }

        /// <summary>
        /// Default caption texts; the Translatable attribute lets the translation layer replace
        /// them.
        /// </summary>
        [Translatable] public string str_Data = "Data";
        [Translatable] public string str_Trips = "Trips";
        [Translatable] public string str_Stopped = "Stopped";
        [Translatable] public string str_Receiving = "Receiving";
        [Translatable] public string str_InAuthenticating = "Authenticating";

        /// <summary>
        /// Shared null-object panel returned for a null or empty host, so callers can forward calls
        /// without checking for null.
        /// </summary>
        private readonly IServerItem oppNullObject = new NullServerItem();

        /// <summary>
        /// Removes duplicate serials before handing the items to the host's panel, keeping the
        /// first of each. For example, serials 5, 5, 7 become a dictionary with keys 5 (the first
        /// item) and 7. The indexer creates the panel if the host is new.
        /// </summary>
        void IDeviceProviderView.SetItems(string host, PDeviceItem[] items)
        {
            ((IDeviceProviderView)this)[host].SetItems(items.GroupBy(item => item.Serial).ToDictionary(group => group.Key, group => group.First()));
        }

        void IDeviceProviderView.UpdateState()
        {
            try
            {
                if (Disposing || !IsHandleCreated) return;
                if (InvokeRequired)
                    Invoke((Action)OnUpdateState);
                else
                    OnUpdateState();
            }
            catch { }
        }

        private void OnUpdateState()
        {
            try
            {
                // Receiving is true as soon as any panel reports a Running loader state.
                bool receiving = ServerPanels.Any(server => ((IServerItem)server).State == LoaderState.Running);

                refreshItem.Enabled = !receiving && !InAuthenticate;
                stopItem.Enabled = receiving && !InAuthenticate;

                // Priority is authenticating, then receiving, then stopped.
                stateIndicator.Caption = InAuthenticate ? str_InAuthenticating : receiving ? str_Receiving : str_Stopped;
            }
            catch { }
        }

        /// <summary>
        /// A null or empty host gets the shared null object. Otherwise GetPanelByHost runs on the
        /// UI thread with add set to true, so a new host gets a panel. While disposing, before the
        /// handle exists, or after an exception, it returns a fresh NullServerItem.
        /// </summary>
        IServerItem IDeviceProviderView.this[string host]
        {
            get
            {
                if (string.IsNullOrEmpty(host))
                    return oppNullObject;

                if (!Disposing && IsHandleCreated)
                {
                    try
                    {
                        return InvokeRequired ? Invoke((Func<string, bool, object>)GetPanelByHost, host, true) as IServerItem : GetPanelByHost(host, true);
                    }
                    catch { return new NullServerItem(); }
                }

                return new NullServerItem();
            }
        }

        /// <summary>
        /// Finds the panel whose Host matches. When none exists and add is true, it builds one for
        /// the current mode. It returns null when the panel is absent and add is false, or when the
        /// mode is neither known value.
        /// </summary>
        private IServerItem? GetPanelByHost(string host, bool add)
        {
            var serv = ServerPanels.FirstOrDefault(f => f.Host == host);

            try
            {
                switch (viewMode)
                {
                    case ViewMode.InOnePanel:
                        if (serv == null && add)
                        {
                            lock (flowPanelContainer)
                            {
                                serv = new OnlineDeviceProviderServer() { Host = host, ShowCaption = true };
                                // The new panel shares the provider's shell, or gets its own
                                // ShellProvider when no provider is attached.
                                serv.shell = this.onlineDeviceProvider == null ? new ShellProvider() : this.onlineDeviceProvider.Shell;
                                TranslateExtendersUi.TranslateForm(serv);
                                this.flowPanelContainer.Controls.Add(serv);
                                ((IServerItem)serv).oppOwner = this;
                                // Widths are recomputed after every add so that all panels share
                                // the available width.
                                OnSetPanelsSizes();
                            }
                        }
                        break;

                    case ViewMode.InTabs:
                        if (serv == null && add)
                        {
                            lock (tabsPanelControl)
                            {
                                // The tab is titled with the host. The server panel must be the
                                // page's first control, because ServerPanels and OnSedServerDelete
                                // read Controls[0].
                                var tp = this.tabsPanelControl.TabPages.Add(host);
                                serv = new OnlineDeviceProviderServer() { Host = host, Dock = DockStyle.Fill, ShowCaption = false, Padding = new Padding(4) };
                                serv.shell = this.onlineDeviceProvider == null ? new ShellProvider() : this.onlineDeviceProvider.Shell;
                                TranslateExtendersUi.TranslateForm(serv);
                                tp.Controls.Add(serv);
                                ((IServerItem)serv).oppOwner = this;
                                tp.Visible = true;
                            }
                        }
                        break;
                }
            }
            catch { }

            return serv;
        }

        void IDeviceProviderView.ServerDelete(string host)
        {
            try
            {
                if (Disposing) return;
                if (InvokeRequired)
                    Invoke((Action<string>)OnSedServerDelete, host);
                else
                    OnSedServerDelete(host);
            }
            catch { }
        }

        private void OnSedServerDelete(string host)
        {
            OnlineDeviceProviderServer? serv = null;

            // Looks up the panel without adding one, so deleting an unknown host does nothing.
            serv = Invoke((Func<string, bool, object>)GetPanelByHost, host, false) as OnlineDeviceProviderServer;
            if (serv == null)
                return;

            switch (viewMode)
            {
                default:
                    return;

                case ViewMode.InOnePanel:
                    lock (flowPanelContainer)
                    {
                        this.flowPanelContainer.Controls.Remove(serv);
                        OnSetPanelsSizes();
                    }
                    break;

                case ViewMode.InTabs:
                    var tabsPanel = tabsPanelControl;

                    lock (tabsPanel)
                    {
                        // Finds the tab by the Host of its first control, matching the layout
                        // GetPanelByHost builds.
                        var tabPage = tabsPanel.TabPages.FirstOrDefault((tab) => (tab.Controls[0] as OnlineDeviceProviderServer).Host == host);
                        if (tabPage != null)
                            tabsPanel.TabPages.Remove(tabPage);
                    }
                    break;
            }
        }

        void IDeviceProviderView.ClearPanels()
        {
            try
            {
                // Skipped while disposing; otherwise clearing runs on the UI thread.
                if (Disposing) return;
                if (InvokeRequired)
                    Invoke(OnClearServersPanels);
                else
                    OnClearServersPanels();
            }
            catch { }
        }

        /// <summary>
        /// Goes through the host indexer, so asking for a serial on a new host creates that host's
        /// panel.
        /// </summary>
        PDeviceItem IDeviceProviderView.this[string host, int serial]
        {
            get
            {
                return ((IDeviceProviderView)this)[host][serial];
            }
        }

        /// <summary>
        /// Also creates the host's panel on first use before forwarding the link-state update.
        /// </summary>
        void IDeviceProviderView.UpdateItem(string host, PDeviceItem item)
        {
            ((IDeviceProviderView)this)[host].InvokeUpdateLinkState(item);
        }

        void IDeviceProviderView.RequestDataForElements(GroupOrElementInfo[] requestedItems)
        {
            // An empty request returns at once; a null request is still passed to every loader.
            if (requestedItems != null && !requestedItems.Any())
                return;

            foreach (var loader in this.onlineDeviceProvider.Loaders)
            {
                // Each loader gets the requested elements. A running loader is stopped first, with
                // OnRequestDataLoaderFinish as its callback; an idle loader goes straight to that
                // callback. Either way, data is fetched immediately and the state is refreshed.
                loader.SetElements(requestedItems);

                if (loader.InProgress)
                    loader.Stop(OnRequestDataLoaderFinish);
                else
                    OnRequestDataLoaderFinish(loader);
            }
        }

        void OnRequestDataLoaderFinish(IServerLoader loader)
        {
            loader.GetDataImmediately();
            ((IDeviceProviderView)this).UpdateState();
        }

        private void OnToolStart(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (onlineDeviceProvider is null)
                return;

            // Clears the provider's list of canceled hosts before starting again.
            bool chhl = this.onlineDeviceProvider.ClearCanceledHostsList();

            // With no loaders, or when the first loader still reports to a NullServerItem, the
            // provider is started on a background task, and OnStartFinish refreshes once it
            // completes.
            if (this.onlineDeviceProvider.Loaders == null || !this.onlineDeviceProvider.Loaders.Any() || (this.onlineDeviceProvider.Loaders.First() as OnlineDeviceLoader)!.StatusNotifier is NullServerItem)
            {
                Task.Factory.StartNew(this.StartProvider).ContinueWith(OnStartFinish);
                return;
            }
            else
            {
                foreach (var loader in this.onlineDeviceProvider.Loaders)
                {
                    // Otherwise every existing loader fetches at once; Thread.Sleep(0) yields the
                    // time slice between loaders, and the buttons are refreshed after each one.
                    loader.GetDataImmediately();
                    Thread.Sleep(0);
                    ((IDeviceProviderView)this).UpdateState();
                }

                if (!this.ServerPanels.Any())
                {
                    foreach (var loader in this.onlineDeviceProvider.Loaders)
                    {
                        // When no panels exist, reading the indexer for each loader's Key
                        // recreates a panel for that host.
                        var __ = (this as IDeviceProviderView)[loader.Key];
                    }
                }
            }
            ((IDeviceProviderView)this).UpdateState();
        }

        private void OnToolStop(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ((IDeviceProviderView)this).Stop();
        }

        void IDeviceProviderView.Stop()
        {
            if (onlineDeviceProvider is null)
                return;

            try
            {
                // Calls Stop(false) on the provider and refreshes the buttons; exceptions are
                // swallowed.
                onlineDeviceProvider.Stop(false);
                ((IDeviceProviderView)this).UpdateState();
            }
            catch { }
        }

        private void OnPanelsResize(object sender, EventArgs e)
        {
            OnSetPanelsSizes();
        }

        /// <summary>
        /// One-panel mode only, since tab pages size their panels with Dock.Fill. Every panel gets
        /// the client height minus 7, and an equal width of (Width - n*(delimiterWidth-1))/n, at
        /// least minSize. For example, at Width 821 with 2 panels the width is 809/2 = 404 and the
        /// flow panel is 808+5 = 813 wide. With 3 panels, 803/3 = 267 is raised to 320, so the flow
        /// panel becomes 965 wide.
        /// </summary>
        private void OnSetPanelsSizes()
        {
            try
            {
                switch (viewMode)
                {
                    case ViewMode.InOnePanel:
                        OnlineDeviceProviderServer[] controls = this.flowPanelContainer.Controls.Cast<OnlineDeviceProviderServer>().ToArray();

                        if (controls.Length == 0) return;

                        int availableWidth;
                        // availableWidth first holds the client height and is reused for the panel
                        // width in the loop.
                        flowPanelContainer.Height = availableWidth = scrollablePanelsContainer.ClientSize.Height;

                        foreach (OnlineDeviceProviderServer item in controls)
                            item.Height = availableWidth - 7;

                        int width = (base.Width - controls.Length * (delimiterWidth - 1)) / controls.Length;

                        if (width < minSize)
                            width = minSize;

                        int shift = 0;

                        for (int i = 0; i < controls.Length; i++)
                        {
                            var xx = shift;
                            controls[i].Width = availableWidth = width;
                            shift = xx + availableWidth;
                        }

                        this.flowPanelContainer.Width = shift + delimiterWidth - 2;
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a snapshot array taken under the container lock, so callers can enumerate it
        /// while panels are added or removed. In tab mode it collects the first control of each
        /// page.
        /// </summary>
        private OnlineDeviceProviderServer[] ServerPanels
        {
            get
            {
                switch (viewMode)
                {
                    case ViewMode.InOnePanel:
                        lock (this.flowPanelContainer)
                            return this.flowPanelContainer.Controls.OfType<OnlineDeviceProviderServer>().ToArray();
                    case ViewMode.InTabs:
                        lock (this.tabsPanelControl)
                            return this.tabsPanelControl.TabPages.Cast<XtraTabPage>().Select((v) => v.Controls[0]).OfType<OnlineDeviceProviderServer>().ToArray();
                    default:
                        return Array.Empty<OnlineDeviceProviderServer>();
                }
            }
        }

        /// <summary>
        /// Starts the provider when the control loads, if Attach has already supplied one.
        /// </summary>
        private void OnPanelLoad(object sender, EventArgs e)
        {
            if (onlineDeviceProvider != null)
                onlineDeviceProvider.Start();

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which owns the bar manager and both
            // image collections.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both containers fill the same client area and Attach decides which is
        /// visible. The status bar links only the start, stop, state caption and state indicator
        /// items; the progress and timeout items are registered with the manager but not placed on
        /// this bar. Resize and Load are wired to the sizing and start handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
            this.serverImages = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager = new BarManager(this.components);
            this.statusBar = new Bar();
            this.refreshItem = new BarButtonItem();
            this.stopItem = new BarButtonItem();
            this.stateCaption = new BarStaticItem();
            this.stateIndicator = new BarStaticItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.progressItem = new BarEditItem();
            this.repositoryItemProgressBar = new RepositoryItemProgressBar();
            this.timeoutCaption = new BarStaticItem();
            this.timeoutIndicator = new BarStaticItem();
            this.scrollablePanelsContainer = new XtraScrollableControl();
            this.flowPanelContainer = new FlowLayoutPanel();
            this.tabsPanelControl = new XtraTabControl();
            this.tabsImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)this.serverImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemProgressBar).BeginInit();
            this.scrollablePanelsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.tabsPanelControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tabsImageCollection).BeginInit();
            this.SuspendLayout();
            // 
            // serverImages
            // 
            this.serverImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.Decrypt("", 58601));
            this.serverImages.InsertImage(Resources.StateImage0, ResourceStrings.Decrypt("", 61774), typeof(Resources), 0);
            this.serverImages.Images.SetKeyName(0, ResourceStrings.Decrypt("", 61774));
            this.serverImages.InsertImage(Resources.StateImage1, ResourceStrings.Decrypt("", 59941), typeof(Resources), 1);
            this.serverImages.Images.SetKeyName(1, ResourceStrings.Decrypt("", 59941));
            this.serverImages.InsertImage(Resources.StateImage2, ResourceStrings.Decrypt("", 62239), typeof(Resources), 2);
            this.serverImages.Images.SetKeyName(2, ResourceStrings.Decrypt("", 62239));
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] { this.statusBar });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] { this.stateCaption, this.stateIndicator, this.progressItem, this.timeoutCaption, this.timeoutIndicator, this.refreshItem, this.stopItem });
            this.barManager.MaxItemId = 12;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemProgressBar });
            // 
            // statusBar
            // 
            this.statusBar.BarName = ResourceStrings.Decrypt("", 58669);
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.refreshItem),
                new LinkPersistInfo(this.stopItem, true),
                new LinkPersistInfo(this.stateCaption, true),
                new LinkPersistInfo(this.stateIndicator)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = ResourceStrings.Decrypt("", 58669);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = ResourceStrings.Decrypt("", 63540);
            this.refreshItem.Id = 8;
            this.refreshItem.ImageOptions.SvgImage = Resources.StartSvg;
            this.refreshItem.Name = ResourceStrings.Decrypt("", 59141);
            this.refreshItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.refreshItem.ItemClick += new ItemClickEventHandler(this.OnToolStart);
            // 
            // stopItem
            // 
            this.stopItem.Caption = ResourceStrings.Decrypt("", 60975);
            this.stopItem.Enabled = false;
            this.stopItem.Id = 9;
            this.stopItem.ImageOptions.SvgImage = Resources.StopSvg;
            this.stopItem.Name = ResourceStrings.Decrypt("", 57371);
            this.stopItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            this.stopItem.ItemClick += new ItemClickEventHandler(this.OnToolStop);
            // 
            // stateCaption
            // 
            this.stateCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stateCaption.Caption = ResourceStrings.Decrypt("", 63269);
            this.stateCaption.Id = 0;
            this.stateCaption.Name = ResourceStrings.Decrypt("", 60365);
            // 
            // stateIndicator
            // 
            this.stateIndicator.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stateIndicator.Id = 1;
            this.stateIndicator.Name = ResourceStrings.Decrypt("", 60152);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(821, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 436);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(821, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 436);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(821, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 436);
            // 
            // progressItem
            // 
            this.progressItem.Alignment = BarItemLinkAlignment.Right;
            this.progressItem.Edit = this.repositoryItemProgressBar;
            this.progressItem.EditValue = ResourceStrings.Decrypt("", 59582);
            this.progressItem.EditWidth = 80;
            this.progressItem.Id = 3;
            this.progressItem.Name = ResourceStrings.Decrypt("", 61010);
            // 
            // repositoryItemProgressBar
            // 
            this.repositoryItemProgressBar.Name = ResourceStrings.Decrypt("", 61920);
            this.repositoryItemProgressBar.ShowTitle = true;
            // 
            // timeoutCaption
            // 
            this.timeoutCaption.Alignment = BarItemLinkAlignment.Right;
            this.timeoutCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.timeoutCaption.Caption = ResourceStrings.Decrypt("", 62018);
            this.timeoutCaption.Id = 4;
            this.timeoutCaption.Name = ResourceStrings.Decrypt("", 58483);
            // 
            // timeoutIndicator
            // 
            this.timeoutIndicator.AutoSize = BarStaticItemSize.None;
            this.timeoutIndicator.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.timeoutIndicator.Id = 5;
            this.timeoutIndicator.Name = ResourceStrings.Decrypt("", 62422);
            this.timeoutIndicator.Size = new Size(51, 0);
            this.timeoutIndicator.Width = 51;
            // 
            // scrollablePanelsContainer
            // 
            this.scrollablePanelsContainer.Controls.Add(this.flowPanelContainer);
            this.scrollablePanelsContainer.Dock = DockStyle.Fill;
            this.scrollablePanelsContainer.Location = new Point(0, 0);
            this.scrollablePanelsContainer.Name = ResourceStrings.Decrypt("", 62939);
            this.scrollablePanelsContainer.Size = new Size(821, 436);
            this.scrollablePanelsContainer.TabIndex = 22;
            this.scrollablePanelsContainer.Resize += new EventHandler(this.OnPanelsResize);
            // 
            // flowPanelContainer
            // 
            this.flowPanelContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.flowPanelContainer.AutoSize = true;
            this.flowPanelContainer.Location = new Point(0, 0);
            this.flowPanelContainer.Name = ResourceStrings.Decrypt("", 59930);
            this.flowPanelContainer.Size = new Size(306, 436);
            this.flowPanelContainer.TabIndex = 0;
            this.flowPanelContainer.WrapContents = false;
            // 
            // tabsPanelControl
            // 
            this.tabsPanelControl.Dock = DockStyle.Fill;
            this.tabsPanelControl.Images = this.tabsImageCollection;
            this.tabsPanelControl.Location = new Point(0, 0);
            this.tabsPanelControl.Name = ResourceStrings.Decrypt("", 61016);
            this.tabsPanelControl.Size = new Size(821, 436);
            this.tabsPanelControl.TabIndex = 27;
            // 
            // tabsImageCollection
            // 
            this.tabsImageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject(ResourceStrings.Decrypt("", 62396));
            this.tabsImageCollection.Images.SetKeyName(0, ResourceStrings.Decrypt("", 63454));
            // 
            // OnlineDeviceProviderPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.tabsPanelControl);
            this.Controls.Add(this.scrollablePanelsContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = ResourceStrings.Decrypt("", 57927);
            this.Size = new Size(821, 460);
            this.Text = ResourceStrings.Decrypt("", 57909);
            this.Load += new EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)this.serverImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.repositoryItemProgressBar).EndInit();
            this.scrollablePanelsContainer.ResumeLayout(false);
            this.scrollablePanelsContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.tabsPanelControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.tabsImageCollection).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Under the tab lock and inside BeginUpdate, it empties each page and then removes all
        /// pages. The nested finally blocks still clear the pages and call EndUpdate if emptying a
        /// page throws.
        /// </summary>
        private void ClearTabPages()
        {
            lock (tabsPanelControl)
            {
                tabsPanelControl.BeginUpdate();
                try
                {
                    try
                    {
                        foreach (XtraTabPage tabPanel in this.tabsPanelControl.TabPages)
                            tabPanel.Controls.Clear();
                    }
                    finally { tabsPanelControl.TabPages.Clear(); }
                }
                finally { tabsPanelControl.EndUpdate(); }
            }
        }

        /// <summary>
        /// Runs on a task started by OnToolStart, keeping the provider's start off the UI thread.
        /// </summary>
        private void StartProvider()
        {
            onlineDeviceProvider!.Start();
        }

        /// <summary>
        /// Runs as the continuation of the background start task; UpdateState does its own
        /// UI-thread marshaling, so calling it here is allowed.
        /// </summary>
        private void OnStartFinish(Task task)
        {
            if (this.onlineDeviceProvider.Loaders == null || !this.onlineDeviceProvider.Loaders.Any())
                return;

            foreach (var loader in this.onlineDeviceProvider.Loaders)
            {
                loader.GetDataImmediately();
                Thread.Sleep(0);
                ((IDeviceProviderView)this).UpdateState();
            }

            ((IDeviceProviderView)this).UpdateState();
        }
    }
}
