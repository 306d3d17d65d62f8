using GarraTix;
using ZennoDor.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
  /// <summary>
  /// Форма редактирования столбцов грида.
  /// Возможности формы
  /// * Добавить в грид параметры
  /// * Удалить из грида параметры
  /// * Загрузить пресеты
  /// * Сохранить текущие параметры
  /// * Редактировать данные = удалить столбец (/группу) столбцов, добавить столбец (/группу) столбцов
  /// </summary>
  public partial class ColumnsEditForm : XtraForm
  {
    /// <summary>
    /// Обработчик события загрузки/удаления пресета.
    /// </summary>
    public event OnChangePresetsDelegate OnChangePresets;

    /// <summary>
    /// Обработчик события сохранения пресета.
    /// </summary>
    public event OnSaveDelegate OnSave;

    /// <summary>
    /// Подсветить колонку
    /// </summary>
    public event OnHighlightDelegate OnHighlight;

    /// <summary>
    /// Вызвать при изменении колонок
    /// </summary>
    public event OnChangeColumnDelegate OnChangeColumn;

    /// <summary>
    /// Сохранить текущие настройки в пресет
    /// </summary>
    public event OnNewPresetDelegate OnNewPreset;

    /// <summary>
    /// Переименовать пресет
    /// </summary>
    public event OnRenamePresetDelegate OnRenamePreset;

    /// <summary>
    /// Загрузить пресет
    /// </summary>
    public event OnLoadPresetDelegate OnLoadPreset;

    /// <summary>
    /// Удалить пресет
    /// </summary>
    public event OnDeletePresetDelegate OnDeletePreset;

    #region MultiCaptions

    [Translatable]
    public string[] arr_AddValueTypeShort = { "", "(мин)", "(макс)", "(интерв)" };
    [Translatable]
    public string str_Apply = "Применить (указанные параметры)";
    [Translatable]
    public string str_Rename = "Переименовать...";
    [Translatable]
    public string str_Replace = "Заменить по выбранному";
    [Translatable]
    public string str_Delete = "Удалить";
    [Translatable]
    public string str_UnknownParameters = "Неизвестные параметры";

    #endregion

    /// <summary>Быстрый доступ к ресурсу конвертирования из enum TripCompAddValueType в текстовое значение, как постфикс к имени столбца</summary>
    private readonly string[] addValueTypeShortDefault = { "", "(мин)", "(макс)", "(интерв)" };

    public GarraTix.IZennoDor baseShellProvider;

    /// <summary>
    /// список пресетов. показывается в меню
    /// </summary>
    private List<PresetItem> presets = new List<PresetItem>();
    
    /// <summary>
    /// Вид, который отображается
    /// </summary>
    internal DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bandedGrid;
    /// <summary>
    /// Текущие столбцы
    /// </summary>
    private List<DevPrmTreeListNode> chosenColumns;
    /// <summary>
    /// Информация ЗПУ, необходимая для определения, к какой группе относилась колонка и правильных названий параметров
    /// </summary>
    private DevPrmsGroupInfo[] trpPrmStat;
    /// <summary>
    /// Надписи-коментарии к столбцам, которые добавлены по типу (мин) и (макс)
    /// </summary>
    private MultiCaption[] captionsAdd;
    /// <summary>
    /// Выделенный столбец, для его подсветки
    /// </summary>
    private TreeListNode highlightedColumn;

    public ColumnsEditForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Загрузить пресеты (список загрузится по кпопке в меню "Пресеты")
    /// </summary>
    /// <param name="presetsList"></param>
    public void SetPresets(List<PresetItem> presetsList)
    {
      //делаем деп копию, чтобы не ссылалось на одну коллекцию
      presets = presetsList.CloneObject();
    }

    /// <summary>
    /// Изменение столбцов грида
    /// </summary>
    /// <param name="view">Вид, который отображается</param>
    /// <param name="columnsArray">Столбцы</param>
    /// <param name="tripPrmsInfo">информация ЗПУ для загрузки параметров</param>
    /// <param name="showAdditionalSaveMenu">показывать ли дополнительные кнопки меню - сохранить</param>
    public void ChangeColumns (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] tripPrmsInfo,  bool showAdditionalSaveMenu = false)
    {
      chosenColumns = columnsArray?.ToList();
      trpPrmStat = tripPrmsInfo;
      bandedGrid = view;

      UpdateColumnsAndChecked();

      btnSavePreset.Visibility = btnSaveFilter.Visibility = showAdditionalSaveMenu ? BarItemVisibility.Always : BarItemVisibility.Never;
    }

    /// <summary>
    /// Обновление колонок, свёрнутых узлов и фокуса. chosenColumns и bandedGrid обновлены
    /// </summary>
    public void UpdateColumnsAndChecked()
    {
      //запоминаем параметр, на котором стоит фокус
      var focusedParameter = tlColumns.GetFocusedRow() as DevPrmTreeListNode;
      string focusedCaption = focusedParameter?.name ?? focusedParameter?.simpleCaption;

      //получаем список свёрнутых узлов
      var checkedParametersColumns = tlColumns.Nodes.Where(n => !n.Expanded).Select(n => (tlColumns.GetDataRecordByNode(n) as DevPrmTreeListNode)?.simpleCaption).ToHashSet();

      if (this.bandedGrid != null)
      {
        //добавим столбцы, которых нет среди параметров, в группу неизвестных параметров
        if (chosenColumns != null)
          {
          List<DevPrmTreeListNode> tmpList = new List<DevPrmTreeListNode>();
          var unknunParameters = chosenColumns?.FirstOrDefault(e => e.ID == 10000);
          foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col in this.bandedGrid.Columns)
            {
              if ((chosenColumns != null) && (col.Tag is TagObject))
                {
                if (chosenColumns.FirstOrDefault(e => e.name == col.Caption) == null)
                {//то оно не находится ни в колонках, ни в группировках - значит является неизвестный параметром
                  AGFixedColumnInfo sfcInfo = (col.Tag as TagObject).agFixedColumnInfo;
                  if (sfcInfo != null)
            {
              if (unknunParameters == null)
                {
                  unknunParameters = new DevPrmTreeListNode() { ID = 10000, ParentID = 0, grpOrPrmInfo = new DevPrmsGroupInfo { name = str_UnknownParameters, caption = str_UnknownParameters } };
                  tmpList.Add(unknunParameters);
                }
                    var prmInfo = new DevPrmInfo()
                    {
                      caption = string.IsNullOrEmpty(sfcInfo.name) ? sfcInfo.alias : sfcInfo.name,
                      addValueType = sfcInfo.addValueType,
                      columnWidth = sfcInfo.width,
                      name = sfcInfo.name,
                      alias = sfcInfo.alias,
                    };
                    
                    int curID = unknunParameters.ID + 1;
                      
                    while (chosenColumns?.FirstOrDefault(e => e.ID == curID) != null ||
                           tmpList.FirstOrDefault(e => e.ID == curID) != null)
                      curID++;
                      
                    tmpList.Add(new DevPrmTreeListNode(prmInfo, prmInfo.addValueType, arr_AddValueTypeShort[(int)prmInfo.addValueType], curID, unknunParameters.ID));
                  }
                }
              }
            }
          chosenColumns.AddRange(tmpList);
          }
      }

      tlColumns.DataSource = null;
      tlColumns.BeginUpdate();
      tlColumns.DataSource = chosenColumns;
      tlColumns.RefreshDataSource();
      tlColumns.ExpandAll();

      //восстанавливаем свёрнутые узлы
      foreach (var column in checkedParametersColumns)
        {
        var param = chosenColumns?.FirstOrDefault(e => e.simpleCaption == column);
        if (param != null)
          {
          var node = tlColumns.FindNodeByKeyID(param.ID);
          if (node != null)
            node.Expanded = false;
        }
      }

      //восстанавливаем фокус
      if (focusedCaption != null)
        {
        var param = chosenColumns?.FirstOrDefault(e => (e?.name ?? e?.simpleCaption) == focusedCaption);
        if (param != null)
        {
          var node = tlColumns.FindNodeByKeyID(param.ID);

          if (node != null)
            tlColumns.FocusedNode = node;
        }
      }
      tlColumns.EndUpdate();

      tlColumns_FocusedNodeChanged(tlColumns, new FocusedNodeChangedEventArgs(null, tlColumns.FocusedNode));
    }

    /// <summary>
    /// Загрузка пресетов в контекстное меню
    /// </summary>
    private void ColumnsEditForm_VisibleChanged(object sender, EventArgs e)
    {
      if (presets != null)
      {
        if (this.Visible)
        {
          int i = 0;
          foreach (PresetItem pr in presets)
            AddPresetToMenu(pr, i++);
        }
        else
        {
          foreach (PresetItem pr in presets)
            RemovePreset(pr);
        }
      }
    }

    /// <summary>
    /// Освободить используемые ресурсы
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsEditForm));
      this.tlColumns = new DevExpress.XtraTreeList.TreeList();
      this.colKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.panelBottom = new DevExpress.XtraEditors.PanelControl();
      this.ddbApply = new DevExpress.XtraEditors.DropDownButton();
      this.popupMenuApply = new DevExpress.XtraBars.PopupMenu(this.components);
      this.btnApplyPreset = new DevExpress.XtraBars.BarButtonItem();
      this.btnApplyToGroup = new DevExpress.XtraBars.BarButtonItem();
      this.btnSavePreset = new DevExpress.XtraBars.BarButtonItem();
      this.btnSaveFilter = new DevExpress.XtraBars.BarButtonItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barTools = new DevExpress.XtraBars.Bar();
      this.btnMain = new DevExpress.XtraBars.BarButtonItem();
      this.btnAddColumn = new DevExpress.XtraBars.BarButtonItem();
      this.barCustomContainerSave = new DevExpress.XtraBars.BarSubItem();
      this.btnFixedColumns = new DevExpress.XtraBars.BarButtonItem();
      this.btnAllColumns = new DevExpress.XtraBars.BarButtonItem();
      this.btnDeleteAllColumns = new DevExpress.XtraBars.BarButtonItem();
      this.btnNewPreset = new DevExpress.XtraBars.BarButtonItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.tlColumns)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
      this.panelBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuApply)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
      this.SuspendLayout();
      // 
      // tlColumns
      // 
      this.tlColumns.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colKey,
            this.colName,
            this.colDescription});
      this.tlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlColumns.Location = new System.Drawing.Point(0, 24);
      this.tlColumns.Name = "tlColumns";
      this.tlColumns.OptionsCustomization.AllowQuickHideColumns = false;
      this.tlColumns.OptionsLayout.AddNewColumns = false;
      this.tlColumns.OptionsMenu.EnableColumnMenu = false;
      this.tlColumns.OptionsMenu.EnableFooterMenu = false;
      this.tlColumns.OptionsMenu.ShowAutoFilterRowItem = false;
      this.tlColumns.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.tlColumns.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
      this.tlColumns.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
      this.tlColumns.OptionsView.ShowHorzLines = false;
      this.tlColumns.OptionsView.ShowIndicator = false;
      this.tlColumns.OptionsView.ShowVertLines = false;
      this.tlColumns.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
      this.tlColumns.Size = new System.Drawing.Size(308, 287);
      this.tlColumns.TabIndex = 15;
      this.tlColumns.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlColumns_AfterCheckNode);
      this.tlColumns.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlColumns_FocusedNodeChanged);
      this.tlColumns.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlColumns_CustomDrawNodeCell);
      this.tlColumns.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.tlColumns_CustomDrawNodeCheckBox);
      this.tlColumns.NodesReloaded += new System.EventHandler(this.tlColumns_NodesReloaded);
      // 
      // colKey
      // 
      this.colKey.Caption = "";
      this.colKey.FieldName = "";
      this.colKey.Name = "colKey";
      this.colKey.OptionsColumn.AllowEdit = false;
      this.colKey.OptionsColumn.AllowMove = false;
      this.colKey.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colKey.OptionsColumn.AllowSort = false;
      // 
      // colName
      // 
      this.colName.Caption = "";
      this.colName.FieldName = "";
      this.colName.MinWidth = 34;
      this.colName.Name = "colName";
      this.colName.OptionsColumn.AllowEdit = false;
      this.colName.OptionsColumn.AllowMove = false;
      this.colName.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colName.OptionsColumn.AllowSort = false;
      this.colName.Visible = true;
      this.colName.VisibleIndex = 0;
      this.colName.Width = 137;
      // 
      // colDescription
      // 
      this.colDescription.Caption = "";
      this.colDescription.FieldName = "";
      this.colDescription.Name = "colDescription";
      this.colDescription.OptionsColumn.AllowEdit = false;
      this.colDescription.OptionsColumn.AllowMove = false;
      this.colDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.colDescription.OptionsColumn.AllowSort = false;
      this.colDescription.Visible = true;
      this.colDescription.VisibleIndex = 1;
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.ddbApply);
      this.panelBottom.Controls.Add(this.btnClose);
      this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelBottom.Location = new System.Drawing.Point(0, 311);
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Size = new System.Drawing.Size(308, 35);
      this.panelBottom.TabIndex = 17;
      // 
      // ddbApply
      // 
      this.ddbApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.ddbApply.DropDownControl = this.popupMenuApply;
      this.ddbApply.Location = new System.Drawing.Point(84, 5);
      this.ddbApply.MenuManager = this.barManager;
      this.ddbApply.Name = "ddbApply";
      this.ddbApply.Size = new System.Drawing.Size(125, 23);
      this.ddbApply.TabIndex = 2;
      this.ddbApply.Text = "";
      this.ddbApply.Click += new System.EventHandler(this.barButtonItem2_Click);
      // 
      // popupMenuApply
      // 
      this.popupMenuApply.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnApplyPreset),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnApplyToGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSavePreset),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveFilter)});
      this.popupMenuApply.Manager = this.barManager;
      this.popupMenuApply.Name = "popupMenuApply";
      // 
      // btnApplyPreset
      // 
      this.btnApplyPreset.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
      this.btnApplyPreset.Caption = "";
      this.btnApplyPreset.Id = 6;
      this.btnApplyPreset.Name = "btnApplyPreset";
      this.btnApplyPreset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSavePreset_ItemClick);
      // 
      // btnApplyToGroup
      // 
      this.btnApplyToGroup.Caption = "";
      this.btnApplyToGroup.Id = 7;
      this.btnApplyToGroup.Name = "btnApplyToGroup";
      this.btnApplyToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveFilterToGroup_ItemClick);
      // 
      // btnSavePreset
      // 
      this.btnSavePreset.Caption = "";
      this.btnSavePreset.Id = 9;
      this.btnSavePreset.Name = "btnSavePreset";
      this.btnSavePreset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveFilterToAll_ItemClick);
      // 
      // btnSaveFilter
      // 
      this.btnSaveFilter.Caption = "";
      this.btnSaveFilter.Id = 10;
      this.btnSaveFilter.Name = "btnSaveFilter";
      this.btnSaveFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveToGroupAll_ItemClick);
      // 
      // barManager
      // 
      this.barManager.AllowMoveBarOnToolbar = false;
      this.barManager.AllowQuickCustomization = false;
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTools});
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Images = this.imageCollection;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnMain,
            this.btnAddColumn,
            this.barCustomContainerSave,
            this.btnFixedColumns,
            this.btnAllColumns,
            this.btnApplyPreset,
            this.btnApplyToGroup,
            this.btnDeleteAllColumns,
            this.btnSavePreset,
            this.btnSaveFilter,
            this.btnNewPreset});
      this.barManager.MaxItemId = 19;
      this.barManager.ShowFullMenusAfterDelay = false;
      this.barManager.ShowShortcutInScreenTips = false;
      // 
      // barTools
      // 
      this.barTools.BarName = "";
      this.barTools.DockCol = 0;
      this.barTools.DockRow = 0;
      this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnMain),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCustomContainerSave)});
      this.barTools.OptionsBar.AllowQuickCustomization = false;
      this.barTools.OptionsBar.DrawDragBorder = false;
      this.barTools.OptionsBar.UseWholeRow = true;
      this.barTools.Text = "";
      // 
      // btnMain
      // 
      this.btnMain.Hint = "";
      this.btnMain.Id = 0;
      this.btnMain.ImageOptions.ImageIndex = 0;
      this.btnMain.Name = "btnMain";
      this.btnMain.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMain_ItemClick);
      // 
      // btnAddColumn
      // 
      this.btnAddColumn.Hint = "";
      this.btnAddColumn.Id = 1;
      this.btnAddColumn.ImageOptions.ImageIndex = 1;
      this.btnAddColumn.Name = "btnAddColumn";
      this.btnAddColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddCoulmn_ItemClick);
      // 
      // barCustomContainerSave
      // 
      this.barCustomContainerSave.Hint = "";
      this.barCustomContainerSave.Id = 2;
      this.barCustomContainerSave.ImageOptions.ImageIndex = 2;
      this.barCustomContainerSave.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFixedColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAllColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteAllColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnNewPreset, true)});
      this.barCustomContainerSave.Name = "barCustomContainerSave";
      this.barCustomContainerSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      // 
      // btnFixedColumns
      // 
      this.btnFixedColumns.Caption = "";
      this.btnFixedColumns.Id = 3;
      this.btnFixedColumns.Name = "btnFixedColumns";
      this.btnFixedColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveView_Click);
      // 
      // btnAllColumns
      // 
      this.btnAllColumns.Caption = "";
      this.btnAllColumns.Id = 4;
      this.btnAllColumns.Name = "btnAllColumns";
      this.btnAllColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAllView_ItemClick);
      // 
      // btnDeleteAllColumns
      // 
      this.btnDeleteAllColumns.Caption = "";
      this.btnDeleteAllColumns.Id = 8;
      this.btnDeleteAllColumns.Name = "btnDeleteAllColumns";
      this.btnDeleteAllColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteAllColumns_ItemClick);
      // 
      // btnNewPreset
      // 
      this.btnNewPreset.Caption = "";
      this.btnNewPreset.Id = 18;
      this.btnNewPreset.Name = "btnNewPreset";
      this.btnNewPreset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewPreset_ItemClick);
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager;
      this.barDockControlTop.Size = new System.Drawing.Size(308, 24);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 346);
      this.barDockControlBottom.Manager = this.barManager;
      this.barDockControlBottom.Size = new System.Drawing.Size(308, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
      this.barDockControlLeft.Manager = this.barManager;
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 322);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(308, 24);
      this.barDockControlRight.Manager = this.barManager;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 322);
      // 
      // imageCollection
      // 
      this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
      this.imageCollection.Images.SetKeyName(0, "");
      this.imageCollection.Images.SetKeyName(1, "");
      this.imageCollection.Images.SetKeyName(2, "");
      this.imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 3);
      this.imageCollection.Images.SetKeyName(3, "");
      this.imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 4);
      this.imageCollection.Images.SetKeyName(4, "");
      this.imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 5);
      this.imageCollection.Images.SetKeyName(5, "");
      this.imageCollection.InsertGalleryImage("", "", DevExpress.Images.ImageResourceCache.Default.GetImage(""), 6);
      this.imageCollection.Images.SetKeyName(6, "");
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(215, 6);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(85, 23);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // ColumnsEditForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(308, 346);
      this.ControlBox = false;
      this.Controls.Add(this.tlColumns);
      this.Controls.Add(this.panelBottom);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ColumnsEditForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColumnsEditForm_FormClosing);
      this.Load += new System.EventHandler(this.ColumnsEditForm_Load);
      this.VisibleChanged += new System.EventHandler(this.ColumnsEditForm_VisibleChanged);
      ((System.ComponentModel.ISupportInitialize)(this.tlColumns)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
      this.panelBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuApply)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraTreeList.TreeList tlColumns;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colKey;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar barTools;
    private DevExpress.XtraBars.BarButtonItem btnMain;
    private DevExpress.XtraBars.BarButtonItem btnAddColumn;
    private DevExpress.XtraBars.BarSubItem barCustomContainerSave;
    private DevExpress.XtraBars.BarButtonItem btnFixedColumns;
    private DevExpress.XtraBars.BarButtonItem btnAllColumns;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.Utils.ImageCollection imageCollection;
    private DevExpress.XtraEditors.DropDownButton ddbApply;
    private DevExpress.XtraBars.PopupMenu popupMenuApply;
    private DevExpress.XtraBars.BarButtonItem btnApplyPreset;
    private DevExpress.XtraBars.BarButtonItem btnApplyToGroup;
    private DevExpress.XtraBars.BarButtonItem btnDeleteAllColumns;
    private DevExpress.XtraBars.BarButtonItem btnSavePreset;
    private DevExpress.XtraBars.BarButtonItem btnSaveFilter;
    private DevExpress.XtraBars.BarButtonItem btnNewPreset;
  }
}
