/*
 * Shows one device's inspection history in a read-only grid with check-box multi-select, where the
 * user can delete the selected records or export the grid from a context menu. On load,
 * RefreshGrid rebuilds the shared historyTable and the inspections dictionary through FillTable,
 * then sets up the columns the grid generates from that table. Deletion maps the selected grid
 * rows back through the hidden Id column to entries in that dictionary, passes them to the tech
 * control module and refreshes again. Export prints the grid control through a PrintingSystem,
 * restoring page settings from AppBootstrap.PrintPageSettings first and saving them back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using GarraTix;
using ZennoDor.Modules.TechControl;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using NLog;
using DevExpress.XtraBars;
using PopupMenuShowingEventArgs = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;
// ReSharper disable ArrangeAccessorOwnerBody
// ReSharper disable ArrangeModifiersOrder
// ReSharper disable SuggestBaseTypeForParameter
// ReSharper disable UnusedParameter.Local
// ReSharper disable ArrangeAccessorOwnerBody
#pragma warning disable 1591

// ReSharper disable once CheckNamespace
namespace ZennoDor.UI.Modules.TechControl
{
    public partial class InspectionHistoryForm : XtraForm
    {
        /// <summary>
        /// These translatable strings also serve as column names in historyTable and field names in
        /// the grid. The lookups in RefreshGrid, OnCustomDrawCell and OnCustomRowCellEdit therefore
        /// need them to stay distinct from each other, from "Id" and from the mileage aliases used
        /// as column names.
        /// </summary>
        [Translatable] public string NoItemsStr = "—";
        [Translatable] public string DeleteText = "Вы уверены, что хотите удалить эти записи?";
        [Translatable] public string DateStr = "Дата";
        [Translatable] public string NameStr = "Наименование";
        [Translatable] public string ObjectsStr = "Контроль";
        [Translatable] public string DescriptionStr = "Примечания";
        [Translatable] public string TechControlStr = "Техническое обслуживание";
        [Translatable] public string PageStr = "Страница";
        [Translatable] public string OfStr = "из";
        private const string IdColumnName = @"Id";
        private const string DateTimeColumnName = @"DateTime";
        private readonly Type intType = typeof(int);
        private readonly Type stringType = typeof(string);
        private readonly ZennoDor.Modules.TechControl.TechControl techControl;
        private readonly Guid deviceId;
        private readonly GarraTix.DevPrmInfo[] devPrmInfos;
        private readonly TimeZoneInfo timeZone;
        private readonly string deviceInfo;
        private readonly DataTable historyTable = new DataTable();
        /// <summary>
        /// Maps the sequential number stored in each row's hidden Id column to its inspection. It
        /// is cleared and refilled together with the table, so an id is only meaningful for the
        /// table's current contents.
        /// </summary>
        private readonly Dictionary<int, ZennoDor.Modules.TechControl.InspectionHistory> inspections = new Dictionary<int, ZennoDor.Modules.TechControl.InspectionHistory>();
        /// <summary>
        /// One shared read-only editor with word wrap and auto height, assigned to the Objects and
        /// Description cells so multi-line text is shown in full with RowAutoHeight.
        /// </summary>
        private readonly RepositoryItemMemoEdit memoEdit = new RepositoryItemMemoEdit { ReadOnly = true, AutoHeight = true, WordWrap = true };
        private readonly GarraTix.IZennoDor shellProvider;
        /// <summary>
        /// Read from the shell provider on every access and used only to format mileage values with
        /// each parameter's format string.
        /// </summary>
        private IDataViewerFormatters Formatters => shellProvider.GetFormatters();

        /// <summary>
        /// Marked obsolete with error set to true, so calls to it do not compile. It runs only
        /// InitializeComponent and leaves every constructor-assigned field at its default.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public InspectionHistoryForm()
        {
            InitializeComponent();
        }

        /// <param name="tc">Модуль технического обслуживания, около которого запускается форма истории</param>
        /// <param name="device">Id устройства</param>
        /// <param name="devPrmInfos">Информация о пробеге, для которого запрашивается история</param>
        /// <param name="timeZone">Зона, в которой находится устройство для корректной работы времени</param>
        /// <param name="deviceInfo">Имя устройства</param>
        public InspectionHistoryForm(IZennoDor shellProvider, ZennoDor.Modules.TechControl.TechControl tc, Guid device, DevPrmInfo[] devPrmInfos, TimeZoneInfo timeZone, string deviceInfo)
        {
            // The view is set up before the fields are assigned. This works because the data is
            // only read later in OnFormLoad, so all fields must be in place before the form is
            // shown.
            InitializeComponent();
            InitializeView();

            this.shellProvider = shellProvider;
            techControl = tc;
            // The right-click handler is attached here, not in InitializeComponent.
            gridView.PopupMenuShowing += OnPopupMenuShowing;
            deviceId = device;
            this.devPrmInfos = devPrmInfos;
            this.timeZone = timeZone;
            this.deviceInfo = deviceInfo;
        }

        private void OnFormLoad(object sender, EventArgs args)
        {
            // The table is bound once. Later refreshes change this same instance, so the binding
            // never has to be redone.
            this.gridControl.DataSource = historyTable;

            // This runs before RefreshGrid creates any columns from data, so it changes only
            // columns that already exist at this point. When there are none, nothing happens.
            var firstColumn = gridView.VisibleColumns.FirstOrDefault();
            if (firstColumn != null)
            {
                firstColumn.Fixed = FixedStyle.Left;
                firstColumn.OptionsColumn.FixedWidth = true;
                firstColumn.OptionsColumn.AllowSize = false;
                firstColumn.Width = 30;
            }
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            // Only OnSelectionChanged turns the button back on, once rows are selected again after
            // the rebuild.
            eraseButton.Enabled = false;

            // Columns are cleared as well as rows because the set of mileage columns depends on
            // whatever history comes back. Clearing inspections keeps the ids in step with the new
            // rows.
            historyTable.Columns.Clear();
            historyTable.Rows.Clear();
            inspections.Clear();
            FillTable();
            gridView.PopulateColumns(historyTable);

            // With an empty history FillTable adds no columns, so the headers are hidden and
            // OnCustomDrawEmptyForeground draws the placeholder text instead.
            gridView.OptionsView.ShowColumnHeaders = historyTable.Columns.Count > 0;

            var dateColumn = gridView.Columns[DateStr];
            if (dateColumn != null)
            {
                dateColumn.Fixed = FixedStyle.Left;
            }

            var objectsColumn = gridView.Columns[ObjectsStr];
            if (objectsColumn != null)
            {
                objectsColumn.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            }

            var descriptionColumn = gridView.Columns[DescriptionStr];
            if (descriptionColumn != null)
            {
                descriptionColumn.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            }

            // Mileage columns are appended after Description. When any exist, Name, Objects and
            // Description are pinned left next to Date. For example, with Date, Name, Objects,
            // Description, Odometer the last column is Odometer, so all four text columns are
            // pinned; without mileages they scroll normally.
            if (gridView.Columns.Any() && gridView.Columns.Last().FieldName != DescriptionStr)
            {
                var nameColumn = gridView.Columns[NameStr];
                if (nameColumn != null)
                {
                    nameColumn.Fixed = FixedStyle.Left;
                }

                if (objectsColumn != null)
                {
                    objectsColumn.Fixed = FixedStyle.Left;
                }

                if (descriptionColumn != null)
                {
                    descriptionColumn.Fixed = FixedStyle.Left;
                }
            }

            // Each minimum width is the best-fit width capped at 300, so a best fit of 420 becomes
            // 300 and one of 120 stays 120.
            foreach (GridColumn col in gridView.Columns)
            {
                var width = col.GetBestWidth();
                col.MinWidth = width > 300 ? 300 : width;
            }
        }

        /// <summary>
        /// An empty history leaves the table with no columns at all. Otherwise five base columns
        /// are added first, and each inspection gets one row numbered 0, 1, 2 and so on.
        /// </summary>
        private void FillTable()
        {
            var history = techControl.GetInspectionsHistory(deviceId);
            if (history.Length == 0)
                return;

            historyTable.Columns.Add("Id", intType).ColumnMapping = MappingType.Hidden;
            historyTable.Columns.Add(DateStr, stringType);
            historyTable.Columns.Add(NameStr, stringType);
            historyTable.Columns.Add(ObjectsStr, stringType);
            historyTable.Columns.Add(DescriptionStr, stringType);
            var id = 0;
            foreach (var inspection in history)
            {
                inspections[id] = inspection;
                var row = historyTable.NewRow();
                row["Id"] = id;
                // The stored date is treated as UTC and shown in the device's time zone, not the
                // local machine's.
                row[DateStr] = TimeZoneInfo.ConvertTimeFromUtc(inspection.Date, timeZone).ToString("dd.MM.yyyy HH:mm:ss");
                row[NameStr] = inspection.Name;
                // List items are joined with a period and a line break between them, so A, B, C
                // becomes "A." then "B." then "C" on three lines, with no period after the last
                // item. Text is produced only when the list is present and has items.
                row[ObjectsStr] = inspection.Objects is not null && inspection.Objects.Any() ? inspection.Objects.Aggregate((left, right) => left + "." + Environment.NewLine + right) : null;
                row[DescriptionStr] = inspection.Comment;
                // The counter moves on here because the row already holds its id. The mileage loop
                // below does not use it.
                ++id;
                // Without parameter info, each row gets only the five base columns.
                if (devPrmInfos == null)
                {
                    historyTable.Rows.Add(row);
                    continue;
                }

                var mileages = inspection.PrmMileages;
                for (var index = 0; index < mileages.Length; index++)
                {
                    var mileage = mileages[index];

                    // Mileages named "Engine_mh" are skipped. Any other mileage is shown only when
                    // devPrmInfos has an entry with the same alias. Its column is created the
                    // first time that alias appears, with a caption such as "Mileage km" built
                    // from caption and unit. Rows from inspections that lack that mileage leave
                    // the cell empty.
                    if (mileage.Name != "Engine_mh")
                    {
                        var info = devPrmInfos.FirstOrDefault(prm => prm.alias == mileage.Name);
                        if (info != null)
                        {
                            if (!historyTable.Columns.Contains(mileage.Name))
                            {
                                var col = historyTable.Columns.Add(mileage.Name, stringType);
                                var caption = info.caption;
                                if (!string.IsNullOrWhiteSpace(info.unit))
                                    caption += " " + info.unit;
                                col.Caption = caption;
                            }

                            row[mileage.Name] = Formatters.ToCustomString(mileage.Value, info.format);
                        }
                    }
                }
                historyTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Nothing is deleted unless the user answers Yes, or if the grid's data source is not a
        /// DataView.
        /// </summary>
        private void OnEraseClick(object sender, EventArgs args)
        {
            if (XtraMessageBox.Show(this, DeleteText, this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (!(gridView.DataSource is DataView table)) return;

            var list = new List<ZennoDor.Modules.TechControl.InspectionHistory>(gridView.SelectedRowsCount);

            var selectedRows = gridView.GetSelectedRows();
            for (var index = 0; index < selectedRows.Length; ++index)
            {
                var rowHandle = selectedRows[index];
                // Row handles follow the grid's visible order. Converting each handle to a
                // data-source index reaches the underlying table row, whose Id then leads back to
                // the inspection object.
                var sourceIndex = gridView.GetDataSourceRowIndex(rowHandle);
                var row = table.Table.Rows[sourceIndex];
                // If a row cannot be found, the handler returns before deleting anything,
                // including rows already collected.
                if (row == null) return;

                var id = (int)row["Id"];
                list.Add(inspections[id]);
            }

            // All selected inspections go in one call. The refresh afterwards rebuilds the table
            // and renumbers the ids.
            techControl.DeleteInspections(deviceId, list.ToArray());

            RefreshGrid();
        }

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs args)
        {
            var view = (GridView)sender;
            eraseButton.Enabled = view.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Cancelling every editor keeps the grid display-only, even though memo editors are
        /// assigned to some cells.
        /// </summary>
        private void OnShowingEditor(object sender, CancelEventArgs args)
        {
            args.Cancel = true;
        }

        /// <summary>
        /// Every column except the three free-text ones is right-aligned, which covers the date and
        /// the mileage values.
        /// </summary>
        private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs args)
        {
            var fieldName = args.Column.FieldName;
            if (fieldName == NameStr || fieldName == ObjectsStr || fieldName == DescriptionStr)
                return;

            args.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// Draws only when the view has no rows, centring NoItemsStr in grey over the empty area.
        /// </summary>
        private void OnCustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs args)
        {
            if (((GridView)sender).RowCount != 0)
                return;

            var sf = new StringFormat();
            sf.LineAlignment = sf.Alignment = StringAlignment.Center;

            args.Graphics.DrawString(NoItemsStr, args.Appearance.Font, SystemBrushes.ControlDark,
                new RectangleF(args.Bounds.X, args.Bounds.Y, args.Bounds.Width, args.Bounds.Height), sf);
        }

        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs args)
        {
            if (args.Column.FieldName == ObjectsStr || args.Column.FieldName == DescriptionStr)
                args.RepositoryItem = memoEdit;
        }

        /// <summary>
        /// The grid control is printed through a component link, with the document scaled to fit
        /// one page wide.
        /// </summary>
        private void Export(Extension extension)
        {
            var dt = historyTable;
            if (dt is null)
                return;
            foreach (GridColumn column in gridView.Columns)
            {
                var visible = gridView.VisibleColumns.Contains(column);
                if (visible)
                    column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            }

            PrintingSystem ps = new PrintingSystem();
            ps.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink cl = new PrintableComponentLink(ps);
            cl.Component = gridControl;
            try
            {
                // Page settings saved by a previous export are restored when present. If there are
                // none, or restoring throws, the landscape A4 defaults are used.
                if (AppBootstrap.PrintPageSettings != null)
                {
                    using (var stream = new System.IO.MemoryStream(AppBootstrap.PrintPageSettings))
                    {
                        ps.PageSettings.RestoreFromStream(stream);
                    }
                }
                else
                {
                    SetDefaultPageSettings(cl);
                }
            }
            catch
            {
                SetDefaultPageSettings(cl);
            }
            cl.CreateMarginalHeaderArea += OnCreateMarginalHeaderArea;
            cl.CreateMarginalFooterArea += OnCreateMarginalFooterArea;

            cl.CreateDocument();
            try
            {
                // The temporary file name combines the temp folder with a timestamp down to
                // milliseconds, so repeated exports do not overwrite each other.
                var fileName = $"{System.IO.Path.GetTempPath()}tmp_report_{DateTime.Now:yy_MM_dd_HH_mm_ss_fff}.pdf";
                PrintableComponentLinkExtenders.Export(cl, extension, fileName, this);
                // The current page settings are saved back after a successful export so the next
                // export starts from them. Any exception from exporting or saving is caught and
                // discarded.
                using (var stream = new System.IO.MemoryStream())
                {
                    ps.PageSettings.SaveToStream(stream);
                    AppBootstrap.PrintPageSettings = stream.ToArray();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Margins are left, right, top and bottom in hundredths of an inch. The larger top and
        /// bottom margins leave room for the header and footer areas.
        /// </summary>
        private static void SetDefaultPageSettings(LinkBase link)
        {
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        /// <summary>
        /// No header is drawn for an empty device id. Otherwise the header has two lines:
        /// TechControlStr with the current local time, then "ID:" followed by deviceInfo.
        /// </summary>
        private void OnCreateMarginalHeaderArea(object sender, CreateAreaEventArgs args)
        {
            if (deviceId == Guid.Empty)
                return;

            var header = $"{TechControlStr}: {DateTime.Now}{Environment.NewLine}ID: {deviceInfo}";
            var link = sender as PrintableComponentLink;

            if (link != null)
                PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, args, header, null);
        }

        private void OnCreateMarginalFooterArea(object sender, CreateAreaEventArgs args)
        {
            if (sender is PrintableComponentLink link)
                PrintableComponentLinkExtenders.SetMarginalFooterArea(link, args, $"{this.PageStr} {this.OfStr}");
        }

        protected override void Dispose(bool disposing)
        {
            // Only forwards to the base implementation.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.exportSubItem = new DevExpress.XtraBars.BarSubItem();
            this.rtfItem = new DevExpress.XtraBars.BarButtonItem();
            this.xlsItem = new DevExpress.XtraBars.BarButtonItem();
            this.xlsxItem = new DevExpress.XtraBars.BarButtonItem();
            this.csvItem = new DevExpress.XtraBars.BarButtonItem();
            this.mhtItem = new DevExpress.XtraBars.BarButtonItem();
            this.textItem = new DevExpress.XtraBars.BarButtonItem();
            this.imageItem = new DevExpress.XtraBars.BarButtonItem();
            this.pdfItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteRecordsItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.eraseButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemErase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBottomSpace = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemErase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBottomSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteRecordsItem)});
            this.popupMenu.Name = "popupMenu1";
            // 
            // exportSubItem
            // 
            this.exportSubItem.Caption = "Экспорт";
            this.exportSubItem.Id = 33;
            this.exportSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rtfItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.xlsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.xlsxItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.csvItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mhtItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.textItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.imageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pdfItem)});
            this.exportSubItem.Name = "subItem";
            // 
            // rtfItem
            // 
            this.rtfItem.Caption = "RTF";
            this.rtfItem.Id = 35;
            this.rtfItem.Name = "Html";
            // 
            // xlsItem
            // 
            this.xlsItem.Caption = "Xls";
            this.xlsItem.Id = 36;
            this.xlsItem.Name = "Xls";
            // 
            // xlsxItem
            // 
            this.xlsxItem.Caption = "Excel";
            this.xlsxItem.Id = 37;
            this.xlsxItem.Name = "Xlsx";
            // 
            // csvItem
            // 
            this.csvItem.Caption = "Csv";
            this.csvItem.Id = 38;
            this.csvItem.Name = "Csv";
            // 
            // mhtItem
            // 
            this.mhtItem.Caption = "Mht";
            this.mhtItem.Id = 39;
            this.mhtItem.Name = "Mht";
            // 
            // textItem
            // 
            this.textItem.Caption = "Text";
            this.textItem.Id = 40;
            this.textItem.Name = "Text";
            // 
            // imageItem
            // 
            this.imageItem.Caption = "Image";
            this.imageItem.Id = 41;
            this.imageItem.Name = "Image";
            // 
            // pdfItem
            // 
            this.pdfItem.Caption = "Pdf";
            this.pdfItem.Id = 42;
            this.pdfItem.Name = "Pdf";
            this.pdfItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // deleteRecordsItem
            // 
            this.deleteRecordsItem.Caption = "Удалить записи...";
            this.deleteRecordsItem.Id = 25;
            this.deleteRecordsItem.Name = "barButtonItem1";
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.deleteRecordsItem,
            this.exportSubItem,
            this.rtfItem,
            this.xlsItem,
            this.xlsxItem,
            this.csvItem,
            this.mhtItem,
            this.textItem,
            this.imageItem,
            this.pdfItem});
            this.barManager.MaxItemId = 51;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(720, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 299);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(720, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 299);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(720, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 299);
            // 
            // gridControl
            // 
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(716, 269);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.ReadOnly = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowColumnResizing = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowColumnHeaders = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCustomDrawCell);
            this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.gridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.OnCustomDrawEmptyForeground);
            this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnShowingEditor);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.gridControl);
            this.layoutControl.Controls.Add(this.eraseButton);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(720, 299);
            this.layoutControl.TabIndex = 1;
            // 
            // eraseButton
            // 
            this.eraseButton.Enabled = false;
            this.eraseButton.Location = new System.Drawing.Point(620, 275);
            this.eraseButton.Name = "_erase";
            this.eraseButton.Size = new System.Drawing.Size(98, 22);
            this.eraseButton.StyleController = this.layoutControl;
            this.eraseButton.TabIndex = 4;
            this.eraseButton.Text = "Удалить...";
            this.eraseButton.Click += new System.EventHandler(this.OnEraseClick);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemErase,
            this.layoutControlItemBottomSpace});
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(720, 299);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControl;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(720, 273);
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemErase
            // 
            this.layoutControlItemErase.Control = this.eraseButton;
            this.layoutControlItemErase.Location = new System.Drawing.Point(618, 273);
            this.layoutControlItemErase.MaxSize = new System.Drawing.Size(102, 26);
            this.layoutControlItemErase.MinSize = new System.Drawing.Size(102, 26);
            this.layoutControlItemErase.Name = "@erase";
            this.layoutControlItemErase.Size = new System.Drawing.Size(102, 26);
            this.layoutControlItemErase.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemErase.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemErase.TextVisible = false;
            // 
            // layoutControlItemBottomSpace
            // 
            this.layoutControlItemBottomSpace.AllowHotTrack = false;
            this.layoutControlItemBottomSpace.Location = new System.Drawing.Point(0, 273);
            this.layoutControlItemBottomSpace.Name = "layoutControlItemBottomSpace";
            this.layoutControlItemBottomSpace.Size = new System.Drawing.Size(618, 26);
            this.layoutControlItemBottomSpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // InspectionHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(720, 299);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "InspectionHistoryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "История осмотров";
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemErase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBottomSpace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem layoutControlItemGrid;
        private SimpleButton eraseButton;
        private LayoutControlItem layoutControlItemErase;
        private EmptySpaceItem layoutControlItemBottomSpace;
        private PopupMenu popupMenu;
        private BarSubItem exportSubItem;
        private BarButtonItem rtfItem;
        private BarButtonItem xlsItem;
        private BarButtonItem xlsxItem;
        private BarButtonItem csvItem;
        private BarButtonItem mhtItem;
        private BarButtonItem textItem;
        private BarButtonItem imageItem;
        private BarButtonItem pdfItem;
        private BarButtonItem deleteRecordsItem;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs args)
        {
            // The menu's event point is relative to the grid, so it is converted to screen
            // coordinates before the popup is shown.
            popupMenu.ShowPopup(gridView.GridControl.PointToScreen(args.Point));
        }

        /// <summary>
        /// Each click handler below forwards to Export with its own format. The Pdf menu item is
        /// set to never be visible in InitializeComponent.
        /// </summary>
        private void OnPdfClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.PDF);
        }

        private void OnRtfClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.RTF);
        }

        private void OnXlsxClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.XLSX);
        }

        private void OnXlsClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.XLS);
        }

        private void OnMhtClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.MHT);
        }

        private void OnHtmlClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.HTML);
        }

        private void OnTextClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.TXT);
        }

        private void OnCsvClick(object sender, ItemClickEventArgs args)
        {
            Export(Extension.CSV);
        }
    }
}
