/*
 * Hosts two PhotoLoaderTab views, one per source type, on the two pages of a tab control and keeps
 * their splitter position, column order and column widths identical. The shell and device provider
 * are stored on the panel and passed on to the tabs, which are built in the Load handler. When any
 * tab reports a splitter move, a column reorder or a width change, the panel records the value and
 * pushes it to every tab. The GetControlSettings and SetControlSettings events read and write that
 * layout through ViewSettings.PhotoFormSettings, and SetSettings reapplies it whenever the panel
 * or a tab loads, the tab control's visibility changes, or settings are read.
 */
using GarraTix;
using GarraTix.Extenders;
using RennoNo.Module.Settings;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RennoNo.Module.Form
{
    public class PhotoLoaderPanel : ModuleControl
    {
        private IZennoDor _shell;
        private ServerDeviceProvider _deviceProvider;
        private bool _isInfoSelected;

        private PhotoLoaderTab _photoLoader;
        private PhotoLoaderTab _infoLoader;
        /// <summary>
        /// Holds the photo tab first and the info tab second; SetSplitterPosition relies on index 0
        /// for its fallback.
        /// </summary>
        private IList<PhotoLoaderTab> _loaders;

        /// <summary>
        /// Shared layout state for both tabs; _columnsWitdhs is enumerated and indexed directly, so
        /// it must be non-null by the time layout is applied or a width changes.
        /// </summary>
        private int _splitterPosition;
        private Dictionary<string, int> _columnsPositions;
        private Dictionary<string, int> _columnsWitdhs;

        private IContainer components;
        private XtraTabControl tabControl;
        private XtraTabPage tabPage1;
        private XtraTabPage tabPage2;

        public PhotoLoaderPanel()
        {
            InitializeComponent();
            // Only the info tab receives this flag, through CreateLoader; the photo tab is always
            // created with false.
            _isInfoSelected = false;
        }        

        #region Custom Properties

        /// <summary>
        /// Write-only; forwards to tabs that already exist, and CreateLoader picks up the stored
        /// value for tabs built later.
        /// </summary>
        internal IZennoDor AGShell
        {
            set
            {
                _shell = value;
                if (_photoLoader != null)
                {
                    _photoLoader.AGShell = _shell;
                }
                if (_infoLoader != null)
                {
                    _infoLoader.AGShell = _shell;
                }
            }
        }

        internal ServerDeviceProvider DeviceProvider
        {
            set
            {
                _deviceProvider = value;
                if (_photoLoader != null)
                {
                    _photoLoader.DeviceProvider = _deviceProvider;
                }
                if (_infoLoader != null)
                {
                    _infoLoader.DeviceProvider = _deviceProvider;
                }
            }
        }

        #endregion

        #region Standard Event Handlers

        private void PhotoLoaderPanel_Load(object sender, EventArgs e)
        {
            // The shell must be assigned before Load runs, because CreateLoader calls
            // TranslateForm on it.
            _photoLoader = CreateLoader(SourceType.PhotoLoader);
            _infoLoader = CreateLoader(SourceType.Info, _isInfoSelected);
            tabPage1.Controls.Add(_photoLoader);
            tabPage2.Controls.Add(_infoLoader);
            // Layout arrives before the tabs exist, so it is applied here once both are in place.
            _loaders = new[] {_photoLoader, _infoLoader};
            SetSettings();
        }

        private PhotoLoaderTab CreateLoader(SourceType mode, bool selected = false)
        {
            PhotoLoaderTab loader = new PhotoLoaderTab(mode)
                                        {
                                            AGShell = _shell,
                                            DeviceProvider = _deviceProvider,
                                            IsInfoSelected = selected,
                                            Dock = DockStyle.Fill
                                        };

            _shell.TranslateForm(loader);

            loader.SplitterMoved += PhotoLoaderSplitterMoved;
            loader.ColumnsPositionsChanged += PhotoLoaderColumnsPositionsChanged;
            loader.ColumnWidthChanged += PhotoLoaderColumnWidthChanged;
            // Each tab's own Load reapplies the stored layout, so values pushed before the tab
            // finished loading are set again.
            loader.Load += PhotoLoadereLoad;
            return loader;
        }

        private void PhotoLoadereLoad(object sender, EventArgs e)
        {
            SetSettings();
        }

        #endregion        

        #region Settings

        /// <summary>
        /// Copies the saved layout into the panel's fields and applies it at once if the tabs
        /// already exist.
        /// </summary>
        void PhotoLoaderPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ServerFormSettings settings = e.SettingsObject.To<ViewSettings>().PhotoFormSettings;
            _splitterPosition = settings.SplitterPosition;
            _columnsPositions = settings.ColumnsPositions;
            _columnsWitdhs = settings.ColumnsWidths;
            SetSettings();
        }

        /// <summary>
        /// Writes the panel's current layout back into the settings object.
        /// </summary>
        void PhotoLoaderPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ServerFormSettings settings = e.SettingsObject.To<ViewSettings>().PhotoFormSettings;
            settings.SplitterPosition = _splitterPosition;
            settings.ColumnsPositions = _columnsPositions;
            settings.ColumnsWidths = _columnsWitdhs;
        }

        private void PhotoLoaderSplitterMoved(object sender, EventArgs e)
        {
            // The new position comes from the tab that raised the event and is then pushed to both
            // tabs, the sender included.
            PhotoLoaderTab loaderTab = sender as PhotoLoaderTab;
            if (loaderTab == null)
                return;

            _splitterPosition = loaderTab.SplitterPosition;
            
            SetSplitterPosition(_splitterPosition);
        }

        private void PhotoLoaderColumnsPositionsChanged(object sender, ColumnPositionChangedEventArgs e)
        {
            // The whole order map is replaced, not merged.
            _columnsPositions = e.ColumnsPositions;
            SetColumnsPositions(_columnsPositions);
        }

        private void PhotoLoaderColumnWidthChanged(object sender, ColumnWidthChangedEventsArgs e)
        {
            // Inserts or updates the entry; for example, resizing column "Name" to 120 stores 120
            // under "Name" and sets 120 on that column in both tabs.
            if (_columnsWitdhs.ContainsKey(e.ColumnName))
            {
                _columnsWitdhs[e.ColumnName] = e.ColumnWidth;
            }
            else
            {
                _columnsWitdhs.Add(e.ColumnName, e.ColumnWidth);
            }
            SetColumnsWidth(e.ColumnName, e.ColumnWidth);
        }

        private void SetSettings()
        {
            // VisibleChanged and GetControlSettings can fire before Load builds the tabs, so this
            // returns until _loaders is populated.
            if (_loaders == null || !_loaders.Any())
            {
                return;
            }
            SetSplitterPosition(_splitterPosition);
            SetColumnsPositions(_columnsPositions);
            SetColumnsWidth(_columnsWitdhs);
        }

        private void SetSplitterPosition(int splitterPosition)
        {
            // A stored position of -1 is replaced by the first tab's current splitter position,
            // and a -1 argument is replaced by that stored value before it reaches the tabs.
            if (_splitterPosition == -1)
                _splitterPosition = _loaders[0].SplitterPosition;
            if (splitterPosition == -1)
                splitterPosition = _splitterPosition;
            // Example: with a stored -1 and the first tab at 250, the stored value becomes 250,
            // the -1 argument becomes 250, and both tabs get 250.
            foreach (var p in _loaders)
            {
                p.SplitterPosition = splitterPosition;
            }
        }

        private void SetColumnsPositions(Dictionary<string, int> columnsPositions)
        {
            foreach (PhotoLoaderTab p in _loaders)
            {
                p.SetColumnsPositions(columnsPositions);
            }
        }

        private void SetColumnsWidth(IDictionary<string, int> columnsWitdhs)
        {
            // Applies every stored column width one at a time through the per-column overload.
            foreach (KeyValuePair<string, int> p in columnsWitdhs)
            {
                SetColumnsWidth(p.Key, p.Value);
            }
        }

        private void SetColumnsWidth(string columnName, int width)
        {
            foreach (var p in _loaders)
            {
                p.SetColumnWidth(columnName, width);
            }
        }

        #endregion

        /// <summary>
        /// Wired to the tab control's VisibleChanged, not the panel's, so the layout is reapplied
        /// each time the tabs are shown or hidden.
        /// </summary>
        private void PhotoLoaderPanel_VisibleChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-page tab control and hooks up the Load, settings and visibility handlers;
        /// DefaultVisible is set to false for the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new XtraTabControl();
            this.tabPage1 = new XtraTabPage();
            this.tabPage2 = new XtraTabPage();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPage1;
            this.tabControl.Size = new System.Drawing.Size(540, 432);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            this.tabControl.VisibleChanged += new EventHandler(this.PhotoLoaderPanel_VisibleChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(534, 404);
            this.tabPage1.Text = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(440, 324);
            this.tabPage2.Text = "tabPage2";
            // 
            // PhotoLoaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.DefaultVisible = false;
            this.Name = "PhotoLoaderPanel";
            this.Size = new System.Drawing.Size(540, 432);
            this.Text = "PhotoLoaderPanel";
            this.SetControlSettings += new ControlSettingsEventHandler(this.PhotoLoaderPanel_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.PhotoLoaderPanel_GetControlSettings);
            this.Load += new EventHandler(this.PhotoLoaderPanel_Load);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
