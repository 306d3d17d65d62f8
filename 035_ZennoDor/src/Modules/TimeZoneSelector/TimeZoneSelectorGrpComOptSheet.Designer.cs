namespace ZennoDor.Modules.TimeZoneSelector
{
	partial class TimeZoneSelectorGrpComOptSheet
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.chkUseSystemTimeZone = new DevExpress.XtraEditors.CheckEdit();
			this.lblTimeZone = new DevExpress.XtraEditors.LabelControl();
			this.lkeTimeZone = new DevExpress.XtraEditors.LookUpEdit();
			this.chkDaylightSaving = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseSystemTimeZone.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkeTimeZone.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDaylightSaving.Properties)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkUseSystemTimeZone
			// 
			this.tableLayoutPanel.SetColumnSpan(this.chkUseSystemTimeZone, 2);
			this.chkUseSystemTimeZone.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "", true));
			this.chkUseSystemTimeZone.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkUseSystemTimeZone.EditValue = true;
			this.chkUseSystemTimeZone.Location = new System.Drawing.Point(0, 0);
			this.chkUseSystemTimeZone.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.chkUseSystemTimeZone.Name = "chkUseSystemTimeZone";
			this.chkUseSystemTimeZone.Properties.Caption = "";
			this.chkUseSystemTimeZone.Size = new System.Drawing.Size(360, 19);
			this.chkUseSystemTimeZone.TabIndex = 0;
			this.chkUseSystemTimeZone.CheckedChanged += new System.EventHandler(this.chkUseSystemTimeZone_CheckedChanged);
			// 
			// lblTimeZone
			// 
			this.lblTimeZone.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTimeZone.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTimeZone.Enabled = false;
			this.lblTimeZone.Location = new System.Drawing.Point(0, 28);
			this.lblTimeZone.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblTimeZone.Name = "lblTimeZone";
			this.lblTimeZone.Size = new System.Drawing.Size(100, 20);
			this.lblTimeZone.TabIndex = 1;
			this.lblTimeZone.Text = "";
			// 
			// lkeTimeZone
			// 
			this.lkeTimeZone.Dock = System.Windows.Forms.DockStyle.Top;
			this.lkeTimeZone.Enabled = false;
			this.lkeTimeZone.Location = new System.Drawing.Point(100, 28);
			this.lkeTimeZone.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lkeTimeZone.Name = "lkeTimeZone";
			this.lkeTimeZone.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.lkeTimeZone.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkeTimeZone.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("", "")});
			this.lkeTimeZone.Properties.DisplayMember = "";
			this.lkeTimeZone.Properties.NullText = "";
			this.lkeTimeZone.Properties.ShowHeader = false;
			this.lkeTimeZone.Properties.ValueMember = "Key";
			this.lkeTimeZone.Size = new System.Drawing.Size(260, 20);
			this.lkeTimeZone.TabIndex = 2;
			this.lkeTimeZone.EditValueChanged += new System.EventHandler(this.lkeTimeZone_EditValueChanged);
			// 
			// chkDaylightSaving
			// 
			this.tableLayoutPanel.SetColumnSpan(this.chkDaylightSaving, 2);
			this.chkDaylightSaving.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDaylightSaving.Enabled = false;
			this.chkDaylightSaving.Location = new System.Drawing.Point(0, 52);
			this.chkDaylightSaving.Margin = new System.Windows.Forms.Padding(0);
			this.chkDaylightSaving.Name = "chkDaylightSaving";
			this.chkDaylightSaving.Properties.Caption = "";
			this.chkDaylightSaving.Size = new System.Drawing.Size(360, 19);
			this.chkDaylightSaving.TabIndex = 3;
			this.chkDaylightSaving.Visible = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.chkUseSystemTimeZone, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lblTimeZone, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lkeTimeZone, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.chkDaylightSaving, 0, 2);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(360, 96);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// TimeZoneSelectorGrpComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "TimeZoneSelectorGrpComOptSheet";
			this.Size = new System.Drawing.Size(360, 96);
			this.Text = "";
			this.SendSettings += new GarraTix.ControlSettingsEventHandler(this.handle_SendSettings);
			this.ReceiveSettings += new GarraTix.ControlSettingsEventHandler(this.handle_ReceiveSettings);
			this.Setup += new System.EventHandler(this.handle_Setup);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseSystemTimeZone.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkeTimeZone.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDaylightSaving.Properties)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.LabelControl lblTimeZone;
		private DevExpress.XtraEditors.LookUpEdit lkeTimeZone;
		private DevExpress.XtraEditors.CheckEdit chkDaylightSaving;
		private DevExpress.XtraEditors.CheckEdit chkUseSystemTimeZone;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
	}
}
