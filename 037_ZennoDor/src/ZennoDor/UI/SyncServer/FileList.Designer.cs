using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZennoDor.UI.Classes;

// ReSharper disable once CheckNamespace

namespace ZennoDor.UI.SyncServer
{
	partial class FileList
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			gridControl_FileList = new DevExpress.XtraGrid.GridControl();
			VM_FileList = new BindingSource(components);
			gridView_FileList = new AdvBandedGridView();
			band_IsChecked = new GridBand();
			is_ChecklistItem = new BandedGridColumn();
			repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
			gcSRV_NAME = new BandedGridColumn();
			gcSRV_LEN = new BandedGridColumn();
			gcSRV_UPDATED = new BandedGridColumn();
			gcSRV_UPLOADED = new BandedGridColumn();
			band_LocalComputer = new GridBand();
			gcLOCAL_LENGTH = new BandedGridColumn();
			gcLOCAL_UPDATED = new BandedGridColumn();
			((System.ComponentModel.ISupportInitialize)gridControl_FileList).BeginInit();
			((System.ComponentModel.ISupportInitialize)VM_FileList).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridView_FileList).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
			SuspendLayout();
			//  
			//  gridControl_FileList
			//  
			gridControl_FileList.DataSource = VM_FileList;
			gridControl_FileList.Dock = DockStyle.Fill;
			gridControl_FileList.Location = new Point(0, 0);
			gridControl_FileList.MainView = gridView_FileList;
			gridControl_FileList.Name = "gridControl_FileList";
			gridControl_FileList.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEdit1 });
			gridControl_FileList.Size = new Size(847, 357);
			gridControl_FileList.TabIndex = 2;
			gridControl_FileList.ViewCollection.AddRange(new BaseView[] { gridView_FileList });
			//  
			//  gridView_FileList
			//  
			gridView_FileList.Appearance.GroupRow.Options.UseTextOptions = true;
			gridView_FileList.Appearance.GroupRow.TextOptions.VAlignment = VertAlignment.Bottom;
			gridView_FileList.Bands.AddRange(new GridBand[] { band_IsChecked, band_LocalComputer });
			gridView_FileList.Columns.AddRange(new BandedGridColumn[] { is_ChecklistItem, gcSRV_NAME, gcSRV_LEN, gcSRV_UPDATED, gcSRV_UPLOADED, gcLOCAL_LENGTH, gcLOCAL_UPDATED });
			gridView_FileList.GridControl = gridControl_FileList;
			gridView_FileList.GroupRowHeight = 24;
			gridView_FileList.LevelIndent = 0;
			gridView_FileList.Name = "gridView_FileList";
			gridView_FileList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			gridView_FileList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			gridView_FileList.OptionsBehavior.AutoExpandAllGroups = true;
			gridView_FileList.OptionsCustomization.AllowBandMoving = false;
			gridView_FileList.OptionsCustomization.AllowColumnMoving = false;
			gridView_FileList.OptionsView.ColumnAutoWidth = true;
			gridView_FileList.OptionsView.ShowDetailButtons = false;
			gridView_FileList.OptionsView.ShowGroupExpandCollapseButtons = false;
			gridView_FileList.OptionsView.ShowGroupPanel = false;
			gridView_FileList.OptionsView.ShowIndicator = false;
			gridView_FileList.RowHeight = 22;
			gridView_FileList.CustomDrawColumnHeader += gridView_FileList_CustomDrawColumnHeader;
			gridView_FileList.CustomDrawCell += gridView_FileList_CustomDrawCell;
			gridView_FileList.CellValueChanging += gridView_FileList_CellValueChanging;
			gridView_FileList.MouseDown += gridView_FileList_MouseDown;
			//  
			//  band_IsChecked
			//  
			band_IsChecked!.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			band_IsChecked.AppearanceHeader.Options.UseFont = true;
			band_IsChecked.AppearanceHeader.Options.UseTextOptions = true;
			band_IsChecked.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			band_IsChecked.Caption = "";
			band_IsChecked.Columns.Add(is_ChecklistItem);
			band_IsChecked.Columns.Add(gcSRV_NAME);
			band_IsChecked.Columns.Add(gcSRV_LEN);
			band_IsChecked.Columns.Add(gcSRV_UPDATED);
			band_IsChecked.Columns.Add(gcSRV_UPLOADED);
			band_IsChecked.Name = "band_ServerFile";
			band_IsChecked.VisibleIndex = 0;
			band_IsChecked.Width = 650;
			//  
			//  is_ChecklistItem
			//  
			is_ChecklistItem.ColumnEdit = repositoryItemCheckEdit1;
			is_ChecklistItem.FieldName = nameof(SyncFileItem.IsChecked);
			is_ChecklistItem.Name = "is_ChecklistItem";
			is_ChecklistItem.OptionsColumn.AllowMove = false;
			is_ChecklistItem.OptionsColumn.AllowSize = false;
			is_ChecklistItem.OptionsColumn.AllowSort = DefaultBoolean.True;
			is_ChecklistItem.OptionsColumn.FixedWidth = true;
			is_ChecklistItem.OptionsColumn.ShowCaption = false;
			is_ChecklistItem.OptionsFilter.AllowAutoFilter = false;
			is_ChecklistItem.OptionsFilter.AllowFilter = false;
			is_ChecklistItem.Visible = true;
			is_ChecklistItem.Width = 32;
			//  
			//  repositoryItemCheckEdit1
			//  
			repositoryItemCheckEdit1!.AutoHeight = false;
			repositoryItemCheckEdit1.Caption = "";
			repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			repositoryItemCheckEdit1.EditValueChanged += b_SelectAllFiles_Click;
			//  
			//  gcSRV_NAME
			//  
			gcSRV_NAME!.AppearanceCell.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point);
			gcSRV_NAME.AppearanceCell.Options.UseFont = true;
			gcSRV_NAME.AppearanceHeader.Options.UseTextOptions = true;
			gcSRV_NAME.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcSRV_NAME.Caption = "Name";
			gcSRV_NAME.FieldName = nameof(SyncFileItem.SchemaName);
			gcSRV_NAME.Name = "gc_SrvName";
			gcSRV_NAME.OptionsColumn.AllowEdit = false;
			gcSRV_NAME.OptionsColumn.AllowFocus = false;
			gcSRV_NAME.OptionsColumn.ReadOnly = true;
			gcSRV_NAME.Visible = true;
			gcSRV_NAME.Width = 263;
			//  
			//  gcSRV_LEN
			//  
			gcSRV_LEN!.AppearanceCell.Options.UseTextOptions = true;
			gcSRV_LEN.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			gcSRV_LEN.AppearanceHeader.Options.UseTextOptions = true;
			gcSRV_LEN.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcSRV_LEN.Caption = "Length";
			gcSRV_LEN.FieldName = nameof(SyncFileItem.ServerLength);
			gcSRV_LEN.Name = "gc_SrvLen";
			gcSRV_LEN.OptionsColumn.AllowEdit = false;
			gcSRV_LEN.OptionsColumn.AllowFocus = false;
			gcSRV_LEN.OptionsColumn.FixedWidth = true;
			gcSRV_LEN.OptionsColumn.ReadOnly = true;
			gcSRV_LEN.Visible = true;
			gcSRV_LEN.Width = 85;
			//  
			//  gcSRV_UPDATED
			//  
			gcSRV_UPDATED!.AppearanceCell.Options.UseTextOptions = true;
			gcSRV_UPDATED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			gcSRV_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
			gcSRV_UPDATED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcSRV_UPDATED.Caption = "Updated";
			gcSRV_UPDATED.DisplayFormat.FormatString = "G";
			gcSRV_UPDATED.DisplayFormat.FormatType = FormatType.DateTime;
			gcSRV_UPDATED.FieldName = nameof(SyncFileItem.ServerDT);
			gcSRV_UPDATED.Name = "gc_SrvUpdated";
			gcSRV_UPDATED.OptionsColumn.AllowEdit = false;
			gcSRV_UPDATED.OptionsColumn.AllowFocus = false;
			gcSRV_UPDATED.OptionsColumn.FixedWidth = true;
			gcSRV_UPDATED.OptionsColumn.ReadOnly = true;
			gcSRV_UPDATED.Visible = true;
			gcSRV_UPDATED.Width = 135;
			//  
			//  gcSRV_UPLOADED
			//  
			gcSRV_UPLOADED!.AppearanceCell.Options.UseTextOptions = true;
			gcSRV_UPLOADED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			gcSRV_UPLOADED.AppearanceHeader.Options.UseTextOptions = true;
			gcSRV_UPLOADED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcSRV_UPLOADED.Caption = "Uploaded";
			gcSRV_UPLOADED.DisplayFormat.FormatString = "G";
			gcSRV_UPLOADED.DisplayFormat.FormatType = FormatType.DateTime;
			gcSRV_UPLOADED.FieldName = nameof(SyncFileItem.UploadedDT);
			gcSRV_UPLOADED.Name = "gc_SrvUploaded";
			gcSRV_UPLOADED.OptionsColumn.AllowEdit = false;
			gcSRV_UPLOADED.OptionsColumn.AllowFocus = false;
			gcSRV_UPLOADED.OptionsColumn.FixedWidth = true;
			gcSRV_UPLOADED.OptionsColumn.ReadOnly = true;
			gcSRV_UPLOADED.Visible = true;
			gcSRV_UPLOADED.Width = 135;
			//  
			//  band_LocalComputer
			//  
			band_LocalComputer!.AppearanceHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			band_LocalComputer.AppearanceHeader.Options.UseFont = true;
			band_LocalComputer.AppearanceHeader.Options.UseTextOptions = true;
			band_LocalComputer.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			band_LocalComputer.Caption = "Local computer";
			band_LocalComputer.Columns.Add(gcLOCAL_LENGTH);
			band_LocalComputer.Columns.Add(gcLOCAL_UPDATED);
			band_LocalComputer.Name = "band_LocalComputer";
			band_LocalComputer.OptionsBand.FixedWidth = true;
			band_LocalComputer.VisibleIndex = 1;
			band_LocalComputer.Width = 220;
			//  
			//  gcLOCAL_LENGTH
			//  
			gcLOCAL_LENGTH!.AppearanceCell.Options.UseTextOptions = true;
			gcLOCAL_LENGTH.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			gcLOCAL_LENGTH.AppearanceHeader.Options.UseTextOptions = true;
			gcLOCAL_LENGTH.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcLOCAL_LENGTH.Caption = "Length";
			gcLOCAL_LENGTH.FieldName = nameof(SyncFileItem.LocalLength);
			gcLOCAL_LENGTH.Name = "gcLOCAL_LENGTH";
			gcLOCAL_LENGTH.OptionsColumn.AllowEdit = false;
			gcLOCAL_LENGTH.OptionsColumn.AllowFocus = false;
			gcLOCAL_LENGTH.OptionsColumn.FixedWidth = true;
			gcLOCAL_LENGTH.OptionsColumn.ReadOnly = true;
			gcLOCAL_LENGTH.Visible = true;
			gcLOCAL_LENGTH.Width = 85;
			//  
			//  gcLOCAL_UPDATED
			//  
			gcLOCAL_UPDATED!.AppearanceCell.Options.UseTextOptions = true;
			gcLOCAL_UPDATED.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
			gcLOCAL_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
			gcLOCAL_UPDATED.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gcLOCAL_UPDATED.Caption = "Updated";
			gcLOCAL_UPDATED.DisplayFormat.FormatString = "G";
			gcLOCAL_UPDATED.DisplayFormat.FormatType = FormatType.DateTime;
			gcLOCAL_UPDATED.FieldName = nameof(SyncFileItem.LocalDT);
			gcLOCAL_UPDATED.Name = "gcLOCAL_UPDATED";
			gcLOCAL_UPDATED.OptionsColumn.AllowEdit = false;
			gcLOCAL_UPDATED.OptionsColumn.AllowFocus = false;
			gcLOCAL_UPDATED.OptionsColumn.FixedWidth = true;
			gcLOCAL_UPDATED.OptionsColumn.ReadOnly = true;
			gcLOCAL_UPDATED.Visible = true;
			gcLOCAL_UPDATED.Width = 135;
			//  
			//  FileList
			//  
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(gridControl_FileList);
			Name = "FileList";
			Size = new Size(847, 357);
			((System.ComponentModel.ISupportInitialize)gridControl_FileList).EndInit();
			((System.ComponentModel.ISupportInitialize)VM_FileList).EndInit();
			((System.ComponentModel.ISupportInitialize)gridView_FileList).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1!).EndInit();
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer? components;
		private DevExpress.XtraGrid.GridControl gridControl_FileList;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private AdvBandedGridView gridView_FileList;
		private BindingSource VM_FileList;
		public BandedGridColumn gcSRV_NAME;
		public BandedGridColumn gcSRV_LEN;
		public BandedGridColumn gcSRV_UPDATED;
		public BandedGridColumn gcLOCAL_LENGTH;
		public BandedGridColumn gcLOCAL_UPDATED;
		private BandedGridColumn is_ChecklistItem;
		private GridBand band_IsChecked;
		public BandedGridColumn gcSRV_UPLOADED;
		private GridBand band_LocalComputer;
	}
}
