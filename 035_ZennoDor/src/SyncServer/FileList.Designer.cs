using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.SyncServer
{
    partial class FileList : UserControl
    {
        IContainer components;
        GridControl gridControl;
        RepositoryItemCheckEdit repositoryItemCheckEdit;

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
        void InitializeComponent()
        {
            components = new Container();
            gridControl = new GridControl();
            FileListBindingSource = new BindingSource(components);
            advBandedGridViewFileList = new AdvBandedGridView();
            gridBandSrv = new GridBand();
            gcSRV_CHECKBOX = new BandedGridColumn();
            gcSRV_NAME = new BandedGridColumn();
            gcSRV_LEN = new BandedGridColumn();
            gcSRV_UPDATED = new BandedGridColumn();
            gcSRV_UPLOADED = new BandedGridColumn();
            gridBandLocal = new GridBand();
            gcLOCAL_LENGTH = new BandedGridColumn();
            gcLOCAL_UPDATED = new BandedGridColumn();
            repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FileListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(advBandedGridViewFileList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit)).BeginInit();
            SuspendLayout();
            // 
            // gridControl
            // 
            gridControl.Cursor = Cursors.Default;
            gridControl.DataSource = FileListBindingSource;
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(0, 0);
            gridControl.MainView = advBandedGridViewFileList;
            gridControl.Name = "gridControl";
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit });
            gridControl.Size = new Size(847, 357);
            gridControl.TabIndex = 2;
            gridControl.ViewCollection.AddRange(new BaseView[] { advBandedGridViewFileList });
            // 
            // advBandedGridViewFileList
            // 
            advBandedGridViewFileList.Appearance.FooterPanel.Options.UseTextOptions = true;
            advBandedGridViewFileList.Appearance.FooterPanel.TextOptions.VAlignment = VertAlignment.Bottom;
            advBandedGridViewFileList.Bands.AddRange(new GridBand[] { gridBandSrv, gridBandLocal });
            advBandedGridViewFileList.Columns.AddRange(new BandedGridColumn[] { gcSRV_CHECKBOX, gcSRV_NAME, gcSRV_LEN, gcSRV_UPDATED, gcSRV_UPLOADED, gcLOCAL_LENGTH, gcLOCAL_UPDATED });
            advBandedGridViewFileList.GridControl = gridControl;
            advBandedGridViewFileList.IndicatorWidth = 24;
            advBandedGridViewFileList.LevelIndent = 0;
            advBandedGridViewFileList.Name = "advBandedGridViewFileList";
            advBandedGridViewFileList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            advBandedGridViewFileList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            advBandedGridViewFileList.OptionsBehavior.AllowIncrementalSearch = true;
            advBandedGridViewFileList.OptionsCustomization.AllowColumnMoving = false;
            advBandedGridViewFileList.OptionsCustomization.AllowGroup = false;
            advBandedGridViewFileList.OptionsView.ShowAutoFilterRow = true;
            advBandedGridViewFileList.OptionsView.ShowDetailButtons = false;
            advBandedGridViewFileList.OptionsView.ShowGroupExpandCollapseButtons = false;
            advBandedGridViewFileList.OptionsView.ShowGroupPanel = false;
            advBandedGridViewFileList.OptionsView.ShowIndicator = false;
            advBandedGridViewFileList.RowHeight = 22;
            advBandedGridViewFileList.CustomDrawColumnHeader += CustomDrawColumnHeader;
            advBandedGridViewFileList.CustomDrawCell += advBandedGridViewFileList_CustomDrawCell;
            advBandedGridViewFileList.CellValueChanged += advBandedGridViewFileList_CellValueChanged;
            advBandedGridViewFileList.MouseDown += advBandedGridViewFileList_MouseDown;
            // 
            // gridBandSrv
            // 
            gridBandSrv.AppearanceHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            gridBandSrv.AppearanceHeader.Options.UseFont = true;
            gridBandSrv.AppearanceHeader.Options.UseTextOptions = true;
            gridBandSrv.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridBandSrv.Caption = "Server 1";
            gridBandSrv.Columns.Add(gcSRV_CHECKBOX);
            gridBandSrv.Columns.Add(gcSRV_NAME);
            gridBandSrv.Columns.Add(gcSRV_LEN);
            gridBandSrv.Columns.Add(gcSRV_UPDATED);
            gridBandSrv.Columns.Add(gcSRV_UPLOADED);
            gridBandSrv.Name = "gridBandSrv";
            gridBandSrv.VisibleIndex = 0;
            gridBandSrv.Width = 650;
            // 
            // gcSRV_CHECKBOX
            // 
            gcSRV_CHECKBOX.ColumnEdit = repositoryItemCheckEdit;
            gcSRV_CHECKBOX.FieldName = "SRV_CHECKBOX";
            gcSRV_CHECKBOX.Name = "gcSRV_CHECKBOX";
            gcSRV_CHECKBOX.OptionsColumn.AllowMove = false;
            gcSRV_CHECKBOX.OptionsColumn.AllowSize = false;
            gcSRV_CHECKBOX.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            gcSRV_CHECKBOX.OptionsColumn.FixedWidth = true;
            gcSRV_CHECKBOX.OptionsColumn.ShowCaption = false;
            gcSRV_CHECKBOX.OptionsFilter.AllowAutoFilter = false;
            gcSRV_CHECKBOX.OptionsFilter.AllowFilter = false;
            gcSRV_CHECKBOX.Visible = true;
            gcSRV_CHECKBOX.Width = 32;
            // 
            // repositoryItemCheckEdit
            // 
            repositoryItemCheckEdit.AutoHeight = false;
            repositoryItemCheckEdit.Caption = "Check";
            repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            repositoryItemCheckEdit.EditValueChanged += repositoryItemCheckEdit_EditValueChanged;
            // 
            // gcSRV_NAME
            // 
            gcSRV_NAME.AppearanceCell.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            gcSRV_NAME.AppearanceCell.Options.UseFont = true;
            gcSRV_NAME.AppearanceHeader.Options.UseTextOptions = true;
            gcSRV_NAME.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcSRV_NAME.Caption = "Name";
            gcSRV_NAME.FieldName = "SRV_NAME";
            gcSRV_NAME.Name = "gcSRV_NAME";
            gcSRV_NAME.OptionsColumn.AllowEdit = false;
            gcSRV_NAME.OptionsColumn.AllowFocus = false;
            gcSRV_NAME.OptionsColumn.ReadOnly = true;
            gcSRV_NAME.Visible = true;
            gcSRV_NAME.Width = 263;
            // 
            // gcSRV_LEN
            // 
            gcSRV_LEN.AppearanceCell.Options.UseTextOptions = true;
            gcSRV_LEN.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gcSRV_LEN.AppearanceHeader.Options.UseTextOptions = true;
            gcSRV_LEN.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcSRV_LEN.Caption = "Size";
            gcSRV_LEN.FieldName = "SRV_LEN";
            gcSRV_LEN.Name = "gcSRV_LEN";
            gcSRV_LEN.OptionsColumn.AllowEdit = false;
            gcSRV_LEN.OptionsColumn.AllowFocus = false;
            gcSRV_LEN.OptionsColumn.FixedWidth = true;
            gcSRV_LEN.OptionsColumn.ReadOnly = true;
            gcSRV_LEN.Visible = true;
            gcSRV_LEN.Width = 85;
            // 
            // gcSRV_UPDATED
            // 
            gcSRV_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            gcSRV_UPDATED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gcSRV_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            gcSRV_UPDATED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcSRV_UPDATED.Caption = "Updated";
            gcSRV_UPDATED.DisplayFormat.FormatString = "g";
            gcSRV_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gcSRV_UPDATED.FieldName = "SRV_UPDATED";
            gcSRV_UPDATED.Name = "gcSRV_UPDATED";
            gcSRV_UPDATED.OptionsColumn.AllowEdit = false;
            gcSRV_UPDATED.OptionsColumn.AllowFocus = false;
            gcSRV_UPDATED.OptionsColumn.FixedWidth = true;
            gcSRV_UPDATED.OptionsColumn.ReadOnly = true;
            gcSRV_UPDATED.Visible = true;
            gcSRV_UPDATED.Width = 135;
            // 
            // gcSRV_UPLOADED
            // 
            gcSRV_UPLOADED.AppearanceCell.Options.UseTextOptions = true;
            gcSRV_UPLOADED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gcSRV_UPLOADED.AppearanceHeader.Options.UseTextOptions = true;
            gcSRV_UPLOADED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcSRV_UPLOADED.Caption = "Uploaded";
            gcSRV_UPLOADED.DisplayFormat.FormatString = "g";
            gcSRV_UPLOADED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gcSRV_UPLOADED.FieldName = "SRV_UPLOADED";
            gcSRV_UPLOADED.Name = "gcSRV_UPLOADED";
            gcSRV_UPLOADED.OptionsColumn.AllowEdit = false;
            gcSRV_UPLOADED.OptionsColumn.AllowFocus = false;
            gcSRV_UPLOADED.OptionsColumn.FixedWidth = true;
            gcSRV_UPLOADED.OptionsColumn.ReadOnly = true;
            gcSRV_UPLOADED.Visible = true;
            gcSRV_UPLOADED.Width = 135;
            // 
            // gridBandLocal
            // 
            gridBandLocal.AppearanceHeader.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            gridBandLocal.AppearanceHeader.Options.UseFont = true;
            gridBandLocal.AppearanceHeader.Options.UseTextOptions = true;
            gridBandLocal.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridBandLocal.Caption = "Local";
            gridBandLocal.Columns.Add(gcLOCAL_LENGTH);
            gridBandLocal.Columns.Add(gcLOCAL_UPDATED);
            gridBandLocal.Name = "gridBandLocal";
            gridBandLocal.OptionsBand.FixedWidth = true;
            gridBandLocal.VisibleIndex = 1;
            gridBandLocal.Width = 220;
            // 
            // gcLOCAL_LENGTH
            // 
            gcLOCAL_LENGTH.AppearanceCell.Options.UseTextOptions = true;
            gcLOCAL_LENGTH.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gcLOCAL_LENGTH.AppearanceHeader.Options.UseTextOptions = true;
            gcLOCAL_LENGTH.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcLOCAL_LENGTH.Caption = "Size";
            gcLOCAL_LENGTH.FieldName = "LOCAL_LENGTH";
            gcLOCAL_LENGTH.Name = "gcLOCAL_LENGTH";
            gcLOCAL_LENGTH.OptionsColumn.AllowEdit = false;
            gcLOCAL_LENGTH.OptionsColumn.AllowFocus = false;
            gcLOCAL_LENGTH.OptionsColumn.FixedWidth = true;
            gcLOCAL_LENGTH.OptionsColumn.ReadOnly = true;
            gcLOCAL_LENGTH.Visible = true;
            gcLOCAL_LENGTH.Width = 85;
            // 
            // gcLOCAL_UPDATED
            // 
            gcLOCAL_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            gcLOCAL_UPDATED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gcLOCAL_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            gcLOCAL_UPDATED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gcLOCAL_UPDATED.Caption = "Updated";
            gcLOCAL_UPDATED.DisplayFormat.FormatString = "g";
            gcLOCAL_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gcLOCAL_UPDATED.FieldName = "LOCAL_UPDATED";
            gcLOCAL_UPDATED.Name = "gcLOCAL_UPDATED";
            gcLOCAL_UPDATED.OptionsColumn.AllowEdit = false;
            gcLOCAL_UPDATED.OptionsColumn.AllowFocus = false;
            gcLOCAL_UPDATED.OptionsColumn.FixedWidth = true;
            gcLOCAL_UPDATED.OptionsColumn.ReadOnly = true;
            gcLOCAL_UPDATED.Visible = true;
            gcLOCAL_UPDATED.Width = 135;
            // 
            // FileListControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridControl);
            Name = "FileListControl";
            Size = new Size(847, 357);
            ((System.ComponentModel.ISupportInitialize)(gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FileListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(advBandedGridViewFileList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit)).EndInit();
            ResumeLayout(false);

        }

        #endregion
        private BindingSource FileListBindingSource;
        private AdvBandedGridView advBandedGridViewFileList;
        public BandedGridColumn gcSRV_NAME;
        public BandedGridColumn gcSRV_LEN;
        public BandedGridColumn gcSRV_UPDATED;
        public BandedGridColumn gcLOCAL_LENGTH;
        public BandedGridColumn gcLOCAL_UPDATED;
        private BandedGridColumn gcSRV_CHECKBOX;
        private GridBand gridBandSrv;
        public BandedGridColumn gcSRV_UPLOADED;
        private GridBand gridBandLocal;
    }
}
