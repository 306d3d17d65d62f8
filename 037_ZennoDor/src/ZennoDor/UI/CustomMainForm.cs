using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;
using System.IO;
using GarraTix.UI.Extenders;
using System.Drawing;
using DevExpress.LookAndFeel;
using ZennoDor.UI.Properties;

namespace ZennoDor.UI
{
    /// <summary>
    /// Represents custom main form for application with available drag and drop modules to dock management
    /// </summary>
    public class CustomMainForm : XtraForm, ILayoutProvider
    {
        private FormWindowState _beforeMinimizeWindowState;
        /// <summary>
        /// Contains window state befor minimizing
        /// </summary>
        public FormWindowState BeforeMinimizeWindowState
        {
            get { return _beforeMinimizeWindowState; }
            protected set { _beforeMinimizeWindowState = value; }
        }
        /// <summary>
        /// macro to get current window state which can be saved in scheme
        /// </summary>
        public FormWindowState SavableWindowState
        {
            get
            {
                return this.WindowState == FormWindowState.Minimized
                   ? this.BeforeMinimizeWindowState
                   : this.WindowState;
            }
        }
        /// <summary>
        /// Contains desktop names which can be saved when a schematic is saved
        /// </summary>
        internal StoreMultiCaption CaptionStore
        {
            get { return _defaultCaption; }
            set { _defaultCaption = value; }
        }
        /// <summary>
        /// Shell settings store
        /// </summary>
        internal ShellSettingsStore SettingsStore;
        /// <summary>
        /// Contains pane visibility intefrface state. True - Visible, False - Not visible
        /// </summary>
        internal PanelsSettings PanelSettings = new PanelsSettings(true, true, true, true, false, true, false);
        /// <summary>
        /// Interfaces for classic mode
        /// </summary>
        internal ClassicControl ClassicControlHost;
        /// <summary>
        /// Container to store classic control settings
        /// </summary>
        internal ClassicControlStore ClassicState = new ClassicControlStore();
        /// <summary>
        /// Name of Default desktop. For classical application do not use.
        /// </summary>
        [TranslatableAttribute()]
        public string DefaultDesktopName;
        /// <summary>
        /// Name of resaved desktop. For classical application do not use.
        /// </summary>
        [TranslatableAttribute()]
        public string ResaveDesktop;
        /// <summary>
        /// Name of Warning header message box
        /// </summary>
        [TranslatableAttribute()]
        public string Warning;
        /// <summary>
        /// Name of Information header message box
        /// </summary>
        [TranslatableAttribute()]
        public string Information;
        /// <summary>
        /// Module identifiers of the scheme
        /// </summary>
        internal System.Collections.Generic.SortedDictionary<InstalledModule, System.Guid[]> SchemeModuleGuids = new System.Collections.Generic.SortedDictionary<InstalledModule, Guid[]>();
        /// <summary>
        /// Module identifiers waiting to be applied
        /// </summary>
        internal System.Collections.Generic.SortedDictionary<InstalledModule, System.Guid[]> PendingModuleGuids = new System.Collections.Generic.SortedDictionary<InstalledModule, Guid[]>();
        /// <summary>
        /// Name of the saved scheme
        /// </summary>
        internal string SavedSchemeName;
        /// <summary>
        /// The property contains current desktop name
        /// </summary>
        internal string LastDesktopName;
        /// <summary>
        /// The property contains caption of the active panel shown in full screen.
        /// </summary>
        internal string ActivePanelText;
        private StoreMultiCaption _defaultCaption;
        internal int Counter;
        private bool _fullScreen = false;
        private bool _isCtrlDown = false;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Contains main dock manager
        /// </summary>
        protected internal CustomDockManager dockManager;
        /// <summary>
        /// Contains Tabbed view
        /// </summary>
        protected internal TabbedView tabbedView;
        /// <summary>
        /// Contains MDI view
        /// </summary>
        protected internal NativeMdiView nativeMdiView;
        /// <summary>
        /// Dialog for scheme saving
        /// </summary>
        protected internal SaveFileDialog saveSchemeFileDialog;
        /// <summary>
        /// Look and feel 
        /// </summary>
        protected internal DefaultLookAndFeel lookAndFeel;
        /// <summary>
        /// Specifies whether the key is up or down
        /// </summary>
        /// <param name="vKey"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = false)]
        public static extern short GetAsyncKeyState(int vKey);
        private WindowsUIView windowsUIView;
        /// <summary>
        /// Backgroundworker
        /// </summary>
        internal BackgroundWorkerWithToken Worker;
        /// <summary>
        /// Image collection for document manager
        /// </summary>
        internal DevExpress.Utils.ImageCollection Images;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        /// <summary>
        /// Dialog for scheme opening
        /// </summary>
        protected internal OpenFileDialog openSchemeFileDialog;
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomMainForm()
        {
            InitializeComponent();
            if (DesignMode) return;
            ShellProvider provider = new ShellProvider();
            ImageCollection icoll = new ImageCollection();
            provider.addImages(icoll, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imglist.bin"), null);
            Images = icoll.ToDEImageCollection();
        }
        #endregion
        #region Virtualized for classic application
        /// <summary>
        /// Virtualized on update classical mode checkbox (for full screen mode)
        /// </summary>
        internal virtual bool ClassicDesktopIsOn
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// Virtualized on update desktop selection menu item for full screen mode
        /// </summary>
        internal virtual StoreMultiCaption CurrentDesktopName
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// Virtualized operation which do refresh show captions and drag and drop
        /// </summary>
        internal virtual void refreshShowCaptionsDragAndDrop()
        {
            bool canDragAndDrop = !PanelSettings.dragAndDrop ? false : PanelSettings.showCaptions;
            foreach (CustomDockPanel item in dockManager.Panels)
            {
                item.ShowCaption = PanelSettings.showCaptions;
                item.Options.AllowDockAsTabbedDocument = canDragAndDrop;
                item.Options.AllowDockBottom = canDragAndDrop;
                item.Options.AllowDockFill = canDragAndDrop;
                item.Options.AllowDockLeft = canDragAndDrop;
                item.Options.AllowDockRight = canDragAndDrop;
                item.Options.AllowDockTop = canDragAndDrop;
            }
        }
        /// <summary>
        /// Virtualized method to refresh auto hiding
        /// </summary>
        internal virtual void refreshAutoHiding()
        {
            dockManager.DockingOptions.ShowAutoHideButton = PanelSettings.autoHiding;
            foreach (DockPanel pnl in dockManager.Panels)
            {
                pnl.Options.ShowAutoHideButton = PanelSettings.autoHiding;
            }
        }
        /// <summary>
        /// Virtualized method to refresh hiding
        /// </summary>
        internal virtual void refreshHiding()
        {
            dockManager.DockingOptions.ShowCloseButton = PanelSettings.hiding;
            foreach (DockPanel pnl in dockManager.Panels)
            {
                pnl.Options.ShowCloseButton = PanelSettings.hiding;
            }
            DevExpress.Utils.DefaultBoolean db = PanelSettings.hiding ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            foreach (var view in tabbedView.Documents)
            {
                view.Properties.AllowClose = db;
            }
        }
        /// <summary>
        /// Virtualized set show control bars to toolbars
        /// </summary>
        internal virtual void refreshShowControlBars()
        {
        }
        /// <summary>
        /// Refresh drag control bars
        /// </summary>
        internal virtual void refreshDragControlBars()
        {
        }
        /// <summary>
        /// Virtualized method to show status bar
        /// </summary>
        internal virtual void refreshShowStatusBar()
        {
        }
        /// <summary>
        /// Virtualized method add scheme to list of recently used
        /// </summary>
        /// <param name="id">Scheme ID</param>
        internal virtual void AddSchemeToRecentlyUsedSchemes(Guid id)
        {
        }
        #endregion
        #region Events for main dock manager
        /// <summary>
        /// Virtualized method for fire event for panel menu item if panel visibility was changed
        /// </summary>
        /// <param name="item">Dock manager panel</param>
        internal virtual void setPanelMenuItemCheckState(DockPanel item)
        {

        }
        /// <summary>
        /// Virtualized method for fire event for panel visibility setting using private control
        /// </summary>
        /// <param name="control">Private control</param>
        internal virtual void firePanelVisibleChanged(Control control)
        {

        }
        /// <summary>
        /// Method to handle registered panel event to clear caption of container panels
        /// and resetup dock manager option
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Dock manager panel event args</param>
        void dockManager_RegisterDockPanel(object sender, DockPanelEventArgs e)
        {
            var panel = e.Panel;
            if (panel.Count == 0)
                return;
            panel.Text = string.Empty;
            panel.Options.ShowMaximizeButton = false;
        }
        /// <summary>
        /// Method to handle visibility changed event for dock manager to fire visible changed and panel visibility setting
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Dock manager visilibility changed event args</param>
        void dockManager_VisibilityChanged(object sender, VisibilityChangedEventArgs e)
        {
            setPanelMenuItemCheckState(e.Panel);
            firePanelVisibleChanged(e.Panel);
        }
        /// <summary>
        /// Handles event when dock manager changed active panel
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Panel active change event args</param>
        void dockManager_ActivePanelChanged(object sender, ActivePanelChangedEventArgs e)
        {
            var panel = e.Panel;
            DockPanel realPanel = panel;
            global::AppBootstrap.UpdateActiveModule(realPanel, false);
            while (realPanel != null && realPanel.HasChildren && realPanel.Controls[0] != null
                && realPanel.Controls[0].HasChildren)
            {
                ModuleControl moduleControl = realPanel.Controls[0].Controls[0] as ModuleControl;
                if (moduleControl == null) break;
                if (moduleControl.ShowInFullScreen)
                {
                    this.ActivePanelText = realPanel.Text;
                }
                break;
            }
        }
        void backgroundWorkerWithNotification_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!global::AppBootstrap.eventsEnabled)
                System.Threading.Thread.Sleep(100);
            global::ComReferenceTracker.ifl = (BackgroundWorkerWithToken)sender;
            global::ComReferenceTracker.ifp();
        }
        void backgroundWorkerWithNotification_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (global::AppBootstrap.dpb) Close();
        }
        void backgroundWorkerWithNotification_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Method to transform OLE client count to string
        /// </summary>
        /// <param name="idleWindows">OLE client count</param>
        /// <returns>OLE client count string</returns>
        internal string FormatOleClientCount(int idleWindows)
        {
            if (idleWindows != 0)
                return String.Format(GlobalSettings.CommonFields.str_OLEClientCount, GlobalSettings.CommonFields.str_OLEClientCount, idleWindows);
            else
                return String.Empty;
        }
        /// <summary>
        /// Dock manager delegate which handles event that a panel will start docking and setup show caption and drag and drop panel options
        /// </summary>
        /// <param name="sender">Sender object (dock manager)</param>
        /// <param name="e">Panel docking event arg</param>
        void dockManager_StartDocking(object sender, DockPanelCancelEventArgs e)
        {
            if (PanelSettings.showCaptions && PanelSettings.dragAndDrop)
                return;
            var panel = e.Panel;
            e.Cancel = panel.Dock != DockingStyle.Float ||
                    tabbedView.Documents.Any(doc => doc.Control == panel.FloatForm);
        }
        #region Variables used with full screen mode
        /// <summary>
        /// Method to show popup. Must be implemented in main form.
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="header">Information header. May contains Warning message box</param>
        /// <param name="popupType">Enum which specifics type of image in the popup</param>
        /// <param name="data">Objact with data</param>
        internal virtual void ShowPopup(string message, string header, PopupType popupType = PopupType.Info, object data = null)
        {
        }
        /// <summary>
        /// Method to show popup. Must be implemented in main form.
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="header">Information header. May contains Warning message box</param>
        /// <param name="image">Passed image for popup</param>
        /// <param name="data">Objact with data</param>
        internal virtual void ShowPopup(string message, string header, Image image = null, object data = null)
        {
        }
        /// <summary>
        /// Method to Update captions
        /// </summary>
        /// <param name="scheme">Current scheme</param>
        internal virtual void UpdateCaptions(AGScheme scheme)
        {
        }
        /// <summary>
        /// Contains flag true if the mode Full screen otherwise false
        /// </summary>
        internal virtual bool FullScreen
        {
            get { return _fullScreen; }
            set { _fullScreen = value; }
        }
        /// <summary>
        /// Save current classic application control state
        /// </summary>
        internal virtual void saveClassicControl()
        {
            if (ClassicControlHost != null)
                ClassicControlHost.SaveState(ClassicState);
        }
        /// <summary>
        /// Restore dclassic application control to saved state
        /// </summary>
        internal virtual void restoreClassicControl()
        {
            if (ClassicControlHost != null)
                ClassicControlHost.RestoreState(ClassicState);
        }
        /// <summary>
        /// Restore visibility settings for classic application menu
        /// </summary>
        internal virtual void restoreClassicMenu()
        {

        }
        /// <summary>
        /// Catching Key Up event to release the key combination once any of its keys is released
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Key event arguments</param>
        void CustomMainForm_KeyUp(object sender, KeyEventArgs e)
        {
            bool control = GetAsyncKeyState(0xA2) < 0 || GetAsyncKeyState(0xA3) < 0; //Left or right control key
            if (control && GetAsyncKeyState(0xA4) < 0 && GetAsyncKeyState(0xA5) < 0) //Left and right alt keys
                return;
            _isCtrlDown = false;
        }
        /// <summary>
        /// Catching Key Down event to toggle classic control visibility when control, left alt and right alt keys are pressed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Key event arguments</param>
        void CustomMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (_isCtrlDown)
                return;
            bool control = GetAsyncKeyState(0xA2) < 0 || GetAsyncKeyState(0xA3) < 0; //Left or right control key
            if (!control)
                return;
            bool leftAlt = GetAsyncKeyState(0xA4) < 0; //Left alt key
            if (!leftAlt)
                return;
            bool rightAlt = GetAsyncKeyState(0xA5) < 0; //Right alt key
            if (!rightAlt)
                return;
            _isCtrlDown = true;
            if (ClassicControlHost != null) ClassicControlHost.elVisChanged();
        }
        /// <summary>
        /// Handle event to clear view collections and release assemblyes from memory
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Form closed event object</param>
        void CustomMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.documentManager.ViewCollection.Clear();
            global::AppBootstrap.CloseAllModules();
        }
        /// <summary>
        /// Virtualized method to clear classical formv
        /// </summary>
        internal virtual void Clear()
        {

        }
        /// <summary>
        /// Handle WndProc to remember window state before minimizing
        /// </summary>
        /// <param name="msg">Input message</param>
        protected override void WndProc(ref Message msg)
        {
            if (msg.Msg == WM_SYSCOMMAND)
            {
                IntPtr wParam = msg.WParam;
                if ((wParam.ToInt32() & 0xFFF0) == SC_MINIMIZE)
                    BeforeMinimizeWindowState = WindowState;
            }
            base.WndProc(ref msg);
        }
        #endregion
        /// <summary>
        /// Free resources when the form has been closed.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    try { components.Dispose(); } catch { }
                }
            }
            try { base.Dispose(disposing); } catch { }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMainForm));
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
            this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dockManager = new CustomDockManager(this.components);
            this.Images = new DevExpress.Utils.ImageCollection(this.components);
            this.saveSchemeFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.Worker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.openSchemeFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Images)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.MdiParent = this;
            this.documentManager.View = this.tabbedView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView,
            this.nativeMdiView,
            this.windowsUIView});
            // 
            // dockManager
            // 
            this.dockManager.AutoHideSpeed = 1000;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager.DockingOptions.ShowMaximizeButton = false;
            this.dockManager.Form = this;
            this.dockManager.SerializationOptions.RestoreDockPanelsText = false;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            this.dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
            this.dockManager.RegisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager_RegisterDockPanel);
            this.dockManager.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockManager_VisibilityChanged);
            this.dockManager.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_StartDocking);
            // 
            // Images
            // 
            this.Images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("bva.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // saveSchemeFileDialog
            // 
            this.saveSchemeFileDialog.RestoreDirectory = true;
            // 
            // Worker
            // 
            this.Worker.WorkerReportsProgress = true;
            this.Worker.WorkerSupportsCancellation = true;
            this.Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWithNotification_DoWork);
            this.Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerWithNotification_ProgressChanged);
            this.Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerWithNotification_RunWorkerCompleted);
            // 
            // CustomMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(314, 206);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("CustomMainForm.IconOptions.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(316, 238);
            this.Name = "CustomMainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomMainForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Images)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private virtualizing
        /// <summary>
        /// Expanded Popup image - for use with notify popup
        /// </summary>
        /// <param name="popupType">Type of popup</param>
        /// <returns>Popup image</returns>
        protected Image GetImageBy(PopupType popupType)
        {
            Image image = null;
            switch (popupType)
            {
                case PopupType.Error:
                    image = Resources.xep;
                    break;
                case PopupType.Info:
                    image = Resources.xeq;
                    break;
                case PopupType.Warning:
                    image = Resources.xes;
                    break;
                default:
                    break;
            }
            return image;
        }
        #endregion
    }
}
