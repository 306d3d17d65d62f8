namespace JallaDex.UI
{
    partial class ConvertTypeMapForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditCombo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.columnFigure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCombo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPrimaryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryComboBoxFigure = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.columnSecondaryName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnPrimaryNameType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonImport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).BeginInit();
            this.splitContainerControl.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).BeginInit();
            this.splitContainerControl.Panel2.SuspendLayout();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBoxFigure)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            // 
            // splitContainerControl.Panel1
            // 
            this.splitContainerControl.Panel1.Controls.Add(this.gridControl);
            this.splitContainerControl.Panel1.Text = "Panel1";
            // 
            // splitContainerControl.Panel2
            // 
            this.splitContainerControl.Panel2.Controls.Add(this.simpleButtonImport);
            this.splitContainerControl.Panel2.Controls.Add(this.simpleButtonCancel);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new System.Drawing.Size(718, 403);
            this.splitContainerControl.SplitterPosition = 52;
            this.splitContainerControl.TabIndex = 0;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditCombo,
            this.repositoryComboBoxFigure,
            this.repositoryItemButtonEditCombo});
            this.gridControl.Size = new System.Drawing.Size(718, 341);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPath,
            this.columnFigure,
            this.gridColumn3,
            this.columnPrimaryName,
            this.columnSecondaryName,
            this.columnNumber,
            this.columnPrimaryNameType});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
            // 
            // gridColumnPath
            // 
            this.gridColumnPath.Caption = "Файл";
            this.gridColumnPath.ColumnEdit = this.repositoryItemButtonEditCombo;
            this.gridColumnPath.FieldName = "FileName";
            this.gridColumnPath.Name = "gridColumnPath";
            this.gridColumnPath.OptionsColumn.AllowMove = false;
            this.gridColumnPath.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumnPath.Visible = true;
            this.gridColumnPath.VisibleIndex = 0;
            // 
            // repositoryItemButtonEditCombo
            // 
            this.repositoryItemButtonEditCombo.AutoHeight = false;
            this.repositoryItemButtonEditCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditCombo.Name = "repositoryItemButtonEditCombo";
            this.repositoryItemButtonEditCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditCombo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditCombo_ButtonClick);
            // 
            // columnFigure
            // 
            this.columnFigure.Caption = "Фигура";
            this.columnFigure.ColumnEdit = this.repositoryItemLookUpEditCombo;
            this.columnFigure.FieldName = "figure";
            this.columnFigure.Name = "columnFigure";
            this.columnFigure.OptionsColumn.AllowMove = false;
            this.columnFigure.OptionsColumn.FixedWidth = true;
            this.columnFigure.OptionsFilter.AllowFilter = false;
            this.columnFigure.Visible = true;
            this.columnFigure.VisibleIndex = 1;
            this.columnFigure.Width = 100;
            // 
            // repositoryItemLookUpEditCombo
            // 
            this.repositoryItemLookUpEditCombo.AutoHeight = false;
            this.repositoryItemLookUpEditCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditCombo.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Файл")});
            this.repositoryItemLookUpEditCombo.DisplayMember = "Name";
            this.repositoryItemLookUpEditCombo.Name = "repositoryItemLookUpEditCombo";
            this.repositoryItemLookUpEditCombo.ValueMember = "Type";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Тип объекта";
            this.gridColumn3.FieldName = "type";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // columnPrimaryName
            // 
            this.columnPrimaryName.Caption = "Поле наименования";
            this.columnPrimaryName.ColumnEdit = this.repositoryComboBoxFigure;
            this.columnPrimaryName.FieldName = "ColumnName";
            this.columnPrimaryName.Name = "columnPrimaryName";
            this.columnPrimaryName.OptionsColumn.AllowMove = false;
            this.columnPrimaryName.ToolTip = "Поле таблицы с наименованием объекта";
            this.columnPrimaryName.Visible = true;
            this.columnPrimaryName.VisibleIndex = 3;
            // 
            // repositoryComboBoxFigure
            // 
            this.repositoryComboBoxFigure.AutoHeight = false;
            this.repositoryComboBoxFigure.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryComboBoxFigure.Name = "repositoryComboBoxFigure";
            // 
            // columnSecondaryName
            // 
            this.columnSecondaryName.Caption = "Поле улицы";
            this.columnSecondaryName.ColumnEdit = this.repositoryComboBoxFigure;
            this.columnSecondaryName.FieldName = "ColumnStreet";
            this.columnSecondaryName.Name = "columnSecondaryName";
            this.columnSecondaryName.OptionsColumn.AllowMove = false;
            this.columnSecondaryName.Visible = true;
            this.columnSecondaryName.VisibleIndex = 4;
            // 
            // columnNumber
            // 
            this.columnNumber.Caption = "Поле номера дома";
            this.columnNumber.ColumnEdit = this.repositoryComboBoxFigure;
            this.columnNumber.FieldName = "ColumnNumber";
            this.columnNumber.Name = "columnNumber";
            this.columnNumber.OptionsColumn.AllowMove = false;
            this.columnNumber.Visible = true;
            this.columnNumber.VisibleIndex = 5;
            // 
            // columnPrimaryNameType
            // 
            this.columnPrimaryNameType.Caption = "Тип поля из таблицы";
            this.columnPrimaryNameType.ColumnEdit = this.repositoryComboBoxFigure;
            this.columnPrimaryNameType.FieldName = "ColumnTypeFromDb";
            this.columnPrimaryNameType.Name = "columnPrimaryNameType";
            this.columnPrimaryNameType.OptionsColumn.AllowMove = false;
            this.columnPrimaryNameType.Visible = true;
            this.columnPrimaryNameType.VisibleIndex = 6;
            // 
            // simpleButtonImport
            // 
            this.simpleButtonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonImport.Location = new System.Drawing.Point(488, 17);
            this.simpleButtonImport.Name = "simpleButtonImport";
            this.simpleButtonImport.Size = new System.Drawing.Size(106, 23);
            this.simpleButtonImport.TabIndex = 1;
            this.simpleButtonImport.Text = "Импортировать";
            this.simpleButtonImport.Click += new System.EventHandler(this.simpleButtonImport_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(600, 17);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(106, 23);
            this.simpleButtonCancel.TabIndex = 0;
            this.simpleButtonCancel.Text = "Отменить";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // ConvertTypeMapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(718, 403);
            this.Controls.Add(this.splitContainerControl);
            this.IconOptions.ShowIcon = false;
            this.Name = "ConvertTypeMapForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Настройки формального описания карты";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConvertTypeMapForm_FormClosed);
            this.Load += new System.EventHandler(this.ConvertTypeMapForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).EndInit();
            this.splitContainerControl.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).EndInit();
            this.splitContainerControl.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBoxFigure)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPolygon;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPolyline;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPoint;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImport;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPath;
        private DevExpress.XtraGrid.Columns.GridColumn columnFigure;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCombo;
        private DevExpress.XtraGrid.Columns.GridColumn columnSecondaryName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryComboBoxFigure;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditCombo;
        private DevExpress.XtraGrid.Columns.GridColumn columnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn columnPrimaryNameType;
        private DevExpress.XtraGrid.Columns.GridColumn columnPrimaryName;
    }
}
