/*
 * Keeps the manual and bulk photo loader tabs showing one shared layout: a single splitter
 * position, one map of column positions and one map of column widths. The panel reads these values
 * from the view settings' photo form settings when settings are loaded, and writes them back when
 * settings are saved. A change reported by either tab is stored here and then copied to every tab,
 * so the two tabs stay alike. The tabs are built only in the Load handler. Until then, settings
 * are just kept in fields; SyncTabs applies them once the tabs exist, and again whenever the tab
 * control's visibility changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using RennoNo.Module.Settings;
using IZennoDor = GarraTix.UI.IZennoDor;

namespace RennoNo.UI.Module.Form
{
    public partial class PhotoLoaderPanel : ModuleControl
    {
        private IZennoDor shell;
        private ServerDeviceProvider currentDeviceProvider;
        private bool bulkMode;
        private PhotoLoaderTab manualTab;
        private PhotoLoaderTab bulkTab;
        private IList<PhotoLoaderTab> tabs;
        /// <summary>
        /// The shared splitter position. A value of -1 marks it as unset, and SetSplitterPosition
        /// then takes it from the first tab.
        /// </summary>
        private int splitterPosition;
        /// <summary>
        /// Maps from column name to position and from column name to width. They come from the
        /// settings or from tab events, and stay null until one of those sets them.
        /// </summary>
        private Dictionary<string, int> columnsPositions;
        private Dictionary<string, int> columnsWidths;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tabMain;
        private DevExpress.XtraTab.XtraTabPage tpManualFileLoading;
        private DevExpress.XtraTab.XtraTabPage tpBulkFileLoading;

        internal IZennoDor Shell
        {
            // The value is passed to each tab that already exists. Before Load both tabs are null,
            // so the value is only kept in the field.
            set
            {
                shell = value;

                if (manualTab != null)
                {
                    manualTab.Shell = shell;
                }

                if (bulkTab != null)
                {
                    bulkTab.Shell = shell;
                }
            }
        }

        internal ServerDeviceProvider DeviceProvider
        {
            // Works the same way as Shell: the provider is stored, then handed to whichever tabs
            // have been created.
            set
            {
                currentDeviceProvider = value;

                if (manualTab != null)
                {
                    manualTab.deviceProvider = currentDeviceProvider;
                }

                if (bulkTab != null)
                {
                    bulkTab.deviceProvider = currentDeviceProvider;

                }
            }
        }

        public PhotoLoaderPanel()
            : base()
        {
            InitializeComponent();

            this.bulkMode = false;
        }

        private void PhotoLoaderPanel_Load(object sender, EventArgs e)
        {
            // The manual tab always gets false for the mode flag. The bulk tab gets bulkMode,
            // which the constructor sets to false.
            this.manualTab = this.CreateTab(PhotoLoaderTabType.Manual, false);

            this.bulkTab = this.CreateTab(PhotoLoaderTabType.Bulk, this.bulkMode);

            // The tabs are listed before they are added: laying them out changes their column widths, whose handler
            // passes each width on to every listed tab.
            this.tabs = new PhotoLoaderTab[] { this.manualTab, this.bulkTab };

            this.tpManualFileLoading.Controls.Add(this.manualTab);
            this.tpBulkFileLoading.Controls.Add(this.bulkTab);

            // Applies any settings read before Load, when tabs was still null and SyncTabs
            // returned early.
            this.SyncTabs();
        }

        private void PhotoLoaderPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings can arrive before Load. The values are kept in fields, and SyncTabs does
            // nothing until the tabs list exists.
            ServerFormSettings formSettings = e.SettingsObject.To<ViewSettings>().PhotoFormSettings;

            this.splitterPosition = formSettings.SplitterPosition;
            this.columnsPositions = formSettings.ColumnsPositions;
            this.columnsWidths = formSettings.ColumnsWidths;

            this.SyncTabs();
        }

        private void PhotoLoaderPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ServerFormSettings formSettings = e.SettingsObject.To<ViewSettings>().PhotoFormSettings;
            // The stored dictionaries are assigned by reference, so the settings object holds the
            // same instances that this panel goes on changing.
            formSettings.SplitterPosition = this.splitterPosition;
            formSettings.ColumnsPositions = this.columnsPositions;
            formSettings.ColumnsWidths = this.columnsWidths;
        }

        private void Tab_SplitterPositionChanged(object sender, EventArgs e)
        {
            PhotoLoaderTab senderControl = sender as PhotoLoaderTab;
            // Events from any sender that is not a PhotoLoaderTab are ignored.
            if (senderControl == null)
            {
                return;
            }

            this.splitterPosition = senderControl.SplitterPosition;
            // The sender's position is pushed to every tab, the sender included, so both tabs
            // match.
            this.SetSplitterPosition(this.splitterPosition);
        }

        private void Tab_ColumnPositionChanged(object sender, ColumnPositionChangedEventArgs e)
        {
            // The whole map from the event replaces the stored one; it is not merged with it.
            this.columnsPositions = e.ColumnsPositions;
            this.SetColumnsPositions(this.columnsPositions);
        }

        private void Tab_ColumnWidthChanged(object sender, ColumnWidthChangedEventsArgs e)
        {
            // The indexer adds a column that is not yet present or replaces its stored width, so
            // the dictionary holds one width per column name; before any settings are read there is none yet.
            this.columnsWidths ??= new Dictionary<string, int>();
            this.columnsWidths[e.ColumnName] = e.ColumnWidth;

            // For example, a width of 150 reported for one column in the bulk tab is stored under
            // that column's name and then set on both tabs.
            this.SetColumnWidth(e.ColumnName, e.ColumnWidth);
        }

        private void SyncTabs()
        {
            // tabs is null until Load runs, so calls made earlier, from settings loading or a
            // visibility change, do nothing.
            if (this.tabs == null)
                return;

            if (!this.tabs.Any())
            {
                return;
            }

            // Applies the splitter first, then column positions, then widths. Widths are skipped
            // when no map is stored, while positions are passed on even when the map is null.
            this.SetSplitterPosition(this.splitterPosition);
            this.SetColumnsPositions(this.columnsPositions);
            this.SetColumnsWidths(this.columnsWidths);
        }

        private void SetSplitterPosition(int position)
        {
            // A stored -1 is replaced with the first tab's current splitter position, so a later
            // save holds a real value; tabs[0] is the manual tab.
            if (this.splitterPosition == -1)
            {
                this.splitterPosition = this.tabs[0].SplitterPosition;
            }

            foreach (PhotoLoaderTab tab in this.tabs)
            {
                tab.SplitterPosition = position;
            }
        }

        private void SetColumnsPositions(Dictionary<string, int> positions)
        {
            foreach (PhotoLoaderTab tab in this.tabs)
            {
                tab.SetColumnsPositions(positions);
            }
        }

        private void SetColumnsWidths(Dictionary<string, int> widths)
        {
            if (widths == null)
            {
                return;
            }

            // Each stored width is applied one column at a time through SetColumnWidth, so every
            // tab receives every entry.
            foreach (KeyValuePair<string, int> kvp in widths)
            {
                this.SetColumnWidth(kvp.Key, kvp.Value);
            }
        }

        private void SetColumnWidth(string columnName, int width)
        {
            foreach (PhotoLoaderTab tab in this.tabs)
            {
                tab.SetColumnWidth(columnName, width);
            }
        }

        private void tabMain_VisibleChanged(object sender, EventArgs e)
        {
            // Reapplies the shared layout whenever the tab control is shown or hidden.
            this.SyncTabs();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is, on an explicit Dispose
            // call rather than from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMain = new DevExpress.XtraTab.XtraTabControl();
            this.tpManualFileLoading = new DevExpress.XtraTab.XtraTabPage();
            this.tpBulkFileLoading = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedTabPage = this.tpManualFileLoading;
            this.tabMain.Size = new System.Drawing.Size(540, 432);
            this.tabMain.TabIndex = 0;
            this.tabMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpManualFileLoading,
            this.tpBulkFileLoading});
            this.tabMain.VisibleChanged += new System.EventHandler(this.tabMain_VisibleChanged);
            // 
            // tpManualFileLoading
            // 
            this.tpManualFileLoading.Name = "tpManualFileLoading";
            this.tpManualFileLoading.Size = new System.Drawing.Size(538, 407);
            this.tpManualFileLoading.Text = "Manual";
            // 
            // tpBulkFileLoading
            // 
            this.tpBulkFileLoading.Text = "Bulk";
            this.tpBulkFileLoading.Name = "tpBulkFileLoading";
            this.tpBulkFileLoading.Size = new System.Drawing.Size(538, 407);
            // 
            // PhotoLoaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabMain);
            this.DefaultVisible = false;
            this.Name = "PhotoLoaderPanel";
            this.Size = new System.Drawing.Size(540, 432);
            this.Text = "Photo Loader";
            this.GetControlSettings += PhotoLoaderPanel_GetControlSettings;
            this.SetControlSettings += PhotoLoaderPanel_SetControlSettings;
            this.Load += PhotoLoaderPanel_Load;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void RefreshTabs(object sender, EventArgs e)
        {
            // An event-handler form of SyncTabs, with the standard sender and arguments signature.
            this.SyncTabs();
        }
        #endregion
    }
}
