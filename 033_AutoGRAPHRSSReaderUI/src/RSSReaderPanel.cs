/*
 * Downloads an RSS or Atom feed, turns its items into RssItem objects sorted newest first, and
 * shows them in a grid, with a browser pane below that renders the selected item's description.
 * RefreshNews drives a load. GetFeed reports progress in the status bar, and returns null on an
 * empty URL or a load error. Then, through Invoke, the panel raises alerts for items newer than
 * lastCheckTime and refills _news, the list bound to the grid. lastCheckTime and the grid's height
 * are saved and restored through the settings events. Links from alerts, the pane, the grid or the
 * keyboard reach the shell only when they are http or https addresses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using GarraTix.UI;
using GarraTix;

namespace AutoGRAPHRSSReader.UI
{
    public partial class RSSReaderPanel : ModuleControl
    {
        /// <summary>
        /// Items published after this moment raise alerts. It is updated only after a refresh that
        /// got a feed, and is kept in the saved settings.
        /// </summary>
        private DateTime lastCheckTime;
        private string url;
        /// <summary>
        /// Grid height restored from settings. While isExpanded is true, the next Resize applies
        /// this height; every later Resize records the current height here instead.
        /// </summary>
        private int normalHeight;
        private bool isExpanded;

        /// <summary>
        /// Bound to the grid in Load and refilled in place, so the binding always points at this
        /// same list.
        /// </summary>
        private readonly List<RssItem> _news = new List<RssItem>();

        [Translatable]
        public string LoadingStatus = "Loading feed...";

        [Translatable]
        public string FeedLoadError = "Error loading RSS feed: {0}";

        [Translatable]
        public string EmptyUrlError = "URL is not specified.";

        [Translatable]
        public string InvalidDataError = "Invalid response received.";

        [Translatable]
        public string GoToFullNews = "Go to the full news version on website";

        [Translatable]
        public ForTranslate ForTranslate = new ForTranslate();

        public RSSReaderPanel()
        {
            InitializeComponent();
        }

        public void SetFeedTitleDescription(string title, string description)
        {
            barHeaderItem.Caption = "RSS Reader: " + title + "";
            barTitle.Caption = description;
            barTitle.Hint = description;
        }

        #region Load feed methods

        /// <summary>
        /// Returns early, leaving lastCheckTime unchanged, when GetFeed yields null. Alerts are
        /// raised before lastCheckTime moves, so they compare against the previous check.
        /// </summary>
        public void RefreshNews(string url, bool showAlert = false)
        {
            this.url = url;
            var feed = GetFeed(url);

            if (feed == null)
                return;

            // Invoke needs a window handle, so this waits in 50 ms steps until the handle exists.
            while (!IsHandleCreated)
                Thread.Sleep(50);

            if (showAlert)
                ShowAlert(feed);
            FillFeedGrid(feed);
            lastCheckTime = DateTime.Now;
        }
        
        private void FillFeedGrid(IEnumerable<RssItem> feed)
        {
            Invoke(() =>
            {
                // Clearing and refilling the bound list, rather than replacing it, keeps the
                // grid's data source valid; RefreshDataSource then redraws the rows.
                _news.Clear();
                _news.AddRange(feed);
                gridControl1.RefreshDataSource();
            });
        }
        
        private void ShowAlert(IEnumerable<RssItem> feed)
        {
            Invoke(() =>
            {
                // For example, with lastCheckTime at 10:00, an item from 09:30 is skipped and one
                // from 10:15 raises an alert. The link is passed as hot-tracked text and read back
                // in AlertClick.
                foreach (var item in feed.Where(x => x.PubDate > lastCheckTime))
                    alertControl1.Show(ParentForm, item.Title, item.Description, item.Link);
            });
        }
        
        private void alertControl1_AlertClick(object sender, AlertClickEventArgs e)
        {
            if (IsWebAddress(e.Info.HotTrackedText))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = e.Info.HotTrackedText,
                    UseShellExecute = true
                });
            }
        }

        /// <summary>
        /// Whether a link from the feed is a web (http or https) address: only such a link is handed
        /// to the shell to open, never a local file or program.
        /// </summary>
        private static bool IsWebAddress(string link)
        {
            // Relative or malformed strings fail TryCreate; absolute URIs with any other scheme,
            // such as file, return false.
            return Uri.TryCreate(link, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        #endregion

        #region Control events

        private void RSSReaderPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = (ViewSettings)e.SettingsObject;
            // DateTime.MinValue means no time was saved; using now means items already in the feed
            // raise no alerts on first use.
            lastCheckTime = settings.LastCheckTime == DateTime.MinValue ? DateTime.Now : settings.LastCheckTime;
            normalHeight = settings.Height;
            // Arms the next Resize to apply the saved height once.
            isExpanded = true;
        }
        
        private void RSSReaderPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = (ViewSettings)e.SettingsObject;
            settings.LastCheckTime = lastCheckTime;
            // Saves the grid item's current height, which the next GetControlSettings reads back
            // as normalHeight.
            settings.Height = layoutControlItem3.Height;
        }
       
        private void RSSReaderPanel_Resize(object sender, EventArgs e)
        {
            if (!isExpanded)
            {
                normalHeight = layoutControlItem3.Height;
                return;
            }

            layoutControlItem3.Height = normalHeight;
            isExpanded = false;
        }
        
        private void gridView2_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Every row shows the same bitmap in the unbound icon column.
            e.Value = Properties.Resources.FirstBitmap;
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloads the last URL given to RefreshNews, without alerts.
            RefreshNews(url);
        }

        /// <summary>
        /// Setting DocumentText passes through about:blank, which is allowed. Any other navigation
        /// is cancelled so the pane keeps the item; web addresses are opened in the shell instead.
        /// </summary>
        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            var url = e.Url.ToString();

            // Setting DocumentText loads the item into the pane through about:blank: that navigation stays.
            if (url == "about:blank")
                return;

            if (IsWebAddress(url))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            e.Cancel = true;
        }

        private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (!_news.Any())
                return;

            // Uses the first selected row as an index into _news. This relies on row order
            // matching list order; the user cannot sort, filter or group this view.
            var item = _news[gridView2.GetSelectedRows()[0]];

            if (item == null)
                return;

            string link = null;
            // A link starting with "http" adds an encoded anchor under the description. Clicking
            // it goes through webBrowser_Navigating, which opens it externally.
            if (item.Link != null && item.Link.StartsWith("http"))
                link = $"<br><a href=\"{WebUtility.HtmlEncode(item.Link)}\">{GoToFullNews}</a>";

            // The description is rendered as HTML as received. A null link concatenates as
            // nothing.
            webBrowser1.DocumentText = item.Description + link;
        }
        
        /// <summary>
        /// Opens the selected item's link in the shell. Called on double-click or Enter.
        /// </summary>
        private void GotoPage()
        {
            if (!_news.Any())
                return;

            var item = _news[gridView2.GetSelectedRows()[0]];

            if (IsWebAddress(item.Link))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = item.Link,
                    UseShellExecute = true
                });
            }
        }

        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            GotoPage();
        }

        private void gridView2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Enter is 13, the carriage-return character a KeyPress delivers for Enter.
            if (e.KeyChar != (int)Keys.Enter)
                return;
            GotoPage();
        }

        /// <summary>
        /// true shows the ApproximatePubDate column; false shows PubDate as dd/MMM/yyyy.
        /// </summary>
        public void ChangePubDateFormat(bool currentTime)
        {
            gridView2.Columns.ColumnByName("colPubDateFull").Visible = currentTime;
            gridView2.Columns.ColumnByName("colPubDateShort").Visible = !currentTime;
        }
        #endregion

        private RssItem TransformToRssItem(SyndicationItem item)
        {
            return new RssItem(item, ForTranslate);
        }

        private void RSSReaderPanel_Load(object sender, EventArgs e)
        {
            // The browser is built here rather than in InitializeComponent, only when a handle
            // exists, and placed in the layout item reserved for it with its Navigating handler
            // attached.
            if (IsHandleCreated)
            {
                webBrowser1 = new WebBrowser
                {
                    IsWebBrowserContextMenuEnabled = false,
                    Location = new Point(2, 375),
                    MinimumSize = new Size(20, 20),
                    Name = "webBrowser1",
                    Size = new Size(749, 157),
                    TabIndex = 5
                };
                webBrowser1.Navigating += webBrowser_Navigating;
                layoutControlItem2.Control = webBrowser1;
                layoutControlItem2.TextVisible = false;
            }
            
            gridControl1.DataSource = _news;
        }

        /// <summary>
        /// Status bar sequence: the loading text, then either an error text or an empty caption on
        /// success.
        /// </summary>
        private List<RssItem> GetFeed(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                SetError(EmptyUrlError, "");
                return null;
            }

            SetError(LoadingStatus, "");

            SyndicationFeed feed;
            try
            {
                // XmlReader.Create fetches the URL itself, so any network or parse failure lands
                // in the catch below.
                using (XmlReader reader = XmlReader.Create(url))
                {
                    feed = SyndicationFeed.Load(reader);
                }
            }
            catch (Exception e)
            {
                // The exception message plus any inner exception text fills the {0} place of
                // FeedLoadError.
                SetError(FeedLoadError, e.Message + e.InnerException?.ToString());
                return null;
            }
            SetError("", "");

            if (feed == null)
                return null;

            var title = feed.Title.Text;
            var description = feed.Description.Text;

            SetFeedTitleDescription(title.Trim(), description.Trim());

            // Newest first, which ShowAlert and the grid both rely on only for display order.
            return feed.Items.Select(TransformToRssItem).OrderByDescending(x => x.PubDate).ToList();

        }
        /// <summary>
        /// Shows the state of the feed load in the status bar: the message, with the detail in its
        /// {0} place; empty strings clear it.
        /// </summary>
        private void SetError(string message, string detail)
        {
            // A message without {0}, such as LoadingStatus, is shown unchanged, and the detail is
            // ignored.
            barBtnLastCheckDate.Caption = string.Format(message, detail);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// colIcon is unbound and gets its image from CustomUnboundColumnData. colPubDateFull
        /// starts hidden until ChangePubDateFormat shows it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSSReaderPanel));
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            colPubDateShort = new DevExpress.XtraGrid.Columns.GridColumn();
            colPubDateFull = new DevExpress.XtraGrid.Columns.GridColumn();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.SplitterItem();
            alertControl1 = new AlertControl(components);
            bar3 = new Bar();
            dockManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new Bar();
            barBtnLastCheckDate = new BarStaticItem();
            bar4 = new Bar();
            barBtnRefresh = new BarButtonItem();
            barHeaderItem = new BarStaticItem();
            barTitle = new BarStaticItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bar2 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomization = false;
            layoutControl1.Controls.Add(gridControl1);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(0, 24);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(823, 356, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(753, 542);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // gridControl1
            // 
            gridControl1.Location = new Point(2, 2);
            gridControl1.MainView = gridView2;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPictureEdit1 });
            gridControl1.Size = new Size(749, 370);
            gridControl1.TabIndex = 10;
            gridControl1.ViewCollection.AddRange(new BaseView[] { gridView2 });
            // 
            // gridView2
            // 
            gridView2.Columns.AddRange(new GridColumn[] { colIcon, colTitle, colPubDateShort, colPubDateFull });
            gridView2.FocusRectStyle = DrawFocusRectStyle.None;
            gridView2.GridControl = gridControl1;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsBehavior.ReadOnly = true;
            gridView2.OptionsCustomization.AllowColumnMoving = false;
            gridView2.OptionsCustomization.AllowColumnResizing = false;
            gridView2.OptionsCustomization.AllowFilter = false;
            gridView2.OptionsCustomization.AllowGroup = false;
            gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            gridView2.OptionsCustomization.AllowSort = false;
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsSelection.UseIndicatorForSelection = false;
            gridView2.OptionsView.ShowColumnHeaders = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowIndicator = false;
            gridView2.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridView2.FocusedRowChanged += gridView2_FocusedRowChanged;
            gridView2.CustomUnboundColumnData += gridView2_CustomUnboundColumnData;
            gridView2.KeyPress += gridView2_KeyPress;
            gridView2.DoubleClick += gridView2_DoubleClick;
            // 
            // colIcon
            // 
            colIcon.Caption = "Icon";
            colIcon.ColumnEdit = repositoryItemPictureEdit1;
            colIcon.FieldName = "Icon";
            colIcon.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            colIcon.ImageOptions.Image = (Image)resources.GetObject("colIcon.ImageOptions.Image");
            colIcon.Name = "colIcon";
            colIcon.OptionsColumn.FixedWidth = true;
            colIcon.OptionsColumn.ReadOnly = true;
            colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            colIcon.Visible = true;
            colIcon.VisibleIndex = 0;
            colIcon.Width = 20;
            // 
            // repositoryItemPictureEdit1
            // 
            repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // colTitle
            // 
            colTitle.Caption = "Title";
            colTitle.FieldName = "Title";
            colTitle.Name = "colTitle";
            colTitle.Visible = true;
            colTitle.VisibleIndex = 1;
            colTitle.Width = 627;
            // 
            // colPubDateShort
            // 
            colPubDateShort.AppearanceCell.Options.UseTextOptions = true;
            colPubDateShort.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colPubDateShort.Caption = "PubDate";
            colPubDateShort.DisplayFormat.FormatString = "dd/MMM/yyyy";
            colPubDateShort.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPubDateShort.FieldName = "PubDate";
            colPubDateShort.Name = "colPubDateShort";
            colPubDateShort.OptionsColumn.FixedWidth = true;
            colPubDateShort.Visible = true;
            colPubDateShort.VisibleIndex = 2;
            colPubDateShort.Width = 100;
            // 
            // colPubDateFull
            // 
            colPubDateFull.Caption = "PubDateTime";
            colPubDateFull.FieldName = "ApproximatePubDate";
            colPubDateFull.Name = "colPubDateFull";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem2, layoutControlItem3, layoutControlItem4 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(753, 542);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.CustomizationFormText = "WebBrowser";
            layoutControlItem2.Location = new Point(0, 384);
            layoutControlItem2.Name = "WebBrowser";
            layoutControlItem2.Size = new Size(753, 158);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = gridControl1;
            layoutControlItem3.CustomizationFormText = "gridControl";
            layoutControlItem3.Location = new Point(0, 0);
            layoutControlItem3.Name = "gridControl";
            layoutControlItem3.Size = new Size(753, 374);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.AllowHotTrack = true;
            layoutControlItem4.CustomizationFormText = "splitterItem1";
            layoutControlItem4.Location = new Point(0, 374);
            layoutControlItem4.Name = "splitterItem1";
            layoutControlItem4.Size = new Size(753, 10);
            // 
            // alertControl1
            // 
            alertControl1.AlertClick += alertControl1_AlertClick;
            // 
            // bar3
            // 
            bar3.DockCol = 0;
            // 
            // dockManager1
            // 
            dockManager1.AllowCustomization = false;
            dockManager1.AllowMoveBarOnToolbar = false;
            dockManager1.AllowQuickCustomization = false;
            dockManager1.AllowShowToolbarsPopup = false;
            dockManager1.Bars.AddRange(new Bar[] { bar1, bar4 });
            dockManager1.DockControls.Add(barDockControlTop);
            dockManager1.DockControls.Add(barDockControlBottom);
            dockManager1.DockControls.Add(barDockControlLeft);
            dockManager1.DockControls.Add(barDockControlRight);
            dockManager1.Form = this;
            dockManager1.HideBarsWhenMerging = false;
            dockManager1.Items.AddRange(new BarItem[] { barBtnRefresh, barBtnLastCheckDate, barTitle, barHeaderItem });
            dockManager1.MaxItemId = 12;
            dockManager1.StatusBar = bar1;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 3";
            bar1.CanDockStyle = BarCanDockStyle.Bottom;
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Bottom;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barBtnLastCheckDate) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Custom 3";
            // 
            // barBtnLastCheckDate
            // 
            barBtnLastCheckDate.Id = 4;
            barBtnLastCheckDate.Name = "barBtnLastCheckDate";
            // 
            // bar4
            // 
            bar4.BarName = "Custom 4";
            bar4.DockCol = 0;
            bar4.DockRow = 0;
            bar4.DockStyle = BarDockStyle.Top;
            bar4.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barBtnRefresh), new LinkPersistInfo(barHeaderItem), new LinkPersistInfo(barTitle) });
            bar4.OptionsBar.AllowQuickCustomization = false;
            bar4.OptionsBar.DisableCustomization = true;
            bar4.OptionsBar.DrawDragBorder = false;
            bar4.OptionsBar.UseWholeRow = true;
            bar4.Text = "Custom 4";
            // 
            // barBtnRefresh
            //       
            barBtnRefresh.Caption = "Refresh";
            barBtnRefresh.Id = 3;
            barBtnRefresh.ImageOptions.Image = Properties.Resources.SecondBitmap;
            barBtnRefresh.Name = "barBtnRefresh";
            barBtnRefresh.ItemClick += barButtonItem1_ItemClick;
            // 
            // barHeaderItem
            // 
            barHeaderItem.AllowHtmlText = DefaultBoolean.True;
            barHeaderItem.Id = 11;
            barHeaderItem.Name = "barHeaderItem";
            // 
            // barTitle
            // 
            barTitle.Id = 10;
            barTitle.Name = "barTitle";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = dockManager1;
            barDockControlTop.Size = new Size(753, 24);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 566);
            barDockControlBottom.Manager = dockManager1;
            barDockControlBottom.Size = new Size(753, 24);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 24);
            barDockControlLeft.Manager = dockManager1;
            barDockControlLeft.Size = new Size(0, 542);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(753, 24);
            barDockControlRight.Manager = dockManager1;
            barDockControlRight.Size = new Size(0, 542);
            // 
            // bar2
            // 
            bar2.BarName = "Custom 2";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = BarDockStyle.Top;
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Custom 2";
            // 
            // RSSReaderPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "RSSReaderPanel";
            Size = new Size(753, 590);
            Text = "RSS Reader";
            SetControlSettings += RSSReaderPanel_SetControlSettings;
            GetControlSettings += RSSReaderPanel_GetControlSettings;
            Load += RSSReaderPanel_Load;
            Resize += RSSReaderPanel_Resize;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemPictureEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Created and placed in RSSReaderPanel_Load, not in InitializeComponent.
        /// </summary>
        private WebBrowser webBrowser1;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem layoutControlItem4;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private GridColumn colTitle;
        private GridColumn colPubDateShort;
        private LayoutControlItem layoutControlItem3;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private GridColumn colIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private Bar bar3;
        private BarManager dockManager1;
        private Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private Bar bar4;
        private BarButtonItem barBtnRefresh;
        private BarStaticItem barBtnLastCheckDate;
        private GridColumn colPubDateFull;
        private BarStaticItem barTitle;
        private BarStaticItem barHeaderItem;
    }
}
