using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace ZennoDor.UI.EventLog
{
    partial class EventLogForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager;
        private TabbedView documentView;
        private DocumentGroup tabbedDocumentGroup;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer dockingContainer = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer();
            this.tabbedDocumentGroup = new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup(this.components);
            this.documentManager = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.documentView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedDocumentGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentView)).BeginInit();
            this.SuspendLayout();
            // 
            // documentManager
            // 
            this.documentManager.ContainerControl = this;
            this.documentManager.View = this.documentView;
            this.documentManager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] { this.documentView });
            // 
            // documentView
            // 
            this.documentView.DocumentGroups.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DocumentGroup[] { this.tabbedDocumentGroup });
            this.documentView.DocumentProperties.AllowAnimation = false;
            this.documentView.DocumentProperties.AllowDockFill = false;
            this.documentView.DocumentProperties.AllowDock = false;
            this.documentView.DocumentProperties.AllowFloatOnDoubleClick = false;
            this.documentView.DocumentProperties.AllowFloat = false;
            this.documentView.DocumentProperties.ShowInDocumentSelector = false;
            this.documentView.DocumentProperties.ShowPinButton = false;
            this.documentView.DocumentSelectorProperties.ShowPreview = false;
            dockingContainer.Element = this.tabbedDocumentGroup;
            this.documentView.RootContainer.Nodes.AddRange(new DevExpress.XtraBars.Docking2010.Views.Tabbed.DockingContainer[] { dockingContainer });
            this.documentView.ShowDocumentSelectorMenuOnCtrlAltDownArrow = DevExpress.Utils.DefaultBoolean.True;
            this.documentView.ShowDockGuidesOnPressingShift = DevExpress.Utils.DefaultBoolean.True;
            this.documentView.UseDocumentSelector = DevExpress.Utils.DefaultBoolean.True;
            this.documentView.PopupMenuShowing += new DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventHandler(this.documentView_PopupMenuShowing);
            // 
            // EventLogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(981, 587);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "ProgramMessages";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Журнал программы";
            this.Load += new System.EventHandler(this.EventLogForm_Load);
            this.Shown += new System.EventHandler(this.EventLogForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedDocumentGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
