using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Windows.Forms;
namespace RennoNo.UI.Module.Form
{
    public partial class PhotoLoaderTab
    {
        // Обязательная переменная конструктора.
        private System.ComponentModel.IContainer components = null;

        // Методы
        // Используется для освобождения любых используемых ресурсов.
        ///  <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            BarManager = new(components);
            MainBar = new();
            LoadPhotosBarButtonItem = new();
            PhotosLoadingDevicesBarEditItem = new();
            PhotosLoadingDevicesRepositoryItemComboBox = new();
            DownloadBarButtonItem = new();
            CancelBarButtonItem = new();
            PhotoDownloadProgressBarEditItem = new();
            RepositoryItemProgressBar = new();
            SelectionBar = new();
            CheckAllSelectionBarButtonItem = new();
            UncheckAllBarButtonItem = new();
            barDockControlTop = new();
            barDockControlBottom = new();
            barDockControlLeft = new();
            barDockControlRight = new();
            RepositoryItemTextEdit = new();
            RepositoryItemCheckEdit = new();
            PhotosGridControl = new();
            PhotosGridView = new();
            PhotoSelectCheckColumn = new();
            PhotoSelectRepositoryItemCheckEdit = new();
            PhotoNumberColumn = new();
            DeviceAliasGridColumn = new();
            PhotoStatusColumn = new();
            PhotoStatusRepositoryItemLookUpEdit = new();
            PhotoDateTimeColumn = new();
            PhotoDateTimeRepositoryItemDateEdit = new();
            PhotoCameraColumn = new();
            PhotoSizeColumn = new();
            PhotoSelectedRepositoryItemCheckEdit = new();
            RepositoryItemTimeEdit = new();
            splitContainerControl = new();
            LogsGridControl = new();
            LogMessageGridView = new();
            LogMessageDateTimeColumn = new();
            TimeSecondsGridColumn = new();
            LogMessageRepositoryItemLookUpEdit = new();
            LogMessageColumn = new();
            LogMessageRepositoryItemMemoEdit = new();

            ((System.ComponentModel.ISupportInitialize)BarManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotosLoadingDevicesRepositoryItemComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemTextEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotosGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotosGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotoSelectRepositoryItemCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotoStatusRepositoryItemLookUpEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotoDateTimeRepositoryItemDateEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotoDateTimeRepositoryItemDateEdit.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PhotoSelectedRepositoryItemCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemTimeEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl.Panel1).BeginInit();
            splitContainerControl.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl.Panel2).BeginInit();
            splitContainerControl.Panel2.SuspendLayout();
            splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)LogsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageRepositoryItemLookUpEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageRepositoryItemMemoEdit).BeginInit();
            SuspendLayout();

            #region BarManager
            BarManager.AllowShowToolbarsPopup = false;
            BarManager.Bars.AddRange(new Bar[] { MainBar, SelectionBar });
            BarManager.DockControls.Add(barDockControlTop);
            BarManager.DockControls.Add(barDockControlBottom);
            BarManager.DockControls.Add(barDockControlLeft);
            BarManager.DockControls.Add(barDockControlRight);
            BarManager.Form = this;
            BarManager.Items.AddRange(new BarItem[] { LoadPhotosBarButtonItem, CancelBarButtonItem, DownloadBarButtonItem, PhotoDownloadProgressBarEditItem, CheckAllSelectionBarButtonItem, UncheckAllBarButtonItem, PhotosLoadingDevicesBarEditItem });
            BarManager.MaxItemId = 14;
            BarManager.RepositoryItems.AddRange(new RepositoryItem[] { RepositoryItemProgressBar, RepositoryItemTextEdit, RepositoryItemCheckEdit, PhotosLoadingDevicesRepositoryItemComboBox });
            #endregion BarManager

            #region MainBar
            MainBar.BarName = ResourceStrings.GetString(44913);
            MainBar.CanDockStyle = BarCanDockStyle.Bottom;
            MainBar.DockCol = 0;
            MainBar.DockRow = 0;
            MainBar.DockStyle = BarDockStyle.Bottom;
            MainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(LoadPhotosBarButtonItem), new LinkPersistInfo(PhotosLoadingDevicesBarEditItem), new LinkPersistInfo(DownloadBarButtonItem, true), new LinkPersistInfo(CancelBarButtonItem), new LinkPersistInfo(PhotoDownloadProgressBarEditItem) });
            MainBar.OptionsBar.AllowQuickCustomization = false;
            MainBar.OptionsBar.DrawDragBorder = false;
            MainBar.OptionsBar.UseWholeRow = true;
            MainBar.Text = ResourceStrings.GetString(44913);
            #endregion MainBar

            #region LoadPhotosBarButtonItem
            LoadPhotosBarButtonItem.Caption = ResourceStrings.GetString(44878);
            LoadPhotosBarButtonItem.Id = 0;
            LoadPhotosBarButtonItem.ImageOptions.SvgImage = global::RennoNo.UI.Properties.Resources.RefreshBlack;
            LoadPhotosBarButtonItem.Name = ResourceStrings.GetString(44882);
            LoadPhotosBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            LoadPhotosBarButtonItem.ItemClick += LoadPhotosBarButtonItem_ItemClick;

            #endregion LoadPhotosBarButtonItem

            #region PhotosLoadingDevicesBarEditItem
            PhotosLoadingDevicesBarEditItem.Edit = PhotosLoadingDevicesRepositoryItemComboBox;
            PhotosLoadingDevicesBarEditItem.EditValue = ResourceStrings.GetString(44290);
            PhotosLoadingDevicesBarEditItem.EditWidth = 119;
            PhotosLoadingDevicesBarEditItem.Id = 12;
            PhotosLoadingDevicesBarEditItem.Name = ResourceStrings.GetString(44832);

            #endregion PhotosLoadingDevicesBarEditItem

            #region PhotosLoadingDevicesRepositoryItemComboBox
            PhotosLoadingDevicesRepositoryItemComboBox.AutoHeight = false;
            PhotosLoadingDevicesRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            PhotosLoadingDevicesRepositoryItemComboBox.DropDownRows = 2;
            PhotosLoadingDevicesRepositoryItemComboBox.Items.AddRange(new object[] { ResourceStrings.GetString(44290), ResourceStrings.GetString(44316) });
            PhotosLoadingDevicesRepositoryItemComboBox.Name = ResourceStrings.GetString(44525);
            PhotosLoadingDevicesRepositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

            #endregion PhotosLoadingDevicesRepositoryItemComboBox

            #region DownloadBarButtonItem
            DownloadBarButtonItem.Caption = ResourceStrings.GetString(44494);
            DownloadBarButtonItem.Enabled = false;
            DownloadBarButtonItem.Id = 2;
            DownloadBarButtonItem.ImageOptions.SvgImage = global::RennoNo.UI.Properties.Resources.Download;
            DownloadBarButtonItem.Name = ResourceStrings.GetString(44508);
            DownloadBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            DownloadBarButtonItem.ItemClick += DownloadBarButtonItem_ItemClick;

            #endregion DownloadBarButtonItem

            #region CancelBarButtonItem
            CancelBarButtonItem.Caption = ResourceStrings.GetString(44449);
            CancelBarButtonItem.Enabled = false;
            CancelBarButtonItem.Id = 1;
            CancelBarButtonItem.ImageOptions.SvgImage = global::RennoNo.UI.Properties.Resources.Stop;
            CancelBarButtonItem.Name = ResourceStrings.GetString(44452);
            CancelBarButtonItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            CancelBarButtonItem.ItemClick += CancelBarButtonItem_ItemClick;

            #endregion CancelBarButtonItem

            #region PhotoDownloadProgressBarEditItem
            PhotoDownloadProgressBarEditItem.Edit = RepositoryItemProgressBar;
            PhotoDownloadProgressBarEditItem.EditWidth = 85;
            PhotoDownloadProgressBarEditItem.Id = 4;
            PhotoDownloadProgressBarEditItem.Name = ResourceStrings.GetString(44850);
            PhotoDownloadProgressBarEditItem.Visibility = BarItemVisibility.Never;

            #endregion PhotoDownloadProgressBarEditItem

            #region RepositoryItemProgressBar
            RepositoryItemProgressBar.Name = ResourceStrings.GetString(44803);
            RepositoryItemProgressBar.ShowTitle = true;

            #endregion RepositoryItemProgressBar

            #region SelectionBar
            SelectionBar.BarName = ResourceStrings.GetString(45033);
            SelectionBar.CanDockStyle = BarCanDockStyle.Top;
            SelectionBar.DockCol = 0;
            SelectionBar.DockRow = 0;
            SelectionBar.DockStyle = BarDockStyle.Top;
            SelectionBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(CheckAllSelectionBarButtonItem), new LinkPersistInfo(UncheckAllBarButtonItem) });
            SelectionBar.OptionsBar.AllowQuickCustomization = false;
            SelectionBar.OptionsBar.DrawBorder = false;
            SelectionBar.OptionsBar.DrawDragBorder = false;
            SelectionBar.OptionsBar.UseWholeRow = true;
            SelectionBar.Text = ResourceStrings.GetString(45033);

            #endregion SelectionBar

            #region CheckAllSelectionBarButtonItem
            CheckAllSelectionBarButtonItem.Enabled = false;
            CheckAllSelectionBarButtonItem.Hint = ResourceStrings.GetString(44722);
            CheckAllSelectionBarButtonItem.Id = 10;
            CheckAllSelectionBarButtonItem.ImageOptions.Image = global::RennoNo.UI.Properties.Resources.CheckAll;
            CheckAllSelectionBarButtonItem.ImageOptions.ImageIndex = 3;
            CheckAllSelectionBarButtonItem.Name = ResourceStrings.GetString(44680);
            CheckAllSelectionBarButtonItem.ItemClick += CheckAllSelectionBarButtonItem_ItemClick;

            #endregion CheckAllSelectionBarButtonItem

            #region UncheckAllBarButtonItem
            UncheckAllBarButtonItem.Enabled = false;
            UncheckAllBarButtonItem.Hint = ResourceStrings.GetString(44701);
            UncheckAllBarButtonItem.Id = 11;
            UncheckAllBarButtonItem.ImageOptions.Image = global::RennoNo.UI.Properties.Resources.UncheckAll;
            UncheckAllBarButtonItem.ImageOptions.ImageIndex = 4;
            UncheckAllBarButtonItem.Name = ResourceStrings.GetString(41321);
            UncheckAllBarButtonItem.ItemClick += UncheckAllBarButtonItem_ItemClick;

            #endregion UncheckAllBarButtonItem

            #region barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = BarManager;
            barDockControlTop.Size = new Size(540, 28);

            #endregion barDockControlTop

            #region barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 408);
            barDockControlBottom.Manager = BarManager;
            barDockControlBottom.Size = new Size(540, 24);

            #endregion barDockControlBottom

            #region barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 28);
            barDockControlLeft.Manager = BarManager;
            barDockControlLeft.Size = new Size(0, 380);

            #endregion barDockControlLeft

            #region barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(540, 28);
            barDockControlRight.Manager = BarManager;
            barDockControlRight.Size = new Size(0, 380);

            #endregion barDockControlRight

            #region RepositoryItemTextEdit
            RepositoryItemTextEdit.AutoHeight = false;
            RepositoryItemTextEdit.Name = ResourceStrings.GetString(44040);

            #endregion RepositoryItemTextEdit

            #region RepositoryItemCheckEdit
            RepositoryItemCheckEdit.AutoHeight = false;
            RepositoryItemCheckEdit.Name = ResourceStrings.GetString(44048);

            #endregion RepositoryItemCheckEdit

            #region PhotosGridControl
            PhotosGridControl.Dock = DockStyle.Fill;
            PhotosGridControl.Location = new Point(0, 0);
            PhotosGridControl.MainView = PhotosGridView;
            PhotosGridControl.Name = ResourceStrings.GetString(44237);
            PhotosGridControl.RepositoryItems.AddRange(new RepositoryItem[] { PhotoSelectRepositoryItemCheckEdit, PhotoSelectedRepositoryItemCheckEdit, PhotoStatusRepositoryItemLookUpEdit, PhotoDateTimeRepositoryItemDateEdit, RepositoryItemTimeEdit });
            PhotosGridControl.Size = new Size(540, 247);
            PhotosGridControl.TabIndex = 4;
            PhotosGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { PhotosGridView });
            PhotosGridControl.KeyPress += PhotosGridControl_KeyPress;

            #endregion PhotosGridControl

            #region PhotosGridView
            PhotosGridView.Columns.AddRange(new GridColumn[] { PhotoSelectCheckColumn, PhotoNumberColumn, DeviceAliasGridColumn, PhotoStatusColumn, PhotoDateTimeColumn, PhotoCameraColumn, PhotoSizeColumn });
            PhotosGridView.CustomizationFormBounds = new Rectangle(0, 189, 210, 172);
            PhotosGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            PhotosGridView.GridControl = PhotosGridControl;
            PhotosGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", null, "(Всего: {0})") });
            PhotosGridView.Name = ResourceStrings.GetString(44280);
            PhotosGridView.OptionsBehavior.AutoPopulateColumns = false;
            PhotosGridView.OptionsCustomization.AllowQuickHideColumns = false;
            PhotosGridView.OptionsFind.AllowFindPanel = false;
            PhotosGridView.OptionsMenu.EnableFooterMenu = false;
            PhotosGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            PhotosGridView.OptionsSelection.MultiSelect = true;
            PhotosGridView.OptionsSelection.UseIndicatorForSelection = false;
            PhotosGridView.OptionsView.ShowFooter = true;
            PhotosGridView.OptionsView.ShowGroupPanel = false;
            PhotosGridView.OptionsView.ShowIndicator = false;
            PhotosGridView.CustomDrawCell += PhotosGridView_CustomDrawCell;
            PhotosGridView.CustomRowCellEdit += PhotosGridView_CustomRowCellEdit;
            PhotosGridView.ColumnWidthChanged += PhotosGridView_ColumnWidthChanged;
            PhotosGridView.CustomSummaryCalculate += PhotosGridView_CustomSummaryCalculate;
            PhotosGridView.ColumnPositionChanged += PhotosGridView_ColumnPositionChanged;
            PhotosGridView.KeyPress += PhotosGridControl_KeyPress;
            PhotosGridView.MouseWheel += PhotosGridView_MouseWheel;

            #endregion PhotosGridView

            #region PhotoSelectCheckColumn
            PhotoSelectCheckColumn.ColumnEdit = PhotoSelectRepositoryItemCheckEdit;
            PhotoSelectCheckColumn.FieldName = ResourceStrings.GetString(44656);
            PhotoSelectCheckColumn.Fixed = FixedStyle.Left;
            PhotoSelectCheckColumn.MaxWidth = 50;
            PhotoSelectCheckColumn.MinWidth = 35;
            PhotoSelectCheckColumn.Name = ResourceStrings.GetString(44623);
            PhotoSelectCheckColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            PhotoSelectCheckColumn.OptionsColumn.AllowMove = false;
            PhotoSelectCheckColumn.OptionsColumn.AllowShowHide = false;
            PhotoSelectCheckColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            PhotoSelectCheckColumn.OptionsColumn.ShowCaption = false;
            PhotoSelectCheckColumn.OptionsColumn.ShowInCustomizationForm = false;
            PhotoSelectCheckColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoSelectCheckColumn.OptionsFilter.AllowFilter = false;
            PhotoSelectCheckColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, ResourceStrings.GetString(44656), ResourceStrings.GetString(41340)) });
            PhotoSelectCheckColumn.Visible = true;
            PhotoSelectCheckColumn.VisibleIndex = 0;
            PhotoSelectCheckColumn.Width = 35;

            #endregion PhotoSelectCheckColumn

            #region PhotoSelectRepositoryItemCheckEdit
            PhotoSelectRepositoryItemCheckEdit.AutoHeight = false;
            PhotoSelectRepositoryItemCheckEdit.Name = ResourceStrings.GetString(41333);

            #endregion PhotoSelectRepositoryItemCheckEdit

            #region PhotoNumberColumn
            PhotoNumberColumn.AppearanceHeader.Options.UseTextOptions = true;
            PhotoNumberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoNumberColumn.Caption = ResourceStrings.GetString(41300);
            PhotoNumberColumn.FieldName = ResourceStrings.GetString(44363);
            PhotoNumberColumn.Name = ResourceStrings.GetString(41250);
            PhotoNumberColumn.OptionsColumn.AllowEdit = false;
            PhotoNumberColumn.OptionsColumn.AllowFocus = false;
            PhotoNumberColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            PhotoNumberColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoNumberColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.GetString(44363), ResourceStrings.GetString(44354)) });
            PhotoNumberColumn.Visible = true;
            PhotoNumberColumn.VisibleIndex = 1;
            PhotoNumberColumn.Width = 144;

            #endregion PhotoNumberColumn

            #region DeviceAliasGridColumn
            DeviceAliasGridColumn.Caption = ResourceStrings.GetString(44358);
            DeviceAliasGridColumn.FieldName = ResourceStrings.GetString(44372);
            DeviceAliasGridColumn.Name = ResourceStrings.GetString(44320);
            DeviceAliasGridColumn.OptionsColumn.AllowEdit = false;
            DeviceAliasGridColumn.OptionsColumn.AllowFocus = false;
            DeviceAliasGridColumn.Visible = true;
            DeviceAliasGridColumn.VisibleIndex = 2;
            DeviceAliasGridColumn.Width = 67;

            #endregion DeviceAliasGridColumn

            #region PhotoStatusColumn
            PhotoStatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            PhotoStatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoStatusColumn.Caption = ResourceStrings.GetString(44297);
            PhotoStatusColumn.ColumnEdit = PhotoStatusRepositoryItemLookUpEdit;
            PhotoStatusColumn.FieldName = ResourceStrings.GetString(44297);
            PhotoStatusColumn.MaxWidth = 200;
            PhotoStatusColumn.Name = ResourceStrings.GetString(45024);
            PhotoStatusColumn.OptionsColumn.AllowEdit = false;
            PhotoStatusColumn.OptionsColumn.AllowFocus = false;
            PhotoStatusColumn.OptionsColumn.AllowShowHide = false;
            PhotoStatusColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoStatusColumn.Visible = true;
            PhotoStatusColumn.VisibleIndex = 3;
            PhotoStatusColumn.Width = 69;

            #endregion PhotoStatusColumn

            #region PhotoStatusRepositoryItemLookUpEdit
            PhotoStatusRepositoryItemLookUpEdit.AutoHeight = false;
            PhotoStatusRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            PhotoStatusRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.GetString(45046), ResourceStrings.GetString(45006)) });
            PhotoStatusRepositoryItemLookUpEdit.DisplayMember = ResourceStrings.GetString(45046);
            PhotoStatusRepositoryItemLookUpEdit.Name = ResourceStrings.GetString(45004);
            PhotoStatusRepositoryItemLookUpEdit.ShowFooter = false;
            PhotoStatusRepositoryItemLookUpEdit.ShowHeader = false;
            PhotoStatusRepositoryItemLookUpEdit.ValueMember = ResourceStrings.GetString(44972);

            #endregion PhotoStatusRepositoryItemLookUpEdit

            #region PhotoDateTimeColumn
            PhotoDateTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
            PhotoDateTimeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoDateTimeColumn.Caption = ResourceStrings.GetString(44247);
            PhotoDateTimeColumn.ColumnEdit = PhotoDateTimeRepositoryItemDateEdit;
            PhotoDateTimeColumn.FieldName = ResourceStrings.GetString(44205);
            PhotoDateTimeColumn.MaxWidth = 120;
            PhotoDateTimeColumn.Name = ResourceStrings.GetString(44223);
            PhotoDateTimeColumn.OptionsColumn.AllowEdit = false;
            PhotoDateTimeColumn.OptionsColumn.AllowFocus = false;
            PhotoDateTimeColumn.OptionsColumn.AllowShowHide = false;
            PhotoDateTimeColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoDateTimeColumn.Visible = true;
            PhotoDateTimeColumn.VisibleIndex = 4;
            PhotoDateTimeColumn.Width = 82;

            #endregion PhotoDateTimeColumn

            #region PhotoDateTimeRepositoryItemDateEdit
            PhotoDateTimeRepositoryItemDateEdit.AutoHeight = false;
            PhotoDateTimeRepositoryItemDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            PhotoDateTimeRepositoryItemDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            PhotoDateTimeRepositoryItemDateEdit.DisplayFormat.FormatString = ResourceStrings.GetString(44166);
            PhotoDateTimeRepositoryItemDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            PhotoDateTimeRepositoryItemDateEdit.EditFormat.FormatString = ResourceStrings.GetString(44166);
            PhotoDateTimeRepositoryItemDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            PhotoDateTimeRepositoryItemDateEdit.Name = ResourceStrings.GetString(44627);

            #endregion PhotoDateTimeRepositoryItemDateEdit

            #region PhotoCameraColumn
            PhotoCameraColumn.AppearanceCell.Options.UseTextOptions = true;
            PhotoCameraColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoCameraColumn.AppearanceHeader.Options.UseTextOptions = true;
            PhotoCameraColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoCameraColumn.Caption = ResourceStrings.GetString(44595);
            PhotoCameraColumn.FieldName = ResourceStrings.GetString(44595);
            PhotoCameraColumn.Name = ResourceStrings.GetString(44596);
            PhotoCameraColumn.OptionsColumn.AllowEdit = false;
            PhotoCameraColumn.OptionsColumn.AllowFocus = false;
            PhotoCameraColumn.OptionsColumn.AllowSize = false;
            PhotoCameraColumn.OptionsColumn.FixedWidth = true;
            PhotoCameraColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoCameraColumn.Visible = true;
            PhotoCameraColumn.VisibleIndex = 5;
            PhotoCameraColumn.Width = 55;

            #endregion PhotoCameraColumn

            #region PhotoSizeColumn
            PhotoSizeColumn.AppearanceCell.Options.UseTextOptions = true;
            PhotoSizeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoSizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            PhotoSizeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PhotoSizeColumn.Caption = ResourceStrings.GetString(44929);
            PhotoSizeColumn.DisplayFormat.FormatString = ResourceStrings.GetString(44952);
            PhotoSizeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            PhotoSizeColumn.FieldName = ResourceStrings.GetString(44957);
            PhotoSizeColumn.Name = ResourceStrings.GetString(44655);
            PhotoSizeColumn.OptionsColumn.AllowEdit = false;
            PhotoSizeColumn.OptionsColumn.AllowFocus = false;
            PhotoSizeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            PhotoSizeColumn.OptionsColumn.AllowSize = false;
            PhotoSizeColumn.OptionsColumn.FixedWidth = true;
            PhotoSizeColumn.OptionsColumn.ShowInExpressionEditor = false;
            PhotoSizeColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.GetString(44957), ResourceStrings.GetString(44671)) });
            PhotoSizeColumn.Visible = true;
            PhotoSizeColumn.VisibleIndex = 6;
            PhotoSizeColumn.Width = 70;

            #endregion PhotoSizeColumn

            #region PhotoSelectedRepositoryItemCheckEdit
            PhotoSelectedRepositoryItemCheckEdit.AutoHeight = false;
            PhotoSelectedRepositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            PhotoSelectedRepositoryItemCheckEdit.ImageOptions.ImageChecked = global::RennoNo.UI.Properties.Resources.Ok;
            PhotoSelectedRepositoryItemCheckEdit.ImageOptions.ImageUnchecked = global::RennoNo.UI.Properties.Resources.Ok;
            PhotoSelectedRepositoryItemCheckEdit.Name = ResourceStrings.GetString(44469);

            #endregion PhotoSelectedRepositoryItemCheckEdit

            #region RepositoryItemTimeEdit
            RepositoryItemTimeEdit.AutoHeight = false;
            RepositoryItemTimeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            RepositoryItemTimeEdit.Name = ResourceStrings.GetString(44142);

            #endregion RepositoryItemTimeEdit

            #region splitContainerControl
            splitContainerControl.Collapsed = true;
            splitContainerControl.Dock = DockStyle.Fill;
            splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            splitContainerControl.Horizontal = false;
            splitContainerControl.Location = new Point(0, 28);
            splitContainerControl.Name = ResourceStrings.GetString(44106);
            splitContainerControl.Panel1.Controls.Add(PhotosGridControl);
            splitContainerControl.Panel1.Text = ResourceStrings.GetString(44124);
            splitContainerControl.Panel2.Controls.Add(LogsGridControl);
            splitContainerControl.Panel2.Text = ResourceStrings.GetString(44117);
            splitContainerControl.Size = new Size(540, 380);
            splitContainerControl.SplitterPosition = 123;
            splitContainerControl.TabIndex = 19;
            splitContainerControl.SplitterMoved += SplitContainerControl_SplitterMoved;
            #endregion splitContainerControl

            #region LogsGridControl
            LogsGridControl.Dock = DockStyle.Fill;
            LogsGridControl.Location = new Point(0, 0);
            LogsGridControl.MainView = LogMessageGridView;
            LogsGridControl.Name = ResourceStrings.GetString(44966);
            LogsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { LogMessageRepositoryItemLookUpEdit, LogMessageRepositoryItemMemoEdit });
            LogsGridControl.Size = new Size(540, 123);
            LogsGridControl.TabIndex = 10;
            LogsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { LogMessageGridView });
            #endregion LogsGridControl

            #region LogMessageGridView
            LogMessageGridView.Columns.AddRange(new GridColumn[] { LogMessageDateTimeColumn, TimeSecondsGridColumn, LogMessageColumn });
            LogMessageGridView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            LogMessageGridView.GridControl = LogsGridControl;
            LogMessageGridView.Name = ResourceStrings.GetString(44982);
            LogMessageGridView.OptionsBehavior.ReadOnly = true;
            LogMessageGridView.OptionsCustomization.AllowColumnResizing = false;
            LogMessageGridView.OptionsCustomization.AllowGroup = false;
            LogMessageGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            LogMessageGridView.OptionsSelection.MultiSelect = true;
            LogMessageGridView.OptionsView.RowAutoHeight = true;
            LogMessageGridView.OptionsView.ShowGroupPanel = false;
            LogMessageGridView.OptionsView.ShowIndicator = false;
            LogMessageGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            LogMessageGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(LogMessageDateTimeColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            LogMessageGridView.CustomDrawCell += LogMessageGridView_CustomDrawCell;
            #endregion LogMessageGridView

            #region LogMessageDateTimeColumn
            LogMessageDateTimeColumn.AppearanceCell.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            LogMessageDateTimeColumn.AppearanceCell.Options.UseFont = true;
            LogMessageDateTimeColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            LogMessageDateTimeColumn.AppearanceHeader.Options.UseFont = true;
            LogMessageDateTimeColumn.Caption = ResourceStrings.GetString(44164);
            LogMessageDateTimeColumn.DisplayFormat.FormatString = ResourceStrings.GetString(44191);
            LogMessageDateTimeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            LogMessageDateTimeColumn.FieldName = ResourceStrings.GetString(44182);
            LogMessageDateTimeColumn.MaxWidth = 60;
            LogMessageDateTimeColumn.MinWidth = 50;
            LogMessageDateTimeColumn.Name = ResourceStrings.GetString(44909);
            LogMessageDateTimeColumn.OptionsColumn.AllowEdit = false;
            LogMessageDateTimeColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            LogMessageDateTimeColumn.OptionsColumn.AllowSize = false;
            LogMessageDateTimeColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            LogMessageDateTimeColumn.OptionsColumn.FixedWidth = true;
            LogMessageDateTimeColumn.Visible = true;
            LogMessageDateTimeColumn.VisibleIndex = 0;
            LogMessageDateTimeColumn.Width = 60;

            #endregion LogMessageDateTimeColumn

            #region TimeSecondsGridColumn
            TimeSecondsGridColumn.AppearanceCell.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSecondsGridColumn.AppearanceCell.Options.UseFont = true;
            TimeSecondsGridColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            TimeSecondsGridColumn.AppearanceHeader.Options.UseFont = true;
            TimeSecondsGridColumn.Caption = ResourceStrings.GetString(44071);
            TimeSecondsGridColumn.ColumnEdit = LogMessageRepositoryItemLookUpEdit;
            TimeSecondsGridColumn.FieldName = ResourceStrings.GetString(44071);
            TimeSecondsGridColumn.MaxWidth = 60;
            TimeSecondsGridColumn.Name = ResourceStrings.GetString(44089);
            TimeSecondsGridColumn.OptionsColumn.AllowEdit = false;
            TimeSecondsGridColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            TimeSecondsGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            TimeSecondsGridColumn.Width = 42;
            #endregion TimeSecondsGridColumn

            #region LogMessageRepositoryItemLookUpEdit
            LogMessageRepositoryItemLookUpEdit.AutoHeight = false;
            LogMessageRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            LogMessageRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.GetString(45046), ResourceStrings.GetString(45006)) });
            LogMessageRepositoryItemLookUpEdit.DisplayMember = ResourceStrings.GetString(45046);
            LogMessageRepositoryItemLookUpEdit.Name = ResourceStrings.GetString(44788);
            LogMessageRepositoryItemLookUpEdit.ShowFooter = false;
            LogMessageRepositoryItemLookUpEdit.ShowHeader = false;
            LogMessageRepositoryItemLookUpEdit.ValueMember = ResourceStrings.GetString(44972);
            #endregion LogMessageRepositoryItemLookUpEdit

            #region LogMessageColumn
            LogMessageColumn.AppearanceCell.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            LogMessageColumn.AppearanceCell.Options.UseFont = true;
            LogMessageColumn.AppearanceHeader.Font = new Font(ResourceStrings.GetString(44078), 6.5F, FontStyle.Regular, GraphicsUnit.Point);
            LogMessageColumn.AppearanceHeader.Options.UseFont = true;
            LogMessageColumn.Caption = ResourceStrings.GetString(44757);
            LogMessageColumn.ColumnEdit = LogMessageRepositoryItemMemoEdit;
            LogMessageColumn.FieldName = ResourceStrings.GetString(44757);
            LogMessageColumn.Name = ResourceStrings.GetString(44717);
            LogMessageColumn.OptionsColumn.AllowEdit = false;
            LogMessageColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            LogMessageColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            LogMessageColumn.Visible = true;
            LogMessageColumn.VisibleIndex = 1;
            LogMessageColumn.Width = 290;

            #endregion LogMessageColumn

            #region LogMessageRepositoryItemMemoEdit
            LogMessageRepositoryItemMemoEdit.Name = ResourceStrings.GetString(44570);

            #endregion LogMessageRepositoryItemMemoEdit

            #region PhotoLoaderTab
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(splitContainerControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = ResourceStrings.GetString(44795);
            Size = new Size(540, 432);
            Load += PhotoLoaderTab_Load;
            ((System.ComponentModel.ISupportInitialize)BarManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotosLoadingDevicesRepositoryItemComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemTextEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotosGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotosGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotoSelectRepositoryItemCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotoStatusRepositoryItemLookUpEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotoDateTimeRepositoryItemDateEdit.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotoDateTimeRepositoryItemDateEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)PhotoSelectedRepositoryItemCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemTimeEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl.Panel1).EndInit();
            splitContainerControl.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl.Panel2).EndInit();
            splitContainerControl.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerControl).EndInit();
            splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)LogsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageRepositoryItemLookUpEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)LogMessageRepositoryItemMemoEdit).EndInit();
            ResumeLayout(false);
            PerformLayout();

            #endregion PhotoLoaderTab
        }
    }
}
