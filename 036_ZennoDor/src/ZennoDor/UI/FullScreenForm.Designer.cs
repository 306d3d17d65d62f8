using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.NativeMdi;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZennoDor.UI
{
    partial class FullScreenForm
    {
        public string MaximizeActiveDocumentCaption;
        private System.ComponentModel.IContainer components;
        protected internal CustomDockManager dockManager;
        private ClassicMapControl classicMapControl;
        private DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView windowsUIView;
        private DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView nativeMdiView;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockManager = new CustomDockManager(this.components);
            this.classicMapControl = new ClassicMapControl();
            this.windowsUIView = new DevExpress.XtraBars.Docking2010.Views.WindowsUI.WindowsUIView(this.components);
            this.nativeMdiView = new DevExpress.XtraBars.Docking2010.Views.NativeMdi.NativeMdiView(this.components);
            this.tabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            ((ISupportInitialize)(this.dockManager)).BeginInit();
            ((ISupportInitialize)(this.windowsUIView)).BeginInit();
            ((ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((ISupportInitialize)(this.tabbedView)).BeginInit();
            ((ISupportInitialize)(this.documentManager)).BeginInit();
            this.SuspendLayout();
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.HidePanelsImmediately = DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode.Always;
            this.dockManager.DockingOptions.ShowMaximizeButton = false;
            this.dockManager.Form = this;
            this.dockManager.SerializationOptions.RestoreDockPanelsText = false;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
                "DevExpress.XtraBars.BarDockControl",
                "System.Windows.Forms.MenuStrip",
                "System.Windows.Forms.StatusStrip",
                "DevExpress.XtraBars.Docking.AutoHideContainer",
                "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                "DevExpress.XtraBars.Ribbon.RibbonControl",
                "DevExpress.XtraBars.Navigation.OfficeNavigationBar"});
            this.dockManager.ValidateFloatFormChildrenOnDeactivate = false;
            this.dockManager.StartDocking += dockManager_StartDocking;
            this.classicMapControl.Location = new Point(42, 35);
            this.classicMapControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.classicMapControl.Name = nameof(classicMapControl);
            this.classicMapControl.Size = new Size(339, 189);
            this.classicMapControl.TabIndex = 1;
            this.documentManager.MaxThumbnailCount = 0;
            this.documentManager.MdiParent = this;
            this.documentManager.View = this.tabbedView;
            this.documentManager.ViewCollection.AddRange(new BaseView[] {
                this.tabbedView,
                this.nativeMdiView,
                this.windowsUIView});
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(441, 262);
            this.Controls.Add(this.classicMapControl);
            this.FormBorderStyle = FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = nameof(FullScreenForm);
            this.StartPosition = FormStartPosition.Manual;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += FullScreenForm_FormClosing;
            this.VisibleChanged += FullScreenForm_VisibleChanged;
            this.KeyPress += FullScreenForm_KeyPress;
            this.KeyUp += FullScreenForm_KeyUp;
            ((ISupportInitialize)(this.dockManager)).EndInit();
            ((ISupportInitialize)(this.windowsUIView)).EndInit();
            ((ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((ISupportInitialize)(this.tabbedView)).EndInit();
            ((ISupportInitialize)(this.documentManager)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
