/*
 * Lets the user edit one registry property across a group of elements of a single element type,
 * using a tree-list tab and a grid tab. Initialize reads default time windows from the installed
 * PropertiesRegistry module settings and stores the element type, GUID, property name and type. It
 * then binds both views to their binding lists, loads and indexes the element nodes, and builds
 * per-node security levels before filling the device properties and captions. For controllers,
 * levels are computed recursively from the root node, which takes the lowest level of its
 * children; every other type gets one level from the shell for all nodes. Save commits only the
 * tab that is currently selected.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Classes;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using ZennoDor.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using System.Drawing;
using GarraTix.UI;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils.Drawing;
using ZennoDor.Classes;
using ElementNode = ZennoDor.ElementNode;
using Point = System.Drawing.Point;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

/// <summary>
/// Элемент управления для группового редактирования компонентов
/// </summary>
public partial class GroupEditingPropertiesControl : XtraUserControl
{
    /// <summary>
    /// Settings kind passed to both shell.GetMinimumSecurityLevel calls when access levels are
    /// built.
    /// </summary>
    private const SettingsType SettingsKind = SettingsType.ObjPropsSheet;
    
    /// <summary>
    /// Assigned in Initialize from the settings' end value; keeps its previous value (TimeSpan.Zero
    /// on first use) if the settings lookup throws.
    /// </summary>
    private TimeSpan EditTime;     //время валидности КП
    /// <summary>
    /// Assigned in Initialize from the settings' start value, with the same fallback on failure.
    /// </summary>
    private TimeSpan DefaultTime;   //время валидности НП

    /// <summary>
    /// Set in Initialize by casting the provider; used to fetch element nodes and minimum security
    /// levels.
    /// </summary>
    private GarraTix.UI.IZennoDor shell;
    private ElementType elementType;           //тип элемента
    private Guid elementGuid;           //GUID текущего объекта
    /// <summary>
    /// Compared in ComputeSecurityLevel against a resource string to choose how a group's level is
    /// decided.
    /// </summary>
    private string propertyName;                        //Ключ
    private PropType propType;                      //тип параметра
    private string directoryPath;               //Путь к модулю

    /// <summary>
    /// User-visible texts loaded from resources when the control is created.
    /// </summary>
    [Translatable]
    public string StrFileTooLarge = global::ResourceStrings.DecryptString("", 61081);
    [Translatable]
    public string StrWarning = global::ResourceStrings.DecryptString("", 59467);
    [Translatable]
    public string StrUnavailableDisplayText = global::ResourceStrings.DecryptString("", 60952);
    [Translatable]
    public string StrIncorrectTimeInterval = global::ResourceStrings.DecryptString("", 62821);
    [Translatable]
    public string StrIntersectTimeInterval = global::ResourceStrings.DecryptString("", 58749);
    [Translatable]
    public string StrFieldRequired = global::ResourceStrings.DecryptString("", 61432);   
    public bool PropsChanged = false;

    private Guid pendingGuid;
    /// <summary>
    /// Data source of the tree list on the first tab.
    /// </summary>
    private readonly BindingList<TreeDeviceProperty> deviceProperties = new();
    /// <summary>
    /// Data source of the grid on the advanced tab; AllowNew lets the grid append new rows.
    /// </summary>
    private readonly BindingList<TableDeviceProperty> tableProperties = new() {AllowNew = true};
    private readonly List<Guid> selectedPelrimex = new();
    private readonly Administration administration = new();

    #region Fields

    /// <summary>
    /// -1 means no node is focused.
    /// </summary>
    private int focusedNodeId = -1;
    private readonly List<ElementTreeViewNode> elementNodes = new();
    /// <summary>
    /// Index over elementNodes by ID, rebuilt in Initialize; a duplicate ID makes Dictionary.Add
    /// throw.
    /// </summary>
    private readonly Dictionary<Guid, ElementTreeViewNode> elementNodesById = new();

    /// <summary>
    /// Минимальные уровни доступа пользователя для групп
    /// </summary>
    private Dictionary<Guid, SecurityLevel> securityLevels = new();

    private readonly RepositoryItem baseEditor = new();
    /// <summary>
    /// Readonly; set once in the constructor to the button editor.
    /// </summary>
    private readonly RepositoryItem defaultEditor;
    private Color highlightColor;
    private TreeListNode currentNode;
    private readonly List<PropType> propTypes = new();

    #endregion

    #region Components

    private IContainer components;
    private RepositoryItemImageComboBox statusImageEditor;
    private RepositoryItemImageComboBox typeImageEditor;
    private DisableRowTreeList treeList;
    private TreeListColumn nameColumn;
    private TreeListColumn nameColumn2;
    private TreeListColumn valueColumn;
    private ImageCollection imageCollection;
    private TreeListColumn enabledColumn;
    private TreeListColumn groupColumn;
    private TreeListColumn hiddenColumn;
    private TreeListColumn descriptionColumn;
    private PopupMenu contextMenu;
    private BarButtonItem deleteItem;
    private BarManager barManager;
    private BarDockControl topDock;
    private BarDockControl bottomDock;
    private BarDockControl leftDock;
    private BarDockControl rightDock;
    private BarButtonItem addItem;
    private BarButtonItem removeItem;
    private RepositoryItemButtonEdit browseEditor;
    private RepositoryItemButtonEdit buttonEditor;
    private RepositoryItemImageComboBox categoryImageEditor;
    private TreeListColumn typeColumn;
    private RepositoryItemSpinEdit spinEditor;
    private OpenFileDialog fileDialog;
    private GridControl propertiesGrid;
    private DisableRowGridView gridView;
    private GridColumn gridNameColumn;
    private GridColumn gridValueColumn;
    private GridColumn gridUnitColumn;
    private GridColumn gridEnabledColumn;
    private GridColumn gridOrderColumn;
    private GridColumn dateColumn;
    private GridColumn gridDescriptionColumn;
    private XtraTabControl propertyTabs;
    private XtraTabPage firstTabPage;
    private XtraTabPage advancedTabPage;
    private RepositoryItemDateEdit startDateEditor;
    private RepositoryItemDateEdit endDateEditor;
    private ToolTipController toolTipController;

    #endregion

    /// <summary>
    /// Win32 import that brings the window with the given handle to the foreground.
    /// </summary>
    [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
    private static extern int SetForegroundWindow(nint hWnd);

    #region ViewSettings
    private ViewSettings viewSettings;

    public ViewSettings ViewSettings
    {
        get { return viewSettings; }
        set { viewSettings = value; }
    }

    #endregion

    #region SelectedTabPageIndex
    
    /// <summary>
    /// Passes straight through to the tab control; Save branches on this selection.
    /// </summary>
    public int SelectedTabPageIndex
    {
        get => propertyTabs.SelectedTabPageIndex;
        set => propertyTabs.SelectedTabPageIndex = value;
    }

    #endregion

    #region Constructor
    public GroupEditingPropertiesControl()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which creates buttonEditor; before it the field would
        // be null.
        defaultEditor = buttonEditor;
    }

    public void Initialize(GarraTix.IZennoDor shellProvider, ElementType elementType, Guid currentElementGuid, RegistryProperty property, string directoryName = null)
    {
        try
        {
            // Keeps only installed modules, auto-added ones included, whose module is a
            // PropertiesRegistry.
            List<InstalledModule> installedModules = global::AppBootstrap.AppSettings
                    .GetModulesIncludesAutoAdded()
                    .Where(x => x.Module is global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistry)
                    .ToList();

            // Only the first matching module and its first common settings entry are read; an
            // empty list or a different settings type throws and is caught below.
            DefaultTime = ((ModComSettings)installedModules[0].CommonSettings[0]).defaultTimeStartProp;
            EditTime = ((ModComSettings)installedModules[0].CommonSettings[0]).defaultTimeEndProp;
        }
        catch (Exception) { }

        // Explicit cast, so a provider without the UI interface throws InvalidCastException here.
        shell = (GarraTix.UI.IZennoDor)shellProvider;

        // These fields must be set before BuildSecurityLevels, which reads elementType and,
        // through ComputeSecurityLevel, propertyName.
        this.elementType = elementType;
        elementGuid = currentElementGuid;
        propertyName = property.name;
        propType = property.type;
        directoryPath = directoryName;

        // Both views share the binding lists, so items added to them later show up in the
        // controls.
        treeList.DataSource = deviceProperties;
        propertiesGrid.DataSource = tableProperties;

        // Cleared first so a repeated Initialize does not duplicate nodes.
        elementNodes.Clear();
        elementNodes.AddRange(LoadElementNodes(this.elementType));

        elementNodesById.Clear();
        foreach (var item in elementNodes)
        {
            elementNodesById.Add(item.ID, item);
        }

        // Needs shell, elementType and the loaded nodes, hence this position in the sequence.
        securityLevels = BuildSecurityLevels(elementNodes);

        // Runs AddDeviceProperty for each registry property, then captions are applied to the
        // elements.
        ForEachRegistryProperty(AddDeviceProperty);
        ApplyElementCaptions();
    }
    #endregion

    #region Сохранение
    /// <summary>
    /// Применение изменений на активной вкладке
    /// </summary>
    public void Save()
    {
        // Only the selected tab is applied; edits pending on the other tab are not committed by
        // this call.
        if (propertyTabs.SelectedTabPage == firstTabPage)
        {
            // Pushes the value still held by the active in-cell editor into the data source;
            // without it a value being typed would not be applied.
            treeList.PostEditor();
            ApplyChanges();
        }
        else if (propertyTabs.SelectedTabPage == advancedTabPage)
        {
            // Same commit of the in-cell editor for the grid before the table is stored.
            gridView.PostEditor();
            SetPropsTable();
        }
    }
    #endregion

    #region Инициализация
    /// <summary>
    /// Получение списка узлов элементов
    /// </summary>
    /// <param name="elementType">Тип элемента(объект,прибор или компонент)</param>
    /// <returns>список узлов элементов</returns>
    private List<ElementTreeViewNode> LoadElementNodes(ElementType elementType)
    {
        //Получаем выбранную модель элементов
        ZennoDor.Classes.ElementSources elementSource = global::AppBootstrap.AppSettings.CreateElementSources(elementType, global::AppBootstrap.AppSettings);

        //Если модель содержит данные, возвращаем ее
        if (elementSource?.ElementTreeViewNodes?.Count > 0)
            return elementSource.ElementTreeViewNodes.Values.ToList();

        //Если модель данных пуста, запрашиваем узлы у оболочки
        ElementNode[] dataSource = shell.GetElementNodes(elementType, default(Guid), true) as ElementNode[];

        // Reached only when the element source is null or empty; the shell result is cast with as,
        // so any result that is not an ElementNode array arrives here as null.
        return global::AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(elementType, dataSource);
    }

    /// <summary>
    /// Получение минимальных уровней доступа текущего пользователя для групп
    /// </summary>
    /// <param name="elementNodes"></param>
    /// <returns></returns>
    private Dictionary<Guid, SecurityLevel> BuildSecurityLevels(IList<ElementTreeViewNode> elementNodes)
    {
        Dictionary<Guid, SecurityLevel> securityLevels = null;

        // Switches on the elementType field, not on a parameter.
        switch (elementType)
        {
            case ElementType.Controller:
                {
                    // The first node of Root type starts the recursion; if there is none, root is
                    // null, ComputeSecurityLevel returns at once and the dictionary stays empty.
                    var root = elementNodes.FirstOrDefault(g => g.Type == GroupNodeType.Root);
                    securityLevels = new Dictionary<Guid, SecurityLevel>(elementNodes.Count);
                    // The dictionary is filled in place by the recursive calls; each visited node
                    // records its own level.
                    ComputeSecurityLevel(root, elementNodes, ref securityLevels);
                    break;
                }
            default:
            {
                // One level for the whole element type, reused for every node.
                SecurityLevel level = shell.GetMinimumSecurityLevel(elementType, SettingsKind, typeof(PropertiesRegistryGrpComOptSheet));
                
                // ToDictionary throws if two nodes share an ID.
                securityLevels = elementNodes.ToDictionary(
                    e => e.ID,
                    e => level);

                break;
            }
        }

        return securityLevels;
    }

    /// <summary>
    /// Вычисляет минимальный уровень доступа для группы
    /// </summary>
    /// <param name="parent">Группа</param>
    /// <param name="elementNodes">Элементы</param>
    /// <param name="securityLevels"></param>
    /// <param name="modules">Модули для которых действует данный элемент управления</param>
    /// <returns></returns>
    private SecurityLevel ComputeSecurityLevel(ElementTreeViewNode parent, IList<ElementTreeViewNode> elementNodes, 
        ref Dictionary<Guid, SecurityLevel> securityLevels, IList<InstalledModule> modules = null)
    {
        // A missing node yields AccessDenied and records nothing.
        if (parent == null) return SecurityLevel.AccessDenied;

        // Проверить разрешен ли доступ этого пользователя к этой задаче
        if (modules == null)
        {
            // Resolved only on the top call; the recursion passes the same list down so the module
            // list is not queried again.
            InstalledModule[] allModules = global::AppBootstrap.AppSettings.installedModules
                .Where(module => module.Module is global::ZennoDor.UI.Modules.PropertiesRegistry.PropertiesRegistry)
                .Cast<InstalledModule>()
                .ToArray();
            
            modules = allModules;
        }

        // Nodes that are neither Root nor Group keep AccessDenied and are recorded with it.
        SecurityLevel parentSecurityLevel = SecurityLevel.AccessDenied;
        Dictionary<string, ServerSecurityInfo> modulesTypesNPermissions;

        switch (parent.Type)
        {
            case GroupNodeType.Root:
                {
                    // The root starts at FullAccess and is lowered to the smallest child result;
                    // with no children it stays FullAccess.
                    parentSecurityLevel = SecurityLevel.FullAccess;

                    using var enumerator = GetChildNodes(parent, elementNodes).GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        var child = enumerator.Current;
                        // Each child is recorded in securityLevels by its own call, then its
                        // result is folded into the root.
                        SecurityLevel resulSecurityLevel = ComputeSecurityLevel(child, elementNodes, ref securityLevels, modules);

                        // Example: children returning FullAccess and AccessDenied leave the root
                        // at AccessDenied, since the comparison keeps the lower enum value.
                        if (resulSecurityLevel < parentSecurityLevel)
                            parentSecurityLevel = resulSecurityLevel;
                    }
                    break;
                }
            // В случае если нода является группой то вычислить уровень доступа для группы
            case GroupNodeType.Group:
                {
                    modulesTypesNPermissions = new Dictionary<string, ServerSecurityInfo>();
                    // Fills the dictionary by ref with server security entries keyed by string for
                    // this group.
                    CollectServerSecurity(parent, elementNodes, modules, ref modulesTypesNPermissions);
                    // Получить минимальный уровень доступа для данной задачи
                    if (propertyName == global::ResourceStrings.DecryptString("", 62352))
                    {
                        // For this one property name, the group gets full access when the
                        // administration check passes or at least one entry was collected;
                        // otherwise access is denied.
                        parentSecurityLevel = administration.IsFullAccess(modulesTypesNPermissions) || modulesTypesNPermissions.Any()
                            ? SecurityLevel.FullAccess : 
                            SecurityLevel.AccessDenied;
                    }
                    else
                    {
                        // For any other property, full access from the administration check wins;
                        // otherwise the shell picks the minimum level over the collected keys.
                        parentSecurityLevel = administration.IsFullAccess(modulesTypesNPermissions)
                            ? SecurityLevel.FullAccess
                            : shell.GetMinimumSecurityLevel(modulesTypesNPermissions.Keys.ToArray(),
                                elementType, SettingsKind, typeof(PropertiesRegistryGrpComOptSheet));
                    }
                    break;
                }
        }

        // Add throws if the same node ID is visited twice, for example a node reached from two
        // parents.
        securityLevels.Add(parent.ID, parentSecurityLevel);
        // Returned so a root caller can fold it into its own minimum.
        return parentSecurityLevel;
    }
    #endregion
}
