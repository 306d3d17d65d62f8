namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class TaskBodyUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.orderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.GFColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTimeSpanEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit();
            this.SpeedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DurationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OutColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.labelControlStatusBar = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControlTop = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeSpanEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).BeginInit();
            this.panelControlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.gridBindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTimeSpanEdit1,
            this.repositoryItemButtonEdit1});
            this.gridControl.Size = new System.Drawing.Size(537, 275);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.orderColumn,
            this.GFColumn,
            this.InColumn,
            this.SpeedColumn,
            this.DurationColumn,
            this.OutColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            // 
            // orderColumn
            // 
            this.orderColumn.AppearanceCell.Options.UseTextOptions = true;
            this.orderColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.orderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderColumn.Caption = "Order";
            this.orderColumn.ColumnEdit = this.repositoryItemButtonEdit1;
            this.orderColumn.Name = "orderColumn";
            this.orderColumn.OptionsColumn.AllowMove = false;
            this.orderColumn.OptionsColumn.AllowSize = false;
            this.orderColumn.OptionsColumn.FixedWidth = true;
            this.orderColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.orderColumn.Visible = true;
            this.orderColumn.VisibleIndex = 0;
            // 
            // repositoryItemTimeSpanEdit1
            // 
            this.repositoryItemTimeSpanEdit1.AutoHeight = false;
            this.repositoryItemTimeSpanEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTimeSpanEdit1.Mask.EditMask = "dd\\:hh\\:mm";
            this.repositoryItemTimeSpanEdit1.Name = "repositoryItemTimeSpanEdit1";
            this.repositoryItemTimeSpanEdit1.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.repositoryItemTimeSpanEdit1.MinValue = new System.DateTime(0L);
            // 
            // GFColumn
            // 
            this.GFColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.GFColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GFColumn.Caption = "Geofence";
            this.GFColumn.FieldName = "geoFenceObject";
            this.GFColumn.Name = "GFColumn";
            this.GFColumn.Visible = true;
            this.GFColumn.VisibleIndex = 1;
            this.GFColumn.Width = 56;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // InColumn
            // 
            this.InColumn.AppearanceCell.Options.UseTextOptions = true;
            this.InColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.InColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.InColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.InColumn.Caption = "In";
            this.InColumn.ColumnEdit = this.repositoryItemTimeSpanEdit1;
            this.InColumn.FieldName = "InTime";
            this.InColumn.Name = "InColumn";
            this.InColumn.OptionsColumn.AllowSize = false;
            this.InColumn.OptionsColumn.FixedWidth = true;
            this.InColumn.Visible = true;
            this.InColumn.VisibleIndex = 2;
            this.InColumn.Width = 96;
            // 
            // SpeedColumn
            // 
            this.SpeedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.SpeedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.SpeedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.SpeedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SpeedColumn.Caption = "Min. Speed";
            this.SpeedColumn.ColumnEdit = null;
            this.SpeedColumn.FieldName = "MinSpeed";
            this.SpeedColumn.Name = "SpeedColumn";
            this.SpeedColumn.OptionsColumn.AllowSize = false;
            this.SpeedColumn.OptionsColumn.FixedWidth = true;
            this.SpeedColumn.Visible = true;
            this.SpeedColumn.VisibleIndex = 3;
            this.SpeedColumn.Width = 96;
            // 
            // DurationColumn
            // 
            this.DurationColumn.AppearanceCell.Options.UseTextOptions = true;
            this.DurationColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DurationColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DurationColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DurationColumn.Caption = "Duration (DD:HH:MM)";
            this.DurationColumn.ColumnEdit = this.repositoryItemTimeSpanEdit1;
            this.DurationColumn.FieldName = "Duration";
            this.DurationColumn.Name = "DurationColumn";
            this.DurationColumn.OptionsColumn.AllowSize = false;
            this.DurationColumn.OptionsColumn.FixedWidth = true;
            this.DurationColumn.Visible = true;
            this.DurationColumn.VisibleIndex = 4;
            this.DurationColumn.Width = 96;
            // 
            // OutColumn
            // 
            this.OutColumn.AppearanceCell.Options.UseTextOptions = true;
            this.OutColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.OutColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OutColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.OutColumn.Caption = "Out";
            this.OutColumn.ColumnEdit = this.repositoryItemTimeSpanEdit1;
            this.OutColumn.FieldName = "OutTime";
            this.OutColumn.Name = "OutColumn";
            this.OutColumn.OptionsColumn.AllowSize = false;
            this.OutColumn.OptionsColumn.FixedWidth = true;
            this.OutColumn.Visible = true;
            this.OutColumn.VisibleIndex = 5;
            this.OutColumn.Width = 96;
            // 
            // simpleCheckEdit
            // 
            this.simpleCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.simpleCheckEdit.Name = "simpleCheckEdit";
            this.simpleCheckEdit.Properties.Caption = "Strict Order";
            this.simpleCheckEdit.Size = new System.Drawing.Size(180, 24);
            this.simpleCheckEdit.TabIndex = 1;
            this.simpleCheckEdit.CheckedChanged += new System.EventHandler(this.UpdateStrictOrderLabelText);
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.labelControlStatusBar);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 299);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(537, 22);
            this.panelControlBottom.TabIndex = 2;
            // 
            // labelControlStatusBar
            // 
            this.labelControlStatusBar.Location = new System.Drawing.Point(5, 4);
            this.labelControlStatusBar.Name = "labelControlStatusBar";
            this.labelControlStatusBar.Size = new System.Drawing.Size(299, 13);
            this.labelControlStatusBar.TabIndex = 0;
            this.labelControlStatusBar.Text = "When enabled, an event must occur within geofences in the specified order";
            // 
            // panelControlTop
            // 
            this.panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTop.Controls.Add(this.labelControlTop);
            this.panelControlTop.Controls.Add(this.simpleCheckEdit);
            this.panelControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlTop.Location = new System.Drawing.Point(0, 0);
            this.panelControlTop.Name = "panelControlTop";
            this.panelControlTop.Size = new System.Drawing.Size(537, 24);
            this.panelControlTop.TabIndex = 3;
            // 
            // labelControlTop
            // 
            this.labelControlTop.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTop.Location = new System.Drawing.Point(180, 0);
            this.labelControlTop.Name = "labelControlTop";
            this.labelControlTop.Size = new System.Drawing.Size(357, 24);
            this.labelControlTop.TabIndex = 2;
            // 
            // TaskBodyUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.panelControlTop);
            this.Name = "TaskBodyUC";
            this.Size = new System.Drawing.Size(537, 321);
            this.Load += new System.EventHandler(this.TaskBodyUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeSpanEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.panelControlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTop)).EndInit();
            this.panelControlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.CheckEdit simpleCheckEdit;
        private System.Windows.Forms.BindingSource gridBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn GFColumn;
        private DevExpress.XtraGrid.Columns.GridColumn InColumn;
        private DevExpress.XtraGrid.Columns.GridColumn OutColumn;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.LabelControl labelControlStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControlTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit repositoryItemTimeSpanEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn orderColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn SpeedColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DurationColumn;
        private DevExpress.XtraEditors.LabelControl labelControlTop;
    }
}
