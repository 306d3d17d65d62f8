/*
 * Lets a user view and change one registry property across every element of one element type at
 * once, in two views: a tree with one row per element and a table with one row per time-bounded
 * value item. Initialize loads the element tree, works out a security level for each element and
 * fills the tree binding with each element's current value. Switching tabs clears the target
 * view's binding and rebuilds it from the other view, so only the active tab holds current data.
 * Edits in either view add the element id to _editedProps, and Save writes only those elements
 * from the active tab, sending plain values and property tables through separate registry calls.
 * The per-element security levels decide which rows are enabled and whether value cells read as
 * unavailable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using static ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using GarraTix.Classes;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using AutoGRAPH;
using SecurityLevel = GarraTix.Classes.SecurityLevel;

namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        /// <summary>
        /// User-facing texts marked with the Translatable attribute. StrFileTooLarge and StrWarning
        /// form the dialog LoadBinaryFile shows when a chosen file fails its size check.
        /// </summary>
        [Translatable]
        public string StrFileTooLarge = "Файл должен быть не больше 10Мб!";
        [Translatable]
        public string StrWarning = "Внимание";
        [Translatable]
        public string StrUnavailableDisplayText = "Недоступно";
        [Translatable]
        public string StrIncorrectTimeInterval = "Некорректный временной интервал";
        /// <summary>
        /// Shown as the editor error text when rgvDevicePropertiesTable_ValidatingEditor finds that
        /// a start/end interval overlaps another row of the same element.
        /// </summary>
        [Translatable]
        public string StrIntersectTimeInterval = "Временные интервалы имеют пересечение";
        /// <summary>
        /// ValidateRow puts this text on both a missing start time and a missing value, so the
        /// value-column error also speaks of time.
        /// </summary>
        [Translatable]
        public string StrFieldRequired = "Поле со значением времени не может быть пустым. Нажмите 'Esc' для отмены всех изменений.";

        #region Поля

        /// <summary>
        /// The constant has the same name as its type, so the type is written with its namespace.
        /// It is passed to every GetSecurityLevel call on the shell, together with
        /// PropertiesRegistryGrpComOptSheet.
        /// </summary>
        private const SettingsType SettingsType = GarraTix.SettingsType.GroupComponentsOptionsSheet;

        /// <summary>
        /// One TreeDeviceProperty per element, bound to treeList in Initialize. It holds the
        /// current data only while the Tree tab is active.
        /// </summary>
        private readonly BindingList<TreeDeviceProperty> _devicePropertiesTreeBinding;
        /// <summary>
        /// Zero or more TableDeviceProperty rows per element, one per value item, bound to the
        /// grid. AllowNew lets the grid's new-item row and AddNewRow create rows here. It holds the
        /// current data only while the Table tab is active.
        /// </summary>
        private readonly BindingList<TableDeviceProperty> _devicePropertiesTableBinding;
        /// <summary>
        /// Ids of elements changed since the last post. Each add is guarded by Contains, so an id
        /// appears once. Both post methods read it and then clear it. Tab switches leave it
        /// untouched, so edits made on one tab are still posted from the other.
        /// </summary>
        private readonly List<Guid> _editedProps;
        /// <summary>
        /// Time-of-day bounds from the module settings. They stay zero when Initialize cannot read
        /// them. rgvDevicePropertiesTable_ShownEditor uses them as the hour, minute and second of
        /// prefilled start and end values.
        /// </summary>
        private TimeSpan _minimumDateTime;
        private TimeSpan _maximumDateTime;

        private IZennoDor _shellProvider;
        private ElementType _elementType;
        private Guid _currentElementGuid;
        private string _propName;
        private PropType _propTypeInShell;
        private string _directoryName;
        /// <summary>
        /// Set to _currentElementGuid only when that element occurs in the loaded tree. Load
        /// scrolls to this node. Otherwise it stays Guid.Empty.
        /// </summary>
        private Guid _propIdToOpenForm;
        /// <summary>
        /// Set to true each time a post writes at least one value or table. Nothing in this control
        /// sets it back to false.
        /// </summary>
        public bool PropsChanged;
        /// <summary>
        /// Initialized to -1 and read when the Tree tab is entered again, to pick the node to
        /// scroll to.
        /// </summary>
        private int _selectedTreeRowIndex;
        private int _selectedTableRowIndex;
        /// <summary>
        /// Flat list of every group and element node. Hierarchy comes only from ParentGuid, and
        /// GetChildren scans this list to find children.
        /// </summary>
        private readonly List<ElementTreeViewNode> _devicesTree = new List<ElementTreeViewNode>();

        /// <summary>
        /// Lookup from element id to node, rebuilt in Initialize. It is used to resolve the element
        /// picked in the table's object column.
        /// </summary>
        private readonly Dictionary<Guid, ElementTreeViewNode> _treeIdDict = new Dictionary<Guid, ElementTreeViewNode>();

        /// <summary>
        /// Security level per element id, replaced as a whole in Initialize by
        /// GetElementSecurityInfo. GetSecurityLevel is the only reader.
        /// </summary>
        private Dictionary<Guid, GarraTix.Classes.SecurityLevel> AGIdToEditingRightsDict = new Dictionary<Guid, GarraTix.Classes.SecurityLevel>();
        /// <summary>
        /// A plain editor with no settings. It is put in Number cells of group rows in place of the
        /// spin editor.
        /// </summary>
        private readonly RepositoryItem _repRichTextBox = new RepositoryItem();
        /// <summary>
        /// Supplies and receives TableFormSize in EditTableValue, which reads it without a null
        /// check, so it has to be set before the tree's table form can open.
        /// </summary>
        public ViewSettings ViewSettings { get; set; }
        /// <summary>
        /// Passes straight through to the tab control. Changing the index raises
        /// SelectedPageChanged, which rebuilds the binding of the page that becomes active.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get { return xtraTabControl1.SelectedTabPageIndex; }
            set { xtraTabControl1.SelectedTabPageIndex = value; }
        }
        /// <summary>
        /// Distinct value types found across elements, plus the shell's type. Load passes them to
        /// RegistryValuePersistentRepository so an editor is ready for each type.
        /// </summary>
        private readonly List<PropType> _existedPropTypes = new List<PropType>();
        private readonly RepositoryItem _repToolTip;
        /// <summary>
        /// Background for the hovered tree row. UpdateHoverColor recomputes it from the skin
        /// whenever the look-and-feel style changes.
        /// </summary>
        private Color _subElementsColor;
        /// <summary>
        /// Строчка дерева, над которой находится указатель.
        /// </summary>
        private TreeListNode _hoveredTreeNode;
        private readonly SecurityChecker _securityChecker = new SecurityChecker();

        #endregion

        #region Конструкторы

        public GroupEditingPropertiesControl()
        {
            // The bindings and the edit list are created before InitializeComponent, because
            // designer code hooks events whose handlers read them.
            _devicePropertiesTreeBinding = new BindingList<TreeDeviceProperty>();
            _devicePropertiesTableBinding = new BindingList<TableDeviceProperty> { AllowNew = true };
            _editedProps = new List<Guid>();
            _selectedTableRowIndex = -1;
            _selectedTreeRowIndex = -1;
            InitializeComponent();
            _repToolTip = repositoryItemValueEdit;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Has to run before the control loads: Load builds its editors from _shellProvider and
        /// _existedPropTypes, which are filled here. Order matters: the tree and the id lookup come
        /// first, security levels are computed from them next, and property rows last.
        /// </summary>
        public void Initialize(IZennoDor shellProvider, ElementType elementType,
            Guid currentElementGuid, RegistryProperty property, string directoryName = null)
        {
            // Reads the bounds from the first common setting of the first installed
            // PropertiesRegistry module. A missing module, an empty list or a failed cast is
            // swallowed, and the previous bounds stay in place.
            try
            {
                var pr_registry = Program.CurDBConfig.installedModules.Where(_ => _.Module is PropertiesRegistry).ToList();
                _minimumDateTime = ((ModComSettings)pr_registry[0].CommonSettings[0]).MinimumDate;
                _maximumDateTime = ((ModComSettings)pr_registry[0].CommonSettings[0]).MaximumDate;
            }
            catch { }
            _shellProvider = shellProvider;
            _elementType = elementType;
            _currentElementGuid = currentElementGuid;
            // The string form is kept so each element can get a fresh property object through
            // NewFromString, in the bindings and in the post methods.
            _propName = property.NewToString();
            _propTypeInShell = property.GetPropType2();
            _directoryName = directoryName;

            // Data sources are bound before rows are added, so rows added later show up through
            // the BindingList.
            treeList.DataSource = _devicePropertiesTreeBinding;
            gcDevicePropertiesTable.DataSource = _devicePropertiesTableBinding;
            _devicesTree.Clear();
            _devicesTree.AddRange(GetTree(_elementType));

            _treeIdDict.Clear();
            foreach (var node in _devicesTree)
            {
                // Dictionary.Add throws ArgumentException when two nodes share an id, so ids in
                // the loaded tree have to be distinct.
                _treeIdDict.Add(node.GetElementGuid(), node);
            }

            AGIdToEditingRightsDict = GetElementSecurityInfo(_devicesTree);

            // AddTreePropertyRow is passed in, so each element, group or element, gets exactly one
            // tree row, even when it holds no value.
            InitializePropertiesBindings(AddTreePropertyRow);

            BuildingColumnsMethods();
        }

        /// <summary>
        /// Only the active tab is posted, since the other tab's binding is rebuilt from this one on
        /// each switch. PostEditor runs first so that a value still in an open in-place editor
        /// reaches its row before _editedProps is read.
        /// </summary>
        public void Save()
        {
            if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                treeList.PostEditor();
                PostTreePropertyValues();
            }
            else if (xtraTabControl1.SelectedTabPage == xtraTabPage2)
            {
                rgvDevicePropertiesTable.PostEditor();
                PostTablePropertyValues();
            }
        }

        /// <summary>
        /// Uses the cached ElementTreeStorage when it holds at least one node; a null NodesById
        /// counts as empty through the null-conditional. Otherwise it builds the tree from the
        /// shell's element tree for the type, starting at Guid.Empty.
        /// </summary>
        private List<ElementTreeViewNode> GetTree(ElementType type)
        {
            var treeStorage = new ElementTreeStorage(type, Program.CurDBConfig);

            if (treeStorage.NodesById?.Count > 0)
                return treeStorage.Nodes.ToList();

            return Program.CurDBConfig.BuildElementTree(type, _shellProvider.GetElementTree(type, Guid.Empty, true) as ElementNode[]);
        }

        /// <summary>
        /// Devices get a level per element, computed by walking down from the root, the node whose
        /// ParentGuid is Guid.Empty. If there is no such node, the recursion returns Deny at once
        /// and the dictionary stays empty, so GetSecurityLevel later yields Allow for every id.
        /// Every other type gets one server-side level, copied to every node.
        /// </summary>
        private Dictionary<Guid, GarraTix.Classes.SecurityLevel> GetElementSecurityInfo(IList<ElementTreeViewNode> devices)
        {
            Dictionary<Guid, GarraTix.Classes.SecurityLevel> result = null;
            if (_elementType == ElementType.Device)
            {
                var rootNode = devices.FirstOrDefault(_ => _.ParentGuid == Guid.Empty);
                result = new Dictionary<Guid, GarraTix.Classes.SecurityLevel>(devices.Count);
                GetElementSecurityInfo(rootNode, devices, ref result);
            }
            else
            {
                // запрос прав доступа на пространство имён Редактирование параметров групп компонентов на сервере
                var securityLevel = _shellProvider.GetSecurityLevel(_elementType, SettingsType,
                    typeof(PropertiesRegistryGrpComOptSheet));
                //Права доступа к устройству для текущего пользователя проставляются в свойства устройства
                result = devices
                    .ToDictionary(_ => _.GetElementGuid(), _ => securityLevel);
            }

            return result;
        }

        /// <summary>
        /// Recursive. A group starts at Allow and takes the lowest level among its children, so a
        /// group is Allow only when every descendant is; a group with no children stays Allow. An
        /// element's level comes from its gathered role security info. Nodes of any other type stay
        /// Deny. Each visited node's level is written to the dictionary, and the module list is
        /// fetched once at the top and passed down.
        /// </summary>
        private GarraTix.Classes.SecurityLevel GetElementSecurityInfo(ElementTreeViewNode element, IList<ElementTreeViewNode> devices,
            ref Dictionary<Guid, GarraTix.Classes.SecurityLevel> AGIdToEditingRightsDict, IList<InstalledModule> securityModules = null)
        {
            if (element == null) return GarraTix.Classes.SecurityLevel.Deny;

            if (securityModules == null)
                securityModules = Program.CurDBConfig.installedModules.Where(_ => _.Module is IDeviceDataBase).ToArray();

            GarraTix.Classes.SecurityLevel securityLevel = SecurityLevel.Deny;
            switch (element.Type)
            {
                case GroupNodeType.Group:
                    securityLevel = SecurityLevel.Allow;

                    foreach (var child in GetChildren(element, devices))
                    {
                        var childSecurityLevel = GetElementSecurityInfo(child, devices, ref AGIdToEditingRightsDict, securityModules);
                        // Takes the lowest level: a group whose children are Allow and Read ends
                        // up at whichever of the two has the lower enum value.
                        if (childSecurityLevel < securityLevel) securityLevel = childSecurityLevel;
                    }
                    break;
                case GroupNodeType.Element:
                    // запрос прав доступа для устройства
                    var securityInfo = new Dictionary<string, ServerSecurityInfo>();
                    FillElementSecurityInfo(element, devices, securityModules, ref securityInfo);

                    // For this one property identifier, the element is Allow when the checker
                    // reports full access or when at least one role entry was gathered, and Deny
                    // only when no entry was found.
                    if (_propName == "{1439B1FD-16DF-4D84-A41C-55C8EE8E4BCB}")
                    {
                        if (_securityChecker.HasFullAccess(securityInfo) || securityInfo.Any())
                            securityLevel = SecurityLevel.Allow;
                        else
                            securityLevel = SecurityLevel.Deny;
                    }
                    else
                        securityLevel = _securityChecker.HasFullAccess(securityInfo) ? SecurityLevel.Allow : _shellProvider.GetSecurityLevel(securityInfo.Keys.ToArray(), _elementType, SettingsType, typeof(PropertiesRegistryGrpComOptSheet));

                    break;
            }

            AGIdToEditingRightsDict[element.GetElementGuid()] = securityLevel;

            return securityLevel;
        }

        /// <summary>
        /// Получает уровень доступа по элементу (устройству) и добавляет его в словарь securityInfo.
        /// </summary>
        private void FillElementSecurityInfo(ElementTreeViewNode element, IList<ElementTreeViewNode> devices,
            IList<InstalledModule> securityModules, ref Dictionary<string, ServerSecurityInfo> securityInfo)
        {
            if (element == null) return;
            switch (element.Type)
            {
                case GroupNodeType.Group:
                    foreach (var child in GetChildren(element, devices))
                    {
                        FillElementSecurityInfo(child, devices, securityModules, ref securityInfo);
                    }
                    break;
                case GroupNodeType.Element:
                    // запрос прав доступа для устройства
                    var levelInfo = _securityChecker.GetSecurityInfo(element.GetHardwareName(), securityModules);
                    if (levelInfo == null) return;
                    if (securityInfo.TryGetValue(levelInfo.roleName, out var currentLevelInfo))
                    {
                        // When the same role name appears twice, the stored entry is replaced only
                        // when Compare of the stored and the new entry is positive; otherwise the
                        // first entry stays.
                        if (ServerSecurityInfoBase.Compare(currentLevelInfo, levelInfo) > 0)
                        {
                            securityInfo[levelInfo.roleName] = levelInfo;
                        }
                    }
                    else
                    {
                        securityInfo.Add(levelInfo.roleName, levelInfo);
                    }
                    break;
            }
        }

        /// <summary>
        /// Linear scan of the whole list for each call, so walking n nodes recursively costs about
        /// n squared comparisons.
        /// </summary>
        private IList<ElementTreeViewNode> GetChildren(ElementTreeViewNode element, IEnumerable<ElementTreeViewNode> devices)
        {
            return devices.Where(_ => _.ParentGuid == element.GetElementGuid()).ToList();
        }

        private void AddTreePropertyRow(ElementTreeViewNode device, RegistryProperty property, TimeZoneInfo timeZone)
        {
            _devicePropertiesTreeBinding.Add(new TreeDeviceProperty(device, property, timeZone));
        }

        /// <summary>
        /// Elements whose value type is Unknown get no table rows. A PropertyTable value becomes
        /// one row per item. Any other value becomes a single item with no start or end time.
        /// </summary>
        private void AddTablePropertyRows(ElementTreeViewNode device, RegistryProperty property, TimeZoneInfo timeZone)
        {
            if (property.GetPropType2() == PropType.Unknown) return;

            if (property.GetConvertedValue() is PropertyTable propertyTable)
            {
                foreach (var item in propertyTable.GetPropertyTableItems())
                {
                    _devicePropertiesTableBinding.Add(new TableDeviceProperty(device, property.GetPropType2(), item, timeZone));
                }
                return;
            }

            var singleItem = new PropertyTableItem(null, null, property.GetConvertedValue());
            _devicePropertiesTableBinding.Add(new TableDeviceProperty(device, property.GetPropType2(), singleItem, timeZone));
        }

        /// <summary>
        /// Sets the tree's name caption to Group / &lt;element kind&gt; and hides columns that do
        /// not apply: Device hides Selected; Geozone, Driver and Task hide Number and ValueText;
        /// Implement hides only Number. Any other type keeps the designer captions. Columns are
        /// only hidden, never shown again, so repeated calls on tab switches give the same result.
        /// </summary>
        private void BuildingColumnsMethods()
        {
            var groupCaption = Program.CurDBConfig.LanguageStrings.str_Group + " / ";
            switch (_elementType)
            {
                case ElementType.Device:
                    ColumnOfName.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Device;
                    ColumnSelected.Visible = false;
                    break;
                case ElementType.Geozone:
                    ColumnOfName.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_GeoFence;
                    ColumnValue.Visible = false;
                    ColumnValueText.Visible = false;
                    break;
                case ElementType.Driver:
                    ColumnOfName.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Driver;
                    ColumnValue.Visible = false;
                    ColumnValueText.Visible = false;
                    break;
                case ElementType.Implement:
                    ColumnOfName.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Implement;
                    ColumnValue.Visible = false;
                    break;
                case ElementType.Task:
                    ColumnOfName.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Task;
                    ColumnValue.Visible = false;
                    ColumnValueText.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Grid counterpart of BuildingColumnsMethods. Here every non-device type hides only the
        /// Number column, and devices hide Selected.
        /// </summary>
        private void TablePropertiesTableBuildingColumnsMethods()
        {
            var groupCaption = Program.CurDBConfig.LanguageStrings.str_Group + " / ";
            switch (_elementType)
            {
                case ElementType.Device:
                    ColumnOfObject.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Device;
                    gridColumnSelected.Visible = false;
                    break;
                case ElementType.Geozone:
                    ColumnOfObject.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_GeoFence;
                    gridColumnValue.Visible = false;
                    break;
                case ElementType.Driver:
                    ColumnOfObject.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Driver;
                    gridColumnValue.Visible = false;
                    break;
                case ElementType.Implement:
                    ColumnOfObject.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Implement;
                    gridColumnValue.Visible = false;
                    break;
                case ElementType.Task:
                    ColumnOfObject.Caption = groupCaption + Program.CurDBConfig.LanguageStrings.str_Task;
                    gridColumnValue.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Заполняет грид параметра данными из базы
        /// </summary>
        private void InitializePropertiesBindings(Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo> handlePropertyInTree)
        {
            if (_devicesTree == null) return;
            foreach (var device in _devicesTree)
            {
                // A fresh property for each element. Its type is set to Unknown before the fetch,
                // so a type still Unknown after GetRegistryPropertyValues means the element gave
                // no typed value, and that type is not recorded below.
                var rp = _propName.NewFromString();
                rp.SetPropType2(PropType.Unknown);

                _shellProvider.Registry.GetRegistryPropertyValues(_elementType, device.GetElementGuid(), false, new[] { rp }, true);
                // Table values are replaced with a clone, so later edits work on this copy and not
                // on the object the fetch returned.
                CloneTableValue(rp);

                var timeZoneInfo = _shellProvider.GetElementTimeZone(device.GetElementGuid());

                handlePropertyInTree(device, rp, timeZoneInfo);

                if (rp.GetPropType2() != PropType.Unknown && !_existedPropTypes.Contains(rp.GetPropType2()))
                    _existedPropTypes.Add(rp.GetPropType2());
                if (device.GetElementGuid() == _currentElementGuid)
                    _propIdToOpenForm = device.GetElementGuid();
            }

            // The shell's type is always added, so editors exist for it even when no element
            // currently holds a value of that type.
            if (!_existedPropTypes.Contains(_propTypeInShell))
                _existedPropTypes.Add(_propTypeInShell);
        }

        /// <summary>
        /// Заменяет табличное значение свойства его копией
        /// </summary>
        private static void CloneTableValue(RegistryProperty property)
        {
            // Only EPTT values are cloned. The value has to be a PropertyTable or a TareTable;
            // anything else makes the cast throw InvalidCastException.
            if (property.GetPropType2() != PropType.EPTT) return;

            object clone;
            if (property.GetConvertedValue() is PropertyTable propertyTable)
                clone = propertyTable.Clone();
            else
                clone = ((TareTable)property.GetConvertedValue()).Clone();
            property.SetValue(clone);
        }

        /// <summary>
        /// Builds the lookup editor for the table's object column, listing the elements of the
        /// current type. Only the device editor hooks NodeEnabled, so devices below Allow cannot be
        /// picked; the other types list every element. The as cast yields null when the named item
        /// is absent or of another type. Unlisted types fall back to repositoryItemValueEdit. Load
        /// subscribes EditValueChanged on whatever is returned.
        /// </summary>
        private RepositoryItem CreateElementLookUpRepository()
        {
            switch (_elementType)
            {
                case ElementType.Device:
                    var deviceRepository = new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel,
                        new[] { PropType.EPDEV }, Guid.Empty, null, false, false, true);
                    deviceRepository.NodeEnabled += ElementLookUp_NodeEnabled;
                    return deviceRepository.Items[RepositoryItemName.Device.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Geozone:
                    return new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel,
                        new[] { PropType.EPGZ }, Guid.Empty, null, false, false, true)
                        .Items[RepositoryItemName.Geozone.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Driver:
                    return new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel,
                        new[] { PropType.EPDRV }, Guid.Empty, null, false, false, true)
                        .Items[RepositoryItemName.Driver.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Implement:
                    return new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel,
                        new[] { PropType.EPIMPL }, Guid.Empty, null, false, false, true)
                        .Items[RepositoryItemName.Implement.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Task:
                    return new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel,
                        new[] { PropType.EPTASK }, Guid.Empty, null, false, false, true)
                        .Items[RepositoryItemName.Task.ToString()] as RepositoryItemTreeListLookUpEdit;
                default:
                    return repositoryItemValueEdit;
            }
        }

        /// <summary>
        /// Открывает форму редактирования табличного значения строки дерева
        /// </summary>
        private bool EditTableValue(TreeDeviceProperty row)
        {
            treeList.CloseEditor();
            if (row.Value == null && row.PropType == PropType.Unknown)
                return false;

            PropertyTable propertyTable;
            if (row.Value is PropertyTable currentTable)
            {
                propertyTable = (PropertyTable)currentTable.Clone();
            }
            else
            {
                var item = new PropertyTableItem
                {
                    Value = row.Value,
                    Comment = row.Comment
                };
                propertyTable = (PropertyTable)row.PropType.AsEmptyPropertyTable();
                propertyTable.AddItem(item);
            }

            var tableForm = new PropertiesRegistryTableForm(_shellProvider, _currentElementGuid, row.DeviceId, propertyTable, row.DeviceName);
            if (ViewSettings.TableFormSize != Size.Empty)
                tableForm.Size = ViewSettings.TableFormSize;
            Translator.Translate(tableForm);
            if (tableForm.ShowDialog(this) == DialogResult.Cancel)
                return false;

            // The accepted table is reduced to the simplest form: no items gives a null value; one
            // item with neither start nor end time becomes a plain string plus comment again; one
            // timed item, or two or more items, keep the table. For example, a single item with
            // only a start time stays a PropertyTable.
            var items = propertyTable.GetPropertyTableItems();
            switch (items.Length)
            {
                case 0:
                    row.Value = null;
                    row.UpdateDisplayText();
                    break;
                case 1:
                    var singleItem = items.FirstOrDefault();
                    if (singleItem != null && !singleItem.StartTime.HasValue && !singleItem.EndTime.HasValue)
                    {
                        row.Value = singleItem.ToStringForRegistry();
                        row.Comment = singleItem.Comment;
                        break;
                    }
                    row.Value = propertyTable;
                    break;
                default:
                    row.Value = propertyTable;
                    break;
            }

            // The form size is remembered only after an accepted edit; Cancel returns before this.
            ViewSettings.TableFormSize = tableForm.Size;
            return true;
        }

        /// <summary>
        /// Loads the user's view settings from the shell, falling back to new settings, then shows
        /// the taring form on the given tare table. The dialog result is ignored. The caller marks
        /// the element edited in either case.
        /// </summary>
        private void EditTareTable(TareTable tareTable, Guid deviceId)
        {
            rgvDevicePropertiesTable.CloseEditor();
            IAutoGRAPHSettings[] settings = Program.CurDBConfig.propertiesRegistryModule.ShellProvider.GetSettings(
                GarraTix.SettingsType.ViewSettings, ElementType.Shell, Guid.Empty, InheritType.User);
            var viewSettings = settings != null && settings.Length >= 1 ? settings[0] as ViewSettings : null;
            if (viewSettings == null)
                viewSettings = new ViewSettings();

            var taringForm = new PropertiesRegistryTaringForm(_shellProvider, deviceId);
            taringForm.ViewSettings = viewSettings;
            taringForm.Owner = ParentForm;
            taringForm.TareTable = tareTable;
            Translator.Translate(taringForm);
            taringForm.ShowDialog(this);

            // While maximized, the restore size is stored, so the next form opens at its normal
            // size and not at full-screen size.
            viewSettings.FormSize = taringForm.WindowState != FormWindowState.Maximized
                ? taringForm.Size
                : taringForm.RestoreBounds.Size;
            viewSettings.FormWindowState = taringForm.WindowState;
        }

        /// <summary>
        /// Returns true only when a file of at most 10,000,000 bytes has been read into the row's
        /// value, along with its file name. Image types get an image filter, others accept any
        /// file. A cancelled dialog, a file over the limit (after a warning) or any exception
        /// during reading returns false and leaves the row as it was.
        /// </summary>
        private bool LoadBinaryFile(DeviceProperty row)
        {
            if (row.PropType == PropType.EPIMG)
                openFileDialog.Filter = "Изображения|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
            else
                openFileDialog.Filter = "Все файлы|*.*";

            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return false;

            try
            {
                using (var stream = openFileDialog.OpenFile())
                {
                    if (stream.Length > 10000000L)
                    {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        var binaryData = new RegistryPropertyBinaryData();
                        var bytes = new byte[stream.Length];
                        stream.Read(bytes, 0, bytes.Length);
                        binaryData.Data = bytes;
                        binaryData.FileName = Path.GetFileName(openFileDialog.FileName);
                        row.Value = binaryData;
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// For each edited id it takes the first tree row of that element; ids with no row or no
        /// element node are skipped. Table values go to SetRegistryPropertyTables and all other
        /// values, including cleared ones, to SetRegistryPropertyValues. Change notifications are
        /// sent only when a directory name was given. The edit list is cleared even when nothing
        /// was written.
        /// </summary>
        private void PostTreePropertyValues()
        {
            var valuePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            var tablePropsDict = new Dictionary<Guid, RegistryProperty[]>();

            foreach (var id in _editedProps)
            {
                var row = _devicePropertiesTreeBinding.FirstOrDefault(_ => _.DeviceId == id);
                if (row?.DeviceObject == null) continue;
                if (row.Value is PropertyTable)
                    tablePropsDict.MergeObjectInDictionary(row.DeviceObject.GetElementGuid(), new[] { row.RegistryProperty });
                else
                    valuePropsDict.MergeObjectInDictionary(row.DeviceObject.GetElementGuid(), new[] { row.RegistryProperty });
            }

            if (valuePropsDict.Any())
            {
                _shellProvider.Registry.SetRegistryPropertyValues(_elementType, valuePropsDict, true, default(DateTime));
                if (!string.IsNullOrEmpty(_directoryName))
                    _shellProvider.Registry.NotifyOfChangingProperties(_elementType, true, valuePropsDict, _directoryName);
                PropsChanged = true;
            }

            if (tablePropsDict.Any())
            {
                _shellProvider.Registry.SetRegistryPropertyTables(_elementType, tablePropsDict);
                if (!string.IsNullOrEmpty(_directoryName))
                    _shellProvider.Registry.NotifyOfChangingPropertyTables(_elementType, true, tablePropsDict, _directoryName);
                PropsChanged = true;
            }

            _editedProps.Clear();
        }

        /// <summary>
        /// Groups the table rows of each edited element and writes one property per element. Each
        /// property is reread from the registry and then given the type of the element's first
        /// table row; an element with no rows left gets the default PropType value and a null
        /// value. The same table-or-value split as the tree post decides which registry call
        /// receives it.
        /// </summary>
        private void PostTablePropertyValues()
        {
            var itemsByDevice = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (var id in _editedProps)
            {
                if (!itemsByDevice.ContainsKey(id))
                    itemsByDevice.Add(id, _devicePropertiesTableBinding.Where(_ => _.DeviceId == id).Select(_ => _.PropVal).ToArray());
            }

            var tablePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            var valuePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var pair in itemsByDevice)
            {
                var regProperty = _propName.NewFromString();
                _shellProvider.Registry.GetRegistryPropertyValue(_elementType, pair.Key, true, regProperty, false);
                regProperty.SetPropType2(_devicePropertiesTableBinding.Where(_ => _.DeviceId == pair.Key).Select(_ => _.PropType).FirstOrDefault());

                var items = pair.Value;
                // More than one item, or exactly one item with a start or end time, makes a table.
                // For example, rows [A untimed] give the plain string A; rows [A with a start
                // time] or [A, B] give a two-part or one-part table.
                if (items != null && (items.Length > 1 || (items.Length == 1 && (items[0].StartTime != null || items[0].EndTime != null))))
                {
                    var notEmptyItems = items.Where(_ => _ != null).ToArray();
                    // If every item is null, the property keeps the value just read from the
                    // registry but is still sent as a table.
                    if (notEmptyItems.Any())
                    {
                        var val = (PropertyTable)regProperty.GetPropType2().AsEmptyPropertyTable();
                        val.SetPropertyTableItems(notEmptyItems);
                        regProperty.SetValue(val);
                    }
                    tablePropsDict.MergeObjectInDictionary(pair.Key, new[] { regProperty });
                    continue;
                }

                // A single untimed item becomes a registry string; no items gives a null value.
                if (items != null && items.Length > 0 && items[0] != null)
                {
                    regProperty.SetValue(items[0].ToStringForRegistry());
                }
                else
                {
                    regProperty.SetValue(null);
                }
                valuePropsDict.MergeObjectInDictionary(pair.Key, new[] { regProperty });
            }

            if (valuePropsDict.Any())
            {
                _shellProvider.Registry.SetRegistryPropertyValues(_elementType, valuePropsDict, true, default(DateTime));
                if (!string.IsNullOrEmpty(_directoryName))
                    _shellProvider.Registry.NotifyOfChangingProperties(_elementType, true, valuePropsDict, _directoryName);
                PropsChanged = true;
            }

            if (tablePropsDict.Any())
            {
                _shellProvider.Registry.SetRegistryPropertyTables(_elementType, tablePropsDict);
                if (!string.IsNullOrEmpty(_directoryName))
                    _shellProvider.Registry.NotifyOfChangingPropertyTables(_elementType, true, tablePropsDict, _directoryName);
                PropsChanged = true;
            }

            _editedProps.Clear();
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Заполняет дерево значениями, собранными из таблицы
        /// </summary>
        private void FillTreeFromTable()
        {
            var itemsByDevice = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (var id in _devicesTree.Select(_ => _.GetElementGuid()).ToList())
            {
                if (!itemsByDevice.ContainsKey(id))
                    itemsByDevice.Add(id, _devicePropertiesTableBinding.Where(_ => _.DeviceId == id).Select(_ => _.PropVal).ToArray());
            }

            var tablePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            var valuePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var pair in itemsByDevice)
            {
                var regProperty = _propName.NewFromString();
                _shellProvider.Registry.GetRegistryPropertyValue(_elementType, pair.Key, true, regProperty, false);
                regProperty.SetPropType2(_devicePropertiesTableBinding.Where(_ => _.DeviceId == pair.Key).Select(_ => _.PropType).FirstOrDefault());
                // Without any table row, FirstOrDefault above would give the default PropType
                // value, so the type is forced to Unknown here and the row reads as empty.
                if (!_devicePropertiesTableBinding.Where(_ => _.DeviceId == pair.Key).Select(_ => _.PropType).Any())
                    regProperty.SetPropType2(PropType.Unknown);

                var items = pair.Value;
                if (items != null && (items.Length > 1 || (items.Length == 1 && (items[0].StartTime != null || items[0].EndTime != null))))
                {
                    var notEmptyItems = items.Where(_ => _ != null).ToArray();
                    if (notEmptyItems.Any())
                    {
                        var val = (PropertyTable)regProperty.GetPropType2().AsEmptyPropertyTable();
                        val.SetPropertyTableItems(notEmptyItems);
                        regProperty.SetValue(val);
                    }
                    tablePropsDict.MergeObjectInDictionary(pair.Key, new[] { regProperty });
                    continue;
                }

                if (items != null && items.Length > 0 && items[0] != null)
                {
                    regProperty.SetValue(items[0].ToStringForRegistry());
                }
                else
                {
                    regProperty.SetValue(null);
                }
                valuePropsDict.MergeObjectInDictionary(pair.Key, new[] { regProperty });
            }

            // Value rows are added before table rows, so binding order groups elements by kind of
            // value and not by their order in the tree.
            foreach (var pair in valuePropsDict)
            {
                foreach (var regProperty in pair.Value)
                {
                    var device = _devicesTree.FirstOrDefault(_ => _.GetElementGuid() == pair.Key);
                    _devicePropertiesTreeBinding.Add(new TreeDeviceProperty(device, regProperty, _shellProvider.GetElementTimeZone(pair.Key)));
                }
            }

            foreach (var pair in tablePropsDict)
            {
                foreach (var regProperty in pair.Value)
                {
                    var device = _devicesTree.FirstOrDefault(_ => _.GetElementGuid() == pair.Key);
                    _devicePropertiesTreeBinding.Add(new TreeDeviceProperty(device, regProperty, _shellProvider.GetElementTimeZone(pair.Key)));
                }
            }
        }

        /// <summary>
        /// Заполняет таблицу значениями, собранными из дерева
        /// </summary>
        private void FillTableFromTree()
        {
            var valuePropsDict = new Dictionary<Guid, RegistryProperty[]>();
            var tablePropsDict = new Dictionary<Guid, RegistryProperty[]>();

            foreach (var row in _devicePropertiesTreeBinding)
            {
                if (row.DeviceObject == null) continue;
                if (row.Value is PropertyTable)
                    tablePropsDict.MergeObjectInDictionary(row.DeviceObject.GetElementGuid(), new[] { row.RegistryProperty });
                else
                    valuePropsDict.MergeObjectInDictionary(row.DeviceObject.GetElementGuid(), new[] { row.RegistryProperty });
            }

            foreach (var pair in valuePropsDict)
            {
                foreach (var regProperty in pair.Value)
                {
                    var item = new PropertyTableItem(null, null, regProperty.GetConvertedValue());
                    var device = _devicesTree.FirstOrDefault(_ => _.GetElementGuid() == pair.Key);
                    var tableRow = new TableDeviceProperty(device, regProperty.GetPropType2(), item, _shellProvider.GetElementTimeZone(pair.Key));
                    if (regProperty.GetPropType2() != PropType.Unknown)
                        _devicePropertiesTableBinding.Add(tableRow);
                }
            }

            foreach (var pair in tablePropsDict)
            {
                foreach (var regProperty in pair.Value)
                {
                    if (!(regProperty.GetConvertedValue() is PropertyTable propertyTable)) continue;

                    foreach (var item in propertyTable.GetPropertyTableItems())
                    {
                        var device = _devicesTree.FirstOrDefault(_ => _.GetElementGuid() == pair.Key);
                        var tableRow = new TableDeviceProperty(device, regProperty.GetPropType2(), item, _shellProvider.GetElementTimeZone(pair.Key));
                        if (regProperty.GetPropType2() != PropType.Unknown)
                            _devicePropertiesTableBinding.Add(tableRow);
                    }
                }
            }
        }

        /// <summary>
        /// Сбрасывает тип значения строки к типу свойства и открывает редактор
        /// </summary>
        private void ResetToDefaultType(TreeDeviceProperty row)
        {
            row.PropType = _propTypeInShell;
            row.UpdateDisplayText();
            treeList.BeginUpdate();
            treeList.CloseEditor();
            treeList.RefreshNode(treeList.FocusedNode);
            treeList.ShowEditor();
            treeList.EndUpdate();
        }

        /// <summary>
        /// Runs on double click and on the value button. The type is reset before the table form
        /// opens, and the element is marked edited only when the form is accepted.
        /// </summary>
        private void EditFocusedValue()
        {
            var row = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (row == null) return;

            ResetToDefaultType(row);
            if (!EditTableValue(row)) return;

            treeList.BeginUpdate();
            treeList.RefreshCell(treeList.FocusedNode, ColumnPropValue);
            treeList.EndUpdate();
            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        /// <summary>
        /// Значения этих типов можно вводить с клавиатуры
        /// </summary>
        private static bool IsTextInputType(TreeDeviceProperty row)
        {
            // Read by the key-press and paste handlers to decide whether typed or pasted text goes
            // into the value.
            return row.PropType == PropType.EPB
                || row.PropType == PropType.EPI2
                || row.PropType == PropType.EPI4
                || row.PropType == PropType.EPR
                || row.PropType == PropType.EPSTR
                || row.PropType == PropType.EPGZ
                || row.PropType == PropType.EPDRV
                || row.PropType == PropType.EPIMPL;
        }

        /// <summary>
        /// Tree rows are never removed, since each element keeps exactly one. Every selected row is
        /// cleared to type Unknown with a null value, and a later post writes that as an empty
        /// value for the element.
        /// </summary>
        private void DeleteSelectedTreeValues(TreeList tree)
        {
            tree.BeginUpdate();
            foreach (TreeListNode node in tree.Selection)
            {
                var row = tree.GetDataRecordByNode(node) as TreeDeviceProperty;
                if (row == null) continue;

                row.PropType = PropType.Unknown;
                row.Value = null;
                if (!_editedProps.Contains(row.DeviceId))
                    _editedProps.Add(row.DeviceId);
                tree.RefreshNode(node);
            }
            tree.EndUpdate();
        }

        /// <summary>
        /// Unlike the tree, table rows are removed. Every affected element is marked edited first,
        /// so the post rewrites its remaining rows. Focus goes back to the same visible position,
        /// so the row that moved up into it gets focus and selection.
        /// </summary>
        private void DeleteSelectedTableValues(GridView view)
        {
            int[] selectedRows = view.GetSelectedRows();
            if (selectedRows.Length == 0) return;

            int focusedIndex = view.GetVisibleIndex(view.FocusedRowHandle);
            view.BeginUpdate();
            foreach (int rowHandle in selectedRows)
            {
                var row = view.GetRow(rowHandle) as TableDeviceProperty;
                if (row == null) continue;

                row.PropType = PropType.Unknown;
                row.Value = null;
                if (!_editedProps.Contains(row.DeviceId))
                    _editedProps.Add(row.DeviceId);
            }
            view.DeleteSelectedRows();
            view.FocusedRowHandle = view.GetVisibleRowHandle(focusedIndex);
            view.SelectRow(view.FocusedRowHandle);
            view.EndUpdate();
        }

        /// <summary>
        /// Uses the skin's highlight color at alpha 40 of 255, so hovered rows are only lightly
        /// tinted.
        /// </summary>
        private void UpdateHoverColor(ISkinProvider skinProvider)
        {
            Color highlightColor = CommonSkins.GetSkin(skinProvider).Colors.GetColor(CommonColors.Highlight);
            _subElementsColor = Color.FromArgb(40, highlightColor);
        }

        /// <summary>
        /// Repaints both the old and the new node, so the tint moves off the previous row and onto
        /// the new one.
        /// </summary>
        private void SetHoveredNode(TreeListNode node)
        {
            if (_hoveredTreeNode == node) return;

            var previousNode = _hoveredTreeNode;
            _hoveredTreeNode = node;
            treeList.RefreshNode(previousNode);
            treeList.RefreshNode(_hoveredTreeNode);
        }

        /// <summary>
        /// Runs only while find text is present. It reruns FilterNodeOperation over every node and
        /// then reveals the contents of matching groups.
        /// </summary>
        private static void ApplyFindFilter(TreeList tree)
        {
            string filterText = tree.FindFilterText;
            if (string.IsNullOrEmpty(filterText)) return;

            var operation = new FilterNodeOperation(filterText);
            tree.NodesIterator.DoOperation(operation);
            ExpandFilteredNodes(tree);
        }

        /// <summary>
        /// Looks only at the first-level children of the first root node. A visible group with no
        /// visible children had its own name matched, so its whole subtree is shown. The tree has
        /// to hold at least one root node.
        /// </summary>
        private static void ExpandFilteredNodes(TreeList tree)
        {
            var rootNode = tree.Nodes.FirstNode;
            if (!rootNode.Visible) return;

            foreach (TreeListNode node in rootNode.Nodes)
            {
                if (node.Visible && node.HasChildren)
                {
                    if (!node.Nodes.Cast<TreeListNode>().Any(_ => _.Visible))
                        ShowAllNodes(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Descends into a child's subtree only when none of its children is visible, so subtrees
        /// that already hold matches keep their filtering.
        /// </summary>
        private static void ShowAllNodes(IEnumerable nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.Visible = true;
                if (node.HasChildren && !node.Nodes.Cast<TreeListNode>().Any(_ => _.Visible))
                    ShowAllNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Expands the node itself and then every ancestor up to the root, so a matched node is
        /// reachable.
        /// </summary>
        private static void ExpandParents(TreeListNode node)
        {
            if (node == null) return;

            if (!node.Expanded)
                node.Expanded = true;
            ExpandParents(node.ParentNode);
        }

        /// <summary> 
        /// Переводит окно на передний план
        /// </summary>
        /// <param name="hWnd">Идентификатор окна</param>
        [DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Права доступа

        /// <summary>
        /// Casts the node's record straight to DeviceProperty, so the node has to be bound to a
        /// property row.
        /// </summary>
        private GarraTix.Classes.SecurityLevel GetNodeSecurityLevel(TreeListNode node)
        {
            var row = (DeviceProperty)treeList.GetDataRecordByNode(node);
            return GetSecurityLevel(row.DeviceId);
        }

        private GarraTix.Classes.SecurityLevel GetRowSecurityLevel(DeviceProperty row)
        {
            return GetSecurityLevel(row.DeviceId);
        }

        private GarraTix.Classes.SecurityLevel GetSecurityLevel(Guid id)
        {
            if (AGIdToEditingRightsDict.TryGetValue(id, out var securityLevel))
                return securityLevel;
            // Pelrimex missing from the dictionary, such as objects added after Initialize, count as
            // Allow.
            return SecurityLevel.Allow;
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// The repositories are created here and not in Initialize because they need the value
        /// types that Initialize gathers. The tree repository reports its buttons to
        /// TreeValue_ButtonPressed and the table one to TableValue_ButtonPressed. The one
        /// value-type combo is shared by both type columns.
        /// </summary>
        private void GroupEditingPropertiesControl_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            treeList.Tag = new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel, _existedPropTypes.ToArray(),
                Guid.Empty, TreeValue_ButtonPressed, true, true, true);
            gcDevicePropertiesTable.Tag = new RegistryValuePersistentRepository(_shellProvider, treeList.LookAndFeel, _existedPropTypes.ToArray(),
                Guid.Empty, TableValue_ButtonPressed, false, true, true);
            ColumnOfObject.ColumnEdit = CreateElementLookUpRepository();
            ColumnOfObject.ColumnEdit.EditValueChanged += ObjectLookUp_EditValueChanged;

            var propTypeEdit = ((RegistryValuePersistentRepository)treeList.Tag).Items[RepositoryItemName.PropType.ToString()] as RepositoryItemImageComboBox;
            // Without the type editor the method returns here, and hover coloring, layout restore
            // and initial focus are not set up.
            if (propTypeEdit == null) return;

            propTypeEdit.GlyphAlignment = HorzAlignment.Center;
            ColumnPropType.ColumnEdit = propTypeEdit;
            gridColumnPropType.ColumnEdit = propTypeEdit;
            UpdateHoverColor(treeList.LookAndFeel);
            treeList.LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            // After the saved layout is restored, every node is collapsed, the root is expanded
            // and the current element's node is scrolled into view. The first root node is assumed
            // to exist.
            ShellHelper.RestoreLayout(this, treeList);
            treeList.CollapseAll();
            rgvDevicePropertiesTable.ClearSelection();
            treeList.Nodes.FirstNode.Expand();
            treeList.MakeNodeVisible(treeList.FindNodeByKeyID(_propIdToOpenForm));
            treeList.FocusedColumn = ColumnPropValue;
            treeList.GetVisibleIndexByNode(treeList.FocusedNode);
        }

        /// <summary>
        /// Runs when an element is picked in the table's object column and reassigns the focused
        /// row to it, with the element's time zone. The value type is copied from another row of
        /// the same element so all of its rows share one type; otherwise the shell's type is used.
        /// The value item is reset to a new empty one, which drops the previous value and times.
        /// </summary>
        private void ObjectLookUp_EditValueChanged(object sender, EventArgs e)
        {
            var lookUpEdit = (TreeListLookUpEdit)sender;
            // The table's object column holds element pelrimex. Choosing an unknown or empty id leaves
            // the row unchanged.
            if (!(lookUpEdit.EditValue is Guid id)) return;
            if (!_treeIdDict.TryGetValue(id, out var device)) return;

            var row = (TableDeviceProperty)rgvDevicePropertiesTable.GetFocusedRow();
            if (row == null || (Guid)lookUpEdit.EditValue == Guid.Empty) return;

            row.DeviceObject = device;
            row.TimeZone = _shellProvider.GetElementTimeZone(device.GetElementGuid());
            var sameDeviceRow = _devicePropertiesTableBinding.FirstOrDefault(_ => _ != row && _.DeviceId == (Guid)lookUpEdit.EditValue);
            if (sameDeviceRow != null)
                row.PropType = sameDeviceRow.PropType;
            else
                row.PropType = _propTypeInShell;
            row.PropVal = new PropertyTableItem();
        }

        /// <summary>
        /// Disables lookup nodes for elements below Allow, so they cannot be chosen as a row's
        /// object.
        /// </summary>
        private void ElementLookUp_NodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            var tree = sender as TreeList;
            var node = (tree != null ? tree.GetDataRecordByNode(e.Node) : null) as ElementTreeListNode;
            if (node == null) return;

            var securityLevel = GetSecurityLevel(node.ElementId);
            e.Enabled = securityLevel >= SecurityLevel.Allow;
        }

        /// <summary>
        /// Same rule as ElementLookUp_NodeEnabled, applied to focusing: nodes below Allow cannot
        /// take focus.
        /// </summary>
        private void ElementLookUp_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            var tree = sender as TreeList;
            var node = (tree != null ? tree.GetDataRecordByNode(e.Node) : null) as ElementTreeListNode;
            if (node == null) return;

            var securityLevel = GetSecurityLevel(node.ElementId);
            e.CanFocus = securityLevel >= SecurityLevel.Allow;
        }

        /// <summary>
        /// Insert clears the selection, appends a new row through the binding's AddNew and focuses
        /// its node. Delete clears the selected rows' values. Both keys are marked handled so the
        /// tree does not also act on them.
        /// </summary>
        private void treeList_KeyDown(object sender, KeyEventArgs e)
        {
            var tree = (TreeList)sender;
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    tree.Selection.Clear();
                    e.Handled = true;
                    tree.FocusedNode = tree.FindNodeByDataRecord(_devicePropertiesTreeBinding.AddNew());
                    return;
                case Keys.Delete:
                    DeleteSelectedTreeValues(tree);
                    e.Handled = true;
                    return;
            }
        }

        /// <summary>
        /// Number cells use the spin editor only on element rows; group rows get the bare item.
        /// Value cells take their editor from the repository for the row's type and value, and rows
        /// of Unknown type get the shell type's editor with no value, so an empty cell still edits
        /// as the property's type.
        /// </summary>
        private void treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var tree = sender as TreeList;
            if (tree == null || tree.Tag == null) return;

            var row = tree.GetDataRecordByNode(e.Node) as TreeDeviceProperty;
            if (row == null) return;

            if (e.Column == ColumnValue)
            {
                e.RepositoryItem = row.DeviceObject != null && row.DeviceObject.Type == GroupNodeType.Element
                    ? (RepositoryItem)repositoryItemSpinEdit
                    : _repRichTextBox;
                return;
            }

            if (e.Column == ColumnPropValue)
            {
                var repository = (RegistryValuePersistentRepository)tree.Tag;
                if (row.PropType == PropType.Unknown)
                {
                    e.RepositoryItem = repository.GetRepositoryItem(_propTypeInShell, null);
                    return;
                }
                e.RepositoryItem = repository.GetRepositoryItem(row.PropType, row.Value);
            }
        }

        /// <summary>
        /// The type column can be edited only when the focused row is the only one for its element,
        /// so all rows of an element keep one type. For example, two rows for the same element lock
        /// the column. AllowEdit is column-wide and is set again whenever the focused row's type
        /// cell asks for its editor.
        /// </summary>
        private void rgvDevicePropertiesTable_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || view.GridControl.Tag == null) return;

            var row = (TableDeviceProperty)view.GetRow(e.RowHandle);
            if (row == null) return;

            if (e.Column == gridColumnPropType && row == view.GetFocusedRow())
            {
                if (_devicePropertiesTableBinding.Any(_ => _ != row && _.DeviceId == row.DeviceId))
                    gridColumnPropType.OptionsColumn.AllowEdit = false;
                else
                    gridColumnPropType.OptionsColumn.AllowEdit = true;
            }

            if (e.Column == gridColumnValue)
            {
                e.RepositoryItem = row.DeviceObject != null && row.DeviceObject.Type == GroupNodeType.Element
                    ? (RepositoryItem)repositoryItemSpinEdit
                    : _repRichTextBox;
                return;
            }

            if (e.Column == gridColumnPropValue)
            {
                e.RepositoryItem = ((RegistryValuePersistentRepository)view.GridControl.Tag).GetRepositoryItem(row.PropType, row.Value);
            }
        }

        /// <summary>
        /// Handles the value editor buttons in the tree: Ellipsis opens the table form, Delete
        /// clears type and value, Glyph toggles a boolean, and Right loads a file, but only for
        /// EPBD or EPIMG. Each case that completes marks the element edited; cancelled actions and
        /// unknown buttons return first and do not.
        /// </summary>
        private void TreeValue_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var row = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (row == null) return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    treeList.PostEditor();
                    if (!EditTableValue(row)) return;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, ColumnPropValue);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Delete:
                    row.PropType = PropType.Unknown;
                    row.Value = null;
                    treeList.BeginUpdate();
                    treeList.CloseEditor();
                    treeList.RefreshNode(treeList.FocusedNode);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Glyph:
                    // Convert.ToBoolean returns false for null, so an empty value becomes true on
                    // the first click. A string it cannot parse throws FormatException.
                    bool treeBoolValue = Convert.ToBoolean(row.Value);
                    treeBoolValue = !treeBoolValue;
                    treeList.HideEditor();
                    row.Value = treeBoolValue;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, ColumnPropValue);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Right:
                    if (row.PropType != PropType.EPBD && row.PropType != PropType.EPIMG) return;
                    treeList.PostEditor();
                    treeList.CloseEditor();
                    if (!LoadBinaryFile(row)) return;
                    treeList.RefreshNode(treeList.FocusedNode);
                    break;
                default:
                    return;
            }

            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        /// <summary>
        /// Table counterpart of TreeValue_ButtonPressed. Delete removes the row from the binding
        /// instead of clearing it. Ellipsis opens the taring form, first replacing any value that
        /// is not a TareTable with an empty one. The element is marked edited even after Delete, so
        /// its remaining rows are rewritten.
        /// </summary>
        private void TableValue_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var row = (TableDeviceProperty)rgvDevicePropertiesTable.GetFocusedRow();
            if (row == null) return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    row.Value = null;
                    row.PropType = PropType.Unknown;
                    _devicePropertiesTableBinding.Remove(row);
                    break;
                case ButtonPredefines.Ellipsis:
                    if (!(row.Value is TareTable))
                        row.Value = new TareTable();
                    EditTareTable((TareTable)row.Value, row.DeviceId);
                    break;
                case ButtonPredefines.Glyph:
                    // A value that is not a bool counts as true, so the first click on such a
                    // value stores false.
                    bool tableBoolValue = row.Value is bool ? Convert.ToBoolean(row.Value) : true;
                    tableBoolValue = !tableBoolValue;
                    rgvDevicePropertiesTable.HideEditor();
                    row.Value = tableBoolValue;
                    rgvDevicePropertiesTable.BeginUpdate();
                    rgvDevicePropertiesTable.RefreshRowCell(rgvDevicePropertiesTable.FocusedRowHandle, gridColumnPropValue);
                    rgvDevicePropertiesTable.EndUpdate();
                    break;
                case ButtonPredefines.Right:
                    if (row.PropType != PropType.EPBD && row.PropType != PropType.EPIMG) return;
                    rgvDevicePropertiesTable.PostEditor();
                    rgvDevicePropertiesTable.CloseEditor();
                    if (!LoadBinaryFile(row)) return;
                    break;
                default:
                    return;
            }

            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        private void barButtonDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteSelectedTreeValues(treeList);
        }

        /// <summary>
        /// Opens the context menu on right-button release while the tree is idle. A click on an
        /// already selected node keeps the current multi-selection. A click elsewhere on a row
        /// selects just that node, unless Ctrl or Shift is held.
        /// </summary>
        private void treeList_MouseUp(object sender, MouseEventArgs e)
        {
            var tree = (TreeList)sender;
            if (e.Button != MouseButtons.Right || tree.State != TreeListState.Regular) return;

            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
            if (hitInfo.Node == null) return;

            if (tree.Selection.Contains(hitInfo.Node))
            {
                popupMenu.ShowPopup(tree.PointToScreen(e.Location));
            }
            else if (hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.Row
                || hitInfo.HitInfoType == HitInfoType.RowIndicator || hitInfo.HitInfoType == HitInfoType.Empty)
            {
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    tree.Selection.Clear();
                    tree.FocusedNode = hitInfo.Node;
                    treeList.FocusedNode.Selected = true;
                }
                popupMenu.ShowPopup(tree.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Opens the value editor on the first click in the value column. A Ctrl-click is skipped
        /// so it can add to the multi-selection.
        /// </summary>
        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control) return;

            var tree = (TreeList)sender;
            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
            if (hitInfo.Node == null) return;
            if (hitInfo.Column != ColumnPropValue) return;

            tree.FocusedNode = hitInfo.Node;
            tree.FocusedColumn = hitInfo.Column;
            tree.ShowEditor();
        }

        /// <summary>
        /// Typing on the value cell's button editor resets the type, which reopens the matching
        /// editor. For text-input types the character is sent back through SendKeys so it reaches
        /// that new editor. Characters that SendKeys treats as special are wrapped in braces, so a
        /// typed '+' is sent as "{+}". The window is brought to the foreground first so the
        /// keystroke lands here. The original key is always handled.
        /// </summary>
        private void repositoryItemValueEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            var row = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (row == null) return;

            ResetToDefaultType(row);
            if (IsTextInputType(row))
            {
                SetForegroundWindow(Handle);
                var keyText = e.KeyChar.ToString(CultureInfo.CurrentCulture);
                if ("+^%~(){}[]".IndexOf(e.KeyChar) >= 0)
                    keyText = "{" + keyText + "}";
                SendKeys.Send(keyText);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Ctrl+V resets the type and, for text-input types, stores the clipboard text as the value
        /// directly. The element is marked edited in both cases, since the type reset alone already
        /// changed the row.
        /// </summary>
        private void repositoryItemValueEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.V || !e.Control) return;

            var row = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (row == null) return;

            ResetToDefaultType(row);
            if (IsTextInputType(row))
            {
                row.Value = Clipboard.GetText();
                row.UpdateDisplayText();
                treeList.BeginUpdate();
                treeList.PostEditor();
                treeList.EndUpdate();
            }
            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
            e.Handled = true;
        }

        private void barButtonFind_ItemClick(object sender, ItemClickEventArgs e)
        {
            treeList.ShowFindPanel();
        }

        private void barButtonResetType_ItemClick(object sender, ItemClickEventArgs e)
        {
            var row = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (row != null)
                ResetToDefaultType(row);
        }

        /// <summary>
        /// Only rows at Allow or above open the value form on double click.
        /// </summary>
        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            if (GetNodeSecurityLevel(treeList.FocusedNode) >= SecurityLevel.Allow)
                EditFocusedValue();
        }

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            UpdateHoverColor((UserLookAndFeel)sender);
        }

        private void treeList_MouseMove(object sender, MouseEventArgs e)
        {
            SetHoveredNode(treeList.CalcHitInfo(e.Location).Node);
        }

        private void treeList_MouseLeave(object sender, EventArgs e)
        {
            SetHoveredNode(null);
        }

        /// <summary>
        /// Only the hovered node gets the tint; other rows keep their normal appearance.
        /// </summary>
        private void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node == _hoveredTreeNode)
                e.Appearance.BackColor = _subElementsColor;
        }

        private void treeList_ColumnFilterChanged(object sender, EventArgs e)
        {
            ApplyFindFilter((TreeList)sender);
        }

        /// <summary>
        /// With no find text the tree's default filtering applies. Otherwise the node's visibility
        /// follows the match, and each match expands its ancestors so it can be seen.
        /// </summary>
        private void treeList_FilterNode(object sender, FilterNodeEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Node.TreeList.FindFilterText)) return;

            e.Handled = true;
            e.Node.Visible = e.Match;
            if (e.Match)
                ExpandParents(e.Node);
        }

        /// <summary>
        /// A type change refreshes the display text. A value entered into a row of Unknown type
        /// gives that row the shell's type. Any change to the row marks its element edited.
        /// </summary>
        private void treeList_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            var row = ((TreeList)sender).GetDataRecordByNode(e.Node) as TreeDeviceProperty;
            if (row == null) return;

            if (e.Column == ColumnPropType)
                row.UpdateDisplayText();

            if (e.Column == ColumnPropValue && row.PropType == PropType.Unknown)
            {
                row.PropType = _propTypeInShell;
                row.UpdateDisplayText();
            }

            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        /// <summary>
        /// Marks the element edited as soon as a non-empty string is typed into the value column,
        /// before the change is committed.
        /// </summary>
        private void treeList_CellValueChanging(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            if (e.Column != ColumnPropValue) return;

            var row = ((TreeList)sender).GetDataRecordByNode(e.Node) as TreeDeviceProperty;
            if (row == null || string.IsNullOrEmpty(e.Value as string)) return;
            if (row.Value == e.Value) return;

            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        private void repositoryItemValueEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            EditFocusedValue();
        }

        /// <summary>
        /// Each tab is rebuilt from the other one's binding on entry. The tree is filled from the
        /// table and opens with only the root expanded. The table is filled from the tree, and its
        /// last row gets focus and selection.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == xtraTabPage1)
            {
                treeList.BeginUpdate();
                _devicePropertiesTreeBinding.Clear();
                FillTreeFromTable();
                treeList.CollapseAll();
                BuildingColumnsMethods();
                treeList.EndUpdate();
                treeList.Nodes.FirstNode.Expand();
                treeList.MakeNodeVisible(treeList.GetNodeByVisibleIndex(_selectedTreeRowIndex));
                return;
            }

            if (e.Page == xtraTabPage2)
            {
                rgvDevicePropertiesTable.BeginUpdate();
                _devicePropertiesTableBinding.Clear();
                FillTableFromTree();
                TablePropertiesTableBuildingColumnsMethods();
                rgvDevicePropertiesTable.EndUpdate();
                rgvDevicePropertiesTable.FocusedRowHandle = _devicePropertiesTableBinding.Count - 1;
                rgvDevicePropertiesTable.SelectRow(_devicePropertiesTableBinding.Count - 1);
            }
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// Only the value, time, type and object columns count as edits. Rows whose element id is
        /// still Guid.Empty, such as a new row with no object chosen yet, are ignored. A type
        /// change converts the existing value to the new type.
        /// </summary>
        private void rgvDevicePropertiesTable_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column != gridColumnPropValue && e.Column != gridColumnStartTime && e.Column != gridColumnEndTime
                && e.Column != gridColumnPropType && e.Column != ColumnOfObject)
                return;

            var row = (TableDeviceProperty)((GridView)sender).GetRow(e.RowHandle);
            if (row == null || row.DeviceId == Guid.Empty) return;

            if (e.Column == gridColumnPropType && e.Value is PropType newPropType)
                row.Value = newPropType.ConvertValue(row.Value);

            if (!_editedProps.Contains(row.DeviceId))
                _editedProps.Add(row.DeviceId);
        }

        /// <summary>
        /// If any row still has no element, the first such row is removed and validation passes,
        /// whichever row is being validated. Otherwise a start time is required when the element
        /// has other rows, and a value is always required. For example, adding a second untimed row
        /// for an element fails on the start column.
        /// </summary>
        private void rgvDevicePropertiesTable_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var emptyRow = _devicePropertiesTableBinding.FirstOrDefault(_ => _.DeviceId == Guid.Empty);
            if (emptyRow != null)
            {
                _devicePropertiesTableBinding.Remove(emptyRow);
                return;
            }

            var row = (TableDeviceProperty)e.Row;
            if (!row.StartTime.HasValue)
            {
                if (_devicePropertiesTableBinding.FirstOrDefault(_ => _ != row && _.DeviceId == row.DeviceId) != null)
                {
                    (sender as GridView).SetColumnError(gridColumnStartTime, StrFieldRequired);
                    e.Valid = false;
                    return;
                }
            }

            if (row.Value == null)
            {
                (sender as GridView).SetColumnError(gridColumnPropValue, StrFieldRequired);
                e.Valid = false;
            }
        }

        /// <summary>
        /// NoAction suppresses the grid's own error dialog, so only the column errors set in
        /// ValidateRow show and the invalid row keeps focus.
        /// </summary>
        private void rgvDevicePropertiesTable_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Checks an edited start or end time against the row's other bound and against the
        /// element's other rows. A missing end counts as start plus one day, and a missing start as
        /// DateTime.MinValue. An empty new value is accepted without checks.
        /// </summary>
        private void rgvDevicePropertiesTable_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var view = (GridView)sender;
            if (view.FocusedColumn != gridColumnStartTime && view.FocusedColumn != gridColumnEndTime) return;

            var newValue = (DateTime?)e.Value;
            var row = (TableDeviceProperty)view.GetFocusedRow();
            var sameDeviceRows = _devicePropertiesTableBinding.Where(_ => _ != row && _.DeviceId == row.DeviceId);
            if (!newValue.HasValue) return;

            DateTime start, end;
            if (view.FocusedColumn == gridColumnStartTime)
            {
                start = newValue.Value;
                end = row.EndTime.HasValue ? row.EndTime.Value : start.AddDays(1d);
            }
            else
            {
                end = newValue.Value;
                start = row.StartTime.HasValue ? row.StartTime.Value : DateTime.MinValue;
            }

            // An interval has to be strictly increasing: equal start and end is rejected too.
            if (start >= end)
            {
                e.Valid = false;
                e.ErrorText = StrIncorrectTimeInterval;
                return;
            }

            foreach (var otherRow in sameDeviceRows)
            {
                // Rows with neither bound are the untimed item and are not compared.
                if (!otherRow.StartTime.HasValue && !otherRow.EndTime.HasValue) continue;

                DateTime otherStart = otherRow.StartTime.HasValue ? otherRow.StartTime.Value : DateTime.MinValue;
                DateTime otherEnd = otherRow.EndTime.HasValue ? otherRow.EndTime.Value : otherRow.StartTime.Value.AddDays(1d);

                // Overlap means this start lies inside the other interval, this end lies inside
                // it, or this interval contains the other. For example, with another row at
                // 10:00–18:00, a new start at 12:00 on the same day with no end falls inside it
                // and is rejected.
                if (otherStart <= start && start < otherEnd || (otherStart < end && end <= otherEnd || start <= otherStart && otherEnd <= end))
                {
                    e.Valid = false;
                    e.ErrorText = StrIntersectTimeInterval;
                    return;
                }
            }
        }

        /// <summary>
        /// Insert adds a new row and Delete removes the selected rows; both keys are marked handled
        /// so the view does not also act on them. Escape is marked handled only while an editor is
        /// open.
        /// </summary>
        private void rgvDevicePropertiesTable_KeyDown(object sender, KeyEventArgs e)
        {
            var view = (GridView)sender;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (view.IsEditing)
                        e.Handled = true;
                    return;
                case Keys.Insert:
                    view.AddNewRow();
                    e.Handled = true;
                    return;
                case Keys.Delete:
                    DeleteSelectedTableValues(view);
                    e.Handled = true;
                    return;
            }
        }

        /// <summary>
        /// Stores the control's client size and active tab into ViewSettings when settings are
        /// present.
        /// </summary>
        private void GroupEditingPropertiesControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ViewSettings == null) return;

            ViewSettings.GroupEditingSize = ClientSize;
            ViewSettings.SelectedTabPageIndex = xtraTabControl1.SelectedTabPageIndex;
        }

        /// <summary>
        /// Tree rows below Allow are disabled.
        /// </summary>
        private void treeList_NodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            e.Enabled = GetNodeSecurityLevel(e.Node) >= SecurityLevel.Allow;
        }

        /// <summary>
        /// Below Read, value and time cells show the unavailable text in place of their data. A row
        /// at Read therefore shows its values but stays disabled.
        /// </summary>
        private void treeList_CustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == ColumnPropValue || e.Column == ColumnStartTime || e.Column == ColumnEndTime)
            {
                if (GetNodeSecurityLevel(e.Node) < SecurityLevel.Read)
                    e.DisplayText = StrUnavailableDisplayText;
            }
        }

        private void rgvDevicePropertiesTable_RowEnabled(object sender, RowEnabledEventArgs e)
        {
            var row = (DeviceProperty)rgvDevicePropertiesTable.GetRow(e.RowHandle);
            if (row != null)
                e.Enabled = GetRowSecurityLevel(row) >= SecurityLevel.Allow;
        }

        /// <summary>
        /// ListSourceRowIndex indexes the binding directly. Negative indexes, such as the new-item
        /// row, are skipped.
        /// </summary>
        private void rgvDevicePropertiesTable_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == gridColumnPropValue || e.Column == gridColumnStartTime || e.Column == gridColumnEndTime)
            {
                int rowIndex = e.ListSourceRowIndex;
                if (rowIndex >= 0 && GetRowSecurityLevel(_devicePropertiesTableBinding[rowIndex]) < SecurityLevel.Read)
                    e.DisplayText = StrUnavailableDisplayText;
            }
        }

        /// <summary>
        /// Prefills empty time editors. An empty end takes the row's start date, or today when
        /// there is no start, at the maximum time of day; an empty start takes today at the minimum
        /// time of day. For example, a start at 08:00 with a maximum of 23:59 prefills the end as
        /// that same day at 23:59.
        /// </summary>
        private void rgvDevicePropertiesTable_ShownEditor(object sender, EventArgs e)
        {
            var view = sender as GridView;
            if (view.ActiveEditor == null) return;

            if (view.FocusedColumn == gridColumnEndTime && view.ActiveEditor.EditValue == null)
            {
                var row = view.GetFocusedRow() as TableDeviceProperty;
                if (row != null && row.StartTime.HasValue)
                {
                    var startTime = row.StartTime.Value;
                    view.ActiveEditor.EditValue = new DateTime(startTime.Year, startTime.Month, startTime.Day,
                        _maximumDateTime.Hours, _maximumDateTime.Minutes, _maximumDateTime.Seconds);
                    return;
                }

                var now = DateTime.Now;
                view.ActiveEditor.EditValue = new DateTime(now.Year, now.Month, now.Day,
                    _maximumDateTime.Hours, _maximumDateTime.Minutes, _maximumDateTime.Seconds);
                return;
            }

            if (view.FocusedColumn == gridColumnStartTime && view.ActiveEditor.EditValue == null)
            {
                var now = DateTime.Now;
                view.ActiveEditor.EditValue = new DateTime(now.Year, now.Month, now.Day,
                    _minimumDateTime.Hours, _minimumDateTime.Minutes, _minimumDateTime.Seconds);
            }
        }

        #endregion

        #region Подсказки

        /// <summary>
        /// Shows an image preview only over value cells of image-typed rows that hold binary data,
        /// in the grid or the tree. A tooltip already supplied is kept. Any exception while
        /// building the tooltip is logged, not thrown.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                if (e.Info != null) return;

                if (e.SelectedControl == gcDevicePropertiesTable)
                {
                    GridHitInfo hitInfo = rgvDevicePropertiesTable.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.Column != gridColumnPropValue || !hitInfo.InRowCell) return;

                    var row = (TableDeviceProperty)rgvDevicePropertiesTable.GetRow(hitInfo.RowHandle);
                    if (row == null || row.PropType != PropType.EPIMG || !(row.Value is RegistryPropertyBinaryData)) return;

                    e.Info = new ToolTipControlInfo(row, string.Empty);
                    var binaryData = row.Value as RegistryPropertyBinaryData;
                    e.Info.SuperTip = TreeListToolTip(binaryData.Data, binaryData.FileName);
                }
                else if (e.SelectedControl == treeList)
                {
                    TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.Column != ColumnPropValue || hitInfo.Node == null) return;

                    var row = (TreeDeviceProperty)treeList.GetDataRecordByNode(hitInfo.Node);
                    if (row == null || row.PropType != PropType.EPIMG || !(row.Value is RegistryPropertyBinaryData)) return;

                    e.Info = new ToolTipControlInfo(row, string.Empty);
                    var binaryData = row.Value as RegistryPropertyBinaryData;
                    e.Info.SuperTip = TreeListToolTip(binaryData.Data, binaryData.FileName);
                }
            }
            catch (Exception ex)
            {
                _shellProvider.Logger.Error("Ошибка построения подсказки: " + ex.Message, new object[0]);
            }
        }

        /// <summary>
        /// Scales the image so its longer side is 300 pixels and keeps the aspect ratio: an 800 by
        /// 400 image gives a ratio of 0.5 and becomes 300 by 150. A ratio of zero is replaced by
        /// one. A non-empty file name goes into a footer under a separator.
        /// </summary>
        SuperToolTip TreeListToolTip(byte[] imageBytes, string textToolTip)
        {
            SuperToolTip toolTip = new SuperToolTip();
            SuperToolTipSetupArgs toolTipSetupArgs = new SuperToolTipSetupArgs();
            using (MemoryStream imageMemoryStream = new MemoryStream(imageBytes))
            {
                Image image = new Bitmap(imageMemoryStream);
                Size newSize;
                if (image.Width > image.Height)
                {
                    double ratio = (double)image.Height / (double)image.Width;
                    if (ratio == 0) ratio = 1;
                    newSize = new Size(300, (int)(300 * ratio));
                }
                else
                {
                    double ratio = (double)image.Width / (double)image.Height;
                    if (ratio == 0) ratio = 1;
                    newSize = new Size((int)(300 * ratio), 300);
                }
                image = new Bitmap(image, newSize);
                toolTipSetupArgs.Contents.Image = image;

                if (textToolTip != null)
                {
                    if (!textToolTip.Equals(string.Empty))
                    {
                        toolTipSetupArgs.ShowFooterSeparator = true;
                        toolTipSetupArgs.Footer.Font = new Font("Tahoma", 12);
                        toolTipSetupArgs.Footer.Text = textToolTip;
                    }
                }

                toolTip.Setup(toolTipSetupArgs);
            }

            return toolTip;
        }

        /// <summary>
        /// Tells the date editor to process the arrow keys itself rather than leave them to the
        /// grid.
        /// </summary>
        private void rgvDevicePropertiesTable_QueryProcessKey(object sender, QueryProcessKeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.ProcessKey(true);
            }
        }
        #endregion
    }
}
