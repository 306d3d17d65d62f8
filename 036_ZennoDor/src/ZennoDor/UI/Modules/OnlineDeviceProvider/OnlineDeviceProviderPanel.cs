/*
 * Shows device data from several hosts in a docked panel, with one sub-panel per host. The
 * sub-panels sit side by side in a scrollable flow layout or as pages of a tab control, depending
 * on the view mode passed to Attach. A provider calls in through the requester interface, often
 * from worker threads. Each call that touches controls is moved to the UI thread with Invoke, and
 * any exception it raises is dropped. Host panels are created lazily by the host indexer the first
 * time a host is named. Start, Stop and the state refresh keep the bottom bar's buttons and
 * caption in step with whether any host loader is running. Attach should run first, since viewMode
 * decides where panels are placed and where GetHosts looks for them.
 */
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderPanel : ModuleControl, DataRequester
    {
        #region public bool InAuthenticate
        bool inAuth;
        /// <summary>
        /// While this is true, CheckServerStatus disables both Connect and Stop and shows the
        /// authenticating caption, whatever state the loaders are in.
        /// </summary>
        public bool InAuthenticate { get { return inAuth; } set { inAuth = value; } }
        #endregion


        [Translatable]
        public string str_Data = Tr._("Данные");
        [Translatable]
        public string str_Trips = Tr._("Рейсы");
        /// <summary>
        /// CheckServerStatus shows this caption when no host loader is running and str_Receiving
        /// when at least one is.
        /// </summary>
        [Translatable]
        public string str_Stopped = Tr._("Приём остановлен");
        [Translatable]
        public string str_Receiving = Tr._("Приём данных...");
        [Translatable]
        public string str_InAuthenticating = Tr._("Идёт авторизация...");



        /// <summary>
        /// This may be null; Attach, Load, Start and Stop check for null before using it.
        /// </summary>
        OnlineDeviceProvider pr;
        /// <summary>
        /// The host indexer returns this shared loader for a null or empty host, without touching
        /// any UI.
        /// </summary>
        readonly IDeviceLoader source = new NullServerGroup();
        /// <summary>
        /// Selects which container holds host panels; GetHosts returns an empty array for any mode
        /// other than the two handled.
        /// </summary>
        ViewMode viewMode;

        private IContainer components;
        private BarManager barManager;
        private Bar bar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem barStaticItemCaption;
        private BarStaticItem barStaticItemState;
        private BarEditItem barEditItemProgress;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private BarStaticItem barStaticItemTimeCaption;
        private BarStaticItem barStaticItemTime;
        internal BarButtonItem connectItem;
        private BarButtonItem barStaticItemStop;
        private ImageCollection imageCollection;
        private XtraScrollableControl panels_it;
        private FlowLayoutPanel flowLayoutPanel;
        private XtraTabControl tabControlOneHost;
        private ImageCollection imageCollectionTabs;

        public OnlineDeviceProviderPanel() { InitializeComponent(); }

        #region DataRequester

        /// <summary>
        /// Shows only the container for the chosen mode; any other mode leaves visibility as the
        /// designer set it.
        /// </summary>
        void DataRequester.Attach(OnlineDeviceProvider pr, ViewMode viewMode)
        {
            this.pr = pr;
            this.viewMode = viewMode;

            if (viewMode == ViewMode.MultipleTabs) { tabControlOneHost.Hide(); panels_it.Show(); }
            else if (viewMode == ViewMode.OneTab) { panels_it.Hide(); tabControlOneHost.Show(); }

            if (pr is not null) pr.Process();
        }

        TimeSpan DataRequester.Time
        {
            // Skips updates while disposing or before the handle exists, because Invoke needs a
            // window handle; errors are dropped so the calling thread never fails on a closing
            // panel.
            set { try { if (!Disposing && IsHandleCreated) if (InvokeRequired) Invoke(new Action<TimeSpan>(TimeChange), value); else TimeChange(value); } catch { } }
        }

        /// <summary>
        /// Whole minutes, then seconds padded to two digits: 125 seconds gives TotalMinutes 2.08,
        /// shown as "2", and Seconds 5, shown as "05", so "2:05" if the translations keep the
        /// separator and format.
        /// </summary>
        void TimeChange(TimeSpan value) => barStaticItemTime.Caption = ((int)value.TotalMinutes).ToString() + Tr._(":") + value.Seconds.ToString(Tr._("00"));

        void DataRequester.SetItems(string host, PDeviceItem[] items)
        {
            IDeviceLoader src = ((DataRequester)this)[host];
            // Items sharing a serial collapse to the first one in array order, so the loader
            // receives one item per serial.
            src.SetItems(items.GroupBy(i => i.Serial).ToDictionary(i => i.Key, i => i.First()));
        }

        void DataRequester.UpdateState()
        {
            try { if (!Disposing && IsHandleCreated) if (InvokeRequired) Invoke(new Action(CheckServerStatus)); else CheckServerStatus(); } catch { }
        }

        private void CheckServerStatus()
        {
            try
            {
                // With no host panels nothing counts as running, so Connect is enabled and Stop is
                // disabled.
                bool running = GetHosts().Any(x => ((IDeviceLoader)x).State == LoaderState.Running);
                connectItem.Enabled = InAuthenticate ? false : !running;
                barStaticItemStop.Enabled = InAuthenticate ? false : running;
                barStaticItemState.Caption = InAuthenticate ? str_InAuthenticating : running ? str_Receiving : str_Stopped;
            }
            catch { }
        }

        IDeviceLoader DataRequester.this[string host]
        {
            get
            {
                if (string.IsNullOrEmpty(host)) return source;
                // During disposal, before the handle exists, or when the Invoke throws, a new
                // NullServerGroup is returned; callers always get a loader, but this panel keeps
                // nothing written to it.
                if (!Disposing)
                    if (IsHandleCreated)
                        try { return (InvokeRequired ? Invoke(new Func<string, bool, object>(source_get), host, true) : source_get(host, true)) as IDeviceLoader; } catch { return new NullServerGroup(); }
                return new NullServerGroup();
            }
        }

        /// <summary>
        /// Finds the existing panel for the host; when forceCreate is set and none exists, it
        /// builds one for the current mode and points its Requester back here. Exceptions are
        /// dropped, and whatever panel was found or built so far is returned, possibly null.
        /// </summary>
        IDeviceLoader source_get(string host, bool forceCreate)
        {
            OnlineDeviceProviderServer panel = GetHosts().FirstOrDefault(h => h.Host == host);
            try
            {
                switch (viewMode)
                {
                    case ViewMode.MultipleTabs:
                        if (panel is null && forceCreate)
                            lock (flowLayoutPanel)
                            {
                                // The shell comes from the provider, or is a fresh ShellProvider
                                // when no provider is attached.
                                panel = new OnlineDeviceProviderServer { Host = host, ShowCaption = true, shell = pr is null ? new Classes.ShellProvider() : pr.Shell };
                                panel.TranslateForm();
                                flowLayoutPanel.Controls.Add(panel);
                                ((IDeviceLoader)panel).Requester = this;
                                // Spreads the widths again so the new panel gets its share.
                                ClearPanelsSize();
                            }
                        break;
                    case ViewMode.OneTab:
                        if (panel is not null || !forceCreate) break;
                        lock (tabControlOneHost)
                        {
                            // Each host gets its own page titled with the host name, so the
                            // panel's own caption is hidden and it fills the page.
                            XtraTabPage tabPage = tabControlOneHost.TabPages.Add(host);
                            panel = new OnlineDeviceProviderServer { Host = host, Dock = DockStyle.Fill, ShowCaption = false, Padding = new Padding(4), shell = pr is null ? new Classes.ShellProvider() : pr.Shell };
                            panel.TranslateForm();
                            tabPage.Controls.Add(panel);
                            ((IDeviceLoader)panel).Requester = this;
                            tabPage.Visible = true;

                        }
                        break;
                }
            } catch { }
            return panel;
        }

        void DataRequester.ServerDelete(string host)
        {
            try { if (!Disposing) if (InvokeRequired) { Invoke(new Action<string>(ServerDelete), host); } else ServerDelete(host); } catch { }
        }

        private void ServerDelete(string host)
        {
            // Looks up with forceCreate false, so deleting an unknown host does not create a panel
            // for it.
            OnlineDeviceProviderServer panel = Invoke(new Func<string, bool, object>(source_get), host, false) as OnlineDeviceProviderServer;

            if (panel is null) return;

            switch (viewMode)
            {
                case ViewMode.MultipleTabs:
                    lock (flowLayoutPanel)
                    {
                        flowLayoutPanel.Controls.Remove(panel);
                        ClearPanelsSize();
                    }
                    break;
                case ViewMode.OneTab:
                    lock (tabControlOneHost)
                    {
                        // Relies on the layout source_get builds, where the host panel is the
                        // page's only control.
                        DevExpress.XtraTab.XtraTabPage tabPage = tabControlOneHost.TabPages.FirstOrDefault(p => (p.Controls[0] as OnlineDeviceProviderServer).Host == host);
                        if (tabPage is not null) tabControlOneHost.TabPages.Remove(tabPage);
                    }
                    break;
            }
        }



        /// <summary>
        /// Clears only the tab control's pages; host panels in the flow layout stay in place.
        /// </summary>
        void DataRequester.ClearPanels() { try { if (!Disposing) if (InvokeRequired) { Invoke(new Action(UiClearPanels)); } else UiClearPanels(); } catch { } }



        /// <summary>
        /// Goes through the host indexer, so asking about an unknown host creates a panel for it.
        /// </summary>
        PDeviceItem DataRequester.this[string host, int serial] => ((DataRequester)this)[host][serial];

        void DataRequester.UpdateItem(string host, PDeviceItem item) => ((DataRequester)this)[host].RefreshItem(item);

        void DataRequester.RequestDataForElements(GroupOrElementInfo[] obj)
        {
            // An empty array returns at once; a null array still goes on to every loader.
            if (obj is not null && !obj.Any()) return;
            foreach (GarraTix.IServerLoader sl in pr.ServerLoaders)
            {
                sl.SetElements(obj);
                // A busy loader is stopped first, with DataRequest as the stop callback, so the
                // new fetch starts only after the old one has ended.
                if (sl.InProgress) sl.Stop(new Action<IServerLoader>(DataRequest));
                else DataRequest(sl);
            }
        }

        void DataRequest(GarraTix.IServerLoader sl)
        {
            sl.GetDataImmediately();
            ((DataRequester)this).UpdateState();
        }

        void buttonItemStart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (pr is null) return;
            pr.ClearCanceledHostsList();

            // With no loaders, or when the first loader's context is still a NullServerGroup,
            // Process runs on a worker task and each loader fetches in the continuation, so the
            // click returns without waiting.
            if (pr.ServerLoaders is null || !pr.ServerLoaders.Any() || (pr.ServerLoaders.First() as ServerLoader).Context is NullServerGroup)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => pr.Process()).ContinueWith(t =>
                {
                    if (pr.ServerLoaders is null || !pr.ServerLoaders.Any()) return;
                    foreach (GarraTix.IServerLoader sl in pr.ServerLoaders)
                    {
                        sl.GetDataImmediately();
                        // Yields the thread's time slice between loaders.
                        System.Threading.Thread.Sleep(0);
                        ((DataRequester)this).UpdateState();
                    }

                    ((DataRequester)this).UpdateState();
                });
                return;
            }

            foreach (GarraTix.IServerLoader sl in pr.ServerLoaders)
            {
                sl.GetDataImmediately();
                System.Threading.Thread.Sleep(0);
                ((DataRequester)this).UpdateState();
            }
            // With no host panels yet, the indexer is called with each loader's key, which creates
            // one panel per host.
            if (!GetHosts().Any())
                foreach (GarraTix.IServerLoader sl in pr.ServerLoaders)
                {
                    IDeviceLoader src = ((DataRequester)this)[sl.Key];
                }
            ((DataRequester)this).UpdateState();
        }

        private void buttonItemStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) => ((DataRequester)this).Stop();

        void DataRequester.Stop()
        {
            if (pr is null) return;
            try
            {
                // Process(false) is asked to stop receiving, and the refreshed state then
                // re-enables Connect.
                pr.Process(false);
                ((DataRequester)this).UpdateState();
            }
            catch { }
        }

        void EvOnResize(object sender, EventArgs e) => ClearPanelsSize();

        /// <summary>
        /// Only MultipleTabs is sized here. At width 821 with 2 panels, (821 - 12) / 2 = 404 each
        /// and the flow width is 7 + 808 - 2 = 813. With 3 panels, 267 is raised to 320, giving a
        /// flow width of 965, wider than the view, so the container scrolls.
        /// </summary>
        void ClearPanelsSize()
        {
            try
            {
                switch (viewMode)
                {
                    case ViewMode.MultipleTabs:
                        // The Cast throws if any other control is in the flow panel; the catch
                        // below drops the exception and sizing is skipped.
                        OnlineDeviceProviderServer[] panels = flowLayoutPanel.Controls.Cast<OnlineDeviceProviderServer>().ToArray();
                        if (panels.Length == 0) break;

                        // The flow panel takes the scroll area's client height, and each panel is
                        // 7 less to leave room for the border.
                        int height = flowLayoutPanel.Height = panels_it.ClientSize.Height;
                        for (int index = 0; index <panels.Length; index++) panels[index].Height = height - 7;

                        int w = (this.Width - panels.Length * 6) / panels.Length;
                        if (w < MIN_PANEL_SIZE) w = MIN_PANEL_SIZE;

                        int common_size = 0;
                        for(int i = 0; i < panels.Length; i++)
                        {
                            int tmp = panels[i].Width = w;
                            common_size += tmp;
                        }
                        flowLayoutPanel.Width = BORDER + common_size - 2;
                        break;
                }
                
            }
            catch { }
        }

        const int MIN_PANEL_SIZE = 320;
        const int BORDER = 7;

        /// <summary>
        /// Returns an array snapshot taken under the lock, so callers can enumerate it while panels
        /// are added or removed.
        /// </summary>
        OnlineDeviceProviderServer[] GetHosts()
        {
            switch (viewMode)
            {
                case ViewMode.MultipleTabs:
                    lock (flowLayoutPanel)
                        return flowLayoutPanel.Controls.OfType<OnlineDeviceProviderServer>().ToArray();
                case ViewMode.OneTab:
                    lock (tabControlOneHost)
                        return tabControlOneHost.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Controls[0]).OfType<OnlineDeviceProviderServer>().ToArray();
                default:
                    return new OnlineDeviceProviderServer[0];
            }
        }

        /// <summary>
        /// Process also runs here, so the provider is processed both on Attach and when the control
        /// loads.
        /// </summary>
        void OnlineDeviceProvider_Load(object sender, EventArgs e)
        {
            if (pr is not null)
            pr.Process();
        }

        #endregion



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate batch the repaint. The inner finally clears the pages even if
        /// clearing a page's controls throws, and the outer finally always ends the update.
        /// </summary>
        void UiClearPanels()
        {
            lock (tabControlOneHost)
                try
                {
                    tabControlOneHost.BeginUpdate();
                    try
                    {
                        foreach (var p in tabControlOneHost.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>()) p.Controls.Clear();
                    }
                    finally { tabControlOneHost.TabPages.Clear(); }
                }
                finally { tabControlOneHost.EndUpdate(); }
        }

        /// <summary>
        /// Builds the bottom bar with Connect, Stop, caption and state items; Stop starts disabled
        /// until CheckServerStatus finds a running loader. Both the scrollable flow container and
        /// the tab control are added filling the client area, and Attach decides which one is
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
            imageCollection = new ImageCollection(components);
            barManager = new BarManager(components);
            bar = new Bar();
            connectItem = new BarButtonItem();
            barStaticItemStop = new BarButtonItem();
            barStaticItemCaption = new BarStaticItem();
            barStaticItemState = new BarStaticItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barEditItemProgress = new BarEditItem();
            repositoryItemProgressBar = new RepositoryItemProgressBar();
            barStaticItemTimeCaption = new BarStaticItem();
            barStaticItemTime = new BarStaticItem();
            panels_it = new XtraScrollableControl();
            flowLayoutPanel = new FlowLayoutPanel();
            tabControlOneHost = new XtraTabControl();
            imageCollectionTabs = new ImageCollection(components);
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)imageCollection).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)repositoryItemProgressBar).BeginInit();
            panels_it.SuspendLayout();
            ((ISupportInitialize)tabControlOneHost).BeginInit();
            ((ISupportInitialize)imageCollectionTabs).BeginInit();
            SuspendLayout();
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 58163));
            imageCollection.InsertImage(Properties.Resources.wyk, ResourceStrings.DecryptString("", 62729), typeof(Properties.Resources), 0);
            imageCollection.Images.SetKeyName(0, ResourceStrings.DecryptString("", 62729));
            imageCollection.InsertImage(Properties.Resources.xer, ResourceStrings.DecryptString("", 63242), typeof(Properties.Resources), 1);
            imageCollection.Images.SetKeyName(1, ResourceStrings.DecryptString("", 63242));
            imageCollection.InsertImage(Properties.Resources.xee, ResourceStrings.DecryptString("", 61932), typeof(Properties.Resources), 2);
            imageCollection.Images.SetKeyName(2, ResourceStrings.DecryptString("", 61932));
            // 
            // barManager
            // 
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new Bar[] { bar });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barStaticItemCaption, barStaticItemState, barEditItemProgress, barStaticItemTimeCaption, barStaticItemTime, connectItem, barStaticItemStop });
            barManager.MaxItemId = 12;
            barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemProgressBar });
            // 
            // bar
            // 
            bar.BarName = ResourceStrings.DecryptString("", 59967);
            bar.DockCol = 0;
            bar.DockRow = 0;
            bar.DockStyle = BarDockStyle.Bottom;
            bar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(connectItem),
                new LinkPersistInfo(barStaticItemStop, true),
                new LinkPersistInfo(barStaticItemCaption, true),
                new LinkPersistInfo(barStaticItemState)});
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.DrawDragBorder = false;
            bar.OptionsBar.UseWholeRow = true;
            bar.Text = ResourceStrings.DecryptString("", 59967);
            // 
            // connectItem
            // 
            connectItem.Caption = ResourceStrings.DecryptString("", 63613);
            connectItem.Id = 8;
            connectItem.ImageOptions.SvgImage = Properties.Resources.xel;
            connectItem.Name = ResourceStrings.DecryptString("", 59418);
            connectItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            connectItem.ItemClick += buttonItemStart_ItemClick;
            // 
            // barStaticItemStop
            // 
            barStaticItemStop.Caption = ResourceStrings.DecryptString("", 62079);
            barStaticItemStop.Enabled = false;
            barStaticItemStop.Id = 9;
            barStaticItemStop.ImageOptions.SvgImage = Properties.Resources.xjm;
            barStaticItemStop.Name = ResourceStrings.DecryptString("", 58572);
            barStaticItemStop.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            barStaticItemStop.ItemClick += buttonItemStop_ItemClick;
            // 
            // barStaticItemCaption
            // 
            barStaticItemCaption.Border = BorderStyles.NoBorder;
            barStaticItemCaption.Caption = ResourceStrings.DecryptString("", 63174);
            barStaticItemCaption.Id = 0;
            barStaticItemCaption.Name = ResourceStrings.DecryptString("", 60862);
            // 
            // barStaticItemState
            // 
            barStaticItemState.Border = BorderStyles.NoBorder;
            barStaticItemState.Id = 1;
            barStaticItemState.Name = ResourceStrings.DecryptString("", 59507);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(821, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 436);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(821, 24);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 436);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(821, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 436);
            // 
            // barEditItemProgress
            // 
            barEditItemProgress.Alignment = BarItemLinkAlignment.Right;
            barEditItemProgress.Edit = repositoryItemProgressBar;
            barEditItemProgress.EditValue = ResourceStrings.DecryptString("", 61264);
            barEditItemProgress.EditWidth = 80;
            barEditItemProgress.Id = 3;
            barEditItemProgress.Name = ResourceStrings.DecryptString("", 60449);
            // 
            // repositoryItemProgressBar
            // 
            repositoryItemProgressBar.Name = ResourceStrings.DecryptString("", 62143);
            repositoryItemProgressBar.ShowTitle = true;
            // 
            // barStaticItemTimeCaption
            // 
            barStaticItemTimeCaption.Alignment = BarItemLinkAlignment.Right;
            barStaticItemTimeCaption.Border = BorderStyles.NoBorder;
            barStaticItemTimeCaption.Caption = ResourceStrings.DecryptString("", 60176);
            barStaticItemTimeCaption.Id = 4;
            barStaticItemTimeCaption.Name = ResourceStrings.DecryptString("", 60474);
            // 
            // barStaticItemTime
            // 
            barStaticItemTime.AutoSize = BarStaticItemSize.None;
            barStaticItemTime.Border = BorderStyles.NoBorder;
            barStaticItemTime.Id = 5;
            barStaticItemTime.Name = ResourceStrings.DecryptString("", 62655);
            barStaticItemTime.Size = new Size(51, 0);
            barStaticItemTime.Width = 51;
            // 
            // panels_it
            // 
            panels_it.Controls.Add(flowLayoutPanel);
            panels_it.Dock = DockStyle.Fill;
            panels_it.Location = new Point(0, 0);
            panels_it.Name = ResourceStrings.DecryptString("", 61029);
            panels_it.Size = new Size(821, 436);
            panels_it.TabIndex = 22;
            panels_it.Resize += EvOnResize;
            // 
            // flowLayoutPanel
            // 
            flowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            flowLayoutPanel.AutoSize = true;
            flowLayoutPanel.Location = new Point(0, 0);
            flowLayoutPanel.Name = ResourceStrings.DecryptString("", 61977);
            flowLayoutPanel.Size = new Size(306, 436);
            flowLayoutPanel.TabIndex = 0;
            flowLayoutPanel.WrapContents = false;
            // 
            // tabControlOneHost
            // 
            tabControlOneHost.Dock = DockStyle.Fill;
            tabControlOneHost.Images = imageCollectionTabs;
            tabControlOneHost.Location = new Point(0, 0);
            tabControlOneHost.Name = ResourceStrings.DecryptString("", 63034);
            tabControlOneHost.Size = new Size(821, 436);
            tabControlOneHost.TabIndex = 27;
            // 
            // imageCollectionTabs
            // 
            imageCollectionTabs.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 59592));
            imageCollectionTabs.Images.SetKeyName(0, ResourceStrings.DecryptString("", 59175));
            // 
            // OnlineDeviceProviderPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tabControlOneHost);
            Controls.Add(panels_it);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = ResourceStrings.DecryptString("", 62957);
            Size = new Size(821, 460);
            Text = ResourceStrings.DecryptString("", 62033);
            Load += OnlineDeviceProvider_Load;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)imageCollection).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)repositoryItemProgressBar).EndInit();
            panels_it.ResumeLayout(false);
            panels_it.PerformLayout();
            ((ISupportInitialize)tabControlOneHost).EndInit();
            ((ISupportInitialize)imageCollectionTabs).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
