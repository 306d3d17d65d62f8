using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI
{
    public partial class CustomMainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomMainForm));
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
            this.lookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dockManager = new ZennoDor.UI.CustomDockManager(this.components);
            this.ShellImages = new DevExpress.Utils.ImageCollection(this.components);
            this.saveSchemeFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.Worker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.openSchemeFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShellImages)).BeginInit();
            this.SuspendLayout();
            //
            // documentManager1
            //
            this.documentManager1.MdiParent = this;
            this.documentManager1.View = this.tabbedView;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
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
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.+++++StatusStrip",
            "Microsoft.Office.SearchBoxHost.DevExpress.ImageHostControl"});
            this.dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            this.dockManager.ActivePanelChanged += new DevExpress.XtraBars.Docking.ActivePanelChangedEventHandler(this.dockManager_ActivePanelChanged);
            this.dockManager.RegisterDockPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dockManager_RegisterDockPanel);
            this.dockManager.VisibilityChanged += new DevExpress.XtraBars.Docking.VisibilityChangedEventHandler(this.dockManager_VisibilityChanged);
            this.dockManager.StartDocking += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dockManager_StartDocking);
            //
            // ShellImages
            //
            this.ShellImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("deImageCollector.ImageStream")));
            this.ShellImages.TransparentColor = System.Drawing.Color.Fuchsia;
            //
            // saveSchemeFileDialog
            //
            this.saveSchemeFileDialog.RestoreDirectory = true;
            //
            // Worker
            //
            this.Worker.WorkerReportsProgress = true;
            this.Worker.WorkerSupportsCancellation = true;
            this.Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDraw_DoWork);
            this.Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwDraw_ProgressChanged);
            this.Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDraw_RunWorkerCompleted);
            //
            // XtraMDIUI
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(314, 206);
            this.IconOptions.Icon = (System.Drawing.Icon)(resources.GetObject("resources.Icon"));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(316, 238);
            this.Name = "XtraMDIUI";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomMainForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomMainForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShellImages)).EndInit();
            this.ResumeLayout(false);
        }

        #region Private variables

        private System.ComponentModel.IContainer components;
        protected internal CustomDockManager dockManager;
        private DocumentManager documentManager1;
        protected internal TabbedView tabbedView;
        protected internal NativeMdiView nativeMdiView;
        private WindowsUIView windowsUIView;
        protected internal SaveFileDialog saveSchemeFileDialog;
        protected internal DevExpress.LookAndFeel.DefaultLookAndFeel lookAndFeel;
        internal BackgroundWorkerWithToken Worker;
        internal DevExpress.Utils.ImageCollection ShellImages;
        protected internal OpenFileDialog openSchemeFileDialog;
        #endregion

        #region PanelSetting

        internal virtual void setPanelMenuItemCheckState(DockPanel panel)
        {

        }

        internal virtual void firePanelVisibleChanged(Control panelCnt)
        {

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                try
                {
                    components.Dispose();
                }
                catch
                {

                }
            }
            try
            {
                base.Dispose(disposing);
            }
            catch
            {

            }
        }
    }
}
