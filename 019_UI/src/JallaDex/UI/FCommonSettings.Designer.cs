using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace JallaDex.UI
{
    public partial class FCommonSettings : XtraForm
    {
        // The form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private DevExpress.XtraEditors.SimpleButton bnCancel;
		private DevExpress.XtraEditors.SimpleButton bnOK;
		private global::DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private global::DevExpress.XtraTab.XtraTabPage MapService;
		private global::DevExpress.XtraTab.XtraTabPage InternetMap;
		private global::DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private global::DevExpress.XtraTab.XtraTabPage RoutingParams;

		private void InitializeComponent ( ) {
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.MapService = new DevExpress.XtraTab.XtraTabPage();
			this.InternetMap = new DevExpress.XtraTab.XtraTabPage();
			this.RoutingParams = new DevExpress.XtraTab.XtraTabPage();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.bnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.bnOK = new DevExpress.XtraEditors.SimpleButton();
			( (System.ComponentModel.ISupportInitialize)(this.xtraTabControl1) ).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1) ).BeginInit();
			this.splitContainerControl1.Panel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2) ).BeginInit();
			this.splitContainerControl1.Panel2.SuspendLayout();
			this.splitContainerControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.MapService;
			this.xtraTabControl1.Size = new System.Drawing.Size(664, 347);
			this.xtraTabControl1.TabIndex = 0;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.MapService,
			this.InternetMap,
			this.RoutingParams,});
			// 
			// MapService
			// 
			this.MapService.Name = "MapService";
			this.MapService.Size = new System.Drawing.Size(662, 322);
			this.MapService.Text = "Maps from map server";
			// 
			// InternetMap
			// 
			this.InternetMap.Name = "InternetMap";
			this.InternetMap.Size = new System.Drawing.Size(662, 322);
			this.InternetMap.Text = "Raster maps";
			// 
			// RoutingParams
			// 
			this.RoutingParams.Name = "RoutingParams";
			this.RoutingParams.Size = new System.Drawing.Size(662, 322);
			this.RoutingParams.Text = "Routing parameters";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.IsSplitterFixed = true;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.bnCancel);
			this.splitContainerControl1.Panel2.Controls.Add(this.bnOK);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(664, 403);
			this.splitContainerControl1.SplitterPosition = 46;
			this.splitContainerControl1.TabIndex = 1;
			// 
			// bnCancel
			// 
			this.bnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.bnCancel.Location = new System.Drawing.Point(543, 12);
			this.bnCancel.Name = "bnCancel";
			this.bnCancel.Size = new System.Drawing.Size(109, 23);
			this.bnCancel.TabIndex = 1;
			this.bnCancel.Text = "Cancel";
			this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
			// 
			// bnOK
			// 
			this.bnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.bnOK.Location = new System.Drawing.Point(428, 12);
			this.bnOK.Name = "bnOK";
			this.bnOK.Size = new System.Drawing.Size(109, 23);
			this.bnOK.TabIndex = 0;
			this.bnOK.Text = global::StringTable.Lookup(20119);
			this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
			// 
			// FCommonSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(664, 403);
			this.Controls.Add(this.splitContainerControl1);
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = global::StringTable.Lookup(20090);
			this.ShowInTaskbar = false;
			this.Text = "Settings";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FCommonSettings_FormClosed);
			this.Load += new System.EventHandler(this.FCommonSettings_Load);
			( (System.ComponentModel.ISupportInitialize)(this.xtraTabControl1) ).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1) ).EndInit();
			this.splitContainerControl1.Panel1.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2) ).EndInit();
			this.splitContainerControl1.Panel2.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)(this.splitContainerControl1) ).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
