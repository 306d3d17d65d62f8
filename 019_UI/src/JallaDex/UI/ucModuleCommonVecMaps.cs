/*
 * Keeps a list of vector map files used as backgrounds, shown in a grid bound to
 * mySettings.LocalListMaps. The host first passes settings in through GetCtrlSettings, which
 * stores the shell provider, builds the working settings and re-resolves each entry's absolute
 * path. Load then binds the grid and lookups, and SetCtrlSettings writes the list back. Files come
 * in through the open dialog or by drag and drop, and both routes go through InsertMapFilesInList,
 * which filters by extension and skips duplicates. ImportMapFiles and RemoveMapByName make the
 * same edits without the control, on the program-level admin settings fetched from and saved back
 * to the shell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

namespace JallaDex.UI
{
  /// <summary>
  /// User control for selecting vector map used for backgrounds
  /// </summary>
  public partial class ucModuleCommonVecMaps : GarraTix.ModuleControl
  {
    /// <summary>
    /// Working settings whose LocalListMaps is the grid's data source; GetCtrlSettings replaces
    /// this instance, so Load binds whichever list exists by then.
    /// </summary>
    private setModuleCommon mySettings = new setModuleCommon();
    /// <summary>
    /// Pairs of description|pattern; load_file assigns this to the dialog, replacing the filter set
    /// in InitializeComponent.
    /// </summary>
    [Translatable]
    public string FilterOpenFileDialog = @"All supported |*.tab;*.shp;*.mif;*.dgn|MapInfo tab|*.tab|ESRI shape|*.shp|MapInfo mif|*.mif|MicroStation design|*.dgn|All files|*.*";
    /// <summary>
    /// Choices for the border-type lookup column; the index values 0 to 2 are what the row stores,
    /// and the names are translatable.
    /// </summary>
    [Translatable]
    public JallaDex.UI.Classes.classIndexName[] arrayTypeBorderMap = new JallaDex.UI.Classes.classIndexName[]
                                            {new JallaDex.UI.Classes.classIndexName(){name = "None", index = 0},
                                                                         new JallaDex.UI.Classes.classIndexName(){name = "Line", index = 1},
                                                                         new JallaDex.UI.Classes.classIndexName(){name = "Red Polygon", index = 2}};
    /// <summary>
    /// Data source for the index-name lookup; load_file reads its Length, so it must be assigned
    /// before the control loads.
    /// </summary>
    internal JallaDex.UI.Classes.classIndexName[] indexNameItems;
    internal JallaDex.UI.Classes.classIndexName[] secondaryIndexNames;
    /// <summary>
    /// Editor that repositoryItemCustomDraw gives to the delete-after-close cell of rows whose
    /// format is not supported, instead of the check box.
    /// </summary>
    DevExpress.XtraEditors.Repository.RepositoryItem buttonRepo = new DevExpress.XtraEditors.Repository.RepositoryItem();

    /// <summary>
    /// Last screen position of the convert dialog; Point.Empty means the next dialog opens
    /// centered.
    /// </summary>
    internal System.Drawing.Point formLocation = Point.Empty;

    /// <summary>
    /// Set by GetCtrlSettings; AddFiles, ConvertTypeMap and the inserts dereference it, so they
    /// depend on settings having been delivered first.
    /// </summary>
    private GarraTix.UI.IZennoDor shellProvider = null;
    private bool bStayLoaded = false;
    public ucModuleCommonVecMaps()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Removes the focused row's entry from the bound list, then refreshes the view because a plain
    /// List raises no change notifications.
    /// </summary>
    private void remove_file_click(object sender, EventArgs e)
    {
      ClassWithGeneralInformationMap classLocalMap = (ClassWithGeneralInformationMap)gridView1.GetFocusedRow();
      if (classLocalMap != null)
      {
        mySettings.LocalListMaps.Remove(classLocalMap);
        gridView1.RefreshData();
      }
    }

    /// <summary>
    /// Load handler. It may seed an empty list from the common Maps folder, then binds the dialog
    /// filter, both lookups and the grid.
    /// </summary>
    private void load_file(object sender, EventArgs e)
    {
      //Load files from specific list with default files
      try 
      {
        // Seeding happens only when the flag is set and no list came from settings; a missing or
        // empty folder leaves the list null.
        if (bStayLoaded)
        {
          if (mySettings.LocalListMaps == null)
          {
            string[] files = Directory.GetFiles(Path.Combine(shellProvider.CommonDataFolder, @"Maps"));
            if (files != null)
            {
              if (files.Length > 0)
              {
                mySettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();
                InsertMapFilesInList(shellProvider, files, false, mySettings);
              }
            }
          }
        }
      }
      catch { }
      openFileDialog1.Filter = FilterOpenFileDialog;

      lookupTypeBorder.DataSource = arrayTypeBorderMap;

      lookupRepository.DropDownRows = indexNameItems.Length;
      gridControl1.DataSource = mySettings.LocalListMaps;
      lookupTypeBorder.DropDownRows = arrayTypeBorderMap.Length;

      lookupRepository.DataSource = indexNameItems;
    }
    
    /// <summary>
    /// Opens the file dialog near the focused row's file, then inserts the chosen files marked as
    /// used.
    /// </summary>
    private void AddFiles(object sender, EventArgs e)
    {
      ClassWithGeneralInformationMap classLocalMap = gridView1.GetFocusedRow() as ClassWithGeneralInformationMap;

      if (classLocalMap != null)
      {
        if (System.IO.File.Exists(classLocalMap.AbsFileName))
        {
          openFileDialog1.InitialDirectory = Path.GetDirectoryName(classLocalMap.AbsFileName);
          openFileDialog1.FileName = Path.GetFileName(classLocalMap.AbsFileName);
        }
        else
        {
          // The file is gone, so the loop walks up to the nearest existing parent. For example,
          // with C:\data\maps\old\x.tab and no old folder, C:\data\maps\old is trimmed to
          // C:\data\maps, which exists and becomes the start folder.
          string dir = Path.GetDirectoryName(classLocalMap.AbsFileName);
          int ind = -1;
          while (true)
          {
            if (System.IO.Directory.Exists(dir))
            {
              openFileDialog1.InitialDirectory = dir;
              break;
            }
            ind = dir.LastIndexOf(Path.DirectorySeparatorChar);
            if (ind > -1)
              dir = dir.Substring(0, ind);
            else
              break;
          }
        }
      }
      else
      {
        string newDir = Path.Combine(shellProvider.CommonDataFolder, "Maps");
        openFileDialog1.InitialDirectory = Directory.Exists(newDir) ? newDir : shellProvider.CommonDataFolder;
        openFileDialog1.FileName = String.Empty;
      }
      if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // The list may still be null here if no settings held maps; the grid must be rebound to
        // the new list or new rows would not show.
        if(mySettings.LocalListMaps == null)
        {
          mySettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();
          gridControl1.DataSource = mySettings.LocalListMaps;
        }
        string dirName;
        // All multiselected files share one folder, so the full paths are rebuilt from the first
        // file's directory plus each SafeFileNames entry.
        openFileDialog1.InitialDirectory = dirName = Path.GetDirectoryName(openFileDialog1.FileName);

        string[] filesNames = new string[openFileDialog1.SafeFileNames.Length];

        for (int numFiles = 0; numFiles < openFileDialog1.SafeFileNames.Length; numFiles++)
        {
          filesNames[numFiles] = Path.Combine(dirName, openFileDialog1.SafeFileNames[numFiles]);
        }

        InsertMapFilesInList(shellProvider, filesNames, true, mySettings);
        gridView1.RefreshData();
      }
    }

    /// <summary>
    /// Shortens only the displayed text of the file-name cells in data rows to fit the column
    /// width; the bound value stays the full path.
    /// </summary>
    private void customDrawCellForStylePath(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
      if (e.RowHandle < 0 || e.Column != colFileName)
        return;

      e.DisplayText = JallaDex.UI.Classes.InterfaceFunctions.MinimizingPath((string)e.CellValue, e.Graphics, gridControl1.Font, e.Column.VisibleWidth);
    }

    #region Handle drag and drog
    /// <summary>
    /// Accepts only file-list drops, shown as a copy; anything else is refused.
    /// </summary>
    private void gridControl1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }
    /// <summary>
    /// Dropped paths go through the same insert as the dialog, so unsupported extensions and
    /// duplicates are skipped here too.
    /// </summary>
    private void gridControl1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
      if (e.Data.GetData(DataFormats.FileDrop) is string[] filesPath)
      {
        if (filesPath.Length > 0)
        {
          if (mySettings.LocalListMaps == null)
          {
            mySettings.LocalListMaps = new List<ClassWithGeneralInformationMap>();
            gridControl1.DataSource = mySettings.LocalListMaps;
          }
          InsertMapFilesInList(shellProvider, filesPath, true, mySettings);
          gridView1.RefreshData();
        }
      }
    }
    #endregion
    /// <summary>
    /// Opens the modal conversion form for the focused row's file, translated by the shell and
    /// placed where the last one closed.
    /// </summary>
    private void ConvertTypeMap(object sender, EventArgs e)
    {
      ClassWithGeneralInformationMap classLocalMap = gridView1.GetFocusedRow() as ClassWithGeneralInformationMap;
      if (classLocalMap != null)
      {
        ConvertTypeMapForm convert = new ConvertTypeMapForm();
        shellProvider.TranslateForm(convert);
        convert.SourcePath = classLocalMap.AbsFileName;
        convert.AppShell = shellProvider;

        if(formLocation.IsEmpty)
          convert.StartPosition = FormStartPosition.CenterScreen;
        else
        {
          convert.StartPosition = FormStartPosition.Manual;
          convert.Location = formLocation;
        }
        // Keeps the chosen location within the bounds of the screen that shows this control.
        convert.Bounds = GarraTix.UI.Extenders.GraphicsExtenders.getCorrectedBounds(convert.Bounds,
                                                                         BoundsSpecified.Location,
                                                                         Screen.GetBounds(this));
        convert.FormClosed += convert_FormClosed;
        convert.ShowDialog(this);
      }
      
    }

    /// <summary>
    /// Saves where the user left the form, so ConvertTypeMap reopens it there.
    /// </summary>
    void convert_FormClosed(object sender, FormClosedEventArgs e)
    {
      ConvertTypeMapForm convert = sender as ConvertTypeMapForm;
      formLocation = convert.Location;
    }

    /// <summary>
    /// Conversion is enabled only for binary map extensions; with no focused row the button keeps
    /// its previous state.
    /// </summary>
    private void View1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      ClassWithGeneralInformationMap classLocalMap = gridView1.GetFocusedRow() as ClassWithGeneralInformationMap;
      if (classLocalMap != null)
      {
        string ext = Path.GetExtension(classLocalMap.AbsFileName).ToLower();
        btnConvert.Enabled = CheckedItemHelper.IsBinaryMapExtension(ext);
      }

    }

    /// <summary>
    /// Picks a per-row editor for the delete-after-close column: rows with a supported map format
    /// get the check box, the rest get buttonRepo.
    /// </summary>
    private void repositoryItemCustomDraw(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
    {
      if (e.RowHandle < 0)
        return;
      if (e.Column == colDeleteAfterCloseAG)
      {
        ClassWithGeneralInformationMap classLocalMap = gridView1.GetRow(e.RowHandle) as ClassWithGeneralInformationMap;
        if (classLocalMap != null)
        {
          string ext = Path.GetExtension(classLocalMap.AbsFileName).ToLower();
          e.RepositoryItem = CheckedItemHelper.IsSupportedMapFormat(ext) ? repChkDelFile : buttonRepo;
        }
      }
    }


    /// <summary>
    /// Adds files to the program-level admin settings without the control. It returns silently when
    /// the shell yields nothing or the first object is not setModuleCommon, and saves only if at
    /// least one file was added.
    /// </summary>
    internal static void ImportMapFiles(GarraTix.UI.IZennoDor shell, string[] fileNames)
    {
      setModuleCommon settings;

      IAutoGRAPHSettings[] returnObj = shell.GetMySettings(SettingsType.Program, ElementType.Admin, default(Guid), InheritType.Inherit);
      
      if (returnObj == null)
        return; 
      if (returnObj.Length == 0)
        return;
      // All edits below are made on the array returned by CloneObject, and only that array is
      // passed to SetMySettings.
      returnObj = shell.CloneObject(returnObj) as IAutoGRAPHSettings[];

      settings = returnObj[0] as setModuleCommon;
      if (settings == null)
        return;

      if(settings.LocalListMaps != null)
      {
        // Paths are resolved before the insert so the duplicate checks compare current absolute
        // paths.
        if (settings.LocalListMaps.Count > 0)
          ResolveMapPaths(shell, settings);
      }
      else
        if (settings.LocalListMaps == null)
          settings.LocalListMaps = new List<ClassWithGeneralInformationMap>();

      if (InsertMapFilesInList(shell, fileNames, true, settings))
        shell.SetMySettings(returnObj, SettingsType.Program, ElementType.Admin, default(Guid));
    }
    /// <summary>
    /// Removes the first entry whose absolute path equals fileName, ignoring case through ToLower
    /// on both sides, and saves only when an entry was removed.
    /// </summary>
    internal static void RemoveMapByName(GarraTix.UI.IZennoDor shell, string fileName)
    {
      int i = 0;
      bool res = false;
      IAutoGRAPHSettings[] returnObj = shell.GetMySettings(SettingsType.Program, ElementType.Admin, default(Guid), InheritType.Inherit);
      if (returnObj == null)
        return;
      if (returnObj.Length == 0)
        return;
      returnObj = shell.CloneObject(returnObj) as IAutoGRAPHSettings[];

      setModuleCommon settings = returnObj[0] as setModuleCommon;
      if (settings == null)
        return;

      if (settings.LocalListMaps != null && settings.LocalListMaps.Count > 0)
        ResolveMapPaths(shell, settings);
      else
        if (settings.LocalListMaps == null)
          settings.LocalListMaps = new List<ClassWithGeneralInformationMap>();

      fileName = fileName.ToLower();
      for (; i < settings.LocalListMaps.Count; i++)
      {
        if (settings.LocalListMaps[i].AbsFileName.ToLower() == fileName)
        {
          settings.LocalListMaps.RemoveAt(i);
          res = true;
          break;
        }
      }

      if (res)
        shell.SetMySettings(returnObj, SettingsType.Program, ElementType.Admin, default(Guid));
    }

    /// <summary>
    /// Add to option list new map files
    /// </summary>
    private static bool InsertMapFilesInList(GarraTix.IZennoDor shell, string[] fileNames, bool bUseMap, setModuleCommon settings)
    {
      bool res = false;
      for (int numFiles = 0; numFiles < fileNames.Length; numFiles++)
      {
        string ext = Path.GetExtension(fileNames[numFiles]).ToLower();

        if (!CheckedItemHelper.IsSupportedMapFormat(ext) && !OverviewPanel.MatchesMapName(ext))
          continue;
        // Binary map files are deduplicated by folder: any binary entry already in the same
        // directory counts as present, so a second binary file dropped from that folder is
        // skipped.
        bool bIsMap = CheckedItemHelper.IsBinaryMapExtension(ext);
        string dirName = bIsMap ? Path.GetDirectoryName(fileNames[numFiles]) : String.Empty;

        int i;
        for (i = 0; i < settings.LocalListMaps.Count; i++)
        {
          if (bIsMap)
          {
            string absFile = settings.LocalListMaps[i].AbsFileName;
            if (!CheckedItemHelper.IsBinaryMapExtension(Path.GetExtension(absFile).ToLower()))
              continue;
            if (dirName != Path.GetDirectoryName(absFile))
              continue;
            break;
          }
          else
            if (settings.LocalListMaps[i].AbsFileName == fileNames[numFiles])
            break;
        }
        // The loop ran to the end without a match, so the file is new; it is stored relative to
        // the common data folder along with its absolute path.
        if (i == settings.LocalListMaps.Count)
        {
          string absFile = fileNames[numFiles];
          string rlvFileName = shell.GetRelativeFileName(shell.CommonDataFolder, absFile, true);
          settings.LocalListMaps.Add(new ClassWithGeneralInformationMap(rlvFileName, absFile, BaseFolderLocalMap.CommonData) { bUseMap = bUseMap });
          res = true;
        }
      }
      return res;
    }


    /// <summary>
    /// Update change paths
    /// </summary>
    internal static void ResolveMapPaths(GarraTix.IZennoDor shell, setModuleCommon settings)
    {
      for (int i = 0; i < settings.LocalListMaps.Count; i++)
        settings.LocalListMaps[i].AbsFileName = MapControl2.ResolveMapFile(shell, settings.LocalListMaps[i].FileName, settings.LocalListMaps[i].baseFolderLocalMap);
    }
    #region SettingsCtrl
    /// <summary>
    /// Receives the host's settings: it stores the shell, builds a new working settings object from
    /// the incoming one, and resolves paths when there are entries.
    /// </summary>
    private void GetCtrlSettings(object sender, ControlSettingsEventArgs e)
    {
      setModuleCommon ctrlSettings = e.SettingsObject as setModuleCommon;
      if (ctrlSettings == null)
        return;

      shellProvider = (GarraTix.UI.IZennoDor)e.ShellProvider;
      mySettings = new setModuleCommon(ctrlSettings);

      if (mySettings.LocalListMaps == null)
        return;
      if (mySettings.LocalListMaps.Count == 0)
        return;
      ResolveMapPaths(shellProvider, mySettings);
    }

    /// <summary>
    /// Writes the grid's list into the outgoing settings; a null local list leaves the target's
    /// list as it was.
    /// </summary>
    private void SetCtrlSettings(object sender, ControlSettingsEventArgs e)
    {
      setModuleCommon ctrlSettings = e.SettingsObject as setModuleCommon;

      if (ctrlSettings == null)
        return;
      if (mySettings.LocalListMaps != null)
        ctrlSettings.LocalListMaps = mySettings.LocalListMaps;
    }
    #endregion
    /// <summary>
    /// Disposes the designer container before the base control's cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private DevExpress.XtraGrid.Columns.GridColumn colFileName;
    private DevExpress.XtraGrid.Columns.GridColumn colIndexName;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupRepository;
    private DevExpress.XtraEditors.SimpleButton btnRemove;
    private DevExpress.XtraGrid.Columns.GridColumn colUseMap;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkUseMap;
    private DevExpress.XtraGrid.Columns.GridColumn colTypeBorder;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupTypeBorder;
    private DevExpress.XtraGrid.Columns.GridColumn colSecondary;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupSecondary;
    private DevExpress.XtraGrid.Columns.GridColumn colOption;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkOption;
    private DevExpress.XtraEditors.SimpleButton btnConvert;
    private DevExpress.XtraGrid.Columns.GridColumn colDeleteAfterCloseAG;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkDelFile;

    /// <summary>
    /// Builds the grid with its columns and editors, the button bar below it, and the multiselect
    /// file dialog, and wires the Load and settings exchange events to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucModuleCommonVecMaps));
      this.gridControl1 = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colUseMap = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repChkUseMap = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colOption = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repChkOption = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colDeleteAfterCloseAG = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repChkDelFile = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colIndexName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.lookupRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colTypeBorder = new DevExpress.XtraGrid.Columns.GridColumn();
      this.lookupTypeBorder = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.colSecondary = new DevExpress.XtraGrid.Columns.GridColumn();
      this.lookupSecondary = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      this.btnConvert = new DevExpress.XtraEditors.SimpleButton();
      this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
      this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkUseMap)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkOption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkDelFile)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupRepository)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupTypeBorder)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupSecondary)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
      this.splitContainerControl1.Panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
      this.splitContainerControl1.Panel2.SuspendLayout();
      this.splitContainerControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // gridControl1
      // 
      this.gridControl1.AllowDrop = true;
      this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridControl1.Location = new System.Drawing.Point(0, 0);
      this.gridControl1.MainView = this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookupRepository,
            this.repChkUseMap,
            this.lookupTypeBorder,
            this.lookupSecondary,
            this.repChkOption,
            this.repChkDelFile});
      this.gridControl1.Size = new System.Drawing.Size(545, 337);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
      this.gridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragDrop);
      this.gridControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridControl1_DragEnter);
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUseMap,
            this.colOption,
            this.colDeleteAfterCloseAG,
            this.colFileName,
            this.colIndexName,
            this.colTypeBorder,
            this.colSecondary});
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsNavigation.UseTabKey = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.customDrawCellForStylePath);
      this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.repositoryItemCustomDraw);
      this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.View1_FocusedRowChanged);
      // 
      // colUseMap
      // 
      this.colUseMap.ColumnEdit = this.repChkUseMap;
      this.colUseMap.FieldName = StringTable.Lookup(29736);
      this.colUseMap.Name = "colUseMap";
      this.colUseMap.OptionsColumn.AllowMove = false;
      this.colUseMap.OptionsColumn.AllowSize = false;
      this.colUseMap.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colUseMap.OptionsColumn.FixedWidth = true;
      this.colUseMap.OptionsColumn.ShowCaption = false;
      this.colUseMap.OptionsFilter.AllowFilter = false;
      this.colUseMap.ToolTip = StringTable.Lookup(27627);
      this.colUseMap.Visible = true;
      this.colUseMap.VisibleIndex = 0;
      this.colUseMap.Width = 20;
      // 
      // repChkUseMap
      // 
      this.repChkUseMap.AutoHeight = false;
      this.repChkUseMap.Caption = StringTable.Lookup(29900);
      this.repChkUseMap.Name = "repChkUseMap";
      // 
      // colOption
      // 
      this.colOption.Caption = StringTable.Lookup(29892);
      this.colOption.ColumnEdit = this.repChkOption;
      this.colOption.FieldName = StringTable.Lookup(27508);
      this.colOption.Name = "colOption";
      this.colOption.OptionsColumn.AllowMove = false;
      this.colOption.OptionsColumn.AllowSize = false;
      this.colOption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colOption.OptionsColumn.FixedWidth = true;
      this.colOption.OptionsFilter.AllowFilter = false;
      this.colOption.ToolTip = StringTable.Lookup(29892);
      this.colOption.Visible = true;
      this.colOption.VisibleIndex = 1;
      this.colOption.Width = 44;
      // 
      // repChkOption
      // 
      this.repChkOption.AutoHeight = false;
      this.repChkOption.Caption = StringTable.Lookup(29900);
      this.repChkOption.Name = "repChkOption";
      // 
      // colDeleteAfterCloseAG
      // 
      this.colDeleteAfterCloseAG.Caption = StringTable.Lookup(29860);
      this.colDeleteAfterCloseAG.ColumnEdit = this.repChkDelFile;
      this.colDeleteAfterCloseAG.FieldName = StringTable.Lookup(27450);
      this.colDeleteAfterCloseAG.Name = "colDeleteAfterCloseAG";
      this.colDeleteAfterCloseAG.OptionsColumn.AllowMove = false;
      this.colDeleteAfterCloseAG.OptionsColumn.AllowSize = false;
      this.colDeleteAfterCloseAG.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colDeleteAfterCloseAG.OptionsColumn.FixedWidth = true;
      this.colDeleteAfterCloseAG.OptionsFilter.AllowFilter = false;
      this.colDeleteAfterCloseAG.ToolTip = StringTable.Lookup(29860);
      this.colDeleteAfterCloseAG.Visible = true;
      this.colDeleteAfterCloseAG.VisibleIndex = 2;
      this.colDeleteAfterCloseAG.Width = 44;
      // 
      // repChkDelFile
      // 
      this.repChkDelFile.AutoHeight = false;
      this.repChkDelFile.Name = "repChkDelFile";
      // 
      // colFileName
      // 
      this.colFileName.Caption = StringTable.Lookup(29937);
      this.colFileName.FieldName = StringTable.Lookup(29951);
      this.colFileName.Name = "colFileName";
      this.colFileName.OptionsColumn.AllowEdit = false;
      this.colFileName.OptionsColumn.AllowMove = false;
      this.colFileName.OptionsFilter.AllowFilter = false;
      this.colFileName.ToolTip = StringTable.Lookup(29937);
      this.colFileName.Visible = true;
      this.colFileName.VisibleIndex = 3;
      this.colFileName.Width = 85;
      // 
      // colIndexName
      // 
      this.colIndexName.Caption = StringTable.Lookup(29779);
      this.colIndexName.ColumnEdit = this.lookupRepository;
      this.colIndexName.FieldName = StringTable.Lookup(27478);
      this.colIndexName.Name = "colIndexName";
      this.colIndexName.OptionsColumn.AllowMove = false;
      this.colIndexName.OptionsColumn.AllowSize = false;
      this.colIndexName.OptionsColumn.FixedWidth = true;
      this.colIndexName.OptionsFilter.AllowFilter = false;
      this.colIndexName.ToolTip = StringTable.Lookup(29779);
      this.colIndexName.Visible = true;
      this.colIndexName.VisibleIndex = 4;
      this.colIndexName.Width = 130;
      // 
      // lookupRepository
      // 
      this.lookupRepository.AutoHeight = false;
      this.lookupRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookupRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(30022), StringTable.Lookup(29762))});
      this.lookupRepository.DisplayMember = StringTable.Lookup(30022);
      this.lookupRepository.Name = "lookupRepository";
      this.lookupRepository.NullText = "";
      this.lookupRepository.PopupFormMinSize = new System.Drawing.Size(100, 0);
      this.lookupRepository.PopupSizeable = false;
      this.lookupRepository.PopupWidth = 100;
      this.lookupRepository.ValueMember = StringTable.Lookup(29836);
      // 
      // colTypeBorder
      // 
      this.colTypeBorder.Caption = StringTable.Lookup(30046);
      this.colTypeBorder.ColumnEdit = this.lookupTypeBorder;
      this.colTypeBorder.FieldName = StringTable.Lookup(27538);
      this.colTypeBorder.Name = "colTypeBorder";
      this.colTypeBorder.OptionsColumn.AllowMove = false;
      this.colTypeBorder.OptionsColumn.AllowSize = false;
      this.colTypeBorder.OptionsColumn.FixedWidth = true;
      this.colTypeBorder.OptionsFilter.AllowFilter = false;
      this.colTypeBorder.ToolTip = StringTable.Lookup(30046);
      this.colTypeBorder.Visible = true;
      this.colTypeBorder.VisibleIndex = 5;
      this.colTypeBorder.Width = 120;
      // 
      // lookupTypeBorder
      // 
      this.lookupTypeBorder.AutoHeight = false;
      this.lookupTypeBorder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookupTypeBorder.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringTable.Lookup(30022), StringTable.Lookup(30025))});
      this.lookupTypeBorder.DisplayMember = StringTable.Lookup(30022);
      this.lookupTypeBorder.Name = "lookupTypeBorder";
      this.lookupTypeBorder.NullText = "";
      this.lookupTypeBorder.PopupFormMinSize = new System.Drawing.Size(125, 0);
      this.lookupTypeBorder.PopupSizeable = false;
      this.lookupTypeBorder.PopupWidth = 125;
      this.lookupTypeBorder.ValueMember = StringTable.Lookup(29836);
      // 
      // colSecondary
      // 
      this.colSecondary.Caption = StringTable.Lookup(29814);
      this.colSecondary.ColumnEdit = this.lookupSecondary;
      this.colSecondary.Name = "colSecondary";
      this.colSecondary.OptionsColumn.AllowMove = false;
      this.colSecondary.OptionsColumn.AllowSize = false;
      this.colSecondary.OptionsColumn.FixedWidth = true;
      this.colSecondary.OptionsFilter.AllowFilter = false;
      this.colSecondary.Width = 100;
      // 
      // lookupSecondary
      // 
      this.lookupSecondary.AutoHeight = false;
      this.lookupSecondary.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lookupSecondary.Name = "lookupSecondary";
      this.lookupSecondary.NullText = "";
      // 
      // splitContainerControl1
      // 
      this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
      this.splitContainerControl1.Horizontal = false;
      this.splitContainerControl1.IsSplitterFixed = true;
      this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
      this.splitContainerControl1.Name = "splitContainerControl1";
      this.splitContainerControl1.Panel1.Controls.Add(this.gridControl1);
      this.splitContainerControl1.Panel2.Controls.Add(this.btnConvert);
      this.splitContainerControl1.Panel2.Controls.Add(this.btnRemove);
      this.splitContainerControl1.Panel2.Controls.Add(this.btnAdd);
      this.splitContainerControl1.Panel2.MinSize = 40;
      this.splitContainerControl1.Size = new System.Drawing.Size(545, 387);
      this.splitContainerControl1.SplitterPosition = 40;
      this.splitContainerControl1.TabIndex = 1;
      // 
      // btnConvert
      // 
      this.btnConvert.Enabled = false;
      this.btnConvert.Location = new System.Drawing.Point(235, 8);
      this.btnConvert.Name = "btnConvert";
      this.btnConvert.Size = new System.Drawing.Size(110, 23);
      this.btnConvert.TabIndex = 2;
      this.btnConvert.Text = StringTable.Lookup(27608);
      this.btnConvert.Click += new System.EventHandler(this.ConvertTypeMap);
      // 
      // btnRemove
      // 
      this.btnRemove.Location = new System.Drawing.Point(119, 8);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(110, 23);
      this.btnRemove.TabIndex = 1;
      this.btnRemove.Text = StringTable.Lookup(29997);
      this.btnRemove.Click += new System.EventHandler(this.remove_file_click);
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(3, 8);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(110, 23);
      this.btnAdd.TabIndex = 0;
      this.btnAdd.Text = StringTable.Lookup(29727);
      this.btnAdd.Click += new System.EventHandler(this.AddFiles);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.Filter = resources.GetString(StringTable.Lookup(29703));
      this.openFileDialog1.FilterIndex = 7;
      this.openFileDialog1.Multiselect = true;
      // 
      // ucModuleCommonVecMaps
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.splitContainerControl1);
      this.Name = "ucModuleCommonVecMaps";
      this.Size = new System.Drawing.Size(545, 387);
      this.Text = StringTable.Lookup(27576);
      this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.SetCtrlSettings);
      this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.GetCtrlSettings);
      this.Load += new System.EventHandler(this.load_file);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkUseMap)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkOption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repChkDelFile)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupRepository)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupTypeBorder)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lookupSecondary)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
      this.splitContainerControl1.Panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
      this.splitContainerControl1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
      this.splitContainerControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
