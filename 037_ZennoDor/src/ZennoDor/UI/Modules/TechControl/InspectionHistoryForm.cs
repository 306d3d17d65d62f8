/*
 * Shows the maintenance-inspection history of one device in a read-only grid, and lets the user
 * delete the checked records or export and print the grid. RefreshData reads the records from _tc
 * and builds _dt, one row per record, with an Id equal to the record's position in the array. It
 * also fills _dictIH with the same keys, so DeleteSelection can map checked grid rows back to
 * records before calling _tc.DeleteInspections and ReloadData. ExportHistory prints the bound
 * grid. It restores page settings from AppBootstrap.PrintPageSettings and writes them back after a
 * successful export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.TechControl;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using StringFormat=System.Drawing.StringFormat;
using StringAlignment = System.Drawing.StringAlignment;

namespace ZennoDor.UI.Modules.TechControl
{
  public partial class InspectionHistoryForm : DevExpress.XtraEditors.XtraForm
  {
    private const string ciPrmInspectionIdField = "Id";
    private const string ciPrmInspectionDateField = "DateTime";

    /// <summary>
    /// Supplies the records and deletes them; _device is passed with every call to it.
    /// </summary>
    private readonly global::ZennoDor.Modules.TechControl.TechControl _tc;
    private readonly Guid _device;
    /// <summary>
    /// Maps a mileage name, by alias, to its caption, unit and format; when null, only the fixed
    /// columns are filled.
    /// </summary>
    private readonly DevPrmInfo[] _devPrmInfos;
    /// <summary>
    /// Record dates arrive in UTC and are shown in this zone.
    /// </summary>
    private readonly TimeZoneInfo _timeZone;
    private readonly string _deviceInfo;
    private readonly IZennoDor _shellProvider;

    /// <summary>
    /// Obsolete with error set, so any compiled call fails to build; an instance made this way has
    /// none of the fields below set.
    /// </summary>
    [Obsolete("Use constructor with parameters", true)]
    public InspectionHistoryForm()
    {
      InitializeComponent();
    }

    public InspectionHistoryForm(IZennoDor shellProvider, global::ZennoDor.Modules.TechControl.TechControl tc, Guid device,
                                 DevPrmInfo[] devPrmInfos, TimeZoneInfo timeZone, string deviceInfo)
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates the bar items it subscribes to.
      InitExportMenu();

      _tc = tc;
      _device = device;
      _devPrmInfos = devPrmInfos;
      _timeZone = timeZone;

      _deviceInfo = deviceInfo;

      gridView.PopupMenuShowing += gridView_PopupMenuShowing;
      _shellProvider = shellProvider;
    }

    #region Controls
    private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
      // e.Point is relative to the grid, so it is converted to screen coordinates for the popup.
      popupMenu.ShowPopup(gridView.GridControl.PointToScreen(e.Point));
    }

    private readonly DataTable _dt = new DataTable();
    /// <summary>
    /// Key is the hidden Id of a row, the record's index in the array last read by RefreshData.
    /// </summary>
    private readonly Dictionary<int, InspectionHistory> _dictIH = new Dictionary<int, InspectionHistory>();
    private readonly Type _iType = typeof (int);
    private readonly Type _sType = typeof (string);

    /// <summary>
    /// If the view has no visible column yet, the pinning is skipped and only the data load runs.
    /// </summary>
    private void InspectionHistoryForm_Load(object sender, EventArgs e)
    {
      _grid.DataSource = _dt;
      GridColumn firstColumn = gridView.VisibleColumns.FirstOrDefault();
      if (firstColumn != null)
      {
        firstColumn.Fixed = FixedStyle.Left;
        firstColumn.OptionsColumn.FixedWidth = true;
        firstColumn.OptionsColumn.AllowSize = false;
        firstColumn.Width = 30;
      }
      ReloadData();
    }

    private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      GridView view = (GridView)sender;
      // The delete button is usable only while at least one row is checked.
      simpleButton.Enabled = view.SelectedRowsCount > 0;
    }

    private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Cancels every editor, so even the memo cells can't be edited in place.
      e.Cancel = true;
    }

    #region Delete inspection

    /// <summary>
    /// Collects the records behind the checked rows, deletes them through _tc and reloads the grid;
    /// declining the prompt changes nothing.
    /// </summary>
    private void DeleteSelection(object sender, EventArgs e)
    {
      if (DevExpress.XtraEditors.XtraMessageBox.Show(this, DeleteText, Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
        return;
      DataView dv = gridView.DataSource as DataView;
      if (dv == null)
        return;
      // If a data row is null, the method returns and nothing collected so far is deleted.
      List<InspectionHistory> inspections = new List<InspectionHistory>(gridView.SelectedRowsCount);
      int[] rows = gridView.GetSelectedRows();
      for (int i = 0; i < rows.Length; i++)
      {
        int sri = rows[i];
        // Sorting or filtering makes row handles differ from table positions; e.g. a handle of 0
        // may resolve to table row 3, whose Id 3 selects the fourth record.
        int mri = gridView.GetDataSourceRowIndex(sri);
        DataRow row = dv.Table.Rows[mri];
        if (row == null)
          return;
        int id = (int)row["Id"];
        inspections.Add(_dictIH[id]);
      }
      _tc.DeleteInspections(_device, inspections.ToArray());
      ReloadData();
    }

    #endregion

    #region Визуальные свойства контролов

    private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
      string fieldName = e.Column.FieldName;
      // Columns are named by the translatable strings, so FieldName is compared against them; the
      // date and parameter columns are right-aligned, while text columns keep their alignment.
      if (fieldName == NameStr || fieldName == ObjectsStr || fieldName == DescriptionStr)
        return;
      e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
    }

    private void gridView_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
    {
      // Paints the centered placeholder only when the view has no rows.
      if (((GridView)sender).RowCount != 0)
        return;
      using StringFormat format = new StringFormat();
      format.LineAlignment = StringAlignment.Center;
      format.Alignment = StringAlignment.Center;

      e.Graphics.DrawString(NoItemsStr, e.Appearance.Font, System.Drawing.SystemBrushes.ControlDark, e.Bounds, format);
    }
    private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
      // Multi-line objects and comments get the shared wrapping memo editor, which together with
      // RowAutoHeight lets rows grow to fit.
      if (e.Column.FieldName == ObjectsStr || e.Column.FieldName == DescriptionStr)
      {
        e.RepositoryItem = _riGrid;
      }
    }
    private readonly RepositoryItemMemoEdit _riGrid = new RepositoryItemMemoEdit() { ReadOnly = true, AutoHeight = true, WordWrap = true };

    [Translatable]
    public string NoItemsStr = ("\u0417\u0430\u043F\u0438\u0441\u0438 \u043E\u043F\u0435\u0440\u0430\u0446\u0438\u0439 \u0422\u041E \u043E\u0442\u0441\u0443\u0442\u0441\u0442\u0432\u0443\u044E\u0442");

    [Translatable]
    public string DeleteText = ("\u0412\u044B \u0434\u0435\u0439\u0441\u0442\u0432\u0438\u0442\u0435\u043B\u044C\u043D\u043E \u0445\u043E\u0442\u0438\u0442\u0435 \u0443\u0434\u0430\u043B\u0438\u0442\u044C \u0432\u044B\u0431\u0440\u0430\u043D\u043D\u044B\u0435 \u0437\u0430\u043F\u0438\u0441\u0438 \u0422\u041E?");
    #endregion

    #endregion

    #region Подготовка

    /// <summary>
    /// Returns early on a null or empty result, leaving the table as it was.
    /// </summary>
    private void RefreshData()
    {
      InspectionHistory[] data = _tc.GetInspectionsHistory(_device);
      if (data == null || data.Length == 0)
        return;

      #region Подготовка столбцов

      DataColumn idColumn = _dt.Columns.Add("Id", _iType);
      // Hidden mapping keeps the Id out of the grid while DeleteSelection can still read it.
      idColumn.ColumnMapping = MappingType.Hidden;

      _dt.Columns.Add(DateStr, _sType);
      _dt.Columns.Add(NameStr, _sType);
      _dt.Columns.Add(ObjectsStr, _sType);
      _dt.Columns.Add(DescriptionStr, _sType);

      #endregion

      // With three records the rows get Ids 0, 1 and 2, and these are also the _dictIH keys.
      int rowIndex = 0;

      foreach (InspectionHistory history in data)
      {
        _dictIH[rowIndex] = history;
        DataRow row = _dt.NewRow();

        row[idColumn.ColumnName] = rowIndex;
        row[NameStr] = history.Name;
        // The "g" pattern gives the short date and short time of the current culture.
        row[DateStr] = TimeZoneInfo.ConvertTimeFromUtc(history.Date, _timeZone).ToString("g");

        // FillTableData adds the row to the table itself; this loop never does.
        FillTableData(history, row);

        rowIndex++;
      }
    }

    [Translatable]
    public string DateStr = ("\u0414\u0430\u0442\u0430");


    [Translatable]
    public string NameStr = ("\u041E\u043F\u0435\u0440\u0430\u0446\u0438\u044F");




    /// <summary>
    /// Fills the objects, comment and per-parameter cells of one row, adding parameter columns on
    /// first use, then appends the row to _dt.
    /// </summary>
    private void FillTableData(InspectionHistory history, DataRow dataRow)
    {
      if (history.Objects != null && history.Objects.Any())
      {
        // The Any check is needed because Aggregate without a seed throws on an empty sequence; a
        // single item is returned unchanged, and ["a","b"] becomes a, the separator, a newline,
        // then b.
        dataRow[ObjectsStr] = (history.Objects.Aggregate((e, f) => e + ResourceStrings.Decrypt("", 62710) + Environment.NewLine + f));
      }
        

      dataRow[DescriptionStr] = history.Comment;
      if (_devPrmInfos == null)
      {
        _dt.Rows.Add(dataRow);
        return;
      }

      var prmMileages = history.PrmMileages;
        for (int j = 0; j < prmMileages.Length; j++)
        {
          var mileage = prmMileages[j];
          // Entries named "ProtectionGroup" never get a column.
          if (mileage.Name != "ProtectionGroup")
          {
            // A mileage with no matching alias is skipped, so it gets neither a column nor a cell.
            DevPrmInfo prmInfo = _devPrmInfos.FirstOrDefault(info => info.alias == mileage.Name);
            if (prmInfo != null)
            {
              // A column is created the first time any record carries the parameter; rows added
              // earlier hold DBNull there. Its caption is the parameter caption, followed by " ("
              // and the unit when a unit is set.
              if (!_dt.Columns.Contains(mileage.Name))
              {
                DataColumn col = _dt.Columns.Add(mileage.Name, _sType);
                string dataStr = prmInfo.caption;

                if (!String.IsNullOrWhiteSpace(prmInfo.unit))
                {
                  dataStr += " (" + prmInfo.unit;
                }

                col.Caption = dataStr;
              }
              // Formatters asks _shellProvider for the formatter on every access.
              dataRow[mileage.Name] = Formatters.ToCustomString(mileage.Value, prmInfo.format);
            }
          }
        }

      _dt.Rows.Add(dataRow);
    }

    [Translatable]
    public string ObjectsStr = ("\u041E\u0442\u0441\u043B\u0435\u0436\u0438\u0432\u0430\u0435\u043C\u044B\u0435 \u043F\u043E\u043B\u044F");

    [Translatable]
    public string DescriptionStr = ("\u041A\u043E\u043C\u043C\u0435\u043D\u0442\u0430\u0440\u0438\u0439");


    #endregion

    #region Печать истории ТО

    /// <summary>
    /// Every button, Preview included, goes through ExportHistory, differing only in the Extension
    /// passed.
    /// </summary>
    private void InitExportMenu()
    {
      barButtonItemPdf.ItemClick += barButtonItemPdf_ItemClick;
      barButtonItemXls.ItemClick += barButtonItemXls_ItemClick;
      barButtonItemMht.ItemClick += barButtonItemMht_ItemClick;
      barButtonItemCsv.ItemClick += barButtonItemCsv_ItemClick;
      barButtonItemRtf.ItemClick += barButtonItemRtf_ItemClick;
      barButtonItemHtml.ItemClick += barButtonItemHtml_ItemClick;
      barButtonItemXlsx.ItemClick += barButtonItemXlsx_ItemClick;
      barButtonItemPreview.ItemClick += barButtonItemPreview_ItemClick;
    }

    private void barButtonItemPdf_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Pdf);
    }

    private void barButtonItemXls_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Xls);
    }

    private void barButtonItemMht_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Mht);
    }

    private void barButtonItemCsv_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Csv);
    }

    private void barButtonItemRtf_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Rtf);
    }

    private void barButtonItemHtml_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Html);
    }

    private void barButtonItemXlsx_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Xlsx);
    }

    private void barButtonItemPreview_ItemClick(object sender, ItemClickEventArgs e)
    {
      ExportHistory(Extension.Preview);
    }

    /// <summary>
    /// Builds a print document from the grid and exports it in the chosen format.
    /// </summary>
    private void ExportHistory(Extension extension)
    {
      if (_dt == null)
        return;

      foreach (GridColumn dc in gridView.Columns)
      {
        if (gridView.VisibleColumns.Contains(dc))
          dc.UnboundType = DevExpress.Data.UnboundColumnType.Object;
      }
      using PrintingSystem printingSystem = new PrintingSystem();
      // The link prints _grid as it is currently laid out; disposing the printing system at the
      // end of the method releases it.
      PrintableComponentLink link = new PrintableComponentLink(printingSystem) {Component = _grid};
      // Scales the output so that all columns fit on one page width.
      printingSystem.Document.AutoFitToPagesWidth = 1;

      try
      {
        // Saved settings from an earlier export are reused; if none are stored, or restoring
        // throws, the defaults from CreatePsDefs apply.
        if (AppBootstrap.PrintPageSettings != null)
        {
          using (MemoryStream pageSettings = new MemoryStream(AppBootstrap.PrintPageSettings))
            printingSystem.PageSettings.RestoreFromStream(pageSettings);
        }
        else
          CreatePsDefs(link);
      }
      catch
      {
        CreatePsDefs(link);
      }

      link.CreateMarginalHeaderArea += OnLinkCreateMarginalHeaderArea;
      link.CreateMarginalFooterArea += link_CreateMarginalFooterArea;
      link.CreateDocument();

      try
      {
        // An export at 14:05:09 uses the temp-folder name TempImage140509 followed by the
        // decrypted suffix.
        string fileName = Path.GetTempPath() +
                          $"TempImage{DateTime.Now:HHmmss}{ResourceStrings.Decrypt("", 61167)}";
        link.Export(extension, fileName, this);

        // Page settings are saved only after Export returns; any exception is swallowed, so a
        // failed export leaves the stored settings unchanged.
        using (MemoryStream pageSettings = new MemoryStream())
        {
          printingSystem.PageSettings.SaveToStream(pageSettings);
          AppBootstrap.PrintPageSettings = pageSettings.ToArray();
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Defaults are landscape A4 with margins in hundredths of an inch: 5 left and right, 70 top
    /// and 40 bottom, leaving room for the header and footer.
    /// </summary>
    private static void CreatePsDefs(LinkBase link)
    {
      link.Landscape = true;
      link.PaperKind = System.Drawing.Printing.PaperKind.A4;
      link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
    }

    /// <summary>
    /// With an empty device Guid no header is set. Otherwise the header joins TechControlStr, the
    /// current local time and _deviceInfo with decrypted separators.
    /// </summary>
    private void OnLinkCreateMarginalHeaderArea(object sender, CreateAreaEventArgs args)
    {
      if (_device == Guid.Empty)
        return;

      string headerText = $"{TechControlStr}{ResourceStrings.Decrypt("", 61424)}{DateTime.Now}{ResourceStrings.Decrypt("", 57386)}{_deviceInfo}";

      PrintableComponentLink link = sender as PrintableComponentLink;
      if (link != null)
        link.SetMarginalHeaderArea(args, headerText, null);
    }

    void link_CreateMarginalFooterArea(object sender, CreateAreaEventArgs args)
    {
      PrintableComponentLink link = sender as PrintableComponentLink;
      // The footer is built from PageStr and OfStr around two {0} placeholders and handed to
      // SetMarginalFooterArea.
      if (link != null)
        link.SetMarginalFooterArea(args, PageStr + @" {0} " + OfStr + @" {0}");
    }

    [Translatable]
    public string TechControlStr = ("\u0422\u0435\u0445\u043D\u0438\u0447\u0435\u0441\u043A\u043E\u0435 \u043E\u0431\u0441\u043B\u0443\u0436\u0438\u0432\u0430\u043D\u0438\u0435");

    [Translatable]
    public string PageStr = ("\u0421\u0442\u0440.");

    [Translatable]
    public string OfStr = ("\u0438\u0437");


    #endregion

    #region Properties

    private IDataViewerFormatters Formatters => _shellProvider.GetFormatters();
    #endregion

    #region Designer

    /// <summary>
    /// _grid and gridView show the history, simpleButton runs DeleteSelection, and popupMenu holds
    /// the export submenu and the preview item.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.GridControl _grid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraLayout.LayoutControl layoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
    private DevExpress.XtraEditors.SimpleButton simpleButton;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButton;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
    private DevExpress.XtraBars.PopupMenu popupMenu;
    private DevExpress.XtraBars.BarSubItem barSubItemExport;
    private DevExpress.XtraBars.BarButtonItem barButtonItemPdf;
    private DevExpress.XtraBars.BarButtonItem barButtonItemXls;
    private DevExpress.XtraBars.BarButtonItem barButtonItemMht;
    private DevExpress.XtraBars.BarButtonItem barButtonItemCsv;
    private DevExpress.XtraBars.BarButtonItem barButtonItemRtf;
    private DevExpress.XtraBars.BarButtonItem barButtonItemHtml;
    private DevExpress.XtraBars.BarButtonItem barButtonItemXlsx;
    private DevExpress.XtraBars.BarButtonItem barButtonItemHidden;
    private DevExpress.XtraBars.BarButtonItem barButtonItemPreview;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the grid above the delete button, which starts disabled. The view is read-only with
    /// check-box multi-select, and its headers and indicator are hidden. It also builds the popup
    /// menu, where barButtonItemHidden is never visible.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this._grid = new DevExpress.XtraGrid.GridControl();
      this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.simpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemButton = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
      this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barSubItemExport = new DevExpress.XtraBars.BarSubItem();
      this.barButtonItemPdf = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemXls = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemMht = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemCsv = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemRtf = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHtml = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemXlsx = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemHidden = new DevExpress.XtraBars.BarButtonItem();
      this.barButtonItemPreview = new DevExpress.XtraBars.BarButtonItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
      this.layoutControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      this.SuspendLayout();
      // 
      // _grid
      // 
      this._grid.Location = new System.Drawing.Point(2, 2);
      this._grid.MainView = this.gridView;
      this._grid.Name = ResourceStrings.Decrypt("", 58716);
      this._grid.Size = new System.Drawing.Size(716, 269);
      this._grid.TabIndex = 0;
      this._grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
      // 
      // gridView
      // 
      this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.gridView.GridControl = this._grid;
      this.gridView.Name = ResourceStrings.Decrypt("", 63264);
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
      this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
      this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView_CustomRowCellEdit);
      this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView_SelectionChanged);
      this.gridView.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView_CustomDrawEmptyForeground);
      this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView_ShowingEditor);
      // 
      // layoutControl
      // 
      this.layoutControl.AllowCustomization = false;
      this.layoutControl.Controls.Add(this.simpleButton);
      this.layoutControl.Controls.Add(this._grid);
      this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.layoutControl.Location = new System.Drawing.Point(0, 0);
      this.layoutControl.Name = ResourceStrings.Decrypt("", 63502);
      this.layoutControl.Root = this.layoutControlGroup;
      this.layoutControl.Size = new System.Drawing.Size(720, 299);
      this.layoutControl.TabIndex = 1;
      // 
      // simpleButton
      // 
      this.simpleButton.Enabled = false;
      this.simpleButton.Location = new System.Drawing.Point(620, 275);
      this.simpleButton.Name = ResourceStrings.Decrypt("", 57384);
      this.simpleButton.Size = new System.Drawing.Size(98, 22);
      this.simpleButton.StyleController = this.layoutControl;
      this.simpleButton.TabIndex = 4;
      this.simpleButton.Text = ResourceStrings.Decrypt("", 57562);
      this.simpleButton.Click += new System.EventHandler(this.DeleteSelection);
      // 
      // layoutControlGroup
      // 
      this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup.GroupBordersVisible = false;
      this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemButton,
            this.emptySpaceItem});
      this.layoutControlGroup.Name = ResourceStrings.Decrypt("", 58824);
      this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup.Size = new System.Drawing.Size(720, 299);
      this.layoutControlGroup.TextVisible = false;
      // 
      // layoutControlItemGrid
      // 
      this.layoutControlItemGrid.Control = this._grid;
      this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItemGrid.Name = ResourceStrings.Decrypt("", 58483);
      this.layoutControlItemGrid.Size = new System.Drawing.Size(720, 273);
      this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemGrid.TextVisible = false;
      // 
      // layoutControlItemButton
      // 
      this.layoutControlItemButton.Control = this.simpleButton;
      this.layoutControlItemButton.Location = new System.Drawing.Point(618, 273);
      this.layoutControlItemButton.MaxSize = new System.Drawing.Size(102, 26);
      this.layoutControlItemButton.MinSize = new System.Drawing.Size(102, 26);
      this.layoutControlItemButton.Name = ResourceStrings.Decrypt("", 60088);
      this.layoutControlItemButton.Size = new System.Drawing.Size(102, 26);
      this.layoutControlItemButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.layoutControlItemButton.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItemButton.TextVisible = false;
      // 
      // emptySpaceItem
      // 
      this.emptySpaceItem.AllowHotTrack = false;
      this.emptySpaceItem.Location = new System.Drawing.Point(0, 273);
      this.emptySpaceItem.Name = ResourceStrings.Decrypt("", 62445);
      this.emptySpaceItem.Size = new System.Drawing.Size(618, 26);
      this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
      // 
      // popupMenu
      // 
      this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPreview)});
      this.popupMenu.Manager = this.barManager;
      this.popupMenu.Name = ResourceStrings.Decrypt("", 58868);
      // 
      // barSubItemExport
      // 
      this.barSubItemExport.Caption = ResourceStrings.Decrypt("", 62382);
      this.barSubItemExport.Id = 33;
      this.barSubItemExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMht),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRtf),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHtml),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemXlsx),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHidden)});
      this.barSubItemExport.Name = ResourceStrings.Decrypt("", 60387);
      // 
      // barButtonItemPdf
      // 
      this.barButtonItemPdf.Caption = ResourceStrings.Decrypt("", 62584);
      this.barButtonItemPdf.Id = 35;
      this.barButtonItemPdf.Name = ResourceStrings.Decrypt("", 57694);
      // 
      // barButtonItemXls
      // 
      this.barButtonItemXls.Caption = ResourceStrings.Decrypt("", 59349);
      this.barButtonItemXls.Id = 36;
      this.barButtonItemXls.Name = ResourceStrings.Decrypt("", 61632);
      // 
      // barButtonItemMht
      // 
      this.barButtonItemMht.Caption = ResourceStrings.Decrypt("", 61104);
      this.barButtonItemMht.Id = 37;
      this.barButtonItemMht.Name = ResourceStrings.Decrypt("", 59452);
      // 
      // barButtonItemCsv
      // 
      this.barButtonItemCsv.Caption = ResourceStrings.Decrypt("", 62153);
      this.barButtonItemCsv.Id = 38;
      this.barButtonItemCsv.Name = ResourceStrings.Decrypt("", 61658);
      // 
      // barButtonItemRtf
      // 
      this.barButtonItemRtf.Caption = ResourceStrings.Decrypt("", 59752);
      this.barButtonItemRtf.Id = 39;
      this.barButtonItemRtf.Name = ResourceStrings.Decrypt("", 61828);
      // 
      // barButtonItemHtml
      // 
      this.barButtonItemHtml.Caption = ResourceStrings.Decrypt("", 57748);
      this.barButtonItemHtml.Id = 40;
      this.barButtonItemHtml.Name = ResourceStrings.Decrypt("", 61481);
      // 
      // barButtonItemXlsx
      // 
      this.barButtonItemXlsx.Caption = ResourceStrings.Decrypt("", 61793);
      this.barButtonItemXlsx.Id = 41;
      this.barButtonItemXlsx.Name = ResourceStrings.Decrypt("", 62405);
      // 
      // barButtonItemHidden
      // 
      this.barButtonItemHidden.Caption = ResourceStrings.Decrypt("", 61567);
      this.barButtonItemHidden.Id = 42;
      this.barButtonItemHidden.Name = ResourceStrings.Decrypt("", 59488);
      this.barButtonItemHidden.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // barButtonItemPreview
      // 
      this.barButtonItemPreview.Caption = ResourceStrings.Decrypt("", 61075);
      this.barButtonItemPreview.Id = 25;
      this.barButtonItemPreview.Name = ResourceStrings.Decrypt("", 58393);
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
            this.barButtonItemPreview,
            this.barSubItemExport,
            this.barButtonItemPdf,
            this.barButtonItemXls,
            this.barButtonItemMht,
            this.barButtonItemCsv,
            this.barButtonItemRtf,
            this.barButtonItemHtml,
            this.barButtonItemXlsx,
            this.barButtonItemHidden});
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
      this.Name = ResourceStrings.Decrypt("", 60491);
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = ResourceStrings.Decrypt("", 59368);
      this.Load += new System.EventHandler(this.InspectionHistoryForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
