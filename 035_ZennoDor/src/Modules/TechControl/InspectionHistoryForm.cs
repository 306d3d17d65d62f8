/*
 * Shows one device's maintenance history in a read-only DevExpress grid with checkbox row
 * selection, lets the user delete selected entries, and exports the grid to several file formats.
 * On the form's Shown event and after each deletion, OnShown rebuilds the DataTable _Underlying
 * from TechControl.GetInspectionHistories. It also refills _Underlyings, which maps each row's
 * hidden Id back to its InspectionHistory. Columns beyond the fixed date, name, objects and
 * description come from each history's parameter mileages that have a matching DevPrmInfo. Grid
 * events set cell alignment, multi-line cells, the empty-list message, the Delete button state and
 * a context menu whose items call PrintOrExport.
 */
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.Modules.TechControl
{
    /// <summary>
    /// История ТО.
    /// </summary>
    public class InspectionHistoryForm : DevExpress.XtraEditors.XtraForm
    {
        #region Fields

        /// <summary>
        /// These translatable strings also serve as DataTable column names and grid field names.
        /// Every lookup below reads the same fields, so a translation renames the columns
        /// consistently.
        /// </summary>
        [Translatable]
        public string NoItemsStr = "Список ТО пуст";

        [Translatable]
        public string DeleteText = "Удалить выбранные ТО?";

        [Translatable]
        public string DateStr = "Дата";

        [Translatable]
        public string NameStr = "Имя";

        [Translatable]
        public string ObjectsStr = "Объекты ТО";

        [Translatable]
        public string DescriptionStr = "Описание";

        [Translatable]
        public string TechControlStr = "Тех. Обслуживание";

        [Translatable]
        public string PageStr = "Страница";

        [Translatable]
        public string OfStr = "из";

        const string IdColName = "Id";
        const string DateColName = "DateTime";

        /// <summary>
        /// The Id column gets _NullableIntType and every visible column gets _StringType. Mileage
        /// values are therefore stored already formatted as text.
        /// </summary>
        readonly Type _NullableIntType;
        readonly Type _StringType;

        /// <summary>
        /// Source of the history entries and target of deletions, always queried for the single
        /// device in _Device.
        /// </summary>
        readonly TechControl _TechControl;
        readonly Guid _Device;
        readonly DevPrmInfo[] _DevPrmInfos;
        readonly TimeZoneInfo _TimeZone;
        readonly string _DeviceInfo;

        /// <summary>
        /// _Underlying and _Underlyings are cleared and refilled together. The integer in a row's
        /// Id column is the key of its InspectionHistory in the dictionary.
        /// </summary>
        readonly DataTable _Underlying = new DataTable();
        readonly Dictionary<int, InspectionHistory> _Underlyings = new Dictionary<int, InspectionHistory>();

        /// <summary>
        /// Memo editor assigned to the objects and description cells by CustomRowCellEdit. With
        /// word wrap and RowAutoHeight it lets a multi-line value grow its row.
        /// </summary>
        readonly RepositoryItemMemoEdit _MemoEdit = new RepositoryItemMemoEdit() { AutoHeight = true, WordWrap = true, AllowFocused = true };

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Marked obsolete as an error, so code that calls it does not compile. It also skips the
        /// export-menu wiring and the context-menu handler that the full constructor adds.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public InspectionHistoryForm()
        {
            _NullableIntType = typeof(Int32);
            _StringType = typeof(string);

            InitializeComponent();
        }

        /// <summary>
        /// The grid is filled only when the form is shown, not here. _DevPrmInfos may be null, in
        /// which case no parameter columns are built.
        /// </summary>
        public InspectionHistoryForm(TechControl tc, Guid device, DevPrmInfo[] devPrmInfos, TimeZoneInfo timeZone, string deviceInfo)
        {
            _NullableIntType = typeof(Int32);
            _StringType = typeof(string);

            InitializeComponent();
            InitializeEventHandlers();
            _TechControl = tc;
            _Device = device;
            _DevPrmInfos = devPrmInfos;
            _TimeZone = timeZone;
            _DeviceInfo = deviceInfo;

            _InspectionHistoryGridView.PopupMenuShowing += OnPopupMenuShowing;
        }

        /// <summary>
        /// Handler for the form's Shown event. It binds the grid to _Underlying once, then pins
        /// whatever column is first visible at that moment to the left at a fixed 30 px, hidden
        /// from the customization form, before rebuilding the data.
        /// </summary>
        void OnShown(object sender, EventArgs e)
        {
            _InspectionHistoryGridControl.DataSource = _Underlying;

            var firstCol = _InspectionHistoryGridView.VisibleColumns.FirstOrDefault();

            if (firstCol != null)
            {
                firstCol.Fixed = FixedStyle.Left;
                firstCol.OptionsColumn.FixedWidth = true;
                firstCol.OptionsColumn.ShowInCustomizationForm = false;
                firstCol.Width = 30;
            }

            OnShown();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Rebuilds the whole table and grid; used on first show and after a deletion. The Delete
        /// button is disabled first because the rebuilt rows start with no selection.
        /// </summary>
        void OnShown()
        {
            _DeleteSelectedButton.Enabled = false;

            // Columns are cleared as well as rows because parameter columns depend on which
            // histories exist, and PopulateColumns adds them again from scratch.
            _Underlying.Columns.Clear();
            _Underlying.Rows.Clear();

            _Underlyings.Clear();
            PopulateColumns();

            _InspectionHistoryGridView.PopulateColumns(_Underlying);

            // With no histories PopulateColumns adds no columns, so headers are hidden and
            // CustomDrawEmptyForeground shows NoItemsStr instead.
            _InspectionHistoryGridView.OptionsView.ShowColumnHeaders = _Underlying.Columns.Count > 0;

            var dateCol = _InspectionHistoryGridView.Columns.ColumnByName(DateStr);

            if (dateCol != null)
            {
                dateCol.Fixed = FixedStyle.Left;
            }

            var objectsCol = _InspectionHistoryGridView.Columns.ColumnByName(ObjectsStr);

            if (objectsCol != null)
            {
                objectsCol.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            }

            var descriptionCol = _InspectionHistoryGridView.Columns.ColumnByName(DescriptionStr);

            if (descriptionCol != null)
            {
                descriptionCol.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            }


            // Parameter columns are always added after the description column. If description is
            // still last, the device has no parameter columns, and name, objects and description
            // are pinned left along with the date.
            if (_InspectionHistoryGridView.Columns.Any())
            {
                if (_InspectionHistoryGridView.Columns.Last().FieldName == DescriptionStr)
                {
                    var nameCol = _InspectionHistoryGridView.Columns.ColumnByName(NameStr);

                    if (nameCol != null)
                    {
                        nameCol.Fixed = FixedStyle.Left;
                    }

                    if (objectsCol != null)
                    {
                        objectsCol.Fixed = FixedStyle.Left;
                    }

                    if (descriptionCol != null)
                    {
                        descriptionCol.Fixed = FixedStyle.Left;
                    }
                }
            }

            foreach (GridColumn col in _InspectionHistoryGridView.Columns)
            {
                // Each column is sized to its content but capped at 300 px. For example, a best
                // width of 420 gives 300, and 120 stays 120.
                var currentColWidth = col.GetBestWidth();
                col.Width = currentColWidth > 300 ? 300 : currentColWidth;
            }
        }

        /// <summary>
        /// Fills _Underlying and _Underlyings from the device's histories. An empty array returns
        /// before any column is added, which leaves the table with zero columns.
        /// </summary>
        void PopulateColumns()
        {
            var inspectionHistories = _TechControl.GetInspectionHistories(_Device);

            if (inspectionHistories.Length == 0)
            {
                return;
            }

            _Underlying.Columns.Add(new DataColumn(IdColName, _NullableIntType) { ColumnMapping = MappingType.Hidden });
            _Underlying.Columns.Add(DateStr, _StringType);
            _Underlying.Columns.Add(NameStr, _StringType);
            _Underlying.Columns.Add(ObjectsStr, _StringType);
            _Underlying.Columns.Add(DescriptionStr, _StringType);

            var index = 0;

            foreach (var item in inspectionHistories)
            {
                _Underlyings.Add(index, item);

                var row = _Underlying.NewRow();

                // The row index doubles as the key into _Underlyings; both are cleared together in
                // OnShown, so pelrimex restart at 0 on every rebuild.
                row[IdColName] = index;
                row[DateStr] = item.DateTime.ToAGStandard(_TimeZone).ToString();
                row[NameStr] = item.Name;
                // Joins object names with a comma and line break, so ["A", "B"] becomes "A, " +
                // newline + "B". A null or empty list leaves the cell null.
                row[ObjectsStr] = item.Objects == null ? null : item.Objects.Any() ? item.Objects.Aggregate((n, i) => string.Concat(n, ", ", Environment.NewLine, i)) : null;
                row[DescriptionStr] = item.Description;

                // The index advances before the _DevPrmInfos check so that every row, with or
                // without parameters, keeps a distinct key.
                index++;

                if (_DevPrmInfos == null)
                {
                    _Underlying.Rows.Add(row);

                    continue;
                }

                var prmMileages = item.PrmMileages;

                for (var j = 0; j < prmMileages.Length; j++)
                {
                    var prmMileage = prmMileages[j];

                    // The mileage entry whose name equals this literal never gets a column.
                    if (prmMileage.Name == "Моточасы")
                    {
                        continue;
                    }

                    // Mileages whose PrmID has no DevPrmInfo are skipped, so they have neither a
                    // column nor a value.
                    var devPrmInfo = _DevPrmInfos.FirstOrDefault(i => i.ID == prmMileage.PrmID);

                    if (devPrmInfo == null)
                    {
                        continue;
                    }

                    // A column is created once per distinct mileage name across all histories. A
                    // row whose history lacks that parameter keeps DBNull in it.
                    if (!_Underlying.Columns.Contains(prmMileage.Name))
                    {
                        var col = _Underlying.Columns.Add(prmMileage.Name, _StringType);
                        // The header is the caption read through a cast to DevPrmsGroupInfo, plus
                        // the unit when one is set. For example, caption "X" with unit "km" gives
                        // "X, km".
                        var caption = ((DevPrmsGroupInfo)devPrmInfo).caption;

                        if (!string.IsNullOrEmpty(devPrmInfo.unit))
                        {
                            caption = string.Concat(caption, ", ", devPrmInfo.unit);
                        }

                        col.Caption = caption;
                    }

                    // The value is stored as text in the parameter's own format, which is why
                    // CustomDrawEmptyArea right-aligns these columns.
                    row[prmMileage.Name] = prmMileage.Value.Format(devPrmInfo.format);
                }

                _Underlying.Rows.Add(row);
            }
        }

        /// <summary>
        /// Bound to the Delete button. After confirmation it collects the InspectionHistory objects
        /// behind the selected rows, passes them to TechControl.DeleteInspectionHistories, then
        /// rebuilds the grid through OnShown.
        /// </summary>
        void DeleteSelected(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, DeleteText, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The grid exposes its bound DataTable as a DataView. Any other data source ends the
            // method without deleting.
            if (!(_InspectionHistoryGridView.DataSource is DataView dataView))
            {
                return;
            }

            var temp = new List<InspectionHistory>(_InspectionHistoryGridView.SelectedRowsCount);

            foreach (var selectedRow in _InspectionHistoryGridView.GetSelectedRows())
            {
                // Selected row handles are view positions. They are converted to data-source
                // indexes before the Id column is read.
                var rowHandle = _InspectionHistoryGridView.GetDataSourceRowIndex(selectedRow);
                var row = dataView.ToTable().Rows[rowHandle];

                if (row == null)
                {
                    return;
                }

                // The hidden Id column is the key written by PopulateColumns, so it yields the
                // InspectionHistory object behind the row.
                temp.Add(_Underlyings[(int)row[IdColName]]);
            }

            _TechControl.DeleteInspectionHistories(_Device, temp.ToArray());
            OnShown();
        }

        /// <summary>
        /// Keeps the Delete button enabled only while at least one row is checked.
        /// </summary>
        void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            _DeleteSelectedButton.Enabled = gridView.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Wired to ShowingEditor, so every cell editor is cancelled and the grid stays view-only,
        /// including the memo cells.
        /// </summary>
        void BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Wired to CustomDrawCell. It right-aligns every column except name, objects and
        /// description, which leaves the date and the parameter columns right-aligned.
        /// </summary>
        void CustomDrawEmptyArea(object sender, RowCellCustomDrawEventArgs e)
        {
            var colName = e.Column.FieldName;

            if (colName == NameStr || colName == ObjectsStr || colName == DescriptionStr)
            {
                return;
            }

            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// When the view has no rows, draws NoItemsStr in silver, centred in the empty grid area.
        /// </summary>
        void CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (((GridView)sender).RowCount != 0)
            {
                return;
            }

            var format = new StringFormat();
            format.LineAlignment = format.Alignment = StringAlignment.Center;

            e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, Brushes.Silver, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), format);
        }

        /// <summary>
        /// Gives the objects and description cells the wrapping memo item so their multi-line text
        /// is shown in full.
        /// </summary>
        void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == ObjectsStr || e.Column.FieldName == DescriptionStr)
            {
                e.RepositoryItem = _MemoEdit;
            }
        }

        /// <summary>
        /// Opens the export context menu at the click point, converted from grid to screen
        /// coordinates.
        /// </summary>
        void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _PopupMenu.ShowPopup(_InspectionHistoryGridView.GridControl.PointToScreen(e.Point));
        }

        /// <summary>
        /// Maps each menu button to an export format. _Exp31Button gets no handler, and the
        /// designer sets it hidden.
        /// </summary>
        void InitializeEventHandlers()
        {
            _Prt11Button.ItemClick += (a, e) => PrintOrExport(Extension.FRP);
            _Prt21Button.ItemClick += (a, e) => PrintOrExport(Extension.PDF);
            _Exp25Button.ItemClick += (a, e) => PrintOrExport(Extension.XLSX);
            _Exp22Button.ItemClick += (a, e) => PrintOrExport(Extension.XLS);
            _Exp15Button.ItemClick += (a, e) => PrintOrExport(Extension.HTML);
            _Exp16Button.ItemClick += (a, e) => PrintOrExport(Extension.TXT);
            _Exp11Button.ItemClick += (a, e) => PrintOrExport(Extension.RTF);
            _Prt31Button.ItemClick += (a, e) => PrintOrExport(Extension.DOCX);
        }

        /// <summary>
        /// Exports the grid through a DevExpress PrintingSystem. Saved page settings are restored
        /// when present and readable; otherwise A4 landscape defaults are used. The file goes to
        /// the current directory and the page settings are stored back afterwards.
        /// </summary>
        void PrintOrExport(Extension type)
        {
            if (_Underlying == null)
            {
                return;
            }

            // Sets UnboundType to Object on every column that is currently visible before the
            // printable link is built.
            foreach (GridColumn column in _InspectionHistoryGridView.Columns)
            {
                if (_InspectionHistoryGridView.VisibleColumns.Contains(column))
                {
                    column.UnboundType = UnboundColumnType.Object;
                }
            }

            var printingSystem = new PrintingSystem();
            // Scales the document so the grid's width fits on one page.
            printingSystem.Document.AutoFitToPagesWidth = 1;

            var link = new PrintableComponentLink(printingSystem);
            link.Component = _InspectionHistoryGridControl;

            if (PrintSettings.PageSettings != null)
            {
                try
                {
                    using (var memStream = new MemoryStream(PrintSettings.PageSettings))
                    {
                        printingSystem.PageSettings.RestoreFromStream(memStream);
                    }
                }
                catch
                {
                    // If the stored bytes cannot be restored, the defaults are applied instead.
                    SetDefaultLinkPrintOptions(link);
                }
            }
            else
            {
                SetDefaultLinkPrintOptions(link);
            }

            link.CreateMarginalFooterArea += Area_CreateMarginalFooterArea;
            link.CreateMarginalHeaderArea += Area_CreateMarginalHeaderArea;

            link.CreateDocument();

            try
            {
                // The file name is the current directory plus a 14-digit timestamp built from
                // "yyyyMMddHHmmss". Two exports within the same second get the same name.
                var documentsPath = string.Format(@"{0}\{1}", Environment.CurrentDirectory,
                    DateTime.Now.ToString("yyyyMMddHHmmss"));
                link.Export(type, documentsPath, this);

                using (var stream = new MemoryStream())
                {
                    // The page settings are saved after a successful export, so the next export
                    // starts from them.
                    printingSystem.PageSettings.SaveToStream(stream);
                    PrintSettings.PageSettings = stream.ToArray();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Margins are in hundredths of an inch, in left, right, top, bottom order: 5 on each side,
        /// 70 at the top for the header and 40 at the bottom for the footer.
        /// </summary>
        static void SetDefaultLinkPrintOptions(LinkBase link)
        {
            link.PaperKind = PaperKind.A4;
            link.Margins = new Margins(5, 5, 70, 40);
            link.Landscape = true;
        }

        /// <summary>
        /// Writes a footer with TechControlStr, the current time and _DeviceInfo. No footer is
        /// written when the device id is Guid.Empty.
        /// </summary>
        void Area_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            if (_Device == Guid.Empty)
            {
                return;
            }

            var info = string.Format("{0} {1} {2}", TechControlStr, DateTime.Now, _DeviceInfo);
            var link = sender as PrintableComponentLink;
            if (link != null) PrintAreaHelper.PrintFooter(link, e, info, null);
        }

        void Area_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            var link = sender as PrintableComponentLink;
            // The bracketed page tokens are passed to PrintAreaHelper.PrintHeader as part of the
            // text, between the translatable PageStr and OfStr words.
            if (link != null) PrintAreaHelper.PrintHeader(link, e, string.Concat(PageStr, " [Page #] ", OfStr, " [Pages #]"));
        }

        /// <summary>
        /// Disposes the designer container, which owns the popup menu and the bar manager created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Methods

        #region Designer

        System.ComponentModel.IContainer components;
        DevExpress.XtraGrid.GridControl _InspectionHistoryGridControl;
        DevExpress.XtraGrid.Views.Grid.GridView _InspectionHistoryGridView;
        DevExpress.XtraLayout.LayoutControl _LayoutControl;
        DevExpress.XtraLayout.LayoutControlGroup _LayoutControlGroup;
        DevExpress.XtraLayout.LayoutControlItem _GridLayoutItem;
        DevExpress.XtraEditors.SimpleButton _DeleteSelectedButton;
        DevExpress.XtraLayout.LayoutControlItem _DeleteSelectedLayoutItem;
        DevExpress.XtraLayout.EmptySpaceItem _EmptySpaceItem;
        DevExpress.XtraBars.PopupMenu _PopupMenu;
        DevExpress.XtraBars.BarSubItem _ExportSubItem;
        DevExpress.XtraBars.BarButtonItem _Prt11Button;
        DevExpress.XtraBars.BarButtonItem _Prt21Button;
        DevExpress.XtraBars.BarButtonItem _Exp25Button;
        DevExpress.XtraBars.BarButtonItem _Exp22Button;
        DevExpress.XtraBars.BarButtonItem _Exp15Button;
        DevExpress.XtraBars.BarButtonItem _Exp16Button;
        DevExpress.XtraBars.BarButtonItem _Exp11Button;
        DevExpress.XtraBars.BarButtonItem _Exp31Button;
        DevExpress.XtraBars.BarButtonItem _Prt31Button;
        DevExpress.XtraBars.BarManager _BarManager;
        DevExpress.XtraBars.BarDockControl _BarDockControlTop;
        DevExpress.XtraBars.BarDockControl _BarDockControlBottom;
        DevExpress.XtraBars.BarDockControl _BarDockControlLeft;
        DevExpress.XtraBars.BarDockControl _BarDockControlRight;

        /// <summary>
        /// Builds the layout: the grid fills the form above a fixed 102 by 26 Delete button. It
        /// wires grid events to the handlers above, Shown to OnShown, and the Delete button's Click
        /// to DeleteSelected.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._InspectionHistoryGridControl = new DevExpress.XtraGrid.GridControl();
            this._InspectionHistoryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._LayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._DeleteSelectedButton = new DevExpress.XtraEditors.SimpleButton();
            this._LayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this._GridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._DeleteSelectedLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._EmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this._PopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this._ExportSubItem = new DevExpress.XtraBars.BarSubItem();
            this._Prt11Button = new DevExpress.XtraBars.BarButtonItem();
            this._Prt21Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp25Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp22Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp15Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp16Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp11Button = new DevExpress.XtraBars.BarButtonItem();
            this._Exp31Button = new DevExpress.XtraBars.BarButtonItem();
            this._Prt31Button = new DevExpress.XtraBars.BarButtonItem();
            this._BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this._BarDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this._BarDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this._BarDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this._BarDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this._InspectionHistoryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._InspectionHistoryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._LayoutControl)).BeginInit();
            this._LayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._LayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._DeleteSelectedLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._EmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._BarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _InspectionHistoryGridControl
            // 
            this._InspectionHistoryGridControl.Location = new System.Drawing.Point(2, 2);
            this._InspectionHistoryGridControl.MainView = this._InspectionHistoryGridView;
            this._InspectionHistoryGridControl.Name = "_InspectionHistoryGridControl";
            this._InspectionHistoryGridControl.Size = new System.Drawing.Size(716, 269);
            this._InspectionHistoryGridControl.TabIndex = 0;
            this._InspectionHistoryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._InspectionHistoryGridView});
            // 
            // _InspectionHistoryGridView
            // 
            this._InspectionHistoryGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this._InspectionHistoryGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._InspectionHistoryGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this._InspectionHistoryGridView.GridControl = this._InspectionHistoryGridControl;
            this._InspectionHistoryGridView.Name = "_InspectionHistoryGridView";
            this._InspectionHistoryGridView.OptionsBehavior.ReadOnly = true;
            this._InspectionHistoryGridView.OptionsMenu.EnableColumnMenu = false;
            this._InspectionHistoryGridView.OptionsMenu.EnableFooterMenu = false;
            this._InspectionHistoryGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this._InspectionHistoryGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._InspectionHistoryGridView.OptionsSelection.MultiSelect = true;
            this._InspectionHistoryGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this._InspectionHistoryGridView.OptionsView.RowAutoHeight = true;
            this._InspectionHistoryGridView.OptionsView.ShowColumnHeaders = false;
            this._InspectionHistoryGridView.OptionsView.ShowGroupPanel = false;
            this._InspectionHistoryGridView.OptionsView.ShowIndicator = false;
            this._InspectionHistoryGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.CustomDrawEmptyArea);
            this._InspectionHistoryGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.CustomRowCellEdit);
            this._InspectionHistoryGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this._InspectionHistoryGridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.CustomDrawEmptyForeground);
            this._InspectionHistoryGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.BeforePopup);
            // 
            // _LayoutControl
            // 
            this._LayoutControl.AllowCustomization = false;
            this._LayoutControl.Controls.Add(this._DeleteSelectedButton);
            this._LayoutControl.Controls.Add(this._InspectionHistoryGridControl);
            this._LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._LayoutControl.Location = new System.Drawing.Point(0, 0);
            this._LayoutControl.Name = "_LayoutControl";
            this._LayoutControl.Root = this._LayoutControlGroup;
            this._LayoutControl.Size = new System.Drawing.Size(720, 299);
            this._LayoutControl.TabIndex = 1;
            // 
            // _DeleteSelectedButton
            // 
            this._DeleteSelectedButton.Enabled = false;
            this._DeleteSelectedButton.Location = new System.Drawing.Point(620, 275);
            this._DeleteSelectedButton.Name = "_DeleteSelectedButton";
            this._DeleteSelectedButton.Size = new System.Drawing.Size(98, 22);
            this._DeleteSelectedButton.StyleController = this._LayoutControl;
            this._DeleteSelectedButton.TabIndex = 4;
            this._DeleteSelectedButton.Text = "Удалить";
            this._DeleteSelectedButton.Click += new System.EventHandler(this.DeleteSelected);
            // 
            // _LayoutControlGroup
            // 
            this._LayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._LayoutControlGroup.GroupBordersVisible = false;
            this._LayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._GridLayoutItem,
            this._DeleteSelectedLayoutItem,
            this._EmptySpaceItem});
            this._LayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this._LayoutControlGroup.Name = "_LayoutControlGroup";
            this._LayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._LayoutControlGroup.Size = new System.Drawing.Size(720, 299);
            this._LayoutControlGroup.TextVisible = false;
            // 
            // _GridLayoutItem
            // 
            this._GridLayoutItem.Control = this._InspectionHistoryGridControl;
            this._GridLayoutItem.Location = new System.Drawing.Point(0, 0);
            this._GridLayoutItem.Name = "_GridLayoutItem";
            this._GridLayoutItem.Size = new System.Drawing.Size(720, 273);
            this._GridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this._GridLayoutItem.TextVisible = false;
            // 
            // _DeleteSelectedLayoutItem
            // 
            this._DeleteSelectedLayoutItem.Control = this._DeleteSelectedButton;
            this._DeleteSelectedLayoutItem.Location = new System.Drawing.Point(618, 273);
            this._DeleteSelectedLayoutItem.MaxSize = new System.Drawing.Size(102, 26);
            this._DeleteSelectedLayoutItem.MinSize = new System.Drawing.Size(102, 26);
            this._DeleteSelectedLayoutItem.Name = "_DeleteSelectedLayoutItem";
            this._DeleteSelectedLayoutItem.Size = new System.Drawing.Size(102, 26);
            this._DeleteSelectedLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._DeleteSelectedLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this._DeleteSelectedLayoutItem.TextVisible = false;
            // 
            // _EmptySpaceItem
            // 
            this._EmptySpaceItem.AllowHotTrack = false;
            this._EmptySpaceItem.Location = new System.Drawing.Point(0, 273);
            this._EmptySpaceItem.Name = "_EmptySpaceItem";
            this._EmptySpaceItem.Size = new System.Drawing.Size(618, 26);
            this._EmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _PopupMenu
            // 
            this._PopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._ExportSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._Prt31Button)});
            this._PopupMenu.Manager = this._BarManager;
            this._PopupMenu.Name = "_PopupMenu";
            // 
            // _ExportSubItem
            // 
            this._ExportSubItem.Caption = "Экспорт";
            this._ExportSubItem.ImageIndex = 33;
            this._ExportSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._Prt11Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Prt21Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp25Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp22Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp15Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp16Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp11Button),
            new DevExpress.XtraBars.LinkPersistInfo(this._Exp31Button)});
            this._ExportSubItem.Name = "_ExportSubItem";
            // 
            // _Prt11Button
            // 
            this._Prt11Button.Caption = "FRP";
            this._Prt11Button.ImageIndex = 35;
            this._Prt11Button.Name = "_Prt11Button";
            // 
            // _Prt21Button
            // 
            this._Prt21Button.Caption = "PDF";
            this._Prt21Button.ImageIndex = 36;
            this._Prt21Button.Name = "_Prt21Button";
            // 
            // _Exp25Button
            // 
            this._Exp25Button.Caption = "XLSX";
            this._Exp25Button.ImageIndex = 37;
            this._Exp25Button.Name = "_Exp25Button";
            // 
            // _Exp22Button
            // 
            this._Exp22Button.Caption = "XLS";
            this._Exp22Button.ImageIndex = 38;
            this._Exp22Button.Name = "_Exp22Button";
            // 
            // _Exp15Button
            // 
            this._Exp15Button.Caption = "HTML";
            this._Exp15Button.ImageIndex = 39;
            this._Exp15Button.Name = "_Exp15Button";
            // 
            // _Exp16Button
            // 
            this._Exp16Button.Caption = "TXT";
            this._Exp16Button.ImageIndex = 40;
            this._Exp16Button.Name = "_Exp16Button";
            // 
            // _Exp11Button
            // 
            this._Exp11Button.Caption = "RTF";
            this._Exp11Button.ImageIndex = 41;
            this._Exp11Button.Name = "_Exp11Button";
            // 
            // _Exp31Button
            // 
            this._Exp31Button.Caption = "CSV";
            this._Exp31Button.ImageIndex = 42;
            this._Exp31Button.Name = "_Exp31Button";
            this._Exp31Button.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // _Prt31Button
            // 
            this._Prt31Button.Caption = "DOCX";
            this._Prt31Button.ImageIndex = 25;
            this._Prt31Button.Name = "_Prt31Button";
            // 
            // _BarManager
            // 
            this._BarManager.AllowCustomization = false;
            this._BarManager.DockControls.Add(this._BarDockControlTop);
            this._BarManager.DockControls.Add(this._BarDockControlBottom);
            this._BarManager.DockControls.Add(this._BarDockControlLeft);
            this._BarManager.DockControls.Add(this._BarDockControlRight);
            this._BarManager.Form = this;
            this._BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._Prt31Button,
            this._ExportSubItem,
            this._Prt11Button,
            this._Prt21Button,
            this._Exp25Button,
            this._Exp22Button,
            this._Exp15Button,
            this._Exp16Button,
            this._Exp11Button,
            this._Exp31Button});
            this._BarManager.MaxItemId = 51;
            // 
            // _BarDockControlTop
            // 
            this._BarDockControlTop.CausesValidation = false;
            this._BarDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._BarDockControlTop.Location = new System.Drawing.Point(0, 0);
            this._BarDockControlTop.Manager = this._BarManager;
            this._BarDockControlTop.Size = new System.Drawing.Size(720, 0);
            // 
            // _BarDockControlBottom
            // 
            this._BarDockControlBottom.CausesValidation = false;
            this._BarDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._BarDockControlBottom.Location = new System.Drawing.Point(0, 299);
            this._BarDockControlBottom.Manager = this._BarManager;
            this._BarDockControlBottom.Size = new System.Drawing.Size(720, 0);
            // 
            // _BarDockControlLeft
            // 
            this._BarDockControlLeft.CausesValidation = false;
            this._BarDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._BarDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this._BarDockControlLeft.Manager = this._BarManager;
            this._BarDockControlLeft.Size = new System.Drawing.Size(0, 299);
            // 
            // _BarDockControlRight
            // 
            this._BarDockControlRight.CausesValidation = false;
            this._BarDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._BarDockControlRight.Location = new System.Drawing.Point(720, 0);
            this._BarDockControlRight.Manager = this._BarManager;
            this._BarDockControlRight.Size = new System.Drawing.Size(0, 299);
            // 
            // InspectionHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 299);
            this.Controls.Add(this._LayoutControl);
            this.Controls.Add(this._BarDockControlLeft);
            this.Controls.Add(this._BarDockControlRight);
            this.Controls.Add(this._BarDockControlBottom);
            this.Controls.Add(this._BarDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "InspectionHistoryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "История ТО";
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this._InspectionHistoryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._InspectionHistoryGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._LayoutControl)).EndInit();
            this._LayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._LayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._DeleteSelectedLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._EmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._BarManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
