/*
 * Hosts one OnlineDeviceProviderServer control per server name, either side by side in a scrolling
 * flow panel or as one tab page each, depending on the view mode that CallBackImplement receives.
 * The module and the server controls reach the panel through the OnlineDeviceProviderCallback
 * interface. Most entry points return early once disposed, marshal to the UI thread with Invoke
 * and swallow exceptions. The string indexer creates a control on first use of a name and wires it
 * back to this panel. The start and stop buttons drive monitoring on the module's servers, then
 * recompute button and status state from the controls' communication states.
 */
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
  public class OnlineDeviceProviderPanel : ModuleControl, OnlineDeviceProviderCallback
  {
    public OnlineDeviceProviderPanel()
    {
      InitializeComponent();
    }

    private bool inAuthenticate;
    /// <summary>
    /// While true, ShowOnlineLinks disables both start and stop and shows the authenticating
    /// caption, whatever the servers report.
    /// </summary>
    public bool InAuthenticate { get => inAuthenticate; set => inAuthenticate = value; }


    /// <summary>
    /// Shared instance returned for a null or empty name; the other fallback paths in the indexer
    /// return fresh EmptyOnlineDeviceServer instances instead.
    /// </summary>
    private readonly OnlineDeviceServer emptyServer = new EmptyOnlineDeviceServer();
    private ShellViewerModule mod;
    private ViewMode viewMode;
    private const int ServerMinWidth = 320;
    private const int ServerPadding = 7;
    [TranslatableAttribute]
    public string str_Data = "ImpData";
    [TranslatableAttribute]
    public string str_Trips = "ImpTrips";
    [TranslatableAttribute]
    public string str_Stopped = "Stopped";
    [TranslatableAttribute]
    public string str_Receiving = "Receiving";
    [TranslatableAttribute]
    public string str_InAuthenticating = "InAuthenticating";

    #region ICallback
    /// <summary>
    /// viewMode must be stored before RefreshServers runs, because SubServers, ShowServer and
    /// RemoveServer all branch on it to decide which container holds the server controls.
    /// </summary>
    void OnlineDeviceProviderCallback.CallBackImplement(ShellViewerModule mod, ViewMode viewMode)
    {
      this.mod = mod;
      this.viewMode = viewMode;

      switch (viewMode)
      {
        case ViewMode.LeftToRight:
          tabControl.Hide();
          panelContainer1.Show();
          break;
        case ViewMode.Tabbed:
          panelContainer1.Hide();
          tabControl.Show();
          break;
      }

      mod?.RefreshServers();
    }
    #endregion

    TimeSpan OnlineDeviceProviderCallback.TimeElapse
    {
      set
      {
        // Ticks can arrive after the control is gone; with no handle yet, the value is dropped
        // rather than queued.
        try
        {
          if (this.IsDisposed) return;
          if (this.IsHandleCreated)
          {
            if (this.InvokeRequired)
              this.Invoke(new Action<TimeSpan>(ShowElapse), value);
            else
              ShowElapse(value);
          }
        }
        catch { }
      }
    }

    private void ShowElapse(TimeSpan value)
    {
      // TotalHours is truncated, not wrapped at 24, so 26 h 5 min shows as "26:05".
      barElapse.Caption = (int)value.TotalHours + ":" + value.Minutes.ToString("00");
    }

    /// <summary>
    /// Items are grouped by counter and only the first item of each group is kept, so duplicate
    /// counters collapse to one entry before reaching the server control. An unknown name creates
    /// its control through the indexer.
    /// </summary>
    void OnlineDeviceProviderCallback.ShowData(string Ith, PDeviceItem[] DataItems)
    {
      ((OnlineDeviceProviderCallback)this)[Ith].ShowData(DataItems.GroupBy(N1 => N1.counter).ToDictionary(N1 => N1.Key, N1 => N1.First()));
    }

    void OnlineDeviceProviderCallback.CallBack_ShowOnlineLinks()
    {
      try
      {
        if (this.IsDisposed) return;
        if (this.IsHandleCreated)
        {
          if (this.InvokeRequired)
            this.Invoke(new Action(ShowOnlineLinks));
          else
            ShowOnlineLinks();
        }
      }
      catch { }
    }

    /// <summary>
    /// Working is true if any shown control reports Working; with no controls it is false, so only
    /// Start is enabled.
    /// </summary>
    private void ShowOnlineLinks()
    {
      try
      {
        OnlineDeviceProviderServer[] servers = SubServers;
        bool working = servers.Any(N1 => ((OnlineDeviceServer)N1).CommunicationState == CommunicationStates.Working);

        barLinkStart.Enabled = working == false && InAuthenticate == false;
        barLinkStop.Enabled = working == true && InAuthenticate == false;
        // Caption priority is authenticating, then receiving, then stopped.
        barStatusLinkState.Caption = InAuthenticate == true ? str_InAuthenticating :
          (working == true ? str_Receiving : str_Stopped);
      }
      catch
      {
        return;
      }

    }

    OnlineDeviceServer OnlineDeviceProviderCallback.this[string ith]
    {
      get
      {
        // An empty name never creates a control; it yields the shared placeholder so callers can
        // still call methods on the result.
        if (string.IsNullOrEmpty(ith))
          return emptyServer;

        if (this.IsDisposed) return new EmptyOnlineDeviceServer();

        if (this.IsHandleCreated)
        {
          try
          {
            if (this.InvokeRequired)
              return this.Invoke(new Func<string, bool, object>(ShowServer), ith, true /* SecondCheck */) as OnlineDeviceServer;
            else
              return ShowServer(ith, true /* SecondCheck */);
          }
          catch
          {
            // Any failure during lookup or creation degrades to a placeholder server instead of
            // propagating to the caller.
            return new EmptyOnlineDeviceServer();
          }
        }
        return new EmptyOnlineDeviceServer();
      }
    }

    void OnlineDeviceProviderCallback.DeleteServer(string ith)
    {
      try
      {
        if (this.IsDisposed) return;

        if (this.InvokeRequired)
          this.Invoke(new Action<string>(RemoveServer), ith);
        else
          RemoveServer(ith);
      }
      catch
      { }
    }

    private void RemoveServer(string ith)
    {
      // SecondCheck false makes ShowServer look up only, so deleting an unknown name creates
      // nothing and returns here.
      OnlineDeviceProviderServer server = this.Invoke(new Func<string, bool, object>(ShowServer), ith, false /* SecondCheck */) as OnlineDeviceProviderServer;
      if (server == null)
        return;

      switch (viewMode)
      {
        case ViewMode.LeftToRight:
          lock (flowLayoutPanel1)
          {
            flowLayoutPanel1.Controls.Remove(server);

            Relayout();
          }
          break;
        case ViewMode.Tabbed:
          lock (tabControl)
          {
            // Tab pages are matched by caption, which ShowServer set to the server name when it
            // added the page.
            XtraTabPage page = tabControl.TabPages.FirstOrDefault(N1 => N1.Text == ith);
            if (page != null)
            {
              tabControl.TabPages.Remove(page);
            }
          }
          break;
      }
    }

    void OnlineDeviceProviderCallback.CallBackClear()
    {
      try
      {
        if (this.IsDisposed) return;

        if (this.InvokeRequired)
          this.Invoke(new Action(ClearServers));
        else
          ClearServers();
      }
      catch
      { }
    }

    private void ClearServers()
    {
      try
      {
        switch (viewMode)
        {
          case ViewMode.LeftToRight:
            lock (flowLayoutPanel1)
            {
              if (!this.IsDisposed)
              {
                if (this.InvokeRequired)
                  this.Invoke(new Action(flowLayoutPanel1.Controls.Clear));
                else
                  flowLayoutPanel1.Controls.Clear();
              }
            }
            break;
          case ViewMode.Tabbed:
            Action clearTabs = ClearTabPages;
            if (!this.IsDisposed)
            {
              if (this.InvokeRequired)
                this.Invoke(clearTabs);
              else
                clearTabs();
            }
            break;
        }

      }
      catch
      { }
    }

    private void ClearTabPages()
    {
      lock (tabControl)
      {
        tabControl.BeginUpdate();
        try
        {
          // The inner finally removes the pages even if clearing a page's child controls throws;
          // the outer one always pairs BeginUpdate with EndUpdate.
          try
          {
            foreach (var N1 in tabControl.TabPages.Cast<XtraTabPage>())
            {
              N1.Controls.Clear();
            }
          }
          finally
          {
            tabControl.TabPages.Clear();
          }
        }
        finally
        {
          tabControl.EndUpdate();
        }
      }
    }


    /// <summary>
    /// Resolves the server control by name, creating it if needed, then asks it for the item with
    /// that serial number.
    /// </summary>
    PDeviceItem OnlineDeviceProviderCallback.this[string ith, int SerialNumber] => ((OnlineDeviceProviderCallback)this)[ith][SerialNumber];

    void OnlineDeviceProviderCallback.DeleteShow(string ith, PDeviceItem item)
    {
      ((OnlineDeviceProviderCallback)this)[ith].DeleteShow(item);
    }
    #region Module Operation Method
    void OnlineDeviceProviderCallback.DeviceStartAsync(GroupOrElementInfo[] arg1)
    {
      // An empty array does nothing, but null passes through to every server's
      // SetGroupOrElementInfos.
      if ((arg1 != null) && (!arg1.Any()))
        return;

      foreach (var N1 in mod.Servers)
      {
        N1.SetGroupOrElementInfos(arg1);
        // Servers reporting IsSync start through RunAsync with the callback; the others are
        // started directly on the calling thread.
        if (N1.IsSync())
          N1.RunAsync(new Action<IServerLoader>(DeviceStartAsyncCallBackImplement));
        else
          DeviceStartAsyncCallBackImplement(N1);
      }
    }

    /// <summary>
    /// May run on a worker thread via RunAsync; CallBack_ShowOnlineLinks marshals the button
    /// refresh back to the UI thread.
    /// </summary>
    void DeviceStartAsyncCallBackImplement(IServerLoader mod)
    {
      mod.StartMonitorDevice();
      ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
    }

    private void barLinkStart_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (mod == null)
        return;

      bool CheckSearch = mod.StatusFilter();
      if ((mod.Servers == null) || (!mod.Servers.Any())
        || ((mod.Servers.First() as Modules.MarketBasic.IServerIdentification).GetDeviceServer() is EmptyOnlineDeviceServer))
      { // 此刻，可能是第一次开始，所以自动寻找
        // The refresh runs on a background task; the continuation then starts every server the
        // refresh produced and updates the buttons through the marshalling callback.
        Task.Factory.StartNew(
          () =>
          {
            mod.RefreshServers();
          }
          ).ContinueWith(task =>
          {
            if ((mod.Servers == null) || (!mod.Servers.Any()))
              return;

            foreach (var N1 in mod.Servers)
            {
              N1.StartMonitorDevice();
              // Yields the time slice between servers so the UI-thread refresh queued by the
              // previous call can run.
              Thread.Sleep(0);
              ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
            }

            ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
          });
        return;
      }

      foreach (var N1 in mod.Servers)
      {
        N1.StartMonitorDevice();
        Thread.Sleep(0);
        ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
      }

      // If no controls are shown yet, indexing each server's name creates its control; the result
      // is discarded.
      if (!SubServers.Any())
      {
        foreach (var N1 in mod.Servers)
        {
          var a = ((OnlineDeviceProviderCallback)this)[N1.LoadServerName()];
        }
      }

      ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
    }

    private void barLinkStop_ItemClick(object sender, ItemClickEventArgs e)
    {
      ((OnlineDeviceProviderCallback)this).HandleStopTask();
    }
    void OnlineDeviceProviderCallback.HandleStopTask()
    {
      if (mod == null)
        return;

      try
      {
        // Exceptions from stopping are swallowed, and then the button refresh is skipped as well.
        mod.StopMonitorDevice(false);
        ((OnlineDeviceProviderCallback)this).CallBack_ShowOnlineLinks();
      }
      catch { }
    }
    #endregion

    private void panelContainer1_SizeChanged(object sender, EventArgs e)
    {
      Relayout();
    }

    /// <summary>
    /// Only the side-by-side mode needs manual sizing; tab pages fill themselves by docking.
    /// </summary>
    void Relayout()
    {
      try
      {
        switch (viewMode)
        {
          case ViewMode.LeftToRight:
            {
              OnlineDeviceProviderServer[] items = flowLayoutPanel1.Controls.Cast<OnlineDeviceProviderServer>().ToArray();
              if (items.Length == 0)
              {
                return;
              }

              // Matching the flow panel height to the container keeps every control in one row
              // with no vertical scrolling.
              int flowLayoutPanelHeight = flowLayoutPanel1.Height = panelContainer1.ClientSize.Height;

              foreach (OnlineDeviceProviderServer item in items)
              {
                item.Height = flowLayoutPanelHeight - ServerPadding;
              }

              // Width is split evenly after 6 px per control, with a 320 px floor: at width 821
              // two controls get (821-12)/2 = 404 each, while three get (821-18)/3 = 267, raised
              // to 320, for a panel 960+7-2 = 965 wide that scrolls horizontally.
              int singleWidth = (this.Width - items.Length * 6) / items.Length;
              if (singleWidth < ServerMinWidth)
                singleWidth = ServerMinWidth;

              int totalWidth = 0;
              foreach (OnlineDeviceProviderServer item in items)
              {
                totalWidth += item.Width = singleWidth;
              }

              flowLayoutPanel1.Width = totalWidth + ServerPadding - 2;
            }
            break;
          case ViewMode.Tabbed:
            break;
        }
      }
      catch { /* nothing to do */ }
    }

    /// <summary>
    /// Snapshot of the shown controls, taken under the same lock that ShowServer and RemoveServer
    /// use. In tabbed mode each page's first child control is taken.
    /// </summary>
    OnlineDeviceProviderServer[] SubServers
    {
      get
      {
        switch (viewMode)
        {
          case ViewMode.LeftToRight:
            lock (flowLayoutPanel1)
            {
              return flowLayoutPanel1.Controls.OfType<OnlineDeviceProviderServer>().ToArray();
            }
          case ViewMode.Tabbed:
            lock (tabControl)
            {
              return tabControl.TabPages.Cast<XtraTabPage>().Select(N1 => N1.Controls[0]).OfType<OnlineDeviceProviderServer>().ToArray();
            }
        }
        // Reached only for a view mode other than the two handled, giving callers an empty array
        // instead of null.
        return new OnlineDeviceProviderServer[0];
      }
    }

    #region ServerAddress UI
    private OnlineDeviceServer ShowServer(string ith, bool SecondCheck)
    {
      // Lookup is by control Name, which creation sets to the server name, so each name maps to at
      // most one control.
      OnlineDeviceProviderServer server = SubServers.FirstOrDefault(N1 => N1.Name == ith);
      try
      {
        switch (viewMode)
        {
          case ViewMode.LeftToRight:
            if (server == null && SecondCheck == true)
            {
              lock (flowLayoutPanel1)
              {
                OnlineDeviceProviderServer newServer = new OnlineDeviceProviderServer();
                newServer.Name = ith;
                newServer.MultiContainer = true;

                // Without a module yet, the control gets a DefaultShell so it can still be
                // created.
                newServer.Shell = this.mod == null ? new DefaultShell() : this.mod.Shell;
                server = newServer;

                server.PerformAutoScale();
                flowLayoutPanel1.Controls.Add(server);
                ((OnlineDeviceServer)server).Callback = this;

                Relayout();
              }
            }
            break;
          case ViewMode.Tabbed:
            if (server == null && SecondCheck == true)
            {
              lock (tabControl)
              {
                XtraTabPage serverGuest = tabControl.TabPages.Add(ith);

                OnlineDeviceProviderServer newServer = new OnlineDeviceProviderServer();
                newServer.Name = ith;
                newServer.Dock = DockStyle.Fill;
                newServer.MultiContainer = false;
                newServer.Padding = new Padding(4);

                newServer.Shell = this.mod == null ? new DefaultShell() : this.mod.Shell;
                server = newServer;

                server.PerformAutoScale();
                serverGuest.Controls.Add(server);

                ((OnlineDeviceServer)server).Callback = this;

                serverGuest.PageVisible = true;
              }
            }
            break;
        }
      }
      catch { }
      // On an exception mid-creation, the partly built control is still returned.
      return server;
    }

    private void OnlineDeviceProviderPanel_DoubleClick(object sender, EventArgs e)
    {
      // Double-clicking the panel repeats the module's server refresh done in CallBackImplement.
      mod?.RefreshServers();
    }
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineDeviceProviderPanel));
      this.largeImages = new DevExpress.Utils.ImageCollection(this.components);
      this.onlineDeviceProviderToolBarManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barTopRoot = new DevExpress.XtraBars.Bar();
      this.barLinkStart = new DevExpress.XtraBars.BarButtonItem();
      this.barLinkStop = new DevExpress.XtraBars.BarButtonItem();
      this.barStatusCaption = new DevExpress.XtraBars.BarStaticItem();
      this.barStatusLinkState = new DevExpress.XtraBars.BarStaticItem();
      this.barStatusData = new DevExpress.XtraBars.BarStaticItem();
      this.barStatusStopListenTime = new DevExpress.XtraBars.BarStaticItem();
      this.barFilter = new DevExpress.XtraBars.BarCheckItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barMultiData = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
      this.barStatusTrips = new DevExpress.XtraBars.BarStaticItem();
      this.barElapse = new DevExpress.XtraBars.BarStaticItem();
      this.panelContainer1 = new DevExpress.XtraEditors.XtraScrollableControl();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.tabControl = new DevExpress.XtraTab.XtraTabControl();
      this.smallImages = new DevExpress.Utils.ImageCollection(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.largeImages)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.onlineDeviceProviderToolBarManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
      this.panelContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.smallImages)).BeginInit();
      this.SuspendLayout();
      // 
      // largeImages
      // 
      this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("largeImages.ImageStream")));
      this.largeImages.InsertImage(global::ZennoDor.Properties.Resources.add_16x16, "add_16x16.png", typeof(global::ZennoDor.Properties.Resources), 0);
      this.largeImages.Images.SetKeyName(0, "add_16x16.png");
      this.largeImages.InsertImage(global::ZennoDor.Properties.Resources.remove_16x16, "remove_16x16.png", typeof(global::ZennoDor.Properties.Resources), 1);
      this.largeImages.Images.SetKeyName(1, "remove_16x16.png");
      this.largeImages.InsertImage(global::ZennoDor.Properties.Resources.assigntoemployee_16x16, "assigntoemployee_16x16.png", typeof(global::ZennoDor.Properties.Resources), 2);
      this.largeImages.Images.SetKeyName(2, "assigntoemployee_16x16.png");
      // 
      // onlineDeviceProviderToolBarManager
      // 
      this.onlineDeviceProviderToolBarManager.AllowCustomization = false;
      this.onlineDeviceProviderToolBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTopRoot});
      this.onlineDeviceProviderToolBarManager.DockControls.Add(this.barDockControlTop);
      this.onlineDeviceProviderToolBarManager.DockControls.Add(this.barDockControlBottom);
      this.onlineDeviceProviderToolBarManager.DockControls.Add(this.barDockControlLeft);
      this.onlineDeviceProviderToolBarManager.DockControls.Add(this.barDockControlRight);
      this.onlineDeviceProviderToolBarManager.Form = this;
      this.onlineDeviceProviderToolBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStatusCaption,
            this.barStatusLinkState,
            this.barMultiData,
            this.barStatusTrips,
            this.barElapse,
            this.barStatusData,
            this.barStatusStopListenTime,
            this.barLinkStart,
            this.barLinkStop,
            this.barFilter});
      this.onlineDeviceProviderToolBarManager.MaxItemId = 12;
      this.onlineDeviceProviderToolBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
      // 
      // barTopRoot
      // 
      this.barTopRoot.BarName = "Toolbar";
      this.barTopRoot.DockCol = 0;
      this.barTopRoot.DockRow = 0;
      this.barTopRoot.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
      this.barTopRoot.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkStart),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkStop, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusCaption, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusLinkState),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStatusStopListenTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.barFilter, true)});
      this.barTopRoot.OptionsBar.AllowQuickCustomization = false;
      this.barTopRoot.OptionsBar.DisableClose = true;
      this.barTopRoot.OptionsBar.DrawDragBorder = false;
      this.barTopRoot.OptionsBar.UseWholeRow = true;
      this.barTopRoot.Text = "Toolbar";
      // 
      // barLinkStart
      // 
      this.barLinkStart.Caption = "Start";
      this.barLinkStart.Glyph = global::ZennoDor.Properties.Resources.start;
      this.barLinkStart.Id = 8;
      this.barLinkStart.Name = "barLinkStart";
      this.barLinkStart.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barLinkStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLinkStart_ItemClick);
      // 
      // barLinkStop
      // 
      this.barLinkStop.Caption = "Stop";
      this.barLinkStop.Enabled = false;
      this.barLinkStop.Glyph = global::ZennoDor.Properties.Resources.stop;
      this.barLinkStop.Id = 9;
      this.barLinkStop.Name = "barLinkStop";
      this.barLinkStop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barLinkStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLinkStop_ItemClick);
      // 
      // barStatusCaption
      // 
      this.barStatusCaption.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatusCaption.Caption = "重新开始";
      this.barStatusCaption.Id = 0;
      this.barStatusCaption.Name = "barStatusCaption";
      this.barStatusCaption.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barStatusLinkState
      // 
      this.barStatusLinkState.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatusLinkState.Id = 1;
      this.barStatusLinkState.Name = "barStatusLinkState";
      this.barStatusLinkState.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barStatusData
      // 
      this.barStatusData.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barStatusData.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatusData.Caption = "Data:0";
      this.barStatusData.Id = 6;
      this.barStatusData.Name = "barStatusData";
      this.barStatusData.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barStatusData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // barStatusStopListenTime
      // 
      this.barStatusStopListenTime.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barStatusStopListenTime.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
      this.barStatusStopListenTime.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatusStopListenTime.Id = 7;
      this.barStatusStopListenTime.Name = "barStatusStopListenTime";
      this.barStatusStopListenTime.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barStatusStopListenTime.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.barStatusStopListenTime.Width = 19;
      // 
      // barFilter
      // 
      this.barFilter.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barFilter.AllowAllUp = true;
      this.barFilter.BindableChecked = true;
      this.barFilter.Caption = " Search";
      this.barFilter.Checked = true;
      this.barFilter.Glyph = global::ZennoDor.Properties.Resources.package;
      this.barFilter.GroupIndex = 123;
      this.barFilter.Id = 10;
      this.barFilter.Name = "barFilter";
      this.barFilter.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Size = new System.Drawing.Size(821, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 429);
      this.barDockControlBottom.Size = new System.Drawing.Size(821, 31);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 429);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(821, 0);
      this.barDockControlRight.Size = new System.Drawing.Size(0, 429);
      // 
      // barDataPeriod
      // 
      this.barMultiData.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barMultiData.Edit = this.repositoryItemProgressBar1;
      this.barMultiData.EditValue = "5000";
      this.barMultiData.Id = 3;
      this.barMultiData.Name = "barDataPeriod";
      this.barMultiData.Width = 80;
      // 
      // repositoryItemProgressBar1
      // 
      this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
      this.repositoryItemProgressBar1.ShowTitle = true;
      // 
      // barStatusTrips
      // 
      this.barStatusTrips.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
      this.barStatusTrips.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barStatusTrips.Caption = "Trips:0";
      this.barStatusTrips.Id = 4;
      this.barStatusTrips.Name = "barStatusTrips";
      this.barStatusTrips.TextAlignment = System.Drawing.StringAlignment.Near;
      // 
      // barElapse
      // 
      this.barElapse.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
      this.barElapse.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.barElapse.Id = 5;
      this.barElapse.Name = "barElapse";
      this.barElapse.TextAlignment = System.Drawing.StringAlignment.Near;
      this.barElapse.Width = 51;
      // 
      // panelContainer1
      // 
      this.panelContainer1.Controls.Add(this.flowLayoutPanel1);
      this.panelContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelContainer1.Location = new System.Drawing.Point(0, 0);
      this.panelContainer1.Name = "panelContainer1";
      this.panelContainer1.Size = new System.Drawing.Size(821, 429);
      this.panelContainer1.TabIndex = 22;
      this.panelContainer1.SizeChanged += new System.EventHandler(this.panelContainer1_SizeChanged);
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.flowLayoutPanel1.AutoScroll = true;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(306, 429);
      this.flowLayoutPanel1.TabIndex = 0;
      this.flowLayoutPanel1.WrapContents = false;
      // 
      // tabControl
      // 
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl.Images = this.smallImages;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.Size = new System.Drawing.Size(821, 429);
      this.tabControl.TabIndex = 27;
      // 
      // smallImages
      // 
      this.smallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("smallImages.ImageStream")));
      this.smallImages.Images.SetKeyName(0, "addformula_16x16.png");
      // 
      // OnlineDeviceProviderPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.panelContainer1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "OnlineDeviceProviderPanel";
      this.Size = new System.Drawing.Size(821, 460);
      this.Tag = "OnlineDeviceProviderPanel";
      this.DoubleClick += new System.EventHandler(this.OnlineDeviceProviderPanel_DoubleClick);
      ((System.ComponentModel.ISupportInitialize)(this.largeImages)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.onlineDeviceProviderToolBarManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
      this.panelContainer1.ResumeLayout(false);
      this.panelContainer1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.smallImages)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.ComponentModel.IContainer components;
    private BarManager onlineDeviceProviderToolBarManager;
    private Bar barTopRoot;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarStaticItem barStatusCaption;
    private BarStaticItem barStatusLinkState;
    private BarEditItem barMultiData;
    private RepositoryItemProgressBar repositoryItemProgressBar1;
    private BarStaticItem barStatusTrips;
    private BarStaticItem barElapse;
    private BarStaticItem barStatusData;
    private BarStaticItem barStatusStopListenTime;
    /// <summary>
    /// Internal rather than private, so code elsewhere in the assembly can reach the start button.
    /// </summary>
    internal BarButtonItem barLinkStart;
    private BarButtonItem barLinkStop;
    private BarCheckItem barFilter;
    private DevExpress.Utils.ImageCollection smallImages;
    private XtraScrollableControl panelContainer1;
    /// <summary>
    /// Also serves as the lock object for the side-by-side controls.
    /// </summary>
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    /// <summary>
    /// Also serves as the lock object for the tab pages.
    /// </summary>
    private DevExpress.XtraTab.XtraTabControl tabControl;
    private DevExpress.Utils.ImageCollection largeImages;
  }
}
