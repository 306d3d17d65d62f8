/*
 * A DevExpress panel that lists one kind of element (monitoring objects, geofences, drivers or
 * implements) in a TreeList, with a bar manager supplying the toolbar, the context menu and the
 * submenus. The constructor that takes an ElementType picks the caption and adjusts the menus for
 * that kind. Selection queries start from the tree's focused node and use its Id as an index into
 * the List<ElementTreeListNode> bound as DataSource. From source and leaf rows they climb to the
 * parent whose children are collected. Which selection is reported depends on the shared fields
 * DeviceGuid, activeGroupId and fallbackElementId and on the GroupingItem check state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DryIoc;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.ElementSelector;
using Color = System.Drawing.Color;

#pragma warning disable 0162
namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Public [Translatable] string fields hold the panel's user-visible texts. The constructor
        /// uses the str_Caption* entries to set Text, one per ElementType.
        /// </summary>
        [Translatable] public string str_NoSources = "<Источники не выделены>";
        [Translatable] public string str_Unknown = "<Неизвестный>";
        [Translatable] public string str_Error = "<Ошибка>";
        [Translatable] public string str_CaptionMonitoringObjects = "Объекты мониторинга";
        [Translatable] public string str_CaptionGeoFences = "Геозоны";
        [Translatable] public string str_CaptionDrivers = "Водители";
        [Translatable] public string str_CaptionImplements = "Именные прополисы";
        [Translatable] public string str_Groups = "Группы";
        [Translatable] public string str_MonitoringObjects = "Объекты мониторинга";
        [Translatable] public string str_GeoFences = "Геозоны";
        [Translatable] public string str_Drivers = "Водители";
        [Translatable] public string str_Implements = "Именные прополисы";
        [Translatable] public string str_Group = "Группа";
        [Translatable] public string str_MonitoringObject = "Объект мониторинга";
        [Translatable] public string str_GeoFence = "Геозона";
        [Translatable] public string str_Driver = "Водитель";
        [Translatable] public string str_Implement = "Именной пропулск";
        [Translatable] public string str_of = "из";
        [Translatable] public string str_Found = "Найдено";
        [Translatable] public string str_curr = "текущих";
        [Translatable] public string str_ElementsNotFoundWarning = "Не удалось получить полную информацию об элементах";
        /// <summary>
        /// The first entry is String.Empty and the other three are category names, so any lookup by
        /// index has to allow for that empty first slot.
        /// </summary>
        [Translatable] public string[] arr_columnNameAdd = { String.Empty, "Объекты мониторинга",  "Геозоны", "Именной пропуск" };
        [Translatable] public string str_RequestDataForGroup = "Данные доступны только для одиночных элементов";
        [Translatable] public string str_RequestDataForDevice = "Данные доступны только для одиночных элементов";
        [Translatable] public string MergingFileCaptionStr = "Объединяемые файлы";
        [Translatable] public string MergeFileCaptionStr = "Путь к объединённому файлу";
        [Translatable] public string MergeWarningMessageStr = "Выберите хотя бы два файла";
        [Translatable] public string DeletingStr = "Удаление...";
        [Translatable] public string DeleteFileStr = "Не удалось удалить выбранный файл";

        private bool isInitialized = true;
        /// <summary>
        /// Shell is read again on every access, so reading this before Shell is assigned throws a
        /// NullReferenceException.
        /// </summary>
        private IDataViewerFormatters Formatters
        {
            get { return Shell.GetFormatters(); }
        }
        private string CurrentLocale
        {
            // Each read resolves ILocale from the DryIoc container in its current scope.
            // IfUnresolved.Throw makes a missing registration raise an exception rather than
            // return null.
            get { return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale; }
        }
        /// <summary>
        /// Shell is assigned from outside the panel and passed to RebuildTree and FireChanges by
        /// the click handlers below.
        /// </summary>
        internal GarraTix.UI.IZennoDor Shell;
        internal Action<GarraTix.UI.IZennoDor, Guid> ShellSelectedCallback;

        internal SourceInfo CurrentSource;
        internal SourceInfo MergeSource;
        private ElementType elementType;

        /// <summary>
        /// DeviceGuid is the first value GetActiveElementId checks; Guid.Empty here means no single
        /// device is chosen.
        /// </summary>
        private Guid DeviceGuid;
        private string SelectedElementName;
        private string SelectedElementPath;
        private DateTime SelectedTimestamp;
        private SourceType SelectedSourceType;
        private BinFormatType SelectedBinFormat;
        private HashSet<Guid> SelectedElementPelrimex;

        /// <summary>
        /// The Backup* fields repeat the shape of the Selected* fields: id, name, path, timestamp,
        /// source type, bin format and a GUID set.
        /// </summary>
        private Guid BackupElementId;
        private string BackupElementName;
        private string BackupElementPath;
        private DateTime BackupTimestamp;
        private SourceType BackupSourceType;
        private BinFormatType BackupBinFormat;
        private HashSet<Guid> BackupElementPelrimex;

        /// <summary>
        /// The Cached* fields use the same shape again, without the GUID set.
        /// </summary>
        private Guid CachedElementId;
        private string CachedElementName;
        private string CachedElementPath;
        private DateTime CachedTimestamp;
        private SourceType CachedSourceType;
        private BinFormatType CachedBinFormat;
        private bool isGroupingActive;
        private bool disableFilesView;
        private bool expandOnFind;
        private int maxDepth;
        private int defaultPageSize = 5;
        private Sort currentSort;
        private bool coloringRows;
        private string searchText;
        private string lastSearchText;
        private SourceParams[] sourceParameters;
        private string scopeName;

        private readonly List<NodeKey> collectedGroups = new List<NodeKey>();
        internal ESColumnsEditForm ColumnsEditForm;
        internal GroupListEditorControl GroupListEditor;
        internal VirtualTreeEditForm virtualTreeEditForm;
        internal List<AGStatusColumnInfo> AllStatusColumns = new List<AGStatusColumnInfo>();

        private List<AGStatusColumnInfo> statusColumns;
        private int GroupType;
        private readonly List<ElementTreeListNode> NodeList = new List<ElementTreeListNode>();
        internal List<GroupItem> GroupItems = new List<GroupItem>();
        private readonly List<GroupingInfo> ActiveGroupings = new List<GroupingInfo>();

        private readonly List<BarCheckItem> GroupCheckItems = new List<BarCheckItem>();

        /// <summary>
        /// Guid.Empty is the "nothing chosen" value for the group ids, and HasSelection and
        /// GetSelectedElementPelrimex compare against it.
        /// </summary>
        private Guid SelectedGroupGuid = Guid.Empty;
        private List<VirtualTree> virtualTrees;
        private Guid activeGroupId;
        private bool isGroupSelected;
        private Guid lastGroupId = Guid.Empty;

        private const int MinimumLevel = 0;

        private Color highlightColor;
        private Brush normalBrush;
        private Brush selectedBrush;
        private TimeSpan refreshInterval;
        private TimeSpan reconnectInterval;
        private Brush headerBrush;
        private Brush errorBrush;
        private Brush hoverBrush;
        private TimeSpan warningDelay;
        private TimeSpan errorDelay;
        private Brush gridBrush;
        private Brush busyBrush;
        private Brush borderBrush;

        private string groupFilterText;
        private List<Guid> expandedNodePelrimex;
        private Guid fallbackElementId;
        private ImagesContainer Images;
        private ImageCollection nodeImages;
        private bool dragPending;

        private TreeListColumn ActiveColumn;
        private readonly RepositoryItem placeholderEditor = new RepositoryItem();
        private int foundCount = -1;
        private int expandedLevel;
        private int maxDepth2;
        private int selectedLevel = 1;
        private bool PresetsApplied;
        private BarItemLink[] MenuLinks;

        private readonly ImageAttributes colorImageAttributes = new ImageAttributes();

        private System.ComponentModel.IContainer componentContainer;
        private BarManager barManager;
        private Bar mainBar;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarStaticItem StatusItem;
        private BarSubItem OptionsItem;
        private BarButtonItem refreshItem;
        private BarCheckItem FilesViewItem;
        private BarCheckItem DataSourcesItem;
        private BarCheckItem findItem;
        private TreeList ElementTree;
        private TreeListColumn elementNameColumn;
        private TreeListColumn NumberColumn;
        private TreeListColumn SerialNoColumn;
        private PopupMenu contextMenu;
        private RepositoryItemSpinEdit spinEditor;
        private Bar contextBar;
        private BarEditItem searchEditItem;
        private BarButtonItem addItem;
        private BarButtonItem findNextItem;
        private BarCheckItem filterCheckItem;
        private RepositoryItemButtonEdit buttonEditor;
        private TreeListColumn ReceivingColumn;
        private TreeListColumn MessageColumn;
        private System.Windows.Forms.Timer refreshTimer;
        private BarCheckItem autoRefreshItem;
        private BarCheckItem ColumnsEditItem;
        private BarButtonItem exportItem;
        private PopupMenu groupMenu;
        private BarButtonItem collapseAllItem;
        private RepositoryItemProgressBar progressEditor;
        private ImageCollection ColumnImages;
        private ToolTipController toolTipController;
        private TreeListColumn IdentificatorColumn;
        private BarButtonItem RequestDataItem;
        private BarCheckItem GroupingItem;
        private BarButtonItem deleteItem;
        private BarSubItem ElementsMenu;
        private BarSubItem GroupsMenu;
        private BarButtonItem openItem;
        private BarButtonItem MergeWithNextItem;
        private BarButtonItem MergeFileItem;
        private BarButtonItem DeleteFileItem;
        private BarButtonItem MoveUpItem;
        private BarButtonItem DeleteColumnItem;
        private BarButtonItem EditColumnItem;
        private TreeListColumn SquareColumn;
        private TreeListColumn PerimeterColumn;
        private BarButtonItem saveItem;
        private BarEditItem comboBarItem;
        private RepositoryItemLookUpEdit lookupEditor;
        private TreeListColumn DataActualityColumn;
        private TreeListColumn CoordsActualityColumn;
        private BarSubItem PropertiesMenu;

        /// <summary>
        /// Builds only the designer components. elementType keeps its default value, no caption is
        /// set and no menu items are hidden, because all of that happens in the typed constructor.
        /// </summary>
        public ElementSelectorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the bar items and menus used below
        /// already exist when they are touched.
        /// </summary>
        public ElementSelectorPanel(ElementType elementType) : this()
        {
            this.elementType = elementType;
            switch (elementType)
            {
                case ElementType.MonitoringObjects:
                    Text = str_CaptionMonitoringObjects;
                    // The options submenu links are inserted into the context menu starting at
                    // position 5, so the menu must already hold at least five links. Only the
                    // first inserted link gets BeginGroup, which puts a single separator before
                    // the block. With three option links they land at 5, 6 and 7, and only the one
                    // at 5 starts a group.
                    int insertAt = 5;
                    int insertPos = insertAt;
                    foreach (LinkPersistInfo itemLink in OptionsItem.LinksPersistInfo)
                    {
                        itemLink.BeginGroup = insertPos == insertAt;
                        contextMenu.LinksPersistInfo.Insert(insertPos++, itemLink);
                    }
                    break;
                case ElementType.GeoFences:
                    Text = str_CaptionGeoFences;
                    break;
                case ElementType.Drivers:
                    Text = str_CaptionDrivers;
                    break;
                case ElementType.Implements:
                    Text = str_CaptionImplements;
                    break;
            }

            // Every kind other than monitoring objects hides grouping, the groups and elements
            // menus, request data, column editing and the file merge and delete items. Setting
            // BarItemVisibility.Never keeps them out of every bar and menu that links them.
            if (elementType != ElementType.MonitoringObjects)
            {
                GroupingItem.Visibility = BarItemVisibility.Never;
                GroupsMenu.Visibility = BarItemVisibility.Never;
                RequestDataItem.Visibility = BarItemVisibility.Never;
                ElementsMenu.Visibility = BarItemVisibility.Never;
                ColumnsEditItem.Visibility = BarItemVisibility.Never;
                MergeWithNextItem.Visibility = BarItemVisibility.Never;
                MergeFileItem.Visibility = BarItemVisibility.Never;
                DeleteFileItem.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Casts sender to UserLookAndFeel, so this handler must only be attached to events raised
        /// by a look-and-feel object; any other sender throws InvalidCastException.
        /// </summary>
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            setupTreeListSkin((UserLookAndFeel)sender);
        }

        /// <summary>
        /// Applies the skin from the tree's own LookAndFeel, for callers that need it applied
        /// before any change event fires.
        /// </summary>
        internal void ApplyLookAndFeel()
        {
            setupTreeListSkin(ElementTree.LookAndFeel);
        }

        /// <summary>
        /// Copies the clicked view's caption onto the options submenu so it shows the current
        /// choice, then rebuilds the tree for Shell.
        /// </summary>
        private void OnViewItemClick(object sender, ItemClickEventArgs e)
        {
            OptionsItem.Caption = e.Item.Caption;
            RebuildTree(Shell);
        }
        /// <summary>
        /// HasSelection is true while grouping is checked or a group is active. IsSingleSelect
        /// depends only on the grouping check.
        /// </summary>
        internal bool HasSelection => GroupingItem.Checked || activeGroupId != Guid.Empty;
        internal bool IsSingleSelect => GroupingItem.Checked;

        /// <summary>
        /// Forwards a units request for the current shell to FireChanges, passing Shell.Guid and
        /// the panel's image container.
        /// </summary>
        private void OnDeviceDataClick(object sender, ItemClickEventArgs e)
        {
            FireChanges(SettingsType.Units, ElementType.Units, Shell, Images, false, true, Shell.Guid, false);
        }

        internal Guid GetActiveElementId()
        {
            // The result is resolved in order. A non-empty DeviceGuid wins. Otherwise checked
            // grouping or an active group yields fallbackElementId. Otherwise the result is
            // DeviceGuid, which at that point is Guid.Empty. For example, with DeviceGuid empty,
            // grouping off and an active group set, fallbackElementId is returned.
            Guid sourceId = DeviceGuid != Guid.Empty ? DeviceGuid :
                GroupingItem.Checked ? fallbackElementId :
                activeGroupId != Guid.Empty ? fallbackElementId :
                DeviceGuid;
            return sourceId;
        }

        /// <summary>
        /// Returns null in each of these cases: neither grouping nor an active group is set, no
        /// node is focused, the focused Id is negative, the data source is not a
        /// List&lt;ElementTreeListNode&gt;, or the Id lies beyond that list. Each tree node Id is
        /// treated as a direct index into that list.
        /// </summary>
        internal IEnumerable<Guid> GetSelectedElementPelrimex(bool all)
        {
            bool filtered = GroupingItem.Checked;
            if (!filtered && activeGroupId == Guid.Empty)
            {
                return null;
            }

            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = ElementTree.FocusedNode;
            DevExpress.XtraTreeList.Nodes.TreeListNode currentNode = focusedNode;
            if (currentNode == null || currentNode.Id < 0)
            {
                return null;
            }

            List<ElementTreeListNode> nodeSource = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodeSource == null || currentNode.Id >= nodeSource.Count)
            {
                return null;
            }

            ElementTreeListNode targetNode = nodeSource[currentNode.Id];
            // A row carrying sourceInfo is treated as a child of the row to collect, so the method
            // steps up to its parent and reloads targetNode from the list.
            if (targetNode.sourceInfo != null)
            {
                currentNode = currentNode.ParentNode;
                targetNode = nodeSource[currentNode.Id];
            }

            // A Source row moves one more level up. If that reaches the top level, currentNode
            // becomes null and the root Nodes collection is used instead.
            if (targetNode.Type == GroupNodeType.Source)
            {
                currentNode = currentNode.ParentNode;
            }

            DevExpress.XtraTreeList.Nodes.TreeListNodes nodeCollection = currentNode != null ? currentNode.Nodes : ElementTree.Nodes;
            // With isAll, CollectGroupGuids fills a new list at once. Without it, a lazy LINQ
            // query over the direct children keeps only Element rows and yields their GUIDs. For
            // children [Element A, Group G, Element B] it yields A then B. Because the query is
            // lazy, it is evaluated against the tree and list as they stand when the caller
            // enumerates it.
            IEnumerable<Guid> selectedTask(bool isAll)
            {
                if (isAll)
                {
                    List<Guid> selectedPelrimex = new List<Guid>();
                    CollectGroupGuids(nodeSource, nodeCollection, selectedPelrimex);
                    return selectedPelrimex;
                }
                return nodeCollection.Select(node => nodeSource[node.Id]).Where(x => x.Type == GroupNodeType.Element).Select(node => node.GUID);
            }

            return selectedTask(all);
        }
    }
}
