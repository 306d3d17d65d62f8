using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoLoaderUC));
            components = new System.ComponentModel.Container();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            LoadPhotoBtn = new DevExpress.XtraBars.BarButtonItem();
            requestTypeEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            CancelFileTransferBtn = new DevExpress.XtraBars.BarButtonItem();
            ProgressBar = new DevExpress.XtraBars.BarEditItem();
            repositoryItemBaseProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            loadRecordingBar = new DevExpress.XtraBars.Bar();
            RefreshFileListBtn = new DevExpress.XtraBars.BarButtonItem();
            DeleteFilesBtn = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            TransferModePhotoSelcector1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            editColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckBoxTrue = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            NameCol = new DevExpress.XtraGrid.Columns.GridColumn();
            SizeCol = new DevExpress.XtraGrid.Columns.GridColumn();
            statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            RecordingNo = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            SizeInt = new DevExpress.XtraGrid.Columns.GridColumn();
            logMemo = new DevExpress.XtraEditors.MemoEdit();
            GripBarUp = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemBaseProgressBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TransferModePhotoSelcector1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckBoxTrue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)logMemo.Properties).BeginInit();
            SuspendLayout();
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.InsertGalleryImage("actions_download_32x32.png", "images/download/download_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/download/download_32x32.png"), 0);
            imageCollection1.Images.SetKeyName(0, "actions_download_32x32.png");
            imageCollection1.Images.SetKeyName(1, "actions_refresh_32x32.png");
            imageCollection1.Images.SetKeyName(2, "actions_removemember_32x32.png");
            imageCollection1.Images.SetKeyName(3, "apply_32x32.png");
            imageCollection1.Images.SetKeyName(4, "delete_32x32.png");
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1, loadRecordingBar });
            barManager1.DockControls.Add(barDockControl1);
            barManager1.DockControls.Add(barDockControl2);
            barManager1.DockControls.Add(barDockControl3);
            barManager1.DockControls.Add(barDockControl4);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { LoadPhotoBtn, barButtonItem11, CancelFileTransferBtn, ProgressBar, barButtonItem1, RefreshFileListBtn, DeleteFilesBtn, requestTypeEditItem });
            barManager1.MaxItemId = 13;
            barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemBaseProgressBar1, TransferModePhotoSelcector1, repositoryItemCheckEdit1, repositoryItemComboBox1 });
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(LoadPhotoBtn), new DevExpress.XtraBars.LinkPersistInfo(requestTypeEditItem), new DevExpress.XtraBars.LinkPersistInfo(CancelFileTransferBtn, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem11), new DevExpress.XtraBars.LinkPersistInfo(ProgressBar) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // LoadPhotoBtn
            // 
            LoadPhotoBtn.Caption = "Get Photos";
            LoadPhotoBtn.Id = 0;
            LoadPhotoBtn.ImageOptions.ImageIndex = 0;
            LoadPhotoBtn.Name = "LoadPhotoBtn";
            LoadPhotoBtn.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            LoadPhotoBtn.ItemClick += RefreshPhotos;
            // 
            // requestTypeEditItem
            // 
            requestTypeEditItem.Edit = repositoryItemComboBox1;
            requestTypeEditItem.EditValue = "Thumbnail";
            requestTypeEditItem.EditWidth = 119;
            requestTypeEditItem.Id = 12;
            requestTypeEditItem.Name = "TransferModePhotoSelcector";
            // 
            // repositoryItemComboBox1
            // 
            repositoryItemComboBox1.AutoHeight = false;
            repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemComboBox1.DropDownRows = 2;
            repositoryItemComboBox1.Items.AddRange(new object[] { "Thumbnail", "Original Size" });
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // CancelFileTransferBtn
            // 
            CancelFileTransferBtn.Caption = "Cancel";
            CancelFileTransferBtn.Enabled = false;
            CancelFileTransferBtn.Id = 2;
            CancelFileTransferBtn.ImageOptions.SvgImage = Properties.Resources.removemember;
            CancelFileTransferBtn.Name = "CancelFileTransferBtn";
            CancelFileTransferBtn.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            CancelFileTransferBtn.ItemClick += OnLoadPhotosClick;
            // 
            // barButtonItem11
            // 
            barButtonItem11.Caption = ResourceStrings.DecryptString("", 60550);
            barButtonItem11.Enabled = false;
            barButtonItem11.Id = 1;
            barButtonItem11.ImageOptions.SvgImage = Properties.Resources.xjm;
            barButtonItem11.Name = ResourceStrings.DecryptString("", 59820);
            barButtonItem11.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            barButtonItem11.ItemClick += barButtonItem11_ItemClick;
            // 
            // ProgressBar
            // 
            ProgressBar.Edit = repositoryItemBaseProgressBar1;
            ProgressBar.EditWidth = 85;
            ProgressBar.Id = 4;
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemBaseProgressBar1
            // 
            repositoryItemBaseProgressBar1.Name = "repositoryItemBaseProgressBar1";
            repositoryItemBaseProgressBar1.ShowTitle = true;
            // 
            // loadRecordingBar
            // 
            loadRecordingBar.BarName = "LoadComponentToolbar";
            loadRecordingBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            loadRecordingBar.DockCol = 0;
            loadRecordingBar.DockRow = 0;
            loadRecordingBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            loadRecordingBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(RefreshFileListBtn), new DevExpress.XtraBars.LinkPersistInfo(DeleteFilesBtn), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1, true) });
            loadRecordingBar.OptionsBar.AllowQuickCustomization = false;
            loadRecordingBar.OptionsBar.DrawBorder = false;
            loadRecordingBar.OptionsBar.DrawDragBorder = false;
            loadRecordingBar.OptionsBar.UseWholeRow = true;
            loadRecordingBar.Text = "LoadComponentToolbar";
            // 
            // RefreshFileListBtn
            // 
            RefreshFileListBtn.Enabled = false;
            RefreshFileListBtn.Hint = "Refresh List";
            RefreshFileListBtn.Id = 10;
            RefreshFileListBtn.ImageOptions.ImageIndex = 3;
            RefreshFileListBtn.Name = "RefreshFileListBtn";
            RefreshFileListBtn.ItemClick += OnSelectAllClick;
            // 
            // DeleteFilesBtn
            // 
            DeleteFilesBtn.Enabled = false;
            DeleteFilesBtn.Hint = "Delete";
            DeleteFilesBtn.Id = 11;
            DeleteFilesBtn.ImageOptions.ImageIndex = 4;
            DeleteFilesBtn.Name = "DeleteFilesBtn";
            DeleteFilesBtn.ItemClick += OnDeselectAllClick;
            // 
            // barButtonItem1
            // 
            barButtonItem1.Id = 5;
            barButtonItem1.ImageOptions.ImageIndex = 2;
            barButtonItem1.Name = "barButtonItem1";
            barButtonItem1.ItemClick += OnGroupItemClick;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = DockStyle.Top;
            barDockControl1.Location = new Point(0, 0);
            barDockControl1.Manager = barManager1;
            barDockControl1.Size = new Size(504, 24);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = DockStyle.Bottom;
            barDockControl2.Location = new Point(0, 400);
            barDockControl2.Manager = barManager1;
            barDockControl2.Size = new Size(504, 24);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = DockStyle.Left;
            barDockControl3.Location = new Point(0, 24);
            barDockControl3.Manager = barManager1;
            barDockControl3.Size = new Size(0, 376);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = DockStyle.Right;
            barDockControl4.Location = new Point(504, 24);
            barDockControl4.Manager = barManager1;
            barDockControl4.Size = new Size(0, 376);
            // 
            // TransferModePhotoSelcector1
            // 
            TransferModePhotoSelcector1.AutoHeight = false;
            TransferModePhotoSelcector1.Name = ResourceStrings.DecryptString("", 61246);
            // 
            // repositoryItemCheckEdit1
            // 
            repositoryItemCheckEdit1.AutoHeight = false;
            repositoryItemCheckEdit1.Name = ResourceStrings.DecryptString("", 58752);
            // 
            // gridControl
            // 
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(0, 24);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl1";
            gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckBoxTrue });
            gridControl.Size = new Size(504, 277);
            gridControl.TabIndex = 4;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            gridControl.KeyPress += OnToggleKeyPress;
            // 
            // gridView
            // 
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { editColumn, NameCol, RecordingNo, statusColumn, SizeCol, gridColumn2, SizeInt });
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            gridView.GridControl = gridControl;
            gridView.GroupCount = 1;
            gridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, "") });
            gridView.Name = "gridView1";
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsFind.AllowFindPanel = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.UseIndicatorForSelection = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(RecordingNo, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(SizeCol, DevExpress.Data.ColumnSortOrder.Descending) });
            gridView.CustomDrawCell += CustomDrawCell;
            gridView.CustomRowCellEdit += SetCellRepositoryItem;
            gridView.CustomColumnDisplayText += SetStatusDisplayText;
            gridView.KeyPress += OnSelectionKeyPress;
            // 
            // editColumn
            // 
            editColumn.ColumnEdit = repositoryItemCheckBoxTrue;
            editColumn.FieldName = "SelectRow";
            editColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            editColumn.MaxWidth = 35;
            editColumn.MinWidth = 35;
            editColumn.Name = "gridColumn1";
            editColumn.OptionsColumn.AllowMove = false;
            editColumn.OptionsColumn.AllowSize = false;
            editColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            editColumn.OptionsColumn.ShowCaption = false;
            editColumn.OptionsColumn.ShowInCustomizationForm = false;
            editColumn.OptionsColumn.ShowInExpressionEditor = false;
            editColumn.OptionsFilter.AllowFilter = false;
            editColumn.Visible = true;
            editColumn.VisibleIndex = 0;
            editColumn.Width = 35;
            // 
            // repositoryItemCheckBoxTrue
            // 
            repositoryItemCheckBoxTrue.AutoHeight = false;
            repositoryItemCheckBoxTrue.Name = "repositoryItemCheckBoxTrue";
            // 
            // NameCol
            // 
            NameCol.AppearanceHeader.Options.UseTextOptions = true;
            NameCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            NameCol.Caption = ResourceStrings.DecryptString("", 61769);
            NameCol.FieldName = "Name";
            NameCol.Name = "NameCol";
            NameCol.OptionsColumn.AllowEdit = false;
            NameCol.OptionsColumn.AllowFocus = false;
            NameCol.OptionsColumn.AllowMove = false;
            NameCol.OptionsColumn.ShowInCustomizationForm = false;
            NameCol.OptionsColumn.ShowInExpressionEditor = false;
            NameCol.Visible = true;
            NameCol.VisibleIndex = 1;
            NameCol.Width = 158;
            // 
            // SizeCol
            // 
            SizeCol.AppearanceHeader.Options.UseTextOptions = true;
            SizeCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SizeCol.Caption = ResourceStrings.DecryptString("", 61835);
            SizeCol.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 61816);
            SizeCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            SizeCol.FieldName = ResourceStrings.DecryptString("", 59342);
            SizeCol.Name = "SizeCol";
            SizeCol.OptionsColumn.AllowEdit = false;
            SizeCol.OptionsColumn.AllowFocus = false;
            SizeCol.OptionsColumn.AllowMove = false;
            SizeCol.OptionsColumn.AllowSize = false;
            SizeCol.OptionsColumn.FixedWidth = true;
            SizeCol.OptionsColumn.ShowInCustomizationForm = false;
            SizeCol.OptionsColumn.ShowInExpressionEditor = false;
            SizeCol.Visible = true;
            SizeCol.VisibleIndex = 3;
            SizeCol.Width = 100;
            // 
            // statusColumn
            // 
            statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            statusColumn.Caption = ResourceStrings.DecryptString("", 58383);
            statusColumn.FieldName = ResourceStrings.DecryptString("", 58383);
            statusColumn.Name = "FileTypeCol";
            statusColumn.OptionsColumn.AllowEdit = false;
            statusColumn.OptionsColumn.AllowFocus = false;
            statusColumn.OptionsColumn.AllowMove = false;
            statusColumn.OptionsColumn.ShowInCustomizationForm = false;
            statusColumn.OptionsColumn.ShowInExpressionEditor = false;
            statusColumn.Visible = true;
            statusColumn.VisibleIndex = 2;
            statusColumn.Width = 71;
            // 
            // RecordingNo
            // 
            RecordingNo.Caption = "Image No";
            RecordingNo.FieldName = ResourceStrings.DecryptString("", 58951);
            RecordingNo.Name = "RecordingNo";
            RecordingNo.OptionsColumn.AllowEdit = false;
            RecordingNo.OptionsColumn.AllowMove = false;
            RecordingNo.Visible = true;
            RecordingNo.VisibleIndex = 2;
            // 
            // gridColumn2
            // 
            gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridColumn2.Caption = ResourceStrings.DecryptString("", 57617);
            gridColumn2.FieldName = ResourceStrings.DecryptString("", 59777);
            gridColumn2.Name = ResourceStrings.DecryptString("", 58608);
            gridColumn2.OptionsColumn.AllowEdit = false;
            gridColumn2.OptionsColumn.AllowFocus = false;
            gridColumn2.OptionsColumn.AllowMove = false;
            gridColumn2.OptionsColumn.AllowSize = false;
            gridColumn2.OptionsColumn.FixedWidth = true;
            gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
            gridColumn2.OptionsColumn.ShowInExpressionEditor = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 4;
            gridColumn2.Width = 55;
            // 
            // SizeInt
            // 
            SizeInt.AppearanceCell.Options.UseTextOptions = true;
            SizeInt.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SizeInt.AppearanceHeader.Options.UseTextOptions = true;
            SizeInt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SizeInt.Caption = ResourceStrings.DecryptString("", 57431);
            SizeInt.DisplayFormat.FormatString = "f0";
            SizeInt.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            SizeInt.FieldName = "SizeInt";
            SizeInt.Name = "SizeInt";
            SizeInt.OptionsColumn.AllowEdit = false;
            SizeInt.OptionsColumn.AllowFocus = false;
            SizeInt.OptionsColumn.AllowMove = false;
            SizeInt.OptionsColumn.AllowSize = false;
            SizeInt.OptionsColumn.FixedWidth = true;
            SizeInt.OptionsColumn.ShowInCustomizationForm = false;
            SizeInt.OptionsColumn.ShowInExpressionEditor = false;
            SizeInt.Visible = true;
            SizeInt.VisibleIndex = 5;
            SizeInt.Width = 70;
            // 
            // logMemo
            // 
            logMemo.Dock = DockStyle.Bottom;
            logMemo.Location = new Point(0, 301);
            logMemo.MenuManager = barManager1;
            logMemo.Name = ResourceStrings.DecryptString("", 59562);
            logMemo.Properties.Appearance.Font = new Font(ResourceStrings.DecryptString("", 62755), 6.75F, FontStyle.Regular, GraphicsUnit.Point);
            logMemo.Properties.Appearance.Options.UseFont = true;
            logMemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            logMemo.Properties.ReadOnly = true;
            logMemo.Properties.UseReadOnlyAppearance = false;
            logMemo.Size = new Size(504, 99);
            logMemo.TabIndex = 9;
            // 
            // GripBarUp
            // 
            GripBarUp.BorderStyle = BorderStyle.FixedSingle;
            GripBarUp.Dock = DockStyle.Bottom;
            GripBarUp.Location = new Point(0, 291);
            GripBarUp.MinExtra = 40;
            GripBarUp.MinSize = 40;
            GripBarUp.Name = "GripBarUp";
            GripBarUp.Size = new Size(504, 10);
            GripBarUp.TabIndex = 14;
            GripBarUp.TabStop = false;
            // 
            // PhotoLoaderUC
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(GripBarUp);
            Controls.Add(gridControl);
            Controls.Add(logMemo);
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = "PhotoLoaderUC";
            Size = new Size(504, 424);
            Load += PhotoLoaderUC_Load;
            ((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemBaseProgressBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)TransferModePhotoSelcector1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckBoxTrue).EndInit();
            ((System.ComponentModel.ISupportInitialize)logMemo.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
