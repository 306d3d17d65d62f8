/*
 * Edits one named property group across every element of a given type: a tree tab shows
 * per-element values and a grid tab holds editable table rows. Initialize must run before anything
 * else. It reads default start and end times from module settings, binds the tree and grid to
 * their binding lists, loads and indexes the element nodes, and computes a security level per
 * element. It then fills the tree rows through a per-node callback. For servers the level is
 * resolved recursively over the parent/child hierarchy, while other element types get one uniform
 * level; Save commits through whichever tab is selected.
 */
#region Using directives

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;

#endregion
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Events.
        
        public bool PropsChanged = false;

        #endregion Events.

        public ViewSettings ViewSettings { get => viewSettings; set => viewSettings = value; }

        /// <summary>
        /// Reads and writes the tab control directly, so setting this also decides which commit
        /// path Save takes.
        /// </summary>
        public int SelectedTabPageIndex { get => SettingsTabs.SelectedTabPageIndex; set => SettingsTabs.SelectedTabPageIndex = value; }

        /// <summary>
        /// Public translatable text, resolved once per instance through ResourceStrings.Decrypt
        /// with a numeric key; the five fields below follow the same pattern.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = ResourceStrings.Decrypt("", 62595);
        [Translatable]
        public string StrWarning = ResourceStrings.Decrypt("", 57381);
        [Translatable]
        public string StrUnavailableDisplayText = ResourceStrings.Decrypt("", 60729);
        [Translatable]
        public string StrIncorrectTimeInterval = ResourceStrings.Decrypt("", 61968);
        [Translatable]
        public string StrIntersectTimeInterval = ResourceStrings.Decrypt("", 61563);
        [Translatable]
        public string StrFieldRequired = ResourceStrings.Decrypt("", 60519);

        #region Fields.

        private const SettingsType GroupSettingsType = SettingsType.PropertiesGroup;
        /// <summary>
        /// Filled in Initialize from module common settings; if that lookup throws, it keeps its
        /// previous value, which is TimeSpan.Zero on a fresh instance.
        /// </summary>
        private TimeSpan DefaultStartTime;
        private TimeSpan DefaultEndTime;
        private GarraTix.UI.IZennoDor zennoDor;
        private ElementType elementType;
        private Guid currentElementGuid;
        /// <summary>
        /// Data source of treeList, assigned in Initialize; AddTreeDeviceProperty appends one row
        /// per element and property pair.
        /// </summary>
        private readonly BindingList<TreeDeviceProperty> treeProperties = new BindingList<TreeDeviceProperty>();
        /// <summary>
        /// AllowNew lets the bound grid create new table rows; bound to PropertyGrid in Initialize.
        /// </summary>
        private readonly BindingList<TableDeviceProperty> tableProperties = new BindingList<TableDeviceProperty> { AllowNew = true };
        private readonly List<Guid> changedPelrimex = new List<Guid>();
        private int focusedNodeId2 = -1;
        private string propertyName;
        private PropType propType;
        private Guid focusedNodeId;
        /// <summary>
        /// Element nodes of the current type, refilled on each Initialize and used as the flat list
        /// that the security recursion scans for children.
        /// </summary>
        private readonly List<ElementTreeViewNode> elementNodes = new List<ElementTreeViewNode>();
        /// <summary>
        /// Index of elementNodes by ID; Dictionary.Add throws if two nodes share an ID.
        /// </summary>
        private readonly Dictionary<Guid, ElementTreeViewNode> nodesById = new Dictionary<Guid, ElementTreeViewNode>();
        /// <summary>
        /// Replaced on each Initialize with the map from element ID to resolved security level.
        /// </summary>
        private Dictionary<Guid, SecurityLevel> SecurityLevels = new Dictionary<Guid, SecurityLevel>();
        private readonly RepositoryItem defaultRepository = new RepositoryItem();
        /// <summary>
        /// Assigned only in the constructor, from buttonEditor.
        /// </summary>
        private readonly RepositoryItem defaultRepositoryItem;// указатель на Редактор значений свойств модулей
        private Color highlightBackColor;
        private TreeListNode currentNode;
        private ViewSettings viewSettings;
        private readonly List<PropType> loadedPropTypes = new List<PropType>();
        private string directoryName;
        /// <summary>
        /// Supplies per-server security info and the full-access check used when resolving server
        /// security levels.
        /// </summary>
        private readonly Administration administration = new Administration();

        private IContainer components;
        private RepositoryItemImageComboBox typeImageComboBox;
        private RepositoryItemImageComboBox groupImageComboBox;
        private DisableRowTreeList treeList;
        private TreeListColumn nameColumn;
        private TreeListColumn valueColumn;
        private TreeListColumn valueColumn2;
        private ImageCollection imageCollection;
        private TreeListColumn statusColumn;
        private TreeListColumn minColumn;
        private TreeListColumn TreeLevelColumn;
        private TreeListColumn TreeAccessColumn;
        private PopupMenu contextMenu;
        private BarButtonItem deleteButton;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem addButton;
        private BarButtonItem removeButton;
        private RepositoryItemButtonEdit fileButtonEdit;
        private RepositoryItemButtonEdit buttonEditor;
        private RepositoryItemImageComboBox elementImageComboBox;
        private TreeListColumn actionColumn;
        private RepositoryItemSpinEdit spinEdit;
        private OpenFileDialog openFileDialog;
        private GridControl PropertyGrid;
        private DisableRowGridView gridView;
        private GridColumn nameGridColumn;
        private GridColumn monitoringGridColumn;
        private GridColumn gridGroupColumn;
        private GridColumn gridEditColumn;
        private GridColumn ValueColumn;
        private GridColumn EndDateColumn;
        private GridColumn StartDateColumn;
        private XtraTabControl SettingsTabs;
        private XtraTabPage propertiesTabPage;
        private XtraTabPage tableTabPage;
        private RepositoryItemDateEdit startDateEdit;
        private RepositoryItemDateEdit endDateEdit;
        private ToolTipController toolTipController;

        #endregion Fields.

        /// <summary>
        /// Win32 call that brings the window with the given handle to the foreground; it returns
        /// nonzero on success.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        #region Constructors and destructors.

        /// <summary>
        /// Конструктор.
        /// </summary>
        public GroupEditingPropertiesControl()
        {
            // Must run first, because buttonEditor is created here and is read on the next line.
            InitializeComponent();

            // Редактор значения модуля
            defaultRepositoryItem = buttonEditor;
        }

        #endregion Constructors and destructors.

        #region Methods.

        /// <summary>
        /// Метод инициализации контрола редактирования свойств.
        /// </summary>
        /// <param name="shellProvider">AutoGRAPH Shell.</param>
        /// <param name="elementType">Тип элемента системы.</param>
        /// <param name="currentElementGuid">Guid элемента системы для которого осуществляется редактирование свойств.</param>
        /// <param name="property">Группа параметров конфигурирования.</param>
        /// <param name="directoryName">Наименование каталога в котором отображаются элементы.</param>
        public void Initialize(GarraTix.IZennoDor shellProvider, ElementType elementType, Guid currentElementGuid, RegistryProperty property, string directoryName = null)
        {
            // Defaults come from the first installed module that is not auto-added, taking its
            // first common settings entry as ModComSettings. An empty list or a different settings
            // type throws, and the exception is swallowed, so the default times are left
            // unchanged.
            try
            {
                var installedModules = AppBootstrap.Settings.GetModulesIncludesAutoAdded().Where(c => c.IsAutoAdded == false).ToList();
                DefaultStartTime = ((ZennoDor.Modules.PropertiesRegistry.ModComSettings)installedModules[0].CommonSettings[0])
                    .defaultTimeStartProp;
                DefaultEndTime = ((ZennoDor.Modules.PropertiesRegistry.ModComSettings)installedModules[0].CommonSettings[0])
                    .defaultTimeEndProp;
            }
            catch (Exception)
            {
            }

            // Throws InvalidCastException if the provider does not also implement the UI
            // interface.
            this.zennoDor = (GarraTix.UI.IZennoDor)shellProvider;

            this.elementType = elementType;
            this.currentElementGuid = currentElementGuid;

            // Only the group's name and type are kept; a null property throws here, before any
            // data source is bound.
            propertyName = property.name;
            propType = property.type;

            this.directoryName = directoryName;

            // Binding happens on every call; the tree rows added below show up through this
            // BindingList.
            treeList.DataSource = treeProperties;
            PropertyGrid.DataSource = tableProperties;

            // Both collections are cleared before being refilled, so calling Initialize again does
            // not stack up old nodes.
            elementNodes.Clear();
            elementNodes.AddRange(GetElementTreeViewNodes(this.elementType));
            nodesById.Clear();
            foreach (var elementTreeViewNode in elementNodes)
            {
                nodesById.Add(elementTreeViewNode.ID, elementTreeViewNode);
            }
            // Получение уровня безопасности для каждого объекта и его предков
            SecurityLevels = BuildSecurityLevels(elementNodes);

            // Получение значений для всех свойств в группе
            ForEachNodeProperty(AddTreeDeviceProperty);

            // Captions are applied last, after the data sources are bound and the rows are loaded.
            ApplyColumnCaptions();
        }

        /// <summary>
        /// Сохраняет результаты редактирования.
        /// </summary>
        public void Save()
        {
            // Only the visible tab is committed. PostEditor first pushes the value of a cell still
            // being edited into its bound row, so the last change is not lost.
            if (SettingsTabs.SelectedTabPage == propertiesTabPage)
            {
                treeList.PostEditor();
                CommitChanges();
            }
            else if (SettingsTabs.SelectedTabPage == tableTabPage)
            {
                gridView.PostEditor();
                SaveProperties();
            }
        }
        /// <summary>
        /// Формирует список элементов заданного типа.
        /// </summary>
        /// <param name="elementType">Тип элемента системы.</param>
        /// <returns>Список элементов заданного типа.</returns>
        private List<ElementTreeViewNode> GetElementTreeViewNodes(ElementType elementType)
        {
            // Prefers the element sources' prebuilt nodes. If the sources are null or hold no
            // nodes, it falls back to converting the shell's element nodes, requested with
            // Guid.Empty and true. The as-cast gives null when the shell does not return an
            // ElementNode array.
            var elementSources = AppBootstrap.Settings.CreateElementSources(elementType, (ZennoDor.Classes.GlobalSettings)AppBootstrap.Settings);
            if (elementSources?.ElementTreeViewNodes?.Count > 0) return elementSources.ElementTreeViewNodes.Values.ToList();
            return AppBootstrap.Settings.elementNodesToElementTreeViewNodeList(elementType, ((GarraTix.IZennoDor)zennoDor).GetElementNodes(elementType, Guid.Empty, true) as ElementNode[]);
        }

        /// <summary>
        /// For servers, the first element with an empty ParentGuid is treated as the root and
        /// resolved recursively. Elements that cannot be reached from that root get no entry, and
        /// with no root the dictionary stays empty. Every other type gives all elements the same
        /// minimum level from the shell; ToDictionary throws on duplicate IDs.
        /// </summary>
        private Dictionary<Guid, SecurityLevel> BuildSecurityLevels(IList<ElementTreeViewNode> allElements)
        {
            Dictionary<Guid, SecurityLevel> securityLevels = null;
            var type = this.elementType;
            switch (type)
            {
                case ElementType.Server:
                    var root = allElements.FirstOrDefault(e => e.ParentGuid == default(Guid));
                    securityLevels = new Dictionary<Guid, SecurityLevel>(allElements.Count);
                    if (root != null)
                    {
                        ResolveSecurityLevel(root, allElements, ref securityLevels);
                    }

                    break;
                default:
                    var requiredSecurityLevel = zennoDor.GetMinimumSecurityLevel(type, SettingsType.PropertiesGroup, typeof(PropertiesRegistryGrpComOptSheet));
                    securityLevels = allElements.ToDictionary(e => e.ID, e => requiredSecurityLevel);
                    break;
            }

            return securityLevels;
        }

        /// <summary>
        /// Post-order recursion that returns a node's level and records it. A Server node gets its
        /// own level, a GroupServer starts at Everything, and any other node type starts at
        /// Forbidden. Each child can only lower the result, by enum value. Example: a group whose
        /// children resolve to values 2 and 5 ends at 2.
        /// </summary>
        private SecurityLevel ResolveSecurityLevel(ElementTreeViewNode node, IList<ElementTreeViewNode> allElements, ref Dictionary<Guid, SecurityLevel> securityLevels,
            IList<ZennoDor.UI.Classes.InstalledModule> installedModules = null)
        {
            if (node == null)
            {
                return SecurityLevel.Forbidden;
            }

            // The module list is computed once, on the top-level call, and handed to every
            // recursive call. It holds the modules whose common settings have an accessible reset
            // command field.
            if (installedModules == null)
            {
                installedModules = AppBootstrap.Settings.installedModules.Where(e => e.CommonSettings.Any(c => c.GetSchemaField(ZennoDor.Modules.PropertiesRegistry.ModComSettings.CmdResetSpravor).Options.AccessLevel != Type.AccessLevel.NoAccess)).Cast<ZennoDor.UI.Classes.InstalledModule>().ToArray();
            }
            var securityLevel = SecurityLevel.Forbidden;
            switch (node.Type)
            {
                case GroupNodeType.Server:
                    // For a Server node, CollectServerSecurityInfo reads only that node, so this
                    // map holds at most one role entry.
                    var servers = new Dictionary<string, ServerSecurityInfo>();
                    CollectServerSecurityInfo(node, allElements, installedModules, ref servers);
                    // For the ResetSpravor property, full access or any collected server info
                    // grants Everything, and otherwise Forbidden. For other properties, full
                    // access grants Everything; otherwise the shell computes the minimum level for
                    // the collected role names.
                    securityLevel = this.propertyName == "ResetSpravor"
                        ? (this.administration.IsFullAccess(servers) || servers.Any() ? SecurityLevel.Everything : SecurityLevel.Forbidden)
                        : (this.administration.IsFullAccess(servers)
                            ? SecurityLevel.Everything
                            : this.zennoDor.GetMinimumSecurityLevel(servers.Keys.ToArray(), elementType,
                                SettingsType.PropertiesGroup, typeof(PropertiesRegistryGrpComOptSheet)));
                    break;
                case GroupNodeType.GroupServer:
                    securityLevel = SecurityLevel.Everything;
                    break;
            }

            foreach (var child in GetChildNodes(node, allElements))
            {
                var childSecurityLevel = ResolveSecurityLevel(child, allElements, ref securityLevels, installedModules);
                if (childSecurityLevel < securityLevel)
                {
                    securityLevel = childSecurityLevel;
                }
            }

            // The node is added only after all its children, so a node reached twice makes Add
            // throw.
            securityLevels.Add(node.ID, securityLevel);
            return securityLevel;
        }

        /// <summary>
        /// Walks a GroupServer subtree and keeps one security info per role name. A Server node
        /// adds its info unless null, and other node types are ignored.
        /// </summary>
        private void CollectServerSecurityInfo(ElementTreeViewNode node, IList<ElementTreeViewNode> allElements, IList<ZennoDor.UI.Classes.InstalledModule> modules,
            ref Dictionary<string, ServerSecurityInfo> servers)
        {
            if (node == null)
            {
                return;
            }

            switch (node.Type)
            {
                case GroupNodeType.Server:
                    var service1 = this.administration.GetServerSecurityInfo(node.SerialNo, modules);
                    if (service1 != null)
                    {
                        if (!servers.TryGetValue(service1.roleName, out var oldRoleInfo))
                        {
                            servers.Add(service1.roleName, service1);
                        }
                        else if (oldRoleInfo.CompareTo(service1) > 0)
                        {
                            servers[service1.roleName] = service1;
                        }
                    }

                    break;
                case GroupNodeType.GroupServer:
                    foreach (var child in GetChildNodes(node, allElements))
                    {
                        CollectServerSecurityInfo(child, allElements, modules, ref servers);
                    }

                    break;
            }
        }
        /// <summary>
        /// Linear scan of the whole list on every call, so resolving a tree of n elements costs
        /// about n squared comparisons.
        /// </summary>
        private IList<ElementTreeViewNode> GetChildNodes(ElementTreeViewNode parent, IEnumerable<ElementTreeViewNode> allElements)
        {
            return allElements.Where(e => e.ParentGuid == parent.ID).ToList();
        }
        /// <summary>
        /// Добавляет строку в список параметров.
        /// </summary>
        private void AddTreeDeviceProperty(ElementTreeViewNode arg1, GarraTix.RegistryProperty arg2, TimeZoneInfo timeZoneInfo)
        {
            treeProperties.Add(new TreeDeviceProperty(arg1, arg2, timeZoneInfo));
        }
        #endregion Methods.
    }
}
