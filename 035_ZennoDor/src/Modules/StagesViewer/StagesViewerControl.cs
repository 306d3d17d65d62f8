/*
 * Shows stage records in a DevExpress banded grid, built from the stage data arrays of the switch
 * parameter chosen in a popup tree. LoadData pulls the current data arrays from the shell's data
 * provider, keeps reference arrays and a location handle, then passes the data on to SetDataArrays
 * and SetPrmsGroupInfos. RefreshStages rebuilds the state image list, looks up a preset parameter,
 * drops stages by off state or by a numeric or boolean filter on one parameter, binds the result
 * and restores the focused row. Settings travel through ItemViewSettings in both directions, and
 * the filter fields are shared by the load, save and refresh paths.
 */
namespace ZennoDor.Modules.StagesViewer
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Linq;
  using System.Windows.Forms;
  using GarraTix;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Views.BandedGrid;
  using DevExpress.XtraGrid.Views.Base;
  using DevExpress.XtraTreeList;
  using Modules.TripsSelector;

  public partial class StagesViewerControl : UserControl
  {
    public StagesViewerControl()
    {
      this.InitializeComponent();
      this.InitializeOwnComponent();

      // These counts are taken right after InitializeComponent and InitializeOwnComponent, so they
      // cover only the columns, bands and group summaries that those two set up.
      this.initialColumnCount = this.bandedGridView.Columns.Count;
      this.initialBandCount = this.bandedGridView.Bands.Count;
      this.initialGroupSummaryCount = this.bandedGridView.GroupSummary.Count;

      // Each link of the actions sub-menu is also added to the grid popup menu, so the same
      // actions can be reached from both places.
      foreach (LinkPersistInfo link in this.barSubItemActions.LinksPersistInfo)
        this.popupMenuGrid.LinksPersistInfo.Add(link);

      // The boolean filter lookup lists FilterBoolLookUp: a null value means no filter, while 0d
      // and 1d are compared as doubles with the parameter value in RefreshStages.
      this.lookUpEdtValueType.DataSource = this.FilterBoolLookUp;
    }

    [Translatable]
    public string strPage = "Страница";
    [Translatable]
    public string strOf = "of";
    [Translatable]
    public string str_Error = "Ошибка";
    /// <summary>
    /// Paired index by index with columnNameAdd: StagesViewerControl_Load builds one MultiCaption
    /// from each pair and loops over columnNameAdd's length, so this array must be at least as long
    /// and in the same order.
    /// </summary>
    [Translatable]
    public string[] arr_columnNameAdd = new string[] { string.Empty,
                                   Properties.Resources.switchPrm,
                                   Properties.Resources.ltrPrm,
                                   Properties.Resources.ltrCol };
    [Translatable]
    public string str_CopiedRows = "Copied rows";
    [Translatable]
    public string str_Info = "Info";
    [Translatable]
    public string str_EditColumn = "Edit";
    [Translatable]
    public string str_EditBand = "Edit";
    [Translatable]
    public string str_DeleteColumn = "Delete";
    [Translatable]
    public string str_DeleteBand = "Delete";
    [Translatable]
    public string str_filtered = "Filtered records";
    [Translatable]
    public string str_from = "From:";
    [Translatable]
    public string str_to = "To:";
    [Translatable]
    public string str_offStateHidden = "Missing records with off state";
    [Translatable]
    public string str_showOffState = "Show off state";

    /// <summary>
    /// The first item has a null value; its text is also used as NullText of the value editor, so
    /// an empty editor shows the same no-filter label.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] FilterBoolLookUp = new LookUpEditItem[] {
      new LookUpEditItem(null, "<Без фильтра>"), new LookUpEditItem(0d, "Выкл."), new LookUpEditItem(1d, "Вкл."), };

    readonly string[] columnNameAdd = new string[] { string.Empty,
                                   Properties.Resources.switchPrm,
                                   Properties.Resources.ltrPrm,
                                   Properties.Resources.ltrCol };

    internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> selectedColumns;
    internal List<PresetItem> presets;

    private List<AGFixedBandInfo> rootBands;
    internal Guid fileGUID;
    internal Modules.TripsSelector.ColumnsEditForm columnsEditForm;

    MultiCaption[] multicaptions;

    internal IZennoDor shell;

    private System.Threading.Thread thread;

    /// <summary>
    /// True by default, so stages with StatusIndex 0 are listed and the first off status image is
    /// added unless the user turns it off.
    /// </summary>
    private bool useOffStates = true;
    private bool filterEnabled;
    /// <summary>
    /// Inclusive lower and upper bounds of the numeric filter; null leaves that side open, and with
    /// both null a non-boolean filter is not applied.
    /// </summary>
    private double? startValue;
    private double? endValue;
    /// <summary>
    /// Exact value a boolean filter must match; null lets every value through.
    /// </summary>
    private double? boolFilterValue;

    /// <summary>
    /// Replaced in RefreshStages by the return type of the filter parameter once one is found;
    /// Boolean switches the filter from a range test to an exact match.
    /// </summary>
    private ReturnType filterReturnType = ReturnType.TimeSpan;
    private string filterParamName = string.Empty;
    private AddValueType filterAddValueType;

    private readonly List<LookUpEditItem> filterParamItems = new List<LookUpEditItem>();
    /// <summary>
    /// Stays -1 until LoadSettings fills it from the settings or from the current stage band width;
    /// SaveSettings writes it back unchanged.
    /// </summary>
    private int stageBandWidth = -1;

    private int[] referenceFilePelriMex;
    private DateTime[] referenceUDTs;
    private CrdFiltration[] referenceLLFs;
    private Coordinates[] referenceCRDs;
    private TimeZoneInfo timeZoneInfo;
    private GarraTix.StageDataArrays stageArrs;

    private IDisposable locationHandle;

    /// <summary>
    /// Reset to Empty on every refresh and then set from the status images; Empty means no images,
    /// which gives the image column a width of 0 and hides it.
    /// </summary>
    private Size imageSize = Size.Empty;

    private DevPrmInfo presetDevPrmInfo;

    /// <summary>
    /// One flag per entry of stageArrs.stage, newly allocated with all flags false on each refresh;
    /// stays null when there is no stage data.
    /// </summary>
    private bool[] highlightedStages;

    private bool isRectSelecting;

    private int initialColumnCount;
    private int initialBandCount;
    private int initialGroupSummaryCount;

    private Size cachedSize = Size.Empty;

    private int positionFileID;
    /// <summary>
    /// LoadData sets these to 0 and DateTime.MinValue for PositionType.Begin, or to int.MaxValue
    /// and DateTime.MaxValue otherwise, whenever the position is not kept.
    /// </summary>
    private DateTime positionUDT = DateTime.MinValue;

    private ParametersFilter parametersFilter;
    private bool parametersFilterEnabled;

    private DevPrmsGroupInfo[] tripPrmsGroupInfos;

    #region Colors
    Color[] onStateColors;
    Color[] highlightedOnStateColors;
    Color[] deselectedOnStateColors;
    Color[] rectSelectingOnStateColors;

    Color[] offStateColors;
    Color[] highlightedOffStateColors;

    Color noStateColor;
    Color highlightedNoStateColor;
    Pen   penNoState;
    Pen   penHighlightedNoState;

    Color   offStateColor;
    Color   highlightedOffStateColor;
    Pen     penOffState;
    Pen     penHighlightedOffState;

    string presetString;
    Pen dividingLine;
    #endregion

    const int MinWidth = 40;

    const int AbsoluteWidth = 90;

    private string formatStrFilter;

    AddValueType addValueType;

    bool captionsModified;

    private readonly ImageAttributes overlayRectColor = new ImageAttributes();

    GridBand focusedCustomBand;
    BandedGridColumn focusedColumn;

    List<SwitchTreeListNode> saveLayoutSelectedSwitchPrm;
    string saveLayoutGroup;
    string saveLayoutSwitchPrm;

    System.Windows.Forms.Timer timer;
    bool timerEnabled;

    #region Designer fields
    private IContainer components;
    private Bar barTools;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private AdvBandedGridView bandedGridView;
    private BandedGridColumn colStage;
    private BarManager barManager;
    private GridControl gridControl;
    private ImageCollection imageCollection;
    private PopupMenu popupMenuGrid;
    private BarCheckItem barCheckHideIcons;
    private BarButtonItem barButtonItem1;
    private BarButtonItem barButtonItem2;
    private BarSubItem barSubItemActions;
    private BarButtonItem barButtonItem3;
    private BarCheckItem barCheckShowCheckBoxRow;
    private BandedGridColumn bandedGridColumn1;
    private BarEditItem barEditSwitchPrm;
    private RepositoryItemPopupContainerEdit repositoryItemPopupSwitchPrm;
    private PopupContainerControl popupContainerSwitchPrm;
    private TreeList treeListSwitchPrm;
    private BandedGridColumn colImage;
    private BarSubItem barSubItemGroupFooters;
    private BarCheckItem barCheckGroupFootersNo;
    private BarCheckItem barCheckGroupFootersExpanded;
    private BarCheckItem barCheckGroupFootersAll;
    private RepositoryItemImageComboBox repositoryItemImageComboBoxState;
    private GridBand bandStage;
    private GridBand bandInfo;
    private ImageCollection imageCollectionStates;
    private BarCheckItem barCheckColumnHeaderAutoHeight;
    private BarButtonItem barButtonItem4;
    private BarButtonItem barButtonItem5;
    private BarCheckItem barCheckAutoFitColumnWidth;
    private BarCheckItem barCheckItem1;
    private PopupMenu popupMenuBands;
    private BarButtonItem barButtonItem6;
    private BarButtonItem barButtonItem7;
    private BarSubItem barSubItem1;
    private BarButtonItem barButtonItem8;
    private BarButtonItem barButtonItem9;
    private BarButtonItem barButtonItem10;
    private BarButtonItem barButtonItem11;
    private BarButtonItem barButtonItem12;
    private BarButtonItem barButtonItem13;
    private BarButtonItem barButtonItem14;
    private BarButtonItem barButtonItem15;
    private BarButtonItem barButtonItem16;
    private BarEditItem barEditMinValue;
    private RepositoryItemSpinEdit repositoryItemSpinMinValue;
    private BarEditItem barEditMaxValue;
    private RepositoryItemSpinEdit repositoryItemSpinMaxValue;
    private RepositoryItemTextEdit repositoryItemTextEdit1;
    private RepositoryItemTextEdit repositoryItemTextEdit2;
    private BarCheckItem barCheckShowOffState;
    private BarEditItem barEditFilterParam;
    private RepositoryItemLookUpEdit repositoryItemLookUpFilterParam;
    private BarCheckItem barCheckFilter;
    private Bar barFilter;
    private BarEditItem barEditItem1;
    private BarEditItem barEditBoolValue;
    private RepositoryItemLookUpEdit lookUpEdtValueType;
    private BarSubItem barSubItem2;
    private BarEditItem barEditColumnMinWidth;
    private RepositoryItemSpinEdit spinEdtColumnMinWidth;
    private BarButtonItem barButtonItem17;
    private BarButtonItem barButtonItem18;
    private BarButtonItem barButtonItem19;
    private RepositoryItemTextEdit repositoryItemTextEdit3;
    private BarEditItem barEditColumnMaxWidth;
    private RepositoryItemSpinEdit spinEdtColumnMaxWidth;
    private RepositoryItemTextEdit repositoryItemTextEdit4;
    private BarButtonItem barButtonItem20;
    #endregion

    /// <summary>
    /// Hooks DataSourceChanged, fills the filter parameter list and binds it, then copies the
    /// filter fields into the bar editors. LoadSettings only sets these fields, so when it runs
    /// before Load, these lines are what show its filter values.
    /// </summary>
    private void StagesViewerControl_Load(object sender, EventArgs e)
    {
      this.gridControl.MainView.DataSourceChanged += this.MainView_DataSourceChanged;
      this.FillFilterParams();
      this.repositoryItemLookUpFilterParam.DataSource = this.filterParamItems;
      this.barCheckShowOffState.Checked = this.useOffStates;
      this.barCheckFilter.Checked = this.filterEnabled;
      this.barFilter.Visible = this.filterEnabled;
      this.barEditMinValue.EditValue = this.startValue;
      this.barEditMaxValue.EditValue = this.endValue;
      this.lookUpEdtValueType.NullText = this.FilterBoolLookUp[0].Text;

      // Needs this.shell to be set before the control loads, since each caption is created through
      // the shell's translator.
      this.multicaptions = new MultiCaption[this.columnNameAdd.Length];
      for (int i = 0; i < this.columnNameAdd.Length; i++)
        this.multicaptions[i] = this.shell.Translator.CreateMultiCaption(this.columnNameAdd[i], this.arr_columnNameAdd[i]);
    }

    /// <summary>
    /// Writes the current view state into settings; the switch parameter comes from the node held
    /// by the popup editor, and with no node both names are cleared to null.
    /// </summary>
    internal void SaveSettings(ItemViewSettings settings)
    {
      SwitchTreeListNode node = (SwitchTreeListNode)this.barEditSwitchPrm.EditValue;
      if (node != null)
      {
        settings.GroupName = node.groupName;
        settings.SwitchPrmName = node.name;
      }
      else
      {
        settings.GroupName = null;
        settings.SwitchPrmName = null;
      }
      settings.AutoFitColumnWidth = this.barCheckAutoFitColumnWidth.Checked;
      settings.StageWidth = this.stageBandWidth;
      settings.InfoWidth = this.bandInfo.Width;
      settings.HideIcons = this.barCheckHideIcons.Checked;
      // When none of the three footer checks is set, GroupFooters keeps whatever value settings
      // already had.
      if (this.barCheckGroupFootersNo.Checked)
        settings.GroupFooters = GroupFootersVisibility.No;
      else if (this.barCheckGroupFootersExpanded.Checked)
        settings.GroupFooters = GroupFootersVisibility.Expanded;
      else if (this.barCheckGroupFootersAll.Checked)
        settings.GroupFooters = GroupFootersVisibility.All;
      settings.ShowCheckBoxRow = this.barCheckShowCheckBoxRow.Checked;
      settings.ColumnHeaderAutoHeight = this.barCheckColumnHeaderAutoHeight.Checked;
      settings.ShowOffStates = this.useOffStates;
      settings.FilterEnabled = this.filterEnabled;
      settings.MinValue = this.startValue;
      settings.MaxValue = this.endValue;
      settings.FilterParamName = this.filterParamName;
      settings.FilterAddValueType = this.filterAddValueType;
      settings.BoolValue = this.boolFilterValue;
      // The spin editors hold decimals; a null or other value leaves the stored width as it was.
      // decimal.ToInt32 truncates toward zero, so 45.7 is saved as 45.
      if (this.barEditColumnMinWidth.EditValue is decimal)
        settings.ColumnMinWidth = decimal.ToInt32((decimal)this.barEditColumnMinWidth.EditValue);
      if (this.barEditColumnMaxWidth.EditValue is decimal)
        settings.ColumnMaxWidth = decimal.ToInt32((decimal)this.barEditColumnMaxWidth.EditValue);
    }

    /// <summary>
    /// Copies the filter fields first, then brings the check items in line. Each PerformClick runs
    /// only when the saved value differs from the current check state, so the click, which toggles
    /// the check, ends on the saved value and also runs the item's handler.
    /// </summary>
    internal void LoadSettings(ItemViewSettings settings)
    {
      this.useOffStates = settings.ShowOffStates;
      this.filterEnabled = settings.FilterEnabled;
      this.startValue = settings.MinValue;
      this.endValue = settings.MaxValue;
      this.boolFilterValue = settings.BoolValue;
      // A null name keeps the current one, which starts as string.Empty.
      if (settings.FilterParamName != null)
        this.filterParamName = settings.FilterParamName;
      this.filterAddValueType = settings.FilterAddValueType;
      this.barEditColumnMinWidth.EditValue = (decimal)settings.ColumnMinWidth;
      this.barEditColumnMaxWidth.EditValue = (decimal)settings.ColumnMaxWidth;
      // Saved group and switch parameter names are only stored here; this method does not set the
      // switch parameter editor.
      this.saveLayoutGroup = settings.GroupName;
      this.saveLayoutSwitchPrm = settings.SwitchPrmName;
      if (settings.AutoFitColumnWidth != this.barCheckAutoFitColumnWidth.Checked)
        this.barCheckAutoFitColumnWidth.PerformClick();
      if (settings.HideIcons != this.barCheckHideIcons.Checked)
        this.barCheckHideIcons.PerformClick();
      // Footer checks are clicked whatever their state; a value outside the three cases clicks
      // none of them.
      switch (settings.GroupFooters)
      {
        case GroupFootersVisibility.No:
          this.barCheckGroupFootersNo.PerformClick();
          break;
        case GroupFootersVisibility.Expanded:
          this.barCheckGroupFootersExpanded.PerformClick();
          break;
        case GroupFootersVisibility.All:
          this.barCheckGroupFootersAll.PerformClick();
          break;
      }
      if (settings.ShowCheckBoxRow != this.barCheckShowCheckBoxRow.Checked)
        this.barCheckShowCheckBoxRow.PerformClick();
      // Any value of -1 or less counts as unset and falls back to the band's width; for example
      // StageWidth -1 with a 150-pixel band gives 150.
      this.stageBandWidth = settings.StageWidth > -1 ? settings.StageWidth : this.bandStage.Width;
      if (settings.InfoWidth > -1)
        this.bandInfo.Width = settings.InfoWidth;
      // Set through Checked directly, so unlike the items above no click is performed here.
      this.barCheckColumnHeaderAutoHeight.Checked = settings.ColumnHeaderAutoHeight;
      // Runs last so the view is initialised with all restored values; it uses this.shell, which
      // must already be set.
      this.InitView(this.gridControl.MainView, this.shell);
    }

    /// <summary>
    /// Re-initialises the view with the given shell, clears the rectangle-selection flag and
    /// replays the stored trip parameter groups with keepPosition true and PositionType.Begin.
    /// </summary>
    internal void Reload(IZennoDor shell)
    {
      this.InitView(this.gridControl.MainView, shell);
      this.isRectSelecting = false;
      this.SetPrmsGroupInfos(this.tripPrmsGroupInfos, true, PositionType.Begin, true);
    }

    /// <summary>
    /// Rebuilds the grid for the selected switch parameter. Focus is restored either near fileID,
    /// when keepPosition is set, or to the first or last row by position; presetPrmName and
    /// presetAddValueType choose presetDevPrmInfo.
    /// </summary>
    private void RefreshStages(bool keepPosition, PositionType position, int fileID, int rowIndex, string presetPrmName, AddValueType presetAddValueType)
    {
      int rowHandle = -1;
      this.presetDevPrmInfo = null;
      this.highlightedStages = null;
      // The focus handler is detached for the whole rebuild and attached again only after the new
      // row is focused, so it does not fire for rows picked while the data source is swapped.
      this.bandedGridView.FocusedRowChanged -= this.BandedGridView_FocusedRowChanged;
      try
      {
        this.bandedGridView.BeginUpdate();
        this.imageSize = Size.Empty;
        SwitchTreeListNode node = (SwitchTreeListNode)this.barEditSwitchPrm.EditValue;
        // With no node selected, stageArrs is null: the image list stays empty and the grid is
        // bound to null.
        this.stageArrs = node == null ? null : this.shell.DataProvider.GetStageDataArrays(node.name);

        ImageComboBoxItemCollection items = this.repositoryItemImageComboBoxState.Items;
        items.BeginUpdate();
        // Items and images are cleared together because each combo item stores its image index as
        // items.Count at the moment it is added.
        items.Clear();
        this.imageCollectionStates.Clear();
        if (this.stageArrs != null)
        {
          if (this.stageArrs.stage != null && this.stageArrs.stage.Length != 0)
          {
            this.highlightedStages = new bool[this.stageArrs.stage.Length];
            if (this.tripPrmsGroupInfos != null)
            {
              // A group that is itself a DevPrmInfo is compared directly; otherwise its
              // devPrmInfoArray is scanned. The first available parameter with the same name and
              // add-value type wins; the inner break only leaves the inner loop, so the check
              // after it ends the outer one.
              foreach (DevPrmsGroupInfo group in this.tripPrmsGroupInfos)
              {
                DevPrmInfo prm = group as DevPrmInfo;
                if (prm != null)
                {
                  if (prm.name == presetPrmName && prm.addValueType == presetAddValueType && prm.IsAvailable)
                  {
                    this.presetDevPrmInfo = prm;
                    break;
                  }
                  continue;
                }
                foreach (DevPrmInfo item in group.devPrmInfoArray)
                {
                  if (item.name == presetPrmName && item.addValueType == presetAddValueType && item.IsAvailable)
                  {
                    this.presetDevPrmInfo = item;
                    break;
                  }
                }
                if (this.presetDevPrmInfo != null)
                  break;
              }
            }
          }

          DevSwitchPrmStatusInfo[] onStatuses = this.stageArrs.onStatusesInfo;
          DevSwitchPrmStatusInfo[] offStatuses = this.stageArrs.offStatusInfo;
          // imageSize is passed by ref so it is updated from the on-status images and, when off
          // states are shown, from the off-status images too.
          if (onStatuses != null)
            DevSwitchPrmStatusInfo.UpdateMaxImageSize(onStatuses, ref this.imageSize);
          if (this.useOffStates && offStatuses != null && offStatuses.Length != 0)
            DevSwitchPrmStatusInfo.UpdateMaxImageSize(offStatuses, ref this.imageSize);

          if (this.imageSize != Size.Empty)
          {
            this.imageCollectionStates.ImageSize = this.imageSize;
            if (onStatuses != null)
            {
              // On status i gets combo value i + 1, leaving 0 for the off state, which matches
              // StatusIndex 0. Only statuses with exactly one small image get an item; with 1, 2
              // and 1 images, values 1 and 3 are added with image indexes 0 and 1.
              for (int i = 0, value = 1; i < onStatuses.Length; i++, value++)
              {
                Image[] images = onStatuses[i].smallImages;
                if (images != null && images.Length == 1)
                {
                  items.Add(new ImageComboBoxItem(string.Empty, value, items.Count));
                  Image image = images[0];
                  // The source image is locked while it is cloned, and the clone rather than the
                  // source goes into the image collection.
                  lock (image)
                    this.imageCollectionStates.AddImage((Image)image.Clone());
                }
              }
            }
            if (this.useOffStates && offStatuses != null && offStatuses.Length != 0)
            {
              // Only the first off status is used for the off-state image.
              Image[] images = offStatuses[0].smallImages;
              if (images != null && images.Length == 1)
              {
                items.Add(new ImageComboBoxItem(string.Empty, 0, items.Count));
                Image image = images[0];
                lock (image)
                  this.imageCollectionStates.AddImage((Image)image.Clone());
              }
            }
          }
        }
        items.EndUpdate();

        this.UpdateBands(this.bandedGridView);

        StatusStage[] stages = this.stageArrs != null ? this.stageArrs.stagesInfoArray : null;
        // When a filter parameter item matches, its name, add-value type and return type replace
        // the stored filter fields; otherwise the previous values stay.
        LookUpEditItem filterItem = this.filterParamItems.FirstOrDefault(this.IsFilterParamItem);
        DevPrmInfo filterPrm = filterItem != null ? filterItem.Value as DevPrmInfo : null;
        if (filterPrm != null)
        {
          this.filterParamName = filterPrm.name;
          this.filterAddValueType = filterPrm.addValueType;
          this.filterReturnType = filterPrm.returnType;
        }
        this.UpdateFilterEditors(filterPrm);

        if (stages != null)
        {
          Array values = null;
          ReturnType valueType = ReturnType.Boolean;
          ArrayOperations.ValueGetter getter = null;
          // Values are read only when the filter check is on, a boolean parameter is chosen or at
          // least one bound is set, and the parameter has a creation index of 0 or more.
          if (this.barCheckFilter.Checked)
          {
            if (this.filterReturnType == ReturnType.Boolean || this.startValue.HasValue || this.endValue.HasValue)
            {
              if (filterPrm != null && filterPrm.creationIndex >= 0 && this.stageArrs.stage != null)
              {
                values = this.stageArrs.stage[filterPrm.creationIndex];
                // Arithmetic values take their type from arithmReturnTypes, indexed by the
                // parameter's return type; the getter is then picked by that resulting type.
                valueType = filterPrm.addValueType == AddValueType.Arithmetic
                  ? DevPrmInfo.arithmReturnTypes[(int)filterPrm.returnType]
                  : filterPrm.returnType;
                getter = ArrayOperations.valueGetters[(int)valueType];
              }
            }
          }

          // The off-state toggle is shown only when some stage has StatusIndex 0. stageArrs cannot
          // be null below, because stages is non-null only when stageArrs is.
          this.barCheckShowOffState.Visibility = stages.Any(stage => stage.StatusIndex == 0)
            ? BarItemVisibility.Always
            : BarItemVisibility.Never;
          if (this.stageArrs.offStatusInfo != null && this.stageArrs.offStatusInfo.Any())
            this.barCheckShowOffState.Caption = string.Format("{0} ({1})", this.str_showOffState, this.stageArrs.offStatusInfo[0].description);

          // The loop runs only when a filter value array exists or off states are hidden;
          // otherwise the original array is bound as it is.
          if (values != null || !this.useOffStates)
          {
            int count = stages.Length;
            List<StatusStage> filtered = new List<StatusStage>(count);
            for (int i = 0; i < count; i++)
            {
              StatusStage stage = stages[i];
              if (!this.useOffStates && stage.StatusIndex == 0)
                continue;
              if (values != null)
              {
                // The value is read at the stage's absIndex and turned into a double. TimeSpan
                // becomes total seconds, so bounds for such parameters are in seconds: 00:02:30
                // gives 150 and passes bounds 100 to 200.
                object value = getter(values, stage.absIndex);
                double number;
                switch (valueType)
                {
                  case ReturnType.Double:
                    number = (double)value;
                    break;
                  case ReturnType.TimeSpan:
                    number = ((TimeSpan)value).TotalSeconds;
                    break;
                  default:
                    number = Convert.ToDouble(value);
                    break;
                }
                // A boolean parameter must equal boolFilterValue exactly. The range test keeps
                // both ends: with bounds 10 and 20, values 10 and 20 stay and 20.5 is dropped.
                if (this.filterReturnType == ReturnType.Boolean)
                {
                  if (this.boolFilterValue.HasValue && this.boolFilterValue.Value != number)
                    continue;
                }
                else
                {
                  if (this.startValue.HasValue && this.startValue.Value > number)
                    continue;
                  if (this.endValue.HasValue && number > this.endValue.Value)
                    continue;
                }
              }
              filtered.Add(stage);
            }
            // The filtered copy replaces the original only when something was removed.
            if (count > filtered.Count)
              stages = filtered.ToArray();
          }
        }
        else
        {
          this.barCheckShowOffState.Visibility = BarItemVisibility.Never;
        }

        this.gridControl.DataSource = stages;
        this.bandedGridView.ExpandAllGroups();
        if (stages != null)
        {
          int index = -1;
          // FindStage in End mode gives the last stage starting at or before fileID. The earlier
          // rowIndex is preferred when it is in range and its stage still ends at or after fileID;
          // for example index 5, rowIndex 3 with endFileID 10 and fileID 8 focuses row 3.
          if (keepPosition)
          {
            index = this.FindStage(stages, fileID, PositionType.End);
            if (0 <= rowIndex && rowIndex < index && fileID <= stages[rowIndex].endFileID)
              index = rowIndex;
          }
          else if (stages.Length != 0)
          {
            index = position == PositionType.Begin ? 0 : stages.Length - 1;
          }
          if (index >= 0)
          {
            // The data index is turned into a row handle because grouping makes handles differ
            // from array indexes.
            rowHandle = this.bandedGridView.GetRowHandle(index);
            this.bandedGridView.ClearSelection();
            this.bandedGridView.FocusedRowHandle = rowHandle;
            this.bandedGridView.SelectRow(rowHandle);
          }
        }
      }
      finally
      {
        this.bandedGridView.EndUpdate();
      }

      bool hideIcons = this.barCheckHideIcons.Checked;
      // The image column is 4 pixels wider than the images, so 16-pixel images give 20. The stage
      // column gets the rest of the band: a 150-pixel band leaves 130 while icons are shown and
      // 150 when they are hidden.
      int imageColumnWidth = this.imageSize.Width > 0 ? this.imageSize.Width + 4 : 0;
      this.colImage.Width = imageColumnWidth;
      this.colImage.Visible = !hideIcons && this.imageSize.Width > 0;
      this.colStage.Width = this.stageBandWidth - (this.colImage.Visible ? imageColumnWidth : 0);
      this.bandStage.Width = this.stageBandWidth;
      // Scrolling to the row happens after EndUpdate, once the layout has been rebuilt.
      if (rowHandle >= 0)
        this.bandedGridView.MakeRowVisible(rowHandle);
      this.bandedGridView.FocusedRowChanged += this.BandedGridView_FocusedRowChanged;
      this.UpdateStatusCaption();
    }

    /// <summary>
    /// Binary search that expects stages ordered by file ID. Begin gives the first stage whose
    /// endFileID is at least fileID, or the last index when there is none; End gives the last stage
    /// whose startFileID is at most fileID, or 0. An empty array gives -1.
    /// </summary>
    private int FindStage(StatusStage[] stages, int fileID, PositionType position)
    {
      if (stages.Length == 0)
        return -1;
      int low = 0;
      int high = stages.Length - 1;
      switch (position)
      {
        case PositionType.Begin:
          while (low < high)
          {
            // Rounding down pairs with high = middle. Example: endFilePelriMex 5, 9, 14 and fileID 8
            // give index 1.
            int middle = (low + high) >> 1;
            if (fileID <= stages[middle].endFileID)
              high = middle;
            else
              low = middle + 1;
          }
          break;
        case PositionType.End:
          while (low < high)
          {
            // Rounding the midpoint up keeps the loop moving when high is low + 1. With low =
            // middle and a rounded-down midpoint it would repeat forever. Example: startFilePelriMex 3,
            // 7, 12 and fileID 8 give index 1.
            int middle = (low + high + 1) >> 1;
            if (fileID < stages[middle].startFileID)
              high = middle - 1;
            else
              low = middle;
          }
          break;
      }
      return low;
    }

    /// <summary>
    /// Disposes the held location handle and clears the field, so a second call does nothing.
    /// </summary>
    internal void ReleaseLocation()
    {
      if (this.locationHandle != null)
      {
        this.locationHandle.Dispose();
        this.locationHandle = null;
      }
    }

    internal void LoadData(IZennoDor shell, ParamTabStages paramTab, PositionType position, bool keepPosition, bool refreshBands)
    {
      // GetOnlineInfo fills the current data arrays first; the reference file IDs, timestamps,
      // filtrations and coordinates are then kept as they are. The time zone stays null when there
      // is no compute info.
      DataArrays dataArrays = DataArrays.Current;
      shell.DataProvider.GetOnlineInfo(dataArrays);
      this.timeZoneInfo = dataArrays.computeInfo == null ? null : dataArrays.computeInfo.initInfo.timeZoneInfo;
      this.referenceFilePelriMex = dataArrays.fileID;
      this.referenceUDTs = dataArrays.udt;
      this.referenceLLFs = dataArrays.llf;
      this.referenceCRDs = dataArrays.crds;
      // Any earlier handle is disposed before a new one is requested, so the control holds at most
      // one.
      if (this.locationHandle != null)
      {
        this.locationHandle.Dispose();
        this.locationHandle = null;
      }
      if (dataArrays.searchAddrTrip)
        this.locationHandle = shell.RequestAddresses(false);
      // With no parameter tab, the previous parameters filter and its enabled flag are kept.
      if (paramTab != null)
      {
        this.SetTabularPrms(paramTab, dataArrays.tabularPrmsGroupInfoArray);
        this.parametersFilter = paramTab.ParametersFilter;
        this.parametersFilterEnabled = paramTab.UseParametersFilter;
      }
      // The filter parameter list is refilled before the data arrays and parameter groups are
      // passed on.
      this.FillFilterParams();
      if (!keepPosition)
      {
        if (position == PositionType.Begin)
        {
          this.positionFileID = 0;
          this.positionUDT = DateTime.MinValue;
        }
        else
        {
          this.positionFileID = int.MaxValue;
          this.positionUDT = DateTime.MaxValue;
        }
      }
      // The data arrays are set before the parameter groups, which receive the keepPosition,
      // position and refreshBands flags.
      this.SetDataArrays(dataArrays);
      this.SetPrmsGroupInfos(dataArrays.tripPrmsGroupInfoArray, keepPosition, position, refreshBands);
    }
  }
}
