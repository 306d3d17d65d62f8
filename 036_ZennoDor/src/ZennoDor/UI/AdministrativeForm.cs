/*
 * Lists installed modules in a two-level tree and shows which of their settings sheets each user
 * role has rights to. On load the form first restores its saved size, position and state. It then
 * sorts the installed modules and reads each module's settings objects. Parent nodes hold a module
 * class's local-side sheets, and child nodes hold each top-level module instance's global-side
 * sheets. Three columns are added per sheet slot and filled. Every role found in the sheets goes
 * into the role lookup, and the saved role and focused node are selected again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	///<summary>
	///Навигатор управления пользовательскими правами
	///</summary>
	public partial class AdministrativeForm : CustomSetupForm
    {
        #region ИНИЦИАЛИЗАЦИЯ

        private const string adminLiteral = "admin"; // Имя пользовательской роли по умолчанию

        public const SecurityLevel DefaultSecurityLevel = SecurityLevel.ReadWrite; // Уровень безопасности по умолчанию

        private const int minimumLevel = 2;

        private LookUpItem currentScheme;

        /// <summary>
        /// Twelve colours that line up by index with linePens and focusedLinePens, so an index
        /// valid for one array is valid for all three only while the three keep the same length.
        /// </summary>
        private static Color[] moduleColors = new[]
        {
            Color.FromArgb(64, 64, 64),
            Color.FromArgb(205, 0, 0),
            Color.FromArgb(24, 144, 24),
            Color.FromArgb(13, 174, 156),
            Color.FromArgb(171, 171, 171),
            Color.FromArgb(0, 0, 205),
            Color.FromArgb(24, 144, 144),
            Color.FromArgb(184, 0, 184),
            Color.FromArgb(255, 235, 0),
            Color.FromArgb(205, 100, 94),
            Color.FromArgb(221, 112, 221),
            Color.FromArgb(144, 0, 144),
        };
        /// <summary>
        /// One default-width pen per entry of moduleColors, in the same order, so linePens[k] draws
        /// in moduleColors[k].
        /// </summary>
        private static Pen[] linePens = new[] { new Pen(moduleColors[0]), new Pen(moduleColors[1]), new Pen(moduleColors[2]), new Pen(moduleColors[3]), new Pen(moduleColors[4]), new Pen(moduleColors[5]), new Pen(moduleColors[6]), new Pen(moduleColors[7]), new Pen(moduleColors[8]), new Pen(moduleColors[9]), new Pen(moduleColors[10]), new Pen(moduleColors[11]), };
        /// <summary>
        /// Two-pixel pens in the colours of moduleColors by index, except index 0, which is a
        /// one-pixel pen in the lighter gray (171, 171, 171) rather than moduleColors[0].
        /// </summary>
        private static Pen[] focusedLinePens = new[] { new Pen(Color.FromArgb(171, 171, 171)), new Pen(Color.FromArgb(205, 0, 0), 2), new Pen(Color.FromArgb(24, 144, 24), 2), new Pen(Color.FromArgb(13, 174, 156), 2), new Pen(Color.FromArgb(171, 171, 171), 2), new Pen(Color.FromArgb(0, 0, 205), 2), new Pen(Color.FromArgb(24, 144, 144), 2), new Pen(Color.FromArgb(184, 0, 184), 2), new Pen(Color.FromArgb(255, 235, 0), 2), new Pen(Color.FromArgb(205, 100, 94), 2), new Pen(Color.FromArgb(221, 112, 221), 2), new Pen(Color.FromArgb(144, 0, 144), 2), };       

        private bool closeOnFinish;

        private bool saveOnExit;

        private bool hasPendingSave;

        private ModuleItem currentModuleItem;

        private ModuleItem clipboardSettings;

        private System.Windows.Forms.Timer refreshTimer;

        private IContainer components;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private SimpleButton applyButton;
        private CheckEdit autosaveCheck;
        private GroupControl infoGroup;
        private TreeList moduleTree;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem treeItem;
        private ImageCollection imageList;
        private BackgroundWorkerWithToken loadWorker;
        private RepositoryItemMemoEdit memoEditor;
        private RepositoryItemImageComboBox levelEditor;
        private TreeListColumn blankColumn;
        private RepositoryItemImageComboBox iconEditor;
        private PanelControl treePanel;
        private LayoutControlItem leftLayoutItem;
        private SplitterItem splitterItem;
        private BarDockControl dockTop;
        private BarDockControl dockBottom;
        private BarDockControl dockLeft;
        private BarDockControl dockRight;
        private BarManager barManager;
        private Bar mainBar;
        private BarButtonItem saveItem;
        private BarButtonItem cancelItem;
        private BarButtonItem helpItem;
        private Bar statusBar;
        private BarStaticItem saveBarItem;
        private BarStaticItem reloadBarItem;
        private BarStaticItem exportBarItem;
        private BarStaticItem moduleItem;
        private BarStaticItem stateItem;
        private BarStaticItem countItem;
        private ProgressPanel loadingPanel;
        private LabelControl captionLabel;
        private PanelControl bottomPanel;
        private Bar editBar;
        private BarEditItem roleEditItem;
        private RepositoryItemLookUpEdit schemeLookUp;
        private BarButtonItem addItem;
        private BarButtonItem applyRightsButton;
        private BarStaticItem hintItem;
        private TreeListColumn valueColumn;
        private RepositoryItemImageComboBox statusImageEdit;
        private BarStaticItem printBarItem;
        private BarStaticItem buildItem;
        private BarStaticItem exitBarItem;
        private BarStaticItem clockItem;

        /// <summary>
        /// Создание экземпляра формы
        /// </summary>
        public AdministrativeForm() : base()
        {
            // Only the designer controls are created here; the tree's extra columns, nodes and
            // role list are built by OnFormLoad.
            InitializeComponent();
        }

        #endregion    

        #region ИНИЦИАЛИЗАЦИЯ ДАННЫХ ФОРМЫ

        [Translatable]
        public string str_SetQuestion = "Запрос на выдачу прав";
        [Translatable]
        public string str_Role = "Роль пользователя";

        /// <summary>
        /// Subscribed to the tree's LookAndFeel.StyleChanged in OnFormLoad, so skin colours are
        /// applied again on every style change; the cast assumes the sender is a UserLookAndFeel.
        /// </summary>
        private void AddSettingsNodes(object sender, EventArgs e)
        {
            ApplySkinColors((UserLookAndFeel)sender);
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            captionLabel.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_NoOptions;

            // The saved size is used only when one was stored; trimming it to the working area of
            // the main window's screen first keeps a size saved on a larger display from exceeding
            // the current one.
            if (!OptionsStore.formSize.IsEmpty)
            {
                OptionsStore.trimFormSize(Screen.GetWorkingArea(AppBootstrap.MainWindow));
                Size = OptionsStore.formSize;
                leftLayoutItem.Width = OptionsStore.leftLayoutWidth;
            }

            // Centering runs after the size is set, so the form is centred using its restored
            // size; the saved WindowState is applied only afterwards, so a maximized form is
            // centred in its normal bounds first.
            CenterToParent();

            if (!OptionsStore.formSize.IsEmpty)
            {
                WindowState = OptionsStore.formState;
            }

            // Each combo item's value is replaced by the SecurityLevel member whose name matches
            // the value's text, so edit values compare as enum values; Enum.Parse throws if an
            // item's text names no member.
            foreach (ImageComboBoxItem ici in levelEditor.Items)
            {
                ici.Value = Enum.Parse(typeof(SecurityLevel), ici.Value.ToString());
            }

            ApplySkinColors(moduleTree.LookAndFeel);
            moduleTree.LookAndFeel.StyleChanged += AddSettingsNodes;
            var installedModules = new List<InstalledModule>(AppBootstrap.AppSettings.GetModulesIncludesAutoAdded().Cast<InstalledModule>());
            // The order matters twice below: the duplicate check compares only neighbours, and
            // consecutive modules sharing a ModuleInfo are grouped under one parent node.
            installedModules.Sort(new InstalledModuleComparer());

            // Adjacent pairs are compared: same ModuleName and Caption ignoring case, and both
            // with or both without a parent module, marks both. If modules A and B are both
            // captioned "Tracker", their child nodes read "Tracker (A)" and "Tracker (B)". Equal
            // entries that are not neighbours after sorting stay unmarked, and with fewer than two
            // modules the loop body never runs.
            bool[] isMultyLicense = new bool[installedModules.Count];
            for (int n = 0, n1 = 1; n1 < installedModules.Count; ++n, ++n1)
            {
                if (String.Compare(installedModules[n].ModuleInfo.ModuleName, installedModules[n1].ModuleInfo.ModuleName, true) == 0)
                {
                    if (String.Compare(installedModules[n].Caption, installedModules[n1].Caption, true) == 0 &&
                        (installedModules[n].parentModule == null) == (installedModules[n1].parentModule == null))
                    {
                        isMultyLicense[n] = isMultyLicense[n1] = true;
                    }
                }
            }

            // prevModuleInfo is the class of the last parent node and currentModuleNode is where
            // child nodes go. currentNodeGroup is the node to focus at the end.
            // maxLengthAdminCollections is the longest sheet list seen, which sets how many column
            // triples are added.
            ModuleClassInfo prevModuleInfo = null;
            TreeListNode currentModuleNode = null, currentNodeGroup = null;
            int maxLengthAdminCollections = 0;

            // Layout and sorting are suspended for the bulk insert. The focus handlers are
            // detached so that adding nodes does not run selection logic on a half-built tree; all
            // of these are restored once filling is done.
            moduleTree.BeginUpdate();
            moduleTree.BeginSort();

            moduleTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            moduleTree.FocusedColumnChanged -= OnFocusedColumnChanged;

            for (int i = 0; i < installedModules.Count; ++i)
            {
                InstalledModule current = installedModules[i];
                // The first node of each element collection supplies the GUID for reading
                // element-level settings, so each of these five collections needs at least one
                // node; the GUIDs are read again on every iteration.
                Guid devicesGuid = AppBootstrap.AppSettings.Devices.Nodes[0].GUID;
                Guid geoFencesGuid = AppBootstrap.AppSettings.GeoFences.Nodes[0].GUID;
                Guid driversGuid = AppBootstrap.AppSettings.Drivers.Nodes[0].GUID;
                Guid implementsGuid = AppBootstrap.AppSettings.Implements.Nodes[0].GUID;
                Guid tasksGuid = AppBootstrap.AppSettings.Tasks.Nodes[0].GUID;
                // Per module, the local and global scheme settings are read. For each element
                // type, the module's ElementLocal settings for that first element and its default
                // Local settings object are also read. All of them feed the CollectModuleSettings
                // calls below.
                object myMainSettings = current.ShellProvider.GetMySettings(SettingsType.Local, ElementType.Scheme, default(Guid), InheritType.None);
                object globalMainSettings = current.ShellProvider.GetMySettings(SettingsType.Global, ElementType.Scheme, default(Guid), InheritType.None);
                object myDeviceSettings = current.ShellProvider.GetMySettings(SettingsType.ElementLocal, ElementType.Device, devicesGuid, InheritType.None);
                object defaultDeviceSettings = current.Module.GetSettingsObject(current.ShellProvider, SettingsType.Local, ElementType.Device);
                object myGeoFenceSettings = current.ShellProvider.GetMySettings(SettingsType.ElementLocal, ElementType.GeoFence, geoFencesGuid, InheritType.None);
                object defaultGeoFenceSettings = current.Module.GetSettingsObject(current.ShellProvider, SettingsType.Local, ElementType.GeoFence);
                object myDriverSettings = current.ShellProvider.GetMySettings(SettingsType.ElementLocal, ElementType.Driver, driversGuid, InheritType.None);
                object defaultDriverSettings = current.Module.GetSettingsObject(current.ShellProvider, SettingsType.Local, ElementType.Driver);
                object myImplementSettings = current.ShellProvider.GetMySettings(SettingsType.ElementLocal, ElementType.Implement, implementsGuid, InheritType.None);
                object defaultImplementSettings = current.Module.GetSettingsObject(current.ShellProvider, SettingsType.Local, ElementType.Implement);
                object myTaskSettings = current.ShellProvider.GetMySettings(SettingsType.ElementLocal, ElementType.Task, tasksGuid, InheritType.None);
                object defaultTaskSettings = current.Module.GetSettingsObject(current.ShellProvider, SettingsType.Local, ElementType.Task);

                // Holds this instance's global-side sheets; when non-empty it becomes the Tag list
                // of a child node.
                var elementsRights = new List<ModuleItem>();

                // Only top-level modules contribute global-side sheets. Scheme Global comes first,
                // then, for Device, GeoFence, Driver, Implement and Task, an ElementGlobal and
                // then a Global entry. This call order is the left-to-right slot order of the
                // columns.
                if (current.parentModule == null)
                {
                    CollectModuleSettings(current, ref elementsRights, ElementType.Scheme, SettingsType.Global, myMainSettings, globalMainSettings, null, null, default(Guid));
                    CollectModuleSettings(current, ref elementsRights, ElementType.Device, SettingsType.ElementGlobal, myMainSettings, globalMainSettings, myDeviceSettings, defaultDeviceSettings, devicesGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Device, SettingsType.Global, myMainSettings, globalMainSettings, myDeviceSettings, defaultDeviceSettings, devicesGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.GeoFence, SettingsType.ElementGlobal, myMainSettings, globalMainSettings, myGeoFenceSettings, defaultGeoFenceSettings, geoFencesGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.GeoFence, SettingsType.Global, myMainSettings, globalMainSettings, myGeoFenceSettings, defaultGeoFenceSettings, geoFencesGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Driver, SettingsType.ElementGlobal, myMainSettings, globalMainSettings, myDriverSettings, defaultDriverSettings, driversGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Driver, SettingsType.Global, myMainSettings, globalMainSettings, myDriverSettings, defaultDriverSettings, driversGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Implement, SettingsType.ElementGlobal, myMainSettings, globalMainSettings, myImplementSettings, defaultImplementSettings, implementsGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Implement, SettingsType.Global, myMainSettings, globalMainSettings, myImplementSettings, defaultImplementSettings, implementsGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Task, SettingsType.ElementGlobal, myMainSettings, globalMainSettings, myTaskSettings, defaultTaskSettings, tasksGuid);
                    CollectModuleSettings(current, ref elementsRights, ElementType.Task, SettingsType.Global, myMainSettings, globalMainSettings, myTaskSettings, defaultTaskSettings, tasksGuid);
                }

                // Local-side sheets are collected once per run of modules sharing a ModuleInfo; a
                // later module of the same class skips this block and only adds its child node
                // under the existing parent.
                if (prevModuleInfo != current.ModuleInfo)
                {
                    var elementsRights1 = new List<ModuleItem>();
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Scheme, SettingsType.Local, myMainSettings, globalMainSettings, null, null, default(Guid));
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Device, SettingsType.ElementLocal, myMainSettings, globalMainSettings, myDeviceSettings, defaultDeviceSettings, devicesGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Device, SettingsType.Local, myMainSettings, globalMainSettings, myDeviceSettings, defaultDeviceSettings, devicesGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.GeoFence, SettingsType.ElementLocal, myMainSettings, globalMainSettings, myGeoFenceSettings, defaultGeoFenceSettings, geoFencesGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.GeoFence, SettingsType.Local, myMainSettings, globalMainSettings, myGeoFenceSettings, defaultGeoFenceSettings, geoFencesGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Driver, SettingsType.ElementLocal, myMainSettings, globalMainSettings, myDriverSettings, defaultDriverSettings, driversGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Driver, SettingsType.Local, myMainSettings, globalMainSettings, myDriverSettings, defaultDriverSettings, driversGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Implement, SettingsType.ElementLocal, myMainSettings, globalMainSettings, myImplementSettings, defaultImplementSettings, implementsGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Implement, SettingsType.Local, myMainSettings, globalMainSettings, myImplementSettings, defaultImplementSettings, implementsGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Task, SettingsType.ElementLocal, myMainSettings, globalMainSettings, myTaskSettings, defaultTaskSettings, tasksGuid);
                    CollectModuleSettings(current, ref elementsRights1, ElementType.Task, SettingsType.Local, myMainSettings, globalMainSettings, myTaskSettings, defaultTaskSettings, tasksGuid);

                    // A module with no sheets of either kind adds no node and leaves
                    // prevModuleInfo unchanged, so the next module of the same class collects
                    // local sheets again and may create the parent itself.
                    if (!elementsRights1.Any() && !elementsRights.Any())
                    {
                        continue;
                    }

                    prevModuleInfo = current.ModuleInfo;

                    // The parent node is created even when only the global list has entries. Its
                    // Tag pairs the module with its local sheet list, and image 0 marks it as a
                    // class node.
                    currentModuleNode = moduleTree.Nodes.Add();
                    currentModuleNode.Tag = new Tuple<InstalledModule, List<ModuleItem>>(current, elementsRights1);
                    currentModuleNode.ImageIndex = 0;
                    currentModuleNode.SelectImageIndex = 0;
                    currentModuleNode.SetValue(blankColumn, prevModuleInfo.ModuleName);

                    // A match with the saved class name makes this node the focus target; a
                    // matching child node found later replaces it.
                    if (prevModuleInfo.TypeName == OptionsStore.selectedClassName)
                    {
                        currentNodeGroup = currentModuleNode;
                    }

                    // The longest list among parents and children decides the column count, so
                    // shorter lists leave their trailing slots empty.
                    if (maxLengthAdminCollections < elementsRights1.Count)
                    {
                        maxLengthAdminCollections = elementsRights1.Count;
                    }
                }

                // Child node with image 1, added under the most recent parent node, for this
                // instance's global sheets.
                if (elementsRights.Any())
                {
                    string uiName = current.Caption;

                    // Only modules flagged as ambiguous get their Name appended to the caption.
                    if (isMultyLicense[i])
                    {
                        uiName += $" ({current.Name})";
                    }

                    TreeListNode setNode = currentModuleNode.Nodes.Add();
                    setNode.Tag = new Tuple<InstalledModule, List<ModuleItem>>(current, elementsRights);
                    setNode.ImageIndex = 1;
                    setNode.SelectImageIndex = 1;
                    setNode.SetValue(blankColumn, uiName);

                    if (current.Name == OptionsStore.selectedModuleName)
                    {
                        currentNodeGroup = setNode;
                    }

                    if (maxLengthAdminCollections < elementsRights.Count)
                    {
                        maxLengthAdminCollections = elementsRights.Count;
                    }
                }
            }

            // Цикл по добавлению колонок для отображения 
            for (int i = 0; i < maxLengthAdminCollections; ++i)
            {
                // Each sheet slot gets three columns: a fixed 24-pixel icon column, a centred text
                // column, and a fixed 24-pixel level column edited with levelEditor. Of the three,
                // only the level column keeps AllowFocus at its default.
                TreeListColumn choseColumn = moduleTree.Columns.Add();
                choseColumn.Width = 24;
                choseColumn.ColumnEdit = iconEditor;
                choseColumn.OptionsColumn.FixedWidth = true;
                choseColumn.OptionsColumn.AllowFocus = false;
                choseColumn.OptionsColumn.AllowMove = false;
                choseColumn.OptionsColumn.AllowSize = false;
                choseColumn.OptionsColumn.AllowSort = false;
                choseColumn.Visible = true;

                TreeListColumn nameColumn = moduleTree.Columns.Add();
                nameColumn.ColumnEdit = memoEditor;
                nameColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                nameColumn.OptionsColumn.AllowFocus = false;
                nameColumn.OptionsColumn.AllowMove = false;
                nameColumn.OptionsColumn.AllowSort = false;
                nameColumn.Visible = true;

                TreeListColumn iconColumn = moduleTree.Columns.Add();
                iconColumn.Width = 24;
                iconColumn.ColumnEdit = levelEditor;
                iconColumn.OptionsColumn.FixedWidth = true;
                iconColumn.OptionsColumn.AllowMove = false;
                iconColumn.OptionsColumn.AllowSize = false;
                iconColumn.OptionsColumn.AllowSort = false;
                iconColumn.Visible = true;
            }

            // Добавление прав администрирования для конкретных администраторских ролей и элементов
            var adminRoles = new SortedSet<LookUpItem>();
            foreach (TreeListNode node in moduleTree.Nodes)
            {
                // Slots start at column index 2, after the two columns that exist before the loop
                // above. Slot k uses columns 2+3k for the icon, 3+3k for the text and 4+3k for the
                // level. Levels are not filled here, so the third index is stepped over.
                int columnIndex = 2;
                using (var settingsIterator = ((Tuple<InstalledModule, List<ModuleItem>>)node.Tag).Item2.GetEnumerator())
                {
                    while (settingsIterator.MoveNext())
                    {
                        var current1 = settingsIterator.Current;
                        // Every role name in the sheet permissions goes into adminRoles, where
                        // duplicates collapse by LookUpItem's ordering.
                        var securityRoles = current1.SheetPermissions.Keys.Select(key => key.role);
                        foreach (string securityRole in securityRoles)
                        {
                            adminRoles.Add(new LookUpItem(securityRole));
                        }

                        // Only the first permission entry's sheet info picks the icon, so every
                        // ModuleItem needs at least one entry or First() throws.
                        var firstElem = current1.SheetPermissions.First();
                        SettingsSheetInfo settingsSheetInfo = firstElem.Key;
                        // The icon value is ((elementType - 1) << 1) | flag, because - binds
                        // tighter than << and << tighter than |. The flag is 1 for a non-Scheme
                        // sheet whose settingsType is Local. An element value of 3 gives (2 << 1)
                        // | 1 = 5 with the flag and 4 without, so each element type maps to two
                        // adjacent icon values.
                        node.SetValue(moduleTree.Columns[columnIndex++], (int)settingsSheetInfo.elementType - 1 << 1 | (settingsSheetInfo.elementType != ElementType.Scheme && settingsSheetInfo.settingsType == SettingsType.Local ? 1 : 0));
                        node.SetValue(moduleTree.Columns[columnIndex++], current1.Module.Text);
                        ++columnIndex;
                    }
                }

                // The tree has only two levels, so visiting parents and their direct children
                // reaches every node.
                foreach (TreeListNode childNode in node.Nodes)
                {
                    int childColumnIndex = 2;
                    using (var settingsIterator = ((Tuple<InstalledModule, List<ModuleItem>>)childNode.Tag).Item2.GetEnumerator())
                    {
                        while (settingsIterator.MoveNext())
                        {
                            var current1 = settingsIterator.Current;
                            var securityRoles = current1.SheetPermissions.Keys.Select(key => key.role);
                            foreach (string securityRole in securityRoles)
                            {
                                adminRoles.Add(new LookUpItem(securityRole));
                            }

                            var firstElem = current1.SheetPermissions.First();
                            SettingsSheetInfo settingsSheetInfo = firstElem.Key;
                            // On child nodes the flag is set for Global rather than Local,
                            // matching the global-side lists stored on them.
                            childNode.SetValue(moduleTree.Columns[childColumnIndex++], (int)settingsSheetInfo.elementType - 1 << 1 | (settingsSheetInfo.elementType != ElementType.Scheme && settingsSheetInfo.settingsType == SettingsType.Global ? 1 : 0));
                            childNode.SetValue(moduleTree.Columns[childColumnIndex++], current1.Module.Text);
                            ++childColumnIndex;
                        }
                    }
                }
            }

            // Handlers are reattached before the tree is unlocked, so the later focus assignment
            // runs the normal selection logic.
            moduleTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            moduleTree.FocusedColumnChanged += new FocusedColumnChangedEventHandler(OnFocusedColumnChanged);
            moduleTree.EndSort();
            moduleTree.EndUpdate();
            // The stored role is kept if it still appears in a sheet; otherwise the first role in
            // sorted order is used, and First() throws when no sheet lists any role.
            LookUpItem currentRole = adminRoles.FirstOrDefault(iterator => iterator.RoleName == ((AdministrativeFormStore)OptionsStore).roleName);

            if (currentRole == null)
            {
                currentRole = adminRoles.First();
            }

            // The data source and dependent controls are set before EditValue, so the chosen role
            // is present in the lookup when it is assigned.
            schemeLookUp.DataSource = adminRoles;
            RefreshSchemeControls(adminRoles);
            roleEditItem.EditValue = currentRole;

            // Fitting and expanding wait until all columns and values exist, so widths take every
            // node into account.
            moduleTree.BestFitColumns();
            moduleTree.ExpandAll();

            // When neither the saved class nor the saved module matched a node, focus stays where
            // the tree put it.
            if (currentNodeGroup != null)
            {
                moduleTree.FocusedNode = currentNodeGroup;
            }

            // Selection-dependent controls are synced explicitly, since the focus change above may
            // not fire, for example when no saved node matched.
            UpdateCurrentSelection();
            autosaveCheck.Checked = AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving;
        }
        #endregion
    }
}
