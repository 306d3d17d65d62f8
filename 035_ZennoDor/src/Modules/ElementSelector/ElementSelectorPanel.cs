/*
 * Partial panel control that lists either devices or geo-fences in a DevExpress tree and exposes
 * the focused selection to the rest of the module. The ElementType constructor sets the caption
 * and the toolbar for the chosen mode: device mode copies the data-request submenu links into the
 * popup menu, and geo-fence mode hides the device-only items. Event handlers keep header captions
 * and the disabled-text colour in step with the mode and skin, and forward menu clicks to data
 * requests and source display. GetElements and GetSelectedElementId read the focused tree node
 * only while the group-accordion check item is on. The settings handler copies column layout and
 * the current selection into ViewSettings and ViewDevSettings objects.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// Панель для отображения/выбора конкретного устройства или группы
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Host object passed on to RequestData and ShowAndLocateSource from the menu and toolbar
        /// handlers.
        /// </summary>
        internal IZennoDor zennoDor;
        internal Action<IZennoDor, Guid> ESPanelResized;
        internal SourceInfo fileSourceInfo, serverSourceInfo;
        private ElementType elementType;

        /// <summary>
        /// The current* fields describe the element now shown; id, name, caption, time, source type
        /// and bin format are written into the settings objects in
        /// elementSelectorP_ControlSettingsRestored.
        /// </summary>
        private Guid currentElementId;
        private string currentElementName;
        private string currentElementCaption;
        private DateTime currentElementTime;
        private SourceType currentSourceType;
        private BinFormatType currentBinFormat;
        private HashSet<Guid> currentElementPelrimex;

        /// <summary>
        /// The previous* fields hold the same set of values as the current* group, Guid set
        /// included.
        /// </summary>
        private Guid previousElementId;
        private string previousElementName;
        private string previousElementCaption;
        private DateTime previousElementTime;
        private SourceType previousSourceType;
        private BinFormatType previousBinFormat;
        private HashSet<Guid> previousElementPelrimex;

        /// <summary>
        /// The pending* fields repeat the current* values except the Guid set.
        /// </summary>
        private Guid pendingElementId;
        private string pendingElementName;
        private string pendingElementCaption;
        private DateTime pendingElementTime;
        private SourceType pendingSourceType;
        private BinFormatType pendingBinFormat;

        private bool isInitialized;
        private bool isUpdating;
        private bool isLoading;
        private int sortColumnIndex;
        private Sort sortOrder;
        private bool sortChanged;
        private string filterText;
        private string lastFilterText;
        private string deviceCaption;
        internal ESColumnsEditForm columnsEditForm;
        internal GroupListEditorControl groupListEditorControl;
        private List<AGStatusColumnInfo> savedStatusColumnsInfo;
        private int loadedGroupsCount;
        private bool updatingSelection;
        private Color disabledColor;
        private string searchText;
        private List<Guid> expandedNodePelrimex;
        private Guid selectedGroupId;
        private ImageCollection stateImages;
        /// <summary>
        /// Filled once by the static constructor, shared by every panel instance.
        /// </summary>
        private static SourceType[] sourceTypes;
        private bool columnsChanged;
        private TreeListColumn sortedColumn;
        private int hoveredNodeIndex;
        private bool isUpdatingColumns;

        #region Переводимые на иностранные языки строки
        [Translatable]
        public string
            str_NoSources = "СПИСОК ИСТОЧНИКОВ ДАННЫХ ПУСТ!\n\nДля работы необходимо добавить источники",
            str_Unknown = "Неизвестная ошибка!",
            str_Error = "Ошибка!",

            str_CaptionDevices = "Устройства",
            str_CaptionGeoFences = "Геозонирование",

            str_Group = "Группа",
            str_Groups = "Группы",
            str_Device = "Устройство",
            str_Devices = "Устройства",
            str_GeoFence = "Зона",
            str_GeoFences = "Геозоны",

            str_of = "из",
            str_Found = "Найдено",
            str_curr = "текущих";
        #endregion
        #region Замена переводимых строк
        [Translatable]
        public string
            str_ElementsNotFoundWarning = "ВНИМАНИЕ: Для источника \"{0}\" элементы \"{1}\" ({2}> из"
                + " истории подключения) отсутствуют в общем сохранённом списке!";
        #endregion
        #region Изменяемые переводимые в процессе работы строки
        [Translatable]
        public string[] arr_columnNameAdd = { "", "Высота", "Скорость", "Данные" };

        [Translatable]
        public string
            str_RequestDataForGroup = "Получить данные с группы \"{0}\"",

            str_RequestDataForDevice = "Получить данные с устройства \"{0}\"",

            MergingFileCaptionStr = "ВНИМАНИЕ! Запущен процесс сцепления ({0:P1})",

            MergeFileCaptionStr = "Выбрать файл сцепленных данных для присоединения по складывающемуся ключу",

            // 0 - список названий файлов, 1 - количество файлов, 2 - шаблон сцепляемого файла
            MergeWarningMessageStr = "Вы собираетесь сцепить следующие файлы:\n\n\"{0}\",\n\n"
                + "с файлами истории замещая найденные данные и записывая "
                + "в файл с новым расширением \"{2}\" ({1}).\n\nПродолжить?",

            DeletingStr = "Удаление истории...",

            DeleteFileStr = "Выбрать файл для удаления истории данных для выбранных устройств";
        #endregion
        /// <summary>
        /// Starting values of the panel's instance state; the readonly lists below keep the same
        /// list object for the panel's lifetime, though their contents can change.
        /// </summary>
        private bool hasFakeSources = true;
        private int maxSourcesCount = 5;
        internal List<AGStatusColumnInfo> statusColumnsInfo = new List<AGStatusColumnInfo>();
        internal List<GroupItem> allGroupsInfo = new List<GroupItem>();
        private readonly List<BackgroundProcess> sourceProcessList = new List<BackgroundProcess>();
        private readonly List<ElementTreeListNode> sourceList = new List<ElementTreeListNode>();
        private SourceParams[] paramsList;
        private readonly RepositoryItem riComb = new RepositoryItem();
        private readonly List<GroupingInfo> historyGroupingInfos = new List<GroupingInfo>();
        private readonly List<BarCheckItem> gPanelItemsList = new List<BarCheckItem>();
        /// <summary>
        /// Starts as Guid.Empty and is saved unchanged into ViewDevSettings.FileViewAction unless
        /// set elsewhere.
        /// </summary>
        private Guid fileViewAction = Guid.Empty;
        private readonly System.Drawing.Imaging.ImageAttributes deviceAtrib = new System.Drawing.Imaging.ImageAttributes();

        private int filesGroupHandle = -1;

        #region Элементы управления
        private System.ComponentModel.IContainer components;
        private BarManager barManager;
        private Bar barTools;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem barStaticInfo;
        private BarSubItem bsmGetMenu;
        private BarButtonItem barButtonRefresh;
        private BarCheckItem barCheckView_Grid;
        private BarCheckItem barCheckView_Time;
        private BarCheckItem barCheckView_Tree;
        private TreeList tlElementSelector;
        private TreeListColumn treeListColumnGroup;
        private TreeListColumn treeListColumnElement;
        private TreeListColumn treeListColumnStatus;
        private PopupMenu menuPopup;
        private RepositoryItemSpinEdit riSpinEdit;
        private Bar barStatus;
        private BarEditItem barEditItemAlertBoxCaption;
        private BarButtonItem barButtonExpandAll;
        private BarButtonItem barButtonCollapseAll;
        private BarCheckItem barCheckShowUpdatedGroups;
        private RepositoryItemButtonEdit riButtonEdit;
        private TreeListColumn treeListColumnLastData;
        private TreeListColumn treeListColumnProgress;
        private System.Windows.Forms.Timer timerUpdate;
        private BarCheckItem barCheckPopupNotification;
        private BarCheckItem barCheckShowSourceGroupInWorkingList;
        private BarButtonItem barButtonGpsDataSource;
        private PopupMenu menuSources;
        private BarButtonItem barButtonAddSource;
        private RepositoryItemProgressBar riProgressBar;
        private ImageCollection imageCollection;
        private ToolTipController toolTipController;
        private TreeListColumn treeListColumnPanelB;
        private BarButtonItem barButtonWorkingList;
        private BarCheckItem barCheckAccordionGroupSettings;
        private BarButtonItem barButtonColumnsSettings;
        private BarSubItem barSubShowUpdatedDevicesTimeSpan;
        private BarButtonItem barButtonArchiveData;
        private BarSubItem barSubAccordionGroupTags;
        private BarButtonItem barButtonGroupEditor;
        private BarButtonItem barButtonExtraInfo;
        private BarButtonItem barButtonWhereDataWasReceived;
        private BarButtonItem barButtonOnlyLastDataFromFiles;
        private BarButtonItem barButtonMergeFiles;
        private BarButtonItem barButtonDeleteHistory;
        private BarButtonItem barButtonExport;
        private TreeListColumn treeListColumnPanelC;
        private TreeListColumn treeListColumnPanelD;
        #endregion

        static ElementSelectorPanel()
        {
            // Enum.GetValues returns every declared SourceType value, so the array holds them all
            // in the order of their underlying values.
            sourceTypes = (SourceType[])Enum.GetValues(typeof(SourceType));
        }

        /// <summary>
        /// Builds the designer controls; the ElementType constructor chains here so bsmGetMenu,
        /// menuPopup and the bar items exist before it touches them.
        /// </summary>
        public ElementSelectorPanel() => InitializeComponent();

        public ElementSelectorPanel(ElementType elementType) : this()
        {
            this.elementType = elementType;

            // Установка заголовка и режимов для Устройств и для геозонирования
            switch (elementType)
            {
                // Device mode: each link of bsmGetMenu is also inserted into menuPopup starting at
                // position 5, in its original order.
                case ElementType.Devices:
                    Text = str_CaptionDevices;
                    int i = 5;
                    foreach (LinkPersistInfo lpi in bsmGetMenu.LinksPersistInfo)
                    {
                        // Only the first copied link gets BeginGroup, because i equals 5 just on
                        // the first pass; that puts one group separator before the whole copied
                        // block, e.g. three links land at 5, 6 and 7 with the separator above
                        // index 5.
                        lpi.BeginGroup = i == 5;
                        menuPopup.LinksPersistInfo.Insert(i++, lpi);
                    }
                    break;

                // Geo-fence mode: the chained assignment sets all nine listed device-only items to
                // BarItemVisibility.Never in one statement.
                case ElementType.GeoFences:
                    Text = str_CaptionGeoFences;
                    barCheckAccordionGroupSettings.Visibility =
                    barSubAccordionGroupTags.Visibility =
                    barButtonWorkingList.Visibility =
                    barSubShowUpdatedDevicesTimeSpan.Visibility =
                    barCheckShowSourceGroupInWorkingList.Visibility =
                    barButtonArchiveData.Visibility =
                    barButtonExtraInfo.Visibility =
                    barButtonWhereDataWasReceived.Visibility =
                    barButtonOnlyLastDataFromFiles.Visibility = BarItemVisibility.Never;
                    break;
            }
        }

        /// <summary>
        /// Read by GetSelectedElementId and GetElements, which only use the tree selection while
        /// this check item is on.
        /// </summary>
        internal bool IsGroupingByGroups => barCheckAccordionGroupSettings.Checked;

        #region Обработчики событий

        /// <summary>Обработка события отображения панели</summary>
        /// <param name="a">Панель</param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void elementSelectorP_VisibleChanged(object a, EventArgs e)
        {
            // The group column is switched off and back on each time this one-shot handler runs,
            // before its caption is set below.
            treeListColumnGroup.Visible = false;
            treeListColumnGroup.Visible = true;

            switch (elementType)
            {
                case ElementType.Devices:
                    deviceCaption = str_Devices;
                    treeListColumnGroup.Caption = str_Group + "/" + str_Device;
                    break;
                case ElementType.GeoFences:
                    deviceCaption = str_GeoFences;
                    treeListColumnGroup.Caption = str_Group + "/" + str_GeoFence;
                    break;
            }

            // The handler detaches itself, so caption setup happens only on the first visibility
            // change; the style subscription is added once for the same reason.
            VisibleChanged -= elementSelectorP_VisibleChanged;
            tlElementSelector.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
        }
        /// <summary>Обработка события смены скина дерева элементов</summary>
        /// <param name="a"><see cref="DevExpress.LookAndFeel.UserLookAndFeel"/></param>
        /// <param name="e"><see cref="EventArgs"/></param>
        private void LookAndFeel_StyleChanged(object a, EventArgs e)
        {
            // The sender is cast directly, so this handler expects to be raised by a
            // UserLookAndFeel.
            UpdateSkinColors((UserLookAndFeel)a);
        }
        /// <summary>Обновление цветов по текущему скину</summary>
        /// <param name="userLookAndFeel"><see cref="DevExpress.LookAndFeel.UserLookAndFeel"/></param>
        private void UpdateSkinColors(UserLookAndFeel userLookAndFeel)
        {
            // disabledColor is refreshed from the active skin's DisabledText colour on every style
            // change after the panel was first shown.
            var skin = CommonSkins.GetSkin(userLookAndFeel);
            disabledColor = skin.Colors.GetColor(CommonColors.DisabledText);
        }
        /// <summary>Обработка события выбора пункта меню получения данных</summary>
        /// <param name="a"><see cref="DevExpress.XtraBars.BarManager"/></param>
        /// <param name="e"><see cref="ItemClickEventArgs"/></param>
        private void bsmGetMenu_ItemClick(object a, ItemClickEventArgs e)
        {
            // The menu takes the caption of the item just clicked, so its caption reflects the
            // last chosen request before RequestData runs.
            bsmGetMenu.Caption = e.Item.Caption;
            RequestData(zennoDor);
        }
        /// <summary>Обработка события нажатия кнопки</summary>
        /// <param name="a"><see cref="DevExpress.XtraBars.Bar"/></param>
        /// <param name="e"><see cref="DevExpress.XtraBars.ItemClickEventArgs"/></param>
        private void barButtonGpsDataSource_ItemClick(object a, ItemClickEventArgs e)
        {
            // Always opens with SettingsType.Json and ElementType.Devices, whatever mode this
            // panel was built for.
            ShowAndLocateSource(SettingsType.Json, ElementType.Devices, zennoDor, false, true, zennoDor.UseFormalCaption, false);
        }
        /// <summary>
        /// Falls back to selectedGroupId only when no element is current and grouping by groups is
        /// on; e.g. Guid.Empty with accordion on gives the group id, while with accordion off it
        /// returns Guid.Empty.
        /// </summary>
        internal Guid GetSelectedElementId() => currentElementId == Guid.Empty && barCheckAccordionGroupSettings.Checked ? selectedGroupId : currentElementId;
        /// <summary>Идентификаторы элементов группы, к которой относится выбранный узел.</summary>
        /// <returns>Перечень идентификаторов либо NULL</returns>
        internal IEnumerable<Guid> GetElements(
            bool isRecursive)
        {
            // With grouping by time the method skips the tree entirely and returns null at the
            // end, so callers must handle null.
            if (barCheckAccordionGroupSettings.Checked)
            {
                // Определим - выбрана группа или конкретный клиент
                TreeListNode curentNode = tlElementSelector.FocusedNode;
                // No focused node, or one with a negative AbsoluteIndex, yields null rather than
                // an empty sequence.
                if (curentNode == null || curentNode.AbsoluteIndex < 0)
                    return null;

                // The tree must be bound to a List<ElementTreeListNode>; any other data source
                // also yields null.
                List<ElementTreeListNode> selectedNode = tlElementSelector.DataSource as List<ElementTreeListNode>;
                if (selectedNode == null)
                    return null;

                // Id of a bound tree node is the index of its record in the bound list, so this
                // lookup does not depend on the tree's current sort or filter order.
                ElementTreeListNode elNode = selectedNode[curentNode.Id];
                // A node carrying sourceInfo is replaced by its parent, so the walk below starts
                // from the group above the source row.
                if (elNode.sourceInfo != null)
                {
                    // If a source node has no parent, ParentNode is null and the next
                    // Id access throws, so source nodes are expected to sit below a
                    // group.
                    curentNode = curentNode.ParentNode;
                    elNode = selectedNode[curentNode.Id];
                }
                // A focused element is replaced by its parent, so focusing a group or any element
                // inside it gives the same member list; a top-level element leaves curentNode
                // null.
                if (elNode.Type == GroupNodeType.Element)
                    curentNode = curentNode.ParentNode;

                // When curentNode is null the root node collection is used, so top-level elements
                // resolve to the whole tree's first level.
                TreeListNodes TLNodes = curentNode != null ? curentNode.Nodes : tlElementSelector.Nodes;

                // Recursive mode lets CycleNodesId fill a new list from the chosen collection;
                // otherwise a deferred LINQ query keeps only direct children of type Element,
                // evaluated when the caller enumerates it, so it reflects the tree at that moment.
                if (isRecursive)
                {
                    List<Guid> PelriMex = new List<Guid>();
                    CycleNodesId(selectedNode, TLNodes, PelriMex);
                    return PelriMex;
                }
                else
                    return TLNodes.Select(et => selectedNode[et.Id])
                        .Where(el => el.Type == GroupNodeType.Element)
                        .Select(el => el.Id);
            }

            return null;
        }
        /// <summary>Обработка события сохранения настроек панели</summary>
        /// <param name="a">Панель</param>
        /// <param name="e"><see cref="ControlSettingsEventArgs"/></param>
        private void elementSelectorP_ControlSettingsRestored(object a, ControlSettingsEventArgs e)
        {
            // Despite the handler's name, it writes the panel's current state into the settings
            // object rather than reading from it.
            if (e.SettingsData is ViewSettings viewSet)
            {
                viewSet.AlertBoxCaption = barEditItemAlertBoxCaption.EditValue as string;
                viewSet.IsTopAlert = barCheckShowUpdatedGroups.Checked;
                viewSet.HistoryGroupsColumnWidth = treeListColumnGroup.Width;
                viewSet.ElementColumnWidth = treeListColumnElement.Width;
                viewSet.PanelBColumnWidth = treeListColumnPanelB.Width;
                viewSet.PanelCColumnWidth = treeListColumnPanelC.Width;
                viewSet.PanelDColumnWidth = treeListColumnPanelD.Width;

                // Each column's header horizontal alignment is stored separately, for all eight
                // columns.
                viewSet.HistoryGroupsColumnAlignment = treeListColumnGroup.AppearanceHeader.TextOptions.HAlignment;
                viewSet.ElementColumnAlignment = treeListColumnElement.AppearanceHeader.TextOptions.HAlignment;
                viewSet.StatusColumnAlignment = treeListColumnStatus.AppearanceHeader.TextOptions.HAlignment;
                viewSet.LastDataColumnAlignment = treeListColumnLastData.AppearanceHeader.TextOptions.HAlignment;
                viewSet.ProgressColumnAlignment = treeListColumnProgress.AppearanceHeader.TextOptions.HAlignment;
                viewSet.PanelBColumnAlignment = treeListColumnPanelB.AppearanceHeader.TextOptions.HAlignment;
                viewSet.PanelCColumnAlignment = treeListColumnPanelC.AppearanceHeader.TextOptions.HAlignment;
                viewSet.PanelDColumnAlignment = treeListColumnPanelD.AppearanceHeader.TextOptions.HAlignment;

                // Both arrays follow the order of tlElementSelector.Columns, so index k in
                // VisibleIndex and Width belongs to the same column.
                viewSet.ColumnsVisibleIndex = tlElementSelector.Columns.Select(t => t.VisibleIndex).ToArray();
                viewSet.ColumnsWidth = tlElementSelector.Columns.Select(t => t.Width).ToArray();
                viewSet.ViewElement = currentElementId;
                // Wrapping in a SortedSet drops duplicate source ids and stores them in Guid
                // order.
                viewSet.SourceList = new SortedSet<Guid>(GetSourcePelrimex(false));
                viewSet.WorkingList = barCheckPopupNotification.Checked;
                // columnsEditForm and groupListEditorControl must already be assigned; their sizes
                // and state are read here before the controls are detached at the end.
                viewSet.StatusColumns = columnsEditForm.StatusColumns;
                viewSet.LastValueIndex = columnsEditForm.SelectedPageIndex;
                viewSet.ColumnsEditFormWidth = columnsEditForm.Width;
                viewSet.ColumnsEditFormHeight = columnsEditForm.Height;
                viewSet.GroupEditorWidth = groupListEditorControl.Width;
                viewSet.GroupEditorHeight = groupListEditorControl.Height;
            }

            // Checked independently of the ViewSettings branch, so an object matching both types
            // gets both sections filled.
            if (e.SettingsData is ViewDevSettings devSet)
            {
                // When neither Grid nor Time is checked, for example in tree view, ViewDevMode
                // keeps whatever value it already had.
                if (barCheckView_Grid.Checked)
                    devSet.ViewDevMode = View.Files;
                else if (barCheckView_Time.Checked)
                    devSet.ViewDevMode = View.TimeSpan;

                // Grouping is saved as Groups when the accordion item is checked and as Time
                // otherwise, mirroring IsGroupingByGroups.
                devSet.GroupingDevMode = barCheckAccordionGroupSettings.Checked
                    ? Grouping.Groups
                    : Grouping.Time;
                devSet.ElementName = currentElementName;
                devSet.ElementCaption = currentElementCaption;
                devSet.FileViewAction = fileViewAction;
                devSet.ElementTime = currentElementTime;
                devSet.SourceType = currentSourceType;
                devSet.BinFormat = currentBinFormat;
            }

            // Runs for every settings type, after the sizes above were read, so both editor
            // controls end up without a parent.
            columnsEditForm.Parent = null;
            groupListEditorControl.Parent = null;
        }
        #endregion
    }
}
