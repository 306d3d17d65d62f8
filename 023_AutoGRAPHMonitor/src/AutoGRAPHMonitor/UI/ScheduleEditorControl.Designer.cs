namespace AutoGRAPHMonitor.UI {
	partial class ScheduleEditorControl {
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.scheduleEnabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.scheduleDayColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.scheduleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.checkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.gridControl1.Location = new System.Drawing.Point(0, 24);
			this.gridControl1.MainView = this.gridView;
			this.gridControl1.Name = "ruleActionGridControl";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
			this.gridControl1.Size = new System.Drawing.Size(594, 233);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.scheduleEnabledColumn,
            this.scheduleDayColumn,
            this.scheduleColumn});
			this.gridView.GridControl = this.gridControl1;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowDetailButtons = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.GridView_RowCellClick);
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView_CustomDrawCell);
			this.gridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GridView_MouseMove);
			// 
			// scheduleEnabledColumn
			// 
			this.scheduleEnabledColumn.Caption = "";
			this.scheduleEnabledColumn.ColumnEdit = this.repositoryItemCheckEdit1;
			this.scheduleEnabledColumn.FieldName = "Enabled";
			this.scheduleEnabledColumn.Name = "scheduleEnabledColumn";
			this.scheduleEnabledColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.scheduleEnabledColumn.OptionsColumn.FixedWidth = true;
			this.scheduleEnabledColumn.Visible = true;
			this.scheduleEnabledColumn.VisibleIndex = 0;
			this.scheduleEnabledColumn.Width = 30;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// scheduleDayColumn
			// 
			this.scheduleDayColumn.Caption = "Day";
			this.scheduleDayColumn.FieldName = "Day";
			this.scheduleDayColumn.Name = "scheduleDayColumn";
			this.scheduleDayColumn.OptionsColumn.AllowEdit = false;
			this.scheduleDayColumn.OptionsColumn.AllowFocus = false;
			this.scheduleDayColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.scheduleDayColumn.OptionsColumn.ReadOnly = true;
			this.scheduleDayColumn.Visible = true;
			this.scheduleDayColumn.VisibleIndex = 1;
			this.scheduleDayColumn.Width = 85;
			// 
			// scheduleColumn
			// 
			this.scheduleColumn.Caption = "schedule";
			this.scheduleColumn.FieldName = "Scheule";
			this.scheduleColumn.Name = "scheduleColumn";
			this.scheduleColumn.OptionsColumn.AllowEdit = false;
			this.scheduleColumn.OptionsColumn.AllowFocus = false;
			this.scheduleColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.scheduleColumn.OptionsColumn.ReadOnly = true;
			this.scheduleColumn.Visible = true;
			this.scheduleColumn.VisibleIndex = 2;
			this.scheduleColumn.Width = 477;
			// 
			// ruleActionDataEnabled
			// 
			this.checkEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.checkEdit.Location = new System.Drawing.Point(3, 3);
			this.checkEdit.Name = "ruleActionDataEnabled";
			this.checkEdit.Properties.Caption = "Enabled";
			this.checkEdit.Size = new System.Drawing.Size(588, 20);
			this.checkEdit.TabIndex = 1;
			this.checkEdit.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
			// 
			// ScheduleEditorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.checkEdit);
			this.Controls.Add(this.gridControl1);
			this.Name = "ScheduleEditorControl";
			this.Size = new System.Drawing.Size(594, 257);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn scheduleEnabledColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn scheduleDayColumn;
		private DevExpress.XtraGrid.Columns.GridColumn scheduleColumn;
		private DevExpress.XtraEditors.CheckEdit checkEdit;
		private DevExpress.Utils.ToolTipController toolTipController;
	}
}
