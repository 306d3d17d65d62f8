/*
 * Arranges a DevExpress layout with several panes: a groups list, a time span selector, a trips
 * list, a device data column, an entries list, and a central area that holds a tab panel and a map
 * control. The groups list and the map each have two hosting slots. A move hides one layout item,
 * reparents the content into the other slot's panel and shows that slot, while mapVerticalWidth
 * and mpHeight remember sizes across moves. SaveLayout copies orientations, visibilities, sizes
 * and selected pages into a ClassicControlStore. RestoreLayout replays a store by clicking the
 * same toggle buttons a user would, then applies sizes, so it needs the fully built control with
 * the constructor's handler already attached.
 */
using System;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraBars;

namespace ZennoDor.UI
{
    public partial class ClassicControl : UserControl
    {
        /// <summary>
        /// Builds the child controls, then attaches the map placement toggle to the map control's
        /// position button.
        /// </summary>
        public
            ClassicControl()
        {
            InitializeComponent();

            // Moves the map between two slots: the full-width host strip at the top of the central
            // area (mapHostItem) and mapPanel beside the tab panel. Each branch saves the size of
            // the slot being left, swaps the button icon (19 or 20) and hint, and swaps item
            // visibility inside one BeginUpdate/EndUpdate so the layout is recalculated once. The
            // saved size of the slot being entered is applied after EndUpdate, once that item is
            // visible.
            mapControl.positionButton.ItemClick += (bar, args) =>
            {
                // InitializeComponent leaves mapHostItem hidden, so the first click takes the else
                // branch and moves the map into the host strip.
                var MapVertControlVisible = mapHostItem.Visible;

                if (MapVertControlVisible)
                {
                    // Read before the item is hidden so that a later switch back can restore the
                    // strip height.
                    mpHeight = mapHostItem.Height;
                    CentralLayoutControl.BeginUpdate();
                    mapControl.positionButton.ImageIndex = 19;
                    mapControl.positionButton.Hint = str_mpAbove;
                    mapHostItem.Visibility = LayoutVisibility.Never;
                    mapHostSplitterItem.Visibility = LayoutVisibility.Never;
                    // The single mapControl instance is moved, so only one of the two slots holds
                    // it at any time.
                    mapControl.Parent = mapPanel;
                    mapPanelItem.Visibility = LayoutVisibility.Always;
                    mapPanelSplitterItem.Visibility = LayoutVisibility.Always;
                    CentralLayoutControl.EndUpdate();
                    // -1 means no width has been captured yet, so the layout's own width is kept.
                    if (mapVerticalWidth >= 0)
                        tabPanelItem.Width = mapVerticalWidth;
                }
                else
                {
                    // The tab panel width is saved here because it is the width in effect while
                    // the map sits beside it.
                    mapVerticalWidth = tabPanelItem.Width;
                    CentralLayoutControl.BeginUpdate();
                    mapControl.positionButton.ImageIndex = 20;
                    mapControl.positionButton.Hint = str_mpRight;
                    mapPanelItem.Visibility = LayoutVisibility.Never;
                    mapPanelSplitterItem.Visibility = LayoutVisibility.Never;
                    mapControl.Parent = mapHostPanel;
                    mapHostItem.Visibility = LayoutVisibility.Always;
                    mapHostSplitterItem.Visibility = LayoutVisibility.Always;
                    CentralLayoutControl.EndUpdate();
                    // As above, -1 means no strip height has been captured yet.
                    if (mpHeight >= 0)
                        mapHostItem.Height = mpHeight;
                }
            };
        }

        /// <summary>
        /// Moves the groups list content from the top strip into the full-height left column and
        /// keeps its width.
        /// </summary>
        private void groupsListVerticalButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Captured before groupsListItem is hidden and applied at the end, once
            // groupsListLeftItem is visible.
            var groupsListWidth = groupsListItem.Width;
            // The outer layout starts its update first and ends it last, so the nested central
            // layout updates inside it.
            mainLayoutControl.BeginUpdate();
            CentralLayoutControl.BeginUpdate();
            groupsListItem.Visibility = LayoutVisibility.Never;
            groupsListSplitterItem.Visibility = LayoutVisibility.Never;
            groupsListContentPanel.Parent = groupsListLeftPanel;
            groupsListLeftItem.Visibility = LayoutVisibility.Always;
            groupsListLeftSplitterItem.Visibility = LayoutVisibility.Always;
            CentralLayoutControl.EndUpdate();
            mainLayoutControl.EndUpdate();
            groupsListLeftItem.Width = groupsListWidth;
        }

        /// <summary>
        /// Shows the device data column and its splitter, and hides the button that opened it.
        /// </summary>
        private void showDeviceDataButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            mainLayoutControl.BeginUpdate();
            CentralLayoutControl.BeginUpdate();
            showDeviceDataButton.Visibility = BarItemVisibility.Never;
            deviceDataSplitterItem.Visibility = LayoutVisibility.Always;
            deviceDataItem.Visibility = LayoutVisibility.Always;
            CentralLayoutControl.EndUpdate();
            mainLayoutControl.EndUpdate();
        }

        /// <summary>
        /// Writes the current arrangement into store; page keys are the Tag strings of the checked
        /// bar items.
        /// </summary>
        internal void SaveLayout(ClassicControlStore store)
        {
            // In full screen the live sizes of the map slots are not read, so the cached values
            // from before full screen are saved instead.
            store.isFullScreen = AppBootstrap.MainWindow.FullScreen;
            if (!store.isFullScreen)
            {
                // Refreshes only the cache for the map slot in use; the other cache keeps the
                // value taken at the last toggle.
                if (mapHostItem.Visible)
                    mpHeight = mapHostItem.Height;
                else
                    mapVerticalWidth = tabPanelItem.Width;
                // horizontal means the map is in the top host strip and vertical means it sits
                // beside the tab panel; RestoreLayout compares against the same rule.
                store.mapControlOrientation = mapHostItem.Visible ? ControlOrientation.horizontal : ControlOrientation.vertical;
                store.indControlOrientation = mapControl.belowCheckItem.Checked ? ControlOrientation.horizontal : ControlOrientation.vertical;
                // Each inner cache of the map control is refreshed only while its item is visible,
                // so a hidden item's size never overwrites the cache.
                if (mapControl.ihControlItem.Visible)
                    mapControl.mpHeight = mapControl.mControlItem.Height;
                if (mapControl.ivControlItem.Visible)
                    mapControl.indWidth = mapControl.ivControlItem.Width;
            }

            store.groupListOrientation = groupsListItem.Visible ? ControlOrientation.horizontal : ControlOrientation.vertical;
            store.devicePropsVisible = deviceDataItem.Visible;
            store.indicatorsControlVisible = mapControl.showIndicatorsButton.Checked;
            store.graphControlVisible = mapControl.showChartsButton.Checked;
            store.entriesListVisible = entriesListItem.Visible;
            // Whichever groups list item is visible supplies the width; RestoreLayout applies it
            // to both.
            store.groupListWidth = groupsListItem.Visible ? groupsListItem.Width : groupsListLeftItem.Width;
            store.tripsListWidth = tripsListItem.Width;
            store.tripsListHeight = tripsListItem.Height;
            // The cache is saved, not tabPanelItem.Width, so -1 is stored when no width has been
            // captured.
            store.tabControlWidth = mapVerticalWidth;
            store.centrControlHeight = centralItem.Height;
            store.mpControlHeight = mpHeight;
            store.mapControlHeight = mapControl.mapControlItem.Height;
            store.ivControlWidth = mapControl.indWidth;
            store.mControlHeight = mapControl.mpHeight;

            // Stores the Tag of the first checked BarCheckItem; the hide button in the same bar is
            // skipped by the type test. If nothing is checked, devicePropsPage keeps its old
            // value.
            var groups = deviceDataBar.LinksPersistInfo;
            for (var i = 0; i < groups.Count; i++)
            {
                if (!(groups[i].Item is BarCheckItem)) continue;
                if (((BarCheckItem)groups[i].Item).Checked)
                {
                    store.devicePropsPage = groups[i].Item.Tag as string;
                    break;
                }
            }

            // The return inside this loop ends the method; it is safe only because this loop is
            // the last step.
            groups = tabBar.LinksPersistInfo;
            for (var i = 0; i < groups.Count; i++)
            {
                if (!(groups[i].Item is BarCheckItem)) continue;
                if (((BarCheckItem)groups[i].Item).Checked)
                {
                    store.tabControlPage = groups[i].Item.Tag as string;
                    return;
                }
            }
        }

        /// <summary>
        /// Replays a saved arrangement; a null store leaves the current layout as it is.
        /// </summary>
        internal void RestoreLayout(ClassicControlStore store)
        {
            if (store == null)
                return;

            // The buttons toggle state, so each is clicked only when the saved state differs from
            // the current one; clicking when they match would flip the pane to the wrong side.
            if (store.groupListOrientation != (groupsListItem.Visible ? ControlOrientation.horizontal : ControlOrientation.vertical))
            {
                switch (store.groupListOrientation)
                {
                    case ControlOrientation.horizontal:
                        groupsListHorizontalButton.PerformClick();
                        break;

                    case ControlOrientation.vertical:
                        groupsListVerticalButton.PerformClick();
                        break;
                }
            }

            // One click of the position button switches to the other map slot; its handler also
            // records the size of the slot it leaves, which the cache reset at the end overwrites.
            if (store.mapControlOrientation != (mapHostItem.Visible ? ControlOrientation.horizontal : ControlOrientation.vertical))
            {
                mapControl.positionButton.PerformClick();
            }

            // Clicks belowCheckItem for horizontal and leftCheckItem for vertical, and only when
            // the saved orientation differs from the current one.
            if (store.indControlOrientation != (mapControl.belowCheckItem.Checked ? ControlOrientation.horizontal : ControlOrientation.vertical))
            {
                (store.indControlOrientation == ControlOrientation.horizontal ? mapControl.belowCheckItem : mapControl.leftCheckItem).PerformClick();
            }

            // Shows or hides the device data column depending on the saved flag.
            if (store.devicePropsVisible != deviceDataItem.Visible)
            {
                if (store.devicePropsVisible)
                    showDeviceDataButton.PerformClick();
                else
                    hideDeviceDataButton.PerformClick();
            }

            if (store.indicatorsControlVisible != mapControl.showIndicatorsButton.Checked)
            {
                mapControl.showIndicatorsButton.PerformClick();
            }

            if (store.graphControlVisible != mapControl.showChartsButton.Checked)
            {
                mapControl.showChartsButton.PerformClick();
            }

            // elVisChanged flips visibility, so it is called once and only on a mismatch.
            if (store.entriesListVisible != entriesListItem.Visible)
            {
                elVisChanged();
            }

            // Sizes are applied after all visibility changes so that they land on the items now
            // shown; both groups list items get the same width, so either orientation uses it.
            groupsListItem.Width = store.groupListWidth;
            groupsListLeftItem.Width = store.groupListWidth;
            tripsListItem.Width = store.tripsListWidth;
            tripsListItem.Height = store.tripsListHeight;
            tabPanelItem.Width = store.tabControlWidth;
            centralItem.Height = store.centrControlHeight;
            mapHostItem.Height = store.mpControlHeight;
            mapControl.mapControlItem.Height = store.mapControlHeight;
            mapControl.ivControlItem.Width = store.ivControlWidth;
            mapControl.mControlItem.Height = store.mControlHeight;

            // Tags are compared ignoring case. Checking one item of the GroupIndex 1 group
            // unchecks the others, and its CheckedChanged handler switches the visible panel.
            var groups = deviceDataBar.LinksPersistInfo;
            for (var i = 0; i < groups.Count; i++)
            {
                if (!(groups[i].Item is BarCheckItem)) continue;
                if (string.Compare(store.devicePropsPage, groups[i].Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)groups[i].Item).Checked = true;
                    break;
                }
            }

            // Same matching for the central tab bar; tabCheckItem_CheckedChanged then shows the
            // matching tc panel.
            groups = tabBar.LinksPersistInfo;
            for (var i = 0; i < groups.Count; i++)
            {
                if (!(groups[i].Item is BarCheckItem)) continue;
                if (string.Compare(store.tabControlPage, groups[i].Item.Tag as string, true) == 0)
                {
                    ((BarCheckItem)groups[i].Item).Checked = true;
                    break;
                }
            }

            // The caches are set last so that later toggles and saves start from the stored sizes
            // rather than from sizes captured during the clicks above.
            mapVerticalWidth = store.tabControlWidth;
            mpHeight = store.mpControlHeight;
            mapControl.mpHeight = store.mControlHeight;
            mapControl.indWidth = store.ivControlWidth;
        }

        /// <summary>
        /// Toggles the entries list and its splitter together. Only Never counts as hidden, so any
        /// other visibility value becomes Never.
        /// </summary>
        public void elVisChanged()
        {
            var visibility = entriesListItem.Visibility == LayoutVisibility.Never ? LayoutVisibility.Always : LayoutVisibility.Never;
            entriesListSplitterItem.Visibility = visibility;
            entriesListItem.Visibility = visibility;
        }

        /// <summary>
        /// Translates the map control's text when the control loads, after construction is
        /// complete.
        /// </summary>
        private void ClassicControl_Load(object sender, EventArgs e)
        {
            TranslateExtendersUi.TranslateForm(mapControl);
        }

        /// <summary>
        /// Returns which pane holds c, checking the containers in a fixed order where the first
        /// match wins. Control.Contains also matches deeper descendants. groupsListContentPanel is
        /// tested directly, so the result does not depend on which slot currently parents it.
        /// Returns ControlType.None when no pane contains c.
        /// </summary>
        internal ControlType GetControlType(ModuleControl c)
        {
            if (groupsListContentPanel.Contains(c))
                return ControlType.GroupsList;
            if (timeSpanPanel.Contains(c))
                return ControlType.TimeSpanSelector;
            if (tripsListPanel.Contains(c))
                return ControlType.TripsList;
            if (devicePropsPanel.Contains(c))
                return ControlType.DPRepoter;
            if (sensorDataPanel.Contains(c))
                return ControlType.DPCard;
            if (tcStagesPanel.Contains(c))
                return ControlType.TCStages;
            if (tcReceivingPanel.Contains(c))
                return ControlType.TCReceiving;
            if (tcOtherPanel.Contains(c))
                return ControlType.TCOther;
            if (mapControl.iPanel.Contains(c))
                return ControlType.MPIndicators;
            if (mapControl.mPanel.Contains(c))
                return ControlType.MPMap;
            if (mapControl.graphPanel.Contains(c))
                return ControlType.MPGraphs;
            if (mapControl.playerPanel.Contains(c))
                return ControlType.MPPlayer;
            if (entriesListPanel.Contains(c))
                return ControlType.EntriesList;
            return ControlType.None;
        }

        #region translating

        /// <summary>
        /// Перевод на английский для вертикального размещения карты
        /// </summary>
        [Translatable]
        public string str_mpRight = "Place map to the right of main window";
        /// <summary>
        /// Перевод на английский для горизонтального размещения карты
        /// </summary>
        [Translatable]
        public string str_mpAbove = "Place map to the New Links window";

        #endregion

        /// <summary>
        /// Tab panel width while the map sits beside it; -1 until first captured.
        /// </summary>
        private int mapVerticalWidth = -1;
        /// <summary>
        /// Height of the map host strip; -1 until first captured.
        /// </summary>
        private int mpHeight = -1;

        /// <summary>
        /// Shared by the three tab check items; it shows the panel matching the item that raised
        /// the event and hides the other two, without reading that item's Checked state.
        /// </summary>
        void tabCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            var item = e.Item;
            var stages = stagesCheckItem;

            // An item that matches none of the three leaves all panels as they were.
            if (item == stages)
            {
                tcStagesPanel.Visible = true;
                tcReceivingPanel.Visible = false;
                tcOtherPanel.Visible = false;
                return;
            }

            if (e.Item == receivingCheckItem)
            {
                tcReceivingPanel.Visible = true;
                tcStagesPanel.Visible = false;
                tcOtherPanel.Visible = false;
                return;
            }

            if (e.Item == otherCheckItem)
            {
                tcOtherPanel.Visible = true;
                tcStagesPanel.Visible = false;
                tcReceivingPanel.Visible = false;
            }
        }

        /// <summary>
        /// Shared by the four trips option buttons. The click args are kept in a ClickArgsHolder
        /// whose ApplyOptions is handed to ShowElementForm as the callback for an options form
        /// opened for the current device or group.
        /// </summary>
        void tripsOptionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var holder = new ClickArgsHolder();
            holder.ClickArgs = e;
            var mainForm = Parent as MainForm;
            // Nothing happens unless the direct parent is a MainForm.
            if (mainForm == null)
                return;
            mainForm.ShowElementForm(mainForm, ElementType.OptionsView, AppBootstrap.AppSettings.GetCurrentDeviceOrGroupGuid(), new Action<OptionsFormStore>(holder.ApplyOptions));
        }

        /// <summary>
        /// components owns the bar managers and the image collection created with it, so disposing
        /// it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every pane, splitter, bar manager and bar item. At the start the map sits beside
        /// the tab panel, the groups list is in the top strip, and the device data column and
        /// entries list are hidden. The stages tab and device properties page start checked. Each
        /// component's BeginInit and SuspendLayout come before the property setup and its EndInit
        /// and ResumeLayout after, so layouts are not recalculated midway.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassicControl));
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.CentralLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.tabPanel = new DevExpress.XtraEditors.PanelControl();
            this.tcOtherPanel = new DevExpress.XtraEditors.PanelControl();
            this.tcReceivingPanel = new DevExpress.XtraEditors.PanelControl();
            this.tcStagesPanel = new DevExpress.XtraEditors.PanelControl();
            this.tabBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.tabBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.tabBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.tabBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.mapPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapControl = new ClassicMapControl();
            this.mapHostPanel = new DevExpress.XtraEditors.PanelControl();
            this.centralLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapHostItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapPanelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapHostSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.mapPanelSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.entriesListPanel = new DevExpress.XtraEditors.PanelControl();
            this.entriesListBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.entriesListBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.entriesListBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.entriesListBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.deviceDataPanel = new DevExpress.XtraEditors.PanelControl();
            this.sensorDataPanel = new DevExpress.XtraEditors.PanelControl();
            this.devicePropsPanel = new DevExpress.XtraEditors.PanelControl();
            this.deviceDataBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.deviceDataBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.deviceDataBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.deviceDataBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.tripsListPanel = new DevExpress.XtraEditors.PanelControl();
            this.tripsListBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.tripsListBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.tripsListBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.tripsListBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.groupsListLeftPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupsListLeftBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.groupsListLeftBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.groupsListLeftBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.groupsListLeftBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.groupsListPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupsListContentPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupsListBarDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.groupsListBarDockRight = new DevExpress.XtraBars.BarDockControl();
            this.groupsListBarDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.groupsListBarDockTop = new DevExpress.XtraBars.BarDockControl();
            this.timeSpanPanel = new DevExpress.XtraEditors.PanelControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupsListSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.timeSpanItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupsListItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.centralSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.groupsListLeftSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.groupsListLeftItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tripsListItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.deviceDataSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.deviceDataItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.entriesListSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.entriesListItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.centralItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupsListBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.groupsListBar = new DevExpress.XtraBars.Bar();
            this.groupsListCaptionItem = new DevExpress.XtraBars.BarStaticItem();
            this.groupsListVerticalButton = new DevExpress.XtraBars.BarButtonItem();
            this.tabBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tabBar = new DevExpress.XtraBars.Bar();
            this.stagesCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.receivingCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.otherCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.groupsListLeftBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.groupsListLeftBar = new DevExpress.XtraBars.Bar();
            this.groupsListLeftCaptionItem = new DevExpress.XtraBars.BarStaticItem();
            this.groupsListHorizontalButton = new DevExpress.XtraBars.BarButtonItem();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.tripsListBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tripsListBar = new DevExpress.XtraBars.Bar();
            this.tripsListCaptionItem = new DevExpress.XtraBars.BarStaticItem();
            this.tripsOptionButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.tripsOptionButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.tripsOptionButton3 = new DevExpress.XtraBars.BarButtonItem();
            this.tripsOptionButton4 = new DevExpress.XtraBars.BarButtonItem();
            this.showDeviceDataButton = new DevExpress.XtraBars.BarButtonItem();
            this.deviceDataBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.deviceDataBar = new DevExpress.XtraBars.Bar();
            this.devicePropsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.sensorDataCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.hideDeviceDataButton = new DevExpress.XtraBars.BarButtonItem();
            this.entriesListBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.entriesListBar = new DevExpress.XtraBars.Bar();
            this.entriesListCaptionItem = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CentralLayoutControl)).BeginInit();
            this.CentralLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPanel)).BeginInit();
            this.tabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcOtherPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcReceivingPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcStagesPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanel)).BeginInit();
            this.mapPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanelSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListPanel)).BeginInit();
            this.entriesListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataPanel)).BeginInit();
            this.deviceDataPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensorDataPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListPanel)).BeginInit();
            this.tripsListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftPanel)).BeginInit();
            this.groupsListLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListPanel)).BeginInit();
            this.groupsListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListBarManager)).BeginInit();
            this.SuspendLayout();
            this.mainLayoutControl.Controls.Add(this.CentralLayoutControl);
            this.mainLayoutControl.Controls.Add(this.entriesListPanel);
            this.mainLayoutControl.Controls.Add(this.deviceDataPanel);
            this.mainLayoutControl.Controls.Add(this.tripsListPanel);
            this.mainLayoutControl.Controls.Add(this.groupsListLeftPanel);
            this.mainLayoutControl.Controls.Add(this.groupsListPanel);
            this.mainLayoutControl.Controls.Add(this.timeSpanPanel);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = ResourceStrings.DecryptString("", 62369);
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1571, 544, 250, 350);
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(1116, 622);
            this.mainLayoutControl.TabIndex = 0;
            this.CentralLayoutControl.Controls.Add(this.tabPanel);
            this.CentralLayoutControl.Controls.Add(this.mapPanel);
            this.CentralLayoutControl.Controls.Add(this.mapHostPanel);
            this.CentralLayoutControl.Location = new System.Drawing.Point(210, 128);
            this.CentralLayoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.CentralLayoutControl.Name = ResourceStrings.DecryptString("", 61513);
            this.CentralLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(962, 610, 250, 350);
            this.CentralLayoutControl.Root = this.centralLayoutGroup;
            this.CentralLayoutControl.Size = new System.Drawing.Size(906, 404);
            this.CentralLayoutControl.TabIndex = 0;
            this.tabPanel.Controls.Add(this.tcOtherPanel);
            this.tabPanel.Controls.Add(this.tcReceivingPanel);
            this.tabPanel.Controls.Add(this.tcStagesPanel);
            this.tabPanel.Controls.Add(this.tabBarDockLeft);
            this.tabPanel.Controls.Add(this.tabBarDockRight);
            this.tabPanel.Controls.Add(this.tabBarDockBottom);
            this.tabPanel.Controls.Add(this.tabBarDockTop);
            this.tabPanel.Location = new System.Drawing.Point(0, 203);
            this.tabPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.tabPanel.Name = ResourceStrings.DecryptString("", 60633);
            this.tabPanel.Size = new System.Drawing.Size(591, 201);
            this.tabPanel.TabIndex = 1;
            this.tcOtherPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tcOtherPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcOtherPanel.Location = new System.Drawing.Point(2, 24);
            this.tcOtherPanel.Name = ResourceStrings.DecryptString("", 57405);
            this.tcOtherPanel.Size = new System.Drawing.Size(587, 175);
            this.tcOtherPanel.TabIndex = 2;
            this.tcOtherPanel.Visible = false;
            this.tcReceivingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tcReceivingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcReceivingPanel.Location = new System.Drawing.Point(2, 24);
            this.tcReceivingPanel.Name = ResourceStrings.DecryptString("", 60626);
            this.tcReceivingPanel.Size = new System.Drawing.Size(587, 175);
            this.tcReceivingPanel.TabIndex = 1;
            this.tcReceivingPanel.Visible = false;
            this.tcStagesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tcStagesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcStagesPanel.Location = new System.Drawing.Point(2, 24);
            this.tcStagesPanel.Name = ResourceStrings.DecryptString("", 60258);
            this.tcStagesPanel.Size = new System.Drawing.Size(587, 175);
            this.tcStagesPanel.TabIndex = 0;
            this.tabBarDockLeft.CausesValidation = false;
            this.tabBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabBarDockLeft.Location = new System.Drawing.Point(2, 24);
            this.tabBarDockLeft.Manager = this.tabBarManager;
            this.tabBarDockLeft.Size = new System.Drawing.Size(0, 175);
            this.tabBarDockRight.CausesValidation = false;
            this.tabBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabBarDockRight.Location = new System.Drawing.Point(589, 24);
            this.tabBarDockRight.Manager = this.tabBarManager;
            this.tabBarDockRight.Size = new System.Drawing.Size(0, 175);
            this.tabBarDockBottom.CausesValidation = false;
            this.tabBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabBarDockBottom.Location = new System.Drawing.Point(2, 199);
            this.tabBarDockBottom.Manager = this.tabBarManager;
            this.tabBarDockBottom.Size = new System.Drawing.Size(587, 0);
            this.tabBarDockTop.CausesValidation = false;
            this.tabBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.tabBarDockTop.Manager = this.tabBarManager;
            this.tabBarDockTop.Size = new System.Drawing.Size(587, 22);
            this.mapPanel.Controls.Add(this.mapControl);
            this.mapPanel.Location = new System.Drawing.Point(601, 203);
            this.mapPanel.MinimumSize = new System.Drawing.Size(200, 193);
            this.mapPanel.Name = ResourceStrings.DecryptString("", 61038);
            this.mapPanel.Size = new System.Drawing.Size(305, 201);
            this.mapPanel.TabIndex = 2;
            this.mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl.Location = new System.Drawing.Point(2, 2);
            this.mapControl.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.mapControl.Name = ResourceStrings.DecryptString("", 59133);
            this.mapControl.Size = new System.Drawing.Size(301, 197);
            this.mapControl.TabIndex = 0;
            this.mapHostPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mapHostPanel.Location = new System.Drawing.Point(0, 0);
            this.mapHostPanel.MinimumSize = new System.Drawing.Size(200, 193);
            this.mapHostPanel.Name = ResourceStrings.DecryptString("", 58833);
            this.mapHostPanel.Size = new System.Drawing.Size(906, 193);
            this.mapHostPanel.TabIndex = 0;
            this.centralLayoutGroup.CustomizationFormText = ResourceStrings.DecryptString("", 63058);
            this.centralLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.centralLayoutGroup.GroupBordersVisible = false;
            this.centralLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabPanelItem,
            this.mapHostItem,
            this.mapPanelItem,
            this.mapHostSplitterItem,
            this.mapPanelSplitterItem});
            this.centralLayoutGroup.Name = ResourceStrings.DecryptString("", 63058);
            this.centralLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.centralLayoutGroup.Size = new System.Drawing.Size(906, 404);
            this.centralLayoutGroup.TextVisible = false;
            this.tabPanelItem.Control = this.tabPanel;
            this.tabPanelItem.CustomizationFormText = ResourceStrings.DecryptString("", 58112);
            this.tabPanelItem.Location = new System.Drawing.Point(0, 203);
            this.tabPanelItem.Name = ResourceStrings.DecryptString("", 58112);
            this.tabPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tabPanelItem.Size = new System.Drawing.Size(591, 201);
            this.tabPanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.tabPanelItem.TextVisible = false;
            this.mapHostItem.Control = this.mapHostPanel;
            this.mapHostItem.CustomizationFormText = ResourceStrings.DecryptString("", 60681);
            this.mapHostItem.Location = new System.Drawing.Point(0, 0);
            this.mapHostItem.Name = ResourceStrings.DecryptString("", 60681);
            this.mapHostItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapHostItem.Size = new System.Drawing.Size(906, 193);
            this.mapHostItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapHostItem.TextVisible = false;
            this.mapHostItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.mapPanelItem.Control = this.mapPanel;
            this.mapPanelItem.CustomizationFormText = ResourceStrings.DecryptString("", 59958);
            this.mapPanelItem.Location = new System.Drawing.Point(601, 203);
            this.mapPanelItem.Name = ResourceStrings.DecryptString("", 59958);
            this.mapPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapPanelItem.Size = new System.Drawing.Size(305, 201);
            this.mapPanelItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapPanelItem.TextVisible = false;
            this.mapHostSplitterItem.AllowHotTrack = true;
            this.mapHostSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 62888);
            this.mapHostSplitterItem.Location = new System.Drawing.Point(0, 193);
            this.mapHostSplitterItem.Name = ResourceStrings.DecryptString("", 62888);
            this.mapHostSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.mapHostSplitterItem.Size = new System.Drawing.Size(906, 10);
            this.mapHostSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.mapPanelSplitterItem.AllowHotTrack = true;
            this.mapPanelSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 60059);
            this.mapPanelSplitterItem.Location = new System.Drawing.Point(591, 203);
            this.mapPanelSplitterItem.Name = ResourceStrings.DecryptString("", 60059);
            this.mapPanelSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.mapPanelSplitterItem.Size = new System.Drawing.Size(10, 201);
            this.entriesListPanel.Controls.Add(this.entriesListBarDockLeft);
            this.entriesListPanel.Controls.Add(this.entriesListBarDockRight);
            this.entriesListPanel.Controls.Add(this.entriesListBarDockBottom);
            this.entriesListPanel.Controls.Add(this.entriesListBarDockTop);
            this.entriesListPanel.Location = new System.Drawing.Point(210, 542);
            this.entriesListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.entriesListPanel.Name = ResourceStrings.DecryptString("", 61247);
            this.entriesListPanel.Size = new System.Drawing.Size(906, 80);
            this.entriesListPanel.TabIndex = 5;
            this.entriesListBarDockLeft.CausesValidation = false;
            this.entriesListBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.entriesListBarDockLeft.Location = new System.Drawing.Point(2, 24);
            this.entriesListBarDockLeft.Manager = this.entriesListBarManager;
            this.entriesListBarDockLeft.Size = new System.Drawing.Size(0, 54);
            this.entriesListBarDockRight.CausesValidation = false;
            this.entriesListBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.entriesListBarDockRight.Location = new System.Drawing.Point(904, 24);
            this.entriesListBarDockRight.Manager = this.entriesListBarManager;
            this.entriesListBarDockRight.Size = new System.Drawing.Size(0, 54);
            this.entriesListBarDockBottom.CausesValidation = false;
            this.entriesListBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.entriesListBarDockBottom.Location = new System.Drawing.Point(2, 78);
            this.entriesListBarDockBottom.Manager = this.entriesListBarManager;
            this.entriesListBarDockBottom.Size = new System.Drawing.Size(902, 0);
            this.entriesListBarDockTop.CausesValidation = false;
            this.entriesListBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.entriesListBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.entriesListBarDockTop.Manager = this.entriesListBarManager;
            this.entriesListBarDockTop.Size = new System.Drawing.Size(902, 22);
            this.deviceDataPanel.Controls.Add(this.sensorDataPanel);
            this.deviceDataPanel.Controls.Add(this.devicePropsPanel);
            this.deviceDataPanel.Controls.Add(this.deviceDataBarDockLeft);
            this.deviceDataPanel.Controls.Add(this.deviceDataBarDockRight);
            this.deviceDataPanel.Controls.Add(this.deviceDataBarDockBottom);
            this.deviceDataPanel.Controls.Add(this.deviceDataBarDockTop);
            this.deviceDataPanel.Location = new System.Drawing.Point(916, 38);
            this.deviceDataPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.deviceDataPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.deviceDataPanel.Name = ResourceStrings.DecryptString("", 58384);
            this.deviceDataPanel.Size = new System.Drawing.Size(200, 80);
            this.deviceDataPanel.TabIndex = 4;
            this.sensorDataPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sensorDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sensorDataPanel.Location = new System.Drawing.Point(2, 26);
            this.sensorDataPanel.Name = ResourceStrings.DecryptString("", 58042);
            this.sensorDataPanel.Size = new System.Drawing.Size(196, 52);
            this.sensorDataPanel.TabIndex = 1;
            this.sensorDataPanel.Visible = false;
            this.devicePropsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.devicePropsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePropsPanel.Location = new System.Drawing.Point(2, 26);
            this.devicePropsPanel.Name = ResourceStrings.DecryptString("", 60190);
            this.devicePropsPanel.Size = new System.Drawing.Size(196, 52);
            this.devicePropsPanel.TabIndex = 0;
            this.deviceDataBarDockLeft.CausesValidation = false;
            this.deviceDataBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.deviceDataBarDockLeft.Location = new System.Drawing.Point(2, 26);
            this.deviceDataBarDockLeft.Manager = this.deviceDataBarManager;
            this.deviceDataBarDockLeft.Size = new System.Drawing.Size(0, 52);
            this.deviceDataBarDockRight.CausesValidation = false;
            this.deviceDataBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.deviceDataBarDockRight.Location = new System.Drawing.Point(198, 26);
            this.deviceDataBarDockRight.Manager = this.deviceDataBarManager;
            this.deviceDataBarDockRight.Size = new System.Drawing.Size(0, 52);
            this.deviceDataBarDockBottom.CausesValidation = false;
            this.deviceDataBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.deviceDataBarDockBottom.Location = new System.Drawing.Point(2, 78);
            this.deviceDataBarDockBottom.Manager = this.deviceDataBarManager;
            this.deviceDataBarDockBottom.Size = new System.Drawing.Size(196, 0);
            this.deviceDataBarDockTop.CausesValidation = false;
            this.deviceDataBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.deviceDataBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.deviceDataBarDockTop.Manager = this.deviceDataBarManager;
            this.deviceDataBarDockTop.Size = new System.Drawing.Size(196, 24);
            this.tripsListPanel.Controls.Add(this.tripsListBarDockLeft);
            this.tripsListPanel.Controls.Add(this.tripsListBarDockRight);
            this.tripsListPanel.Controls.Add(this.tripsListBarDockBottom);
            this.tripsListPanel.Controls.Add(this.tripsListBarDockTop);
            this.tripsListPanel.Location = new System.Drawing.Point(420, 38);
            this.tripsListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.tripsListPanel.Name = ResourceStrings.DecryptString("", 63622);
            this.tripsListPanel.Size = new System.Drawing.Size(486, 80);
            this.tripsListPanel.TabIndex = 3;
            this.tripsListBarDockLeft.CausesValidation = false;
            this.tripsListBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tripsListBarDockLeft.Location = new System.Drawing.Point(2, 26);
            this.tripsListBarDockLeft.Manager = this.tripsListBarManager;
            this.tripsListBarDockLeft.Size = new System.Drawing.Size(0, 52);
            this.tripsListBarDockRight.CausesValidation = false;
            this.tripsListBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tripsListBarDockRight.Location = new System.Drawing.Point(484, 26);
            this.tripsListBarDockRight.Manager = this.tripsListBarManager;
            this.tripsListBarDockRight.Size = new System.Drawing.Size(0, 52);
            this.tripsListBarDockBottom.CausesValidation = false;
            this.tripsListBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tripsListBarDockBottom.Location = new System.Drawing.Point(2, 78);
            this.tripsListBarDockBottom.Manager = this.tripsListBarManager;
            this.tripsListBarDockBottom.Size = new System.Drawing.Size(482, 0);
            this.tripsListBarDockTop.CausesValidation = false;
            this.tripsListBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tripsListBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.tripsListBarDockTop.Manager = this.tripsListBarManager;
            this.tripsListBarDockTop.Size = new System.Drawing.Size(482, 24);
            this.groupsListLeftPanel.Controls.Add(this.groupsListLeftBarDockLeft);
            this.groupsListLeftPanel.Controls.Add(this.groupsListLeftBarDockRight);
            this.groupsListLeftPanel.Controls.Add(this.groupsListLeftBarDockBottom);
            this.groupsListLeftPanel.Controls.Add(this.groupsListLeftBarDockTop);
            this.groupsListLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.groupsListLeftPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.groupsListLeftPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.groupsListLeftPanel.Name = ResourceStrings.DecryptString("", 58351);
            this.groupsListLeftPanel.Size = new System.Drawing.Size(200, 622);
            this.groupsListLeftPanel.TabIndex = 0;
            this.groupsListLeftBarDockLeft.CausesValidation = false;
            this.groupsListLeftBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupsListLeftBarDockLeft.Location = new System.Drawing.Point(2, 26);
            this.groupsListLeftBarDockLeft.Manager = this.groupsListLeftBarManager;
            this.groupsListLeftBarDockLeft.Size = new System.Drawing.Size(0, 594);
            this.groupsListLeftBarDockRight.CausesValidation = false;
            this.groupsListLeftBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupsListLeftBarDockRight.Location = new System.Drawing.Point(198, 26);
            this.groupsListLeftBarDockRight.Manager = this.groupsListLeftBarManager;
            this.groupsListLeftBarDockRight.Size = new System.Drawing.Size(0, 594);
            this.groupsListLeftBarDockBottom.CausesValidation = false;
            this.groupsListLeftBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupsListLeftBarDockBottom.Location = new System.Drawing.Point(2, 620);
            this.groupsListLeftBarDockBottom.Manager = this.groupsListLeftBarManager;
            this.groupsListLeftBarDockBottom.Size = new System.Drawing.Size(196, 0);
            this.groupsListLeftBarDockTop.CausesValidation = false;
            this.groupsListLeftBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupsListLeftBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.groupsListLeftBarDockTop.Manager = this.groupsListLeftBarManager;
            this.groupsListLeftBarDockTop.Size = new System.Drawing.Size(196, 24);
            this.groupsListPanel.Controls.Add(this.groupsListContentPanel);
            this.groupsListPanel.Controls.Add(this.groupsListBarDockLeft);
            this.groupsListPanel.Controls.Add(this.groupsListBarDockRight);
            this.groupsListPanel.Controls.Add(this.groupsListBarDockBottom);
            this.groupsListPanel.Controls.Add(this.groupsListBarDockTop);
            this.groupsListPanel.Location = new System.Drawing.Point(210, 0);
            this.groupsListPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.groupsListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.groupsListPanel.Name = ResourceStrings.DecryptString("", 58195);
            this.groupsListPanel.Size = new System.Drawing.Size(200, 118);
            this.groupsListPanel.TabIndex = 1;
            this.groupsListContentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupsListContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupsListContentPanel.Location = new System.Drawing.Point(2, 26);
            this.groupsListContentPanel.Name = ResourceStrings.DecryptString("", 59245);
            this.groupsListContentPanel.Size = new System.Drawing.Size(196, 90);
            this.groupsListContentPanel.TabIndex = 4;
            this.groupsListBarDockLeft.CausesValidation = false;
            this.groupsListBarDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupsListBarDockLeft.Location = new System.Drawing.Point(2, 26);
            this.groupsListBarDockLeft.Manager = this.groupsListBarManager;
            this.groupsListBarDockLeft.Size = new System.Drawing.Size(0, 90);
            this.groupsListBarDockRight.CausesValidation = false;
            this.groupsListBarDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupsListBarDockRight.Location = new System.Drawing.Point(198, 26);
            this.groupsListBarDockRight.Manager = this.groupsListBarManager;
            this.groupsListBarDockRight.Size = new System.Drawing.Size(0, 90);
            this.groupsListBarDockBottom.CausesValidation = false;
            this.groupsListBarDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupsListBarDockBottom.Location = new System.Drawing.Point(2, 116);
            this.groupsListBarDockBottom.Manager = this.groupsListBarManager;
            this.groupsListBarDockBottom.Size = new System.Drawing.Size(196, 0);
            this.groupsListBarDockTop.CausesValidation = false;
            this.groupsListBarDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupsListBarDockTop.Location = new System.Drawing.Point(2, 2);
            this.groupsListBarDockTop.Manager = this.groupsListBarManager;
            this.groupsListBarDockTop.Size = new System.Drawing.Size(196, 24);
            this.timeSpanPanel.Location = new System.Drawing.Point(420, 0);
            this.timeSpanPanel.MaximumSize = new System.Drawing.Size(0, 36);
            this.timeSpanPanel.MinimumSize = new System.Drawing.Size(0, 36);
            this.timeSpanPanel.Name = ResourceStrings.DecryptString("", 61301);
            this.timeSpanPanel.Size = new System.Drawing.Size(696, 36);
            this.timeSpanPanel.TabIndex = 2;
            this.mainLayoutGroup.CustomizationFormText = ResourceStrings.DecryptString("", 63058);
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupsListSplitterItem,
            this.timeSpanItem,
            this.groupsListItem,
            this.centralSplitterItem,
            this.groupsListLeftSplitterItem,
            this.groupsListLeftItem,
            this.tripsListItem,
            this.deviceDataSplitterItem,
            this.deviceDataItem,
            this.entriesListSplitterItem,
            this.entriesListItem,
            this.centralItem});
            this.mainLayoutGroup.Name = ResourceStrings.DecryptString("", 58446);
            this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Size = new System.Drawing.Size(1116, 622);
            this.mainLayoutGroup.TextVisible = false;
            this.groupsListSplitterItem.AllowHotTrack = true;
            this.groupsListSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 62287);
            this.groupsListSplitterItem.Location = new System.Drawing.Point(410, 0);
            this.groupsListSplitterItem.Name = ResourceStrings.DecryptString("", 62287);
            this.groupsListSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.groupsListSplitterItem.Size = new System.Drawing.Size(10, 118);
            this.timeSpanItem.Control = this.timeSpanPanel;
            this.timeSpanItem.CustomizationFormText = ResourceStrings.DecryptString("", 57585);
            this.timeSpanItem.Location = new System.Drawing.Point(420, 0);
            this.timeSpanItem.Name = ResourceStrings.DecryptString("", 57585);
            this.timeSpanItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
            this.timeSpanItem.Size = new System.Drawing.Size(696, 38);
            this.timeSpanItem.TextSize = new System.Drawing.Size(0, 0);
            this.timeSpanItem.TextVisible = false;
            this.groupsListItem.Control = this.groupsListPanel;
            this.groupsListItem.CustomizationFormText = ResourceStrings.DecryptString("", 62022);
            this.groupsListItem.Location = new System.Drawing.Point(210, 0);
            this.groupsListItem.Name = ResourceStrings.DecryptString("", 62022);
            this.groupsListItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupsListItem.Size = new System.Drawing.Size(200, 118);
            this.groupsListItem.TextSize = new System.Drawing.Size(0, 0);
            this.groupsListItem.TextVisible = false;
            this.centralSplitterItem.AllowHotTrack = true;
            this.centralSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 60836);
            this.centralSplitterItem.Location = new System.Drawing.Point(210, 118);
            this.centralSplitterItem.Name = ResourceStrings.DecryptString("", 60836);
            this.centralSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.centralSplitterItem.Size = new System.Drawing.Size(906, 10);
            this.groupsListLeftSplitterItem.AllowHotTrack = true;
            this.groupsListLeftSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 60096);
            this.groupsListLeftSplitterItem.Location = new System.Drawing.Point(200, 0);
            this.groupsListLeftSplitterItem.Name = ResourceStrings.DecryptString("", 60096);
            this.groupsListLeftSplitterItem.Size = new System.Drawing.Size(10, 622);
            this.groupsListLeftSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.groupsListLeftItem.Control = this.groupsListLeftPanel;
            this.groupsListLeftItem.CustomizationFormText = ResourceStrings.DecryptString("", 58205);
            this.groupsListLeftItem.Location = new System.Drawing.Point(0, 0);
            this.groupsListLeftItem.Name = ResourceStrings.DecryptString("", 58205);
            this.groupsListLeftItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupsListLeftItem.Size = new System.Drawing.Size(200, 622);
            this.groupsListLeftItem.TextSize = new System.Drawing.Size(0, 0);
            this.groupsListLeftItem.TextVisible = false;
            this.groupsListLeftItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.tripsListItem.Control = this.tripsListPanel;
            this.tripsListItem.CustomizationFormText = ResourceStrings.DecryptString("", 58585);
            this.tripsListItem.Location = new System.Drawing.Point(420, 38);
            this.tripsListItem.Name = ResourceStrings.DecryptString("", 58585);
            this.tripsListItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tripsListItem.Size = new System.Drawing.Size(486, 80);
            this.tripsListItem.TextSize = new System.Drawing.Size(0, 0);
            this.tripsListItem.TextVisible = false;
            this.deviceDataSplitterItem.AllowHotTrack = true;
            this.deviceDataSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 58097);
            this.deviceDataSplitterItem.Location = new System.Drawing.Point(906, 38);
            this.deviceDataSplitterItem.Name = ResourceStrings.DecryptString("", 58097);
            this.deviceDataSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.deviceDataSplitterItem.Size = new System.Drawing.Size(10, 80);
            this.deviceDataSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.deviceDataItem.Control = this.deviceDataPanel;
            this.deviceDataItem.CustomizationFormText = ResourceStrings.DecryptString("", 59329);
            this.deviceDataItem.Location = new System.Drawing.Point(916, 38);
            this.deviceDataItem.Name = ResourceStrings.DecryptString("", 59329);
            this.deviceDataItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.deviceDataItem.Size = new System.Drawing.Size(200, 80);
            this.deviceDataItem.TextSize = new System.Drawing.Size(0, 0);
            this.deviceDataItem.TextVisible = false;
            this.deviceDataItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.entriesListSplitterItem.AllowHotTrack = true;
            this.entriesListSplitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 61195);
            this.entriesListSplitterItem.Location = new System.Drawing.Point(210, 532);
            this.entriesListSplitterItem.Name = ResourceStrings.DecryptString("", 61195);
            this.entriesListSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.entriesListSplitterItem.Size = new System.Drawing.Size(906, 10);
            this.entriesListSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.entriesListItem.Control = this.entriesListPanel;
            this.entriesListItem.CustomizationFormText = ResourceStrings.DecryptString("", 57665);
            this.entriesListItem.Location = new System.Drawing.Point(210, 542);
            this.entriesListItem.Name = ResourceStrings.DecryptString("", 57665);
            this.entriesListItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.entriesListItem.Size = new System.Drawing.Size(906, 80);
            this.entriesListItem.TextSize = new System.Drawing.Size(0, 0);
            this.entriesListItem.TextVisible = false;
            this.entriesListItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.centralItem.Control = this.CentralLayoutControl;
            this.centralItem.CustomizationFormText = ResourceStrings.DecryptString("", 58963);
            this.centralItem.Location = new System.Drawing.Point(210, 128);
            this.centralItem.Name = ResourceStrings.DecryptString("", 58963);
            this.centralItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.centralItem.Size = new System.Drawing.Size(906, 404);
            this.centralItem.TextSize = new System.Drawing.Size(0, 0);
            this.centralItem.TextVisible = false;
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.DecryptString("", 57774))));
            this.imageCollection.TransparentColor = System.Drawing.Color.Black;
            this.repositoryItemProgressBar1.Name = ResourceStrings.DecryptString("", 61037);
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 63709), ResourceStrings.DecryptString("", 62660))});
            this.repositoryItemLookUpEdit1.DisplayMember = ResourceStrings.DecryptString("", 63709);
            this.repositoryItemLookUpEdit1.Name = ResourceStrings.DecryptString("", 60594);
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.ValueMember = ResourceStrings.DecryptString("", 62569);
            this.repositoryItemProgressBar2.Name = ResourceStrings.DecryptString("", 60538);
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 63709), ResourceStrings.DecryptString("", 62660))});
            this.repositoryItemLookUpEdit2.DisplayMember = ResourceStrings.DecryptString("", 63709);
            this.repositoryItemLookUpEdit2.Name = ResourceStrings.DecryptString("", 57488);
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.ValueMember = ResourceStrings.DecryptString("", 62569);
            this.groupsListBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.groupsListBar});
            this.groupsListBarManager.DockControls.Add(this.groupsListBarDockTop);
            this.groupsListBarManager.DockControls.Add(this.groupsListBarDockBottom);
            this.groupsListBarManager.DockControls.Add(this.groupsListBarDockLeft);
            this.groupsListBarManager.DockControls.Add(this.groupsListBarDockRight);
            this.groupsListBarManager.Form = this.groupsListPanel;
            this.groupsListBarManager.Images = this.imageCollection;
            this.groupsListBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.groupsListCaptionItem,
            this.groupsListVerticalButton});
            this.groupsListBarManager.LargeImages = this.imageCollection;
            this.groupsListBarManager.MaxItemId = 3;
            this.groupsListBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.groupsListBar.DockCol = 0;
            this.groupsListBar.DockRow = 0;
            this.groupsListBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.groupsListBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsListCaptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsListVerticalButton)});
            this.groupsListBar.OptionsBar.AllowQuickCustomization = false;
            this.groupsListBar.OptionsBar.DisableCustomization = true;
            this.groupsListBar.OptionsBar.DrawDragBorder = false;
            this.groupsListBar.OptionsBar.UseWholeRow = true;
            this.groupsListBar.Text = ResourceStrings.DecryptString("", 63150);
            this.groupsListCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupsListCaptionItem.Caption = ResourceStrings.DecryptString("", 63072);
            this.groupsListCaptionItem.Id = 1;
            this.groupsListCaptionItem.Name = ResourceStrings.DecryptString("", 61306);
            this.groupsListVerticalButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.groupsListVerticalButton.Hint = ResourceStrings.DecryptString("", 59959);
            this.groupsListVerticalButton.Id = 2;
            this.groupsListVerticalButton.ImageOptions.ImageIndex = 20;
            this.groupsListVerticalButton.Name = ResourceStrings.DecryptString("", 58795);
            this.groupsListVerticalButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.groupsListVerticalButton_ItemClick);
            this.tabBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tabBar});
            this.tabBarManager.DockControls.Add(this.tabBarDockTop);
            this.tabBarManager.DockControls.Add(this.tabBarDockBottom);
            this.tabBarManager.DockControls.Add(this.tabBarDockLeft);
            this.tabBarManager.DockControls.Add(this.tabBarDockRight);
            this.tabBarManager.Form = this.tabPanel;
            this.tabBarManager.Images = this.imageCollection;
            this.tabBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.stagesCheckItem,
            this.receivingCheckItem,
            this.otherCheckItem});
            this.tabBarManager.LargeImages = this.imageCollection;
            this.tabBarManager.MaxItemId = 3;
            this.tabBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.tabBar.DockCol = 0;
            this.tabBar.DockRow = 0;
            this.tabBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tabBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.stagesCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.receivingCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.otherCheckItem)});
            this.tabBar.OptionsBar.AllowQuickCustomization = false;
            this.tabBar.OptionsBar.DisableCustomization = true;
            this.tabBar.OptionsBar.DrawDragBorder = false;
            this.tabBar.OptionsBar.UseWholeRow = true;
            this.tabBar.Text = ResourceStrings.DecryptString("", 63150);
            this.stagesCheckItem.BindableChecked = true;
            this.stagesCheckItem.Caption = ResourceStrings.DecryptString("", 59419);
            this.stagesCheckItem.Checked = true;
            this.stagesCheckItem.GroupIndex = 1;
            this.stagesCheckItem.Id = 1;
            this.stagesCheckItem.Name = ResourceStrings.DecryptString("", 61630);
            this.stagesCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.stagesCheckItem.Tag = ResourceStrings.DecryptString("", 59419);
            this.stagesCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.tabCheckItem_CheckedChanged);
            this.receivingCheckItem.Caption = ResourceStrings.DecryptString("", 62961);
            this.receivingCheckItem.GroupIndex = 1;
            this.receivingCheckItem.Id = 0;
            this.receivingCheckItem.Name = ResourceStrings.DecryptString("", 60080);
            this.receivingCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.receivingCheckItem.Tag = ResourceStrings.DecryptString("", 62961);
            this.receivingCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.tabCheckItem_CheckedChanged);
            this.otherCheckItem.Caption = ResourceStrings.DecryptString("", 59866);
            this.otherCheckItem.GroupIndex = 1;
            this.otherCheckItem.Id = 2;
            this.otherCheckItem.Name = ResourceStrings.DecryptString("", 59003);
            this.otherCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.otherCheckItem.Tag = ResourceStrings.DecryptString("", 59866);
            this.otherCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.tabCheckItem_CheckedChanged);
            this.groupsListLeftBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.groupsListLeftBar});
            this.groupsListLeftBarManager.DockControls.Add(this.groupsListLeftBarDockTop);
            this.groupsListLeftBarManager.DockControls.Add(this.groupsListLeftBarDockBottom);
            this.groupsListLeftBarManager.DockControls.Add(this.groupsListLeftBarDockLeft);
            this.groupsListLeftBarManager.DockControls.Add(this.groupsListLeftBarDockRight);
            this.groupsListLeftBarManager.Form = this.groupsListLeftPanel;
            this.groupsListLeftBarManager.Images = this.imageCollection;
            this.groupsListLeftBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.groupsListLeftCaptionItem,
            this.groupsListHorizontalButton});
            this.groupsListLeftBarManager.LargeImages = this.imageCollection;
            this.groupsListLeftBarManager.MaxItemId = 2;
            this.groupsListLeftBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.groupsListLeftBar.DockCol = 0;
            this.groupsListLeftBar.DockRow = 0;
            this.groupsListLeftBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.groupsListLeftBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsListLeftCaptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsListHorizontalButton)});
            this.groupsListLeftBar.OptionsBar.AllowQuickCustomization = false;
            this.groupsListLeftBar.OptionsBar.DisableCustomization = true;
            this.groupsListLeftBar.OptionsBar.DrawDragBorder = false;
            this.groupsListLeftBar.OptionsBar.UseWholeRow = true;
            this.groupsListLeftBar.Text = ResourceStrings.DecryptString("", 63150);
            this.groupsListLeftCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupsListLeftCaptionItem.Caption = ResourceStrings.DecryptString("", 63072);
            this.groupsListLeftCaptionItem.Id = 0;
            this.groupsListLeftCaptionItem.Name = ResourceStrings.DecryptString("", 59514);
            this.groupsListHorizontalButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.groupsListHorizontalButton.Hint = ResourceStrings.DecryptString("", 62396);
            this.groupsListHorizontalButton.Id = 1;
            this.groupsListHorizontalButton.ImageOptions.ImageIndex = 19;
            this.groupsListHorizontalButton.Name = ResourceStrings.DecryptString("", 58167);
            this.groupsListHorizontalButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.groupsListHorizontalButton_ItemClick);
            this.groupControl.Location = new System.Drawing.Point(236, 339);
            this.groupControl.MinimumSize = new System.Drawing.Size(100, 40);
            this.groupControl.Name = ResourceStrings.DecryptString("", 62455);
            this.groupControl.Size = new System.Drawing.Size(720, 471);
            this.groupControl.TabIndex = 6;
            this.groupControl.Text = ResourceStrings.DecryptString("", 60947);
            this.tripsListBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tripsListBar});
            this.tripsListBarManager.DockControls.Add(this.tripsListBarDockTop);
            this.tripsListBarManager.DockControls.Add(this.tripsListBarDockBottom);
            this.tripsListBarManager.DockControls.Add(this.tripsListBarDockLeft);
            this.tripsListBarManager.DockControls.Add(this.tripsListBarDockRight);
            this.tripsListBarManager.Form = this.tripsListPanel;
            this.tripsListBarManager.Images = this.imageCollection;
            this.tripsListBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.tripsListCaptionItem,
            this.tripsOptionButton1,
            this.tripsOptionButton2,
            this.tripsOptionButton3,
            this.tripsOptionButton4,
            this.showDeviceDataButton});
            this.tripsListBarManager.LargeImages = this.imageCollection;
            this.tripsListBarManager.MaxItemId = 10;
            this.tripsListBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.tripsListBar.DockCol = 0;
            this.tripsListBar.DockRow = 0;
            this.tripsListBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tripsListBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsListCaptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsOptionButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsOptionButton2),
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsOptionButton3),
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsOptionButton4),
            new DevExpress.XtraBars.LinkPersistInfo(this.showDeviceDataButton)});
            this.tripsListBar.OptionsBar.AllowQuickCustomization = false;
            this.tripsListBar.OptionsBar.DisableCustomization = true;
            this.tripsListBar.OptionsBar.DrawDragBorder = false;
            this.tripsListBar.OptionsBar.UseWholeRow = true;
            this.tripsListBar.Text = ResourceStrings.DecryptString("", 63150);
            this.tripsListCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tripsListCaptionItem.Caption = ResourceStrings.DecryptString("", 63246);
            this.tripsListCaptionItem.Id = 0;
            this.tripsListCaptionItem.Name = ResourceStrings.DecryptString("", 57364);
            this.tripsOptionButton1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tripsOptionButton1.Caption = ResourceStrings.DecryptString("", 61504);
            this.tripsOptionButton1.Id = 1;
            this.tripsOptionButton1.Name = ResourceStrings.DecryptString("", 61699);
            this.tripsOptionButton1.Tag = ResourceStrings.DecryptString("", 62227);
            this.tripsOptionButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tripsOptionButton_ItemClick);
            this.tripsOptionButton2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tripsOptionButton2.Caption = ResourceStrings.DecryptString("", 60371);
            this.tripsOptionButton2.Id = 2;
            this.tripsOptionButton2.Name = ResourceStrings.DecryptString("", 62096);
            this.tripsOptionButton2.Tag = ResourceStrings.DecryptString("", 60854);
            this.tripsOptionButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tripsOptionButton_ItemClick);
            this.tripsOptionButton3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tripsOptionButton3.Caption = ResourceStrings.DecryptString("", 58208);
            this.tripsOptionButton3.Id = 7;
            this.tripsOptionButton3.Name = ResourceStrings.DecryptString("", 63404);
            this.tripsOptionButton3.Tag = ResourceStrings.DecryptString("", 58275);
            this.tripsOptionButton3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tripsOptionButton_ItemClick);
            this.tripsOptionButton4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tripsOptionButton4.Caption = ResourceStrings.DecryptString("", 57375);
            this.tripsOptionButton4.Id = 8;
            this.tripsOptionButton4.Name = ResourceStrings.DecryptString("", 63594);
            this.tripsOptionButton4.Tag = ResourceStrings.DecryptString("", 58405);
            this.tripsOptionButton4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tripsOptionButton_ItemClick);
            this.showDeviceDataButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showDeviceDataButton.Hint = ResourceStrings.DecryptString("", 59451);
            this.showDeviceDataButton.Id = 9;
            this.showDeviceDataButton.ImageOptions.ImageIndex = 6;
            this.showDeviceDataButton.Name = ResourceStrings.DecryptString("", 62369);
            this.showDeviceDataButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showDeviceDataButton_ItemClick);
            this.deviceDataBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.deviceDataBar});
            this.deviceDataBarManager.DockControls.Add(this.deviceDataBarDockTop);
            this.deviceDataBarManager.DockControls.Add(this.deviceDataBarDockBottom);
            this.deviceDataBarManager.DockControls.Add(this.deviceDataBarDockLeft);
            this.deviceDataBarManager.DockControls.Add(this.deviceDataBarDockRight);
            this.deviceDataBarManager.Form = this.deviceDataPanel;
            this.deviceDataBarManager.Images = this.imageCollection;
            this.deviceDataBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.devicePropsCheckItem,
            this.sensorDataCheckItem,
            this.hideDeviceDataButton});
            this.deviceDataBarManager.LargeImages = this.imageCollection;
            this.deviceDataBarManager.MaxItemId = 3;
            this.deviceDataBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.deviceDataBar.DockCol = 0;
            this.deviceDataBar.DockRow = 0;
            this.deviceDataBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.deviceDataBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.devicePropsCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.sensorDataCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.hideDeviceDataButton)});
            this.deviceDataBar.OptionsBar.AllowQuickCustomization = false;
            this.deviceDataBar.OptionsBar.DisableCustomization = true;
            this.deviceDataBar.OptionsBar.DrawDragBorder = false;
            this.deviceDataBar.OptionsBar.UseWholeRow = true;
            this.deviceDataBar.Text = ResourceStrings.DecryptString("", 63150);
            this.devicePropsCheckItem.BindableChecked = true;
            this.devicePropsCheckItem.Caption = ResourceStrings.DecryptString("", 63629);
            this.devicePropsCheckItem.Checked = true;
            this.devicePropsCheckItem.GroupIndex = 1;
            this.devicePropsCheckItem.Id = 0;
            this.devicePropsCheckItem.Name = ResourceStrings.DecryptString("", 62755);
            this.devicePropsCheckItem.Tag = ResourceStrings.DecryptString("", 63629);
            this.devicePropsCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.deviceDataCheckItem_CheckedChanged);
            this.sensorDataCheckItem.Caption = ResourceStrings.DecryptString("", 60851);
            this.sensorDataCheckItem.GroupIndex = 1;
            this.sensorDataCheckItem.Id = 1;
            this.sensorDataCheckItem.Name = ResourceStrings.DecryptString("", 62903);
            this.sensorDataCheckItem.Tag = ResourceStrings.DecryptString("", 60851);
            this.sensorDataCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.deviceDataCheckItem_CheckedChanged);
            this.hideDeviceDataButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.hideDeviceDataButton.Hint = ResourceStrings.DecryptString("", 62618);
            this.hideDeviceDataButton.Id = 2;
            this.hideDeviceDataButton.ImageOptions.ImageIndex = 7;
            this.hideDeviceDataButton.Name = ResourceStrings.DecryptString("", 57822);
            this.hideDeviceDataButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hideDeviceDataButton_ItemClick);
            this.entriesListBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.entriesListBar});
            this.entriesListBarManager.DockControls.Add(this.entriesListBarDockTop);
            this.entriesListBarManager.DockControls.Add(this.entriesListBarDockBottom);
            this.entriesListBarManager.DockControls.Add(this.entriesListBarDockLeft);
            this.entriesListBarManager.DockControls.Add(this.entriesListBarDockRight);
            this.entriesListBarManager.Form = this.entriesListPanel;
            this.entriesListBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.entriesListCaptionItem});
            this.entriesListBarManager.MaxItemId = 1;
            this.entriesListBar.BarName = ResourceStrings.DecryptString("", 63150);
            this.entriesListBar.DockCol = 0;
            this.entriesListBar.DockRow = 0;
            this.entriesListBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.entriesListBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.entriesListCaptionItem)});
            this.entriesListBar.OptionsBar.AllowQuickCustomization = false;
            this.entriesListBar.OptionsBar.DisableCustomization = true;
            this.entriesListBar.OptionsBar.DrawDragBorder = false;
            this.entriesListBar.OptionsBar.UseWholeRow = true;
            this.entriesListBar.Text = ResourceStrings.DecryptString("", 63150);
            this.entriesListCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.entriesListCaptionItem.Caption = ResourceStrings.DecryptString("", 60947);
            this.entriesListCaptionItem.Id = 0;
            this.entriesListCaptionItem.Name = ResourceStrings.DecryptString("", 60764);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = ResourceStrings.DecryptString("", 62015);
            this.Size = new System.Drawing.Size(1116, 622);
            this.Load += new System.EventHandler(this.ClassicControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CentralLayoutControl)).EndInit();
            this.CentralLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPanel)).EndInit();
            this.tabPanel.ResumeLayout(false);
            this.tabPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcOtherPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcReceivingPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcStagesPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanel)).EndInit();
            this.mapPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mapHostPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapPanelSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListPanel)).EndInit();
            this.entriesListPanel.ResumeLayout(false);
            this.entriesListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataPanel)).EndInit();
            this.deviceDataPanel.ResumeLayout(false);
            this.deviceDataPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensorDataPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListPanel)).EndInit();
            this.tripsListPanel.ResumeLayout(false);
            this.tripsListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftPanel)).EndInit();
            this.groupsListLeftPanel.ResumeLayout(false);
            this.groupsListLeftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListPanel)).EndInit();
            this.groupsListPanel.ResumeLayout(false);
            this.groupsListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centralItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListLeftBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceDataBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesListBarManager)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for the non-visual components; it exists only after InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraEditors.PanelControl timeSpanPanel;
        private DevExpress.XtraLayout.LayoutControlItem timeSpanItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.PanelControl groupsListPanel;
        private DevExpress.XtraBars.BarDockControl groupsListBarDockLeft;
        private DevExpress.XtraBars.BarDockControl groupsListBarDockRight;
        private DevExpress.XtraBars.BarDockControl groupsListBarDockBottom;
        private DevExpress.XtraBars.BarDockControl groupsListBarDockTop;
        private DevExpress.XtraLayout.SplitterItem groupsListSplitterItem;
        /// <summary>
        /// Visible when the groups list is in the top strip; SaveLayout and RestoreLayout read it
        /// to tell the orientation.
        /// </summary>
        internal DevExpress.XtraLayout.LayoutControlItem groupsListItem;
        private DevExpress.XtraBars.BarManager groupsListBarManager;
        private DevExpress.XtraBars.Bar groupsListBar;
        private DevExpress.XtraBars.BarStaticItem groupsListCaptionItem;
        private DevExpress.XtraBars.BarButtonItem groupsListVerticalButton;
        private DevExpress.XtraEditors.PanelControl tabPanel;
        private DevExpress.XtraBars.BarManager tabBarManager;
        private DevExpress.XtraBars.Bar tabBar;
        private DevExpress.XtraBars.BarDockControl tabBarDockTop;
        private DevExpress.XtraBars.BarDockControl tabBarDockBottom;
        private DevExpress.XtraBars.BarDockControl tabBarDockLeft;
        private DevExpress.XtraBars.BarDockControl tabBarDockRight;
        private DevExpress.XtraBars.BarCheckItem receivingCheckItem;
        private DevExpress.XtraBars.BarCheckItem stagesCheckItem;
        private DevExpress.XtraBars.BarCheckItem otherCheckItem;
        private DevExpress.XtraEditors.PanelControl mapHostPanel;
        private DevExpress.XtraLayout.SplitterItem centralSplitterItem;
        private DevExpress.XtraEditors.PanelControl mapPanel;
        private DevExpress.XtraLayout.SplitterItem groupsListLeftSplitterItem;
        private DevExpress.XtraEditors.PanelControl groupsListLeftPanel;
        private DevExpress.XtraBars.BarDockControl groupsListLeftBarDockLeft;
        private DevExpress.XtraBars.BarDockControl groupsListLeftBarDockRight;
        private DevExpress.XtraBars.BarDockControl groupsListLeftBarDockBottom;
        private DevExpress.XtraBars.BarDockControl groupsListLeftBarDockTop;
        /// <summary>
        /// Left full-height slot for the groups list, hidden at the start.
        /// </summary>
        internal DevExpress.XtraLayout.LayoutControlItem groupsListLeftItem;
        private DevExpress.XtraBars.BarManager groupsListLeftBarManager;
        private DevExpress.XtraBars.Bar groupsListLeftBar;
        private DevExpress.XtraBars.BarStaticItem groupsListLeftCaptionItem;
        private DevExpress.XtraBars.BarButtonItem groupsListHorizontalButton;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl tripsListPanel;
        private DevExpress.XtraBars.BarDockControl tripsListBarDockLeft;
        private DevExpress.XtraBars.BarDockControl tripsListBarDockRight;
        private DevExpress.XtraBars.BarDockControl tripsListBarDockBottom;
        private DevExpress.XtraBars.BarDockControl tripsListBarDockTop;
        private DevExpress.XtraLayout.LayoutControlItem tripsListItem;
        private DevExpress.XtraBars.BarManager tripsListBarManager;
        private DevExpress.XtraBars.Bar tripsListBar;
        private DevExpress.XtraBars.BarStaticItem tripsListCaptionItem;
        private DevExpress.XtraBars.BarButtonItem tripsOptionButton1;
        private DevExpress.XtraBars.BarButtonItem tripsOptionButton2;
        private DevExpress.XtraBars.BarButtonItem tripsOptionButton3;
        private DevExpress.XtraBars.BarButtonItem tripsOptionButton4;
        private DevExpress.XtraEditors.PanelControl deviceDataPanel;
        private DevExpress.XtraLayout.SplitterItem deviceDataSplitterItem;
        private DevExpress.XtraLayout.LayoutControlItem deviceDataItem;
        private DevExpress.XtraBars.BarButtonItem showDeviceDataButton;
        private DevExpress.XtraBars.BarDockControl deviceDataBarDockLeft;
        private DevExpress.XtraBars.BarDockControl deviceDataBarDockRight;
        private DevExpress.XtraBars.BarDockControl deviceDataBarDockBottom;
        private DevExpress.XtraBars.BarDockControl deviceDataBarDockTop;
        private DevExpress.XtraBars.BarManager deviceDataBarManager;
        private DevExpress.XtraBars.Bar deviceDataBar;
        private DevExpress.XtraBars.BarCheckItem devicePropsCheckItem;
        private DevExpress.XtraBars.BarCheckItem sensorDataCheckItem;
        private DevExpress.XtraBars.BarButtonItem hideDeviceDataButton;
        private DevExpress.XtraEditors.PanelControl entriesListPanel;
        private DevExpress.XtraLayout.SplitterItem entriesListSplitterItem;
        private DevExpress.XtraLayout.LayoutControlItem entriesListItem;
        private DevExpress.XtraBars.BarDockControl entriesListBarDockLeft;
        private DevExpress.XtraBars.BarDockControl entriesListBarDockRight;
        private DevExpress.XtraBars.BarDockControl entriesListBarDockBottom;
        private DevExpress.XtraBars.BarDockControl entriesListBarDockTop;
        private DevExpress.XtraBars.BarManager entriesListBarManager;
        private DevExpress.XtraBars.Bar entriesListBar;
        private DevExpress.XtraBars.BarStaticItem entriesListCaptionItem;
        /// <summary>
        /// Nested layout holding the tab panel and both map slots; its updates are nested inside
        /// mainLayoutControl's.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl CentralLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup centralLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem tabPanelItem;
        private DevExpress.XtraLayout.LayoutControlItem centralItem;
        private DevExpress.XtraLayout.SplitterItem mapHostSplitterItem;
        private DevExpress.XtraLayout.SplitterItem mapPanelSplitterItem;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraEditors.PanelControl groupsListContentPanel;
        private DevExpress.XtraEditors.PanelControl tcOtherPanel;
        private DevExpress.XtraEditors.PanelControl tcReceivingPanel;
        private DevExpress.XtraEditors.PanelControl tcStagesPanel;
        private DevExpress.XtraEditors.PanelControl sensorDataPanel;
        private DevExpress.XtraEditors.PanelControl devicePropsPanel;
        /// <summary>
        /// Moved between mapPanel and mapHostPanel by the position button handler.
        /// </summary>
        internal ClassicMapControl mapControl;
        internal DevExpress.XtraLayout.LayoutControlItem mapPanelItem;
        /// <summary>
        /// Its visibility is the test for whether the map is in the top host strip.
        /// </summary>
        internal DevExpress.XtraLayout.LayoutControlItem mapHostItem;

        private sealed partial class ClickArgsHolder
        {
            /// <summary>
            /// Holds the click that opened the options form until ApplyOptions receives the result.
            /// </summary>
            public ItemClickEventArgs ClickArgs;
        }
    }
}
