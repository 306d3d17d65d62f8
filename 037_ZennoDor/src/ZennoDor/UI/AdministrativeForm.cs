/*
 * Fills an administration window with a two-level tree of installed modules and their settings
 * entries, and restores the window's saved layout. Each root node stands for one module class and
 * carries entries built for the User and GroupUser settings types. Each child node stands for one
 * top-level module and carries entries built for the Common and GroupCommon types. Every node's
 * Tag holds a tuple of the module and its ModuleLoadResult list, which the column-filling pass
 * reads back. Role names found in those entries feed a sorted set that becomes the role lookup's
 * data source. Colors are reapplied through AddSettingRows whenever the tree's look-and-feel style
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI;

public partial class AdministrativeForm : CustomSetupForm
{
	[Translatable]
	public string str_SetQuestion = ResourceStrings.Decrypt("", 61353);

	[Translatable]
	public string str_Role = ResourceStrings.Decrypt("", 58161);

	private const string AdminName = "admin";

	public const SecurityLevel DefaultSecurityLevel = SecurityLevel.Simple;

	/// <summary>
	/// Index of the first entry column. Each entry slot then uses LevelLimit + 3k for its
	/// indicator, +1 for its text and +2 for its security level, and lower indices are left to
	/// columns that exist before those triples are added.
	/// </summary>
	private const int LevelLimit = 2;

	private RoleDefinition SelectedProfile;

	private static Color[] RowBackColors;

	private static Pen[] RowPens;

	private static Pen[] FocusedRowPens;

	private bool CanClose;

	private bool closeRequested;

	private bool IsLoading;

	private ModuleLoadResult CurrentModule;

	private ModuleLoadResult LastModule;

	private System.Windows.Forms.Timer refreshTimer;

	private System.ComponentModel.IContainer components;

	private DevExpress.XtraEditors.SimpleButton closeButton;

	private DevExpress.XtraEditors.SimpleButton cancelButton;

	private DevExpress.XtraEditors.SimpleButton resetButton;

	private DevExpress.XtraEditors.CheckEdit autoSaveCheck;

	private DevExpress.XtraEditors.GroupControl settingsGroup;

	private DevExpress.XtraTreeList.TreeList permissionTree;

	private DevExpress.XtraLayout.LayoutControl layoutControl;

	private DevExpress.XtraLayout.LayoutControlGroup rootGroup;

	private DevExpress.XtraLayout.LayoutControlItem treeItem;

	private DevExpress.Utils.ImageCollection iconImages;

	private GarraTix.UI.BackgroundWorkerWithToken loadWorker;

	private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEditor;

	private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox levelEditor;

	private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;

	private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox indicatorEditor;

	private DevExpress.XtraEditors.PanelControl treePanel;

	private DevExpress.XtraLayout.LayoutControlItem leftLayoutItem;

	private DevExpress.XtraLayout.SplitterItem splitterItem;

	private DevExpress.XtraBars.BarDockControl topDock;

	private DevExpress.XtraBars.BarDockControl bottomDock;

	private DevExpress.XtraBars.BarDockControl leftDock;

	private DevExpress.XtraBars.BarDockControl rightDock;

	private DevExpress.XtraBars.BarManager barManager;

	private DevExpress.XtraBars.Bar mainBar;

	private DevExpress.XtraBars.BarButtonItem saveItem;

	private DevExpress.XtraBars.BarButtonItem resetItem;

	private DevExpress.XtraBars.BarButtonItem closeItem;

	private DevExpress.XtraBars.Bar statusBar;

	private DevExpress.XtraBars.BarStaticItem saveItem2;

	private DevExpress.XtraBars.BarStaticItem refreshItem;

	private DevExpress.XtraBars.BarStaticItem deleteItem;

	private DevExpress.XtraBars.BarStaticItem statusUserItem;

	private DevExpress.XtraBars.BarStaticItem statusInfoItem;

	private DevExpress.XtraBars.BarStaticItem statusStateItem;

	private DevExpress.XtraEditors.LabelControl messageLabel;

	private DevExpress.XtraWaitForm.ProgressPanel progressPanel;

	private DevExpress.XtraEditors.PanelControl bottomPanel;

	private DevExpress.XtraBars.Bar levelBar;

	private DevExpress.XtraBars.BarEditItem levelEditItem;

	private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit;

	private DevExpress.XtraBars.BarButtonItem addItem;

	private DevExpress.XtraBars.BarButtonItem bulkApplyItem;

	private DevExpress.XtraBars.BarStaticItem statusHintItem;

	private DevExpress.XtraTreeList.Columns.TreeListColumn levelColumn;

	private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageEditor;

	private DevExpress.XtraBars.BarStaticItem exportItem;

	private DevExpress.XtraBars.BarStaticItem importItem;

	private DevExpress.XtraBars.BarStaticItem printItem;

	private DevExpress.XtraBars.BarStaticItem statusVersionItem;

	public AdministrativeForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Subscribed to the tree's LookAndFeel.StyleChanged in LoadSettingsTree, so the sender is
	/// always that UserLookAndFeel and the cast holds.
	/// </summary>
	private void AddSettingRows(object sender, EventArgs e)
	{
		ApplyColorScheme((UserLookAndFeel)sender);
	}

	/// <summary>
	/// Builds the whole tree in one pass. Tree events are detached while nodes and values are
	/// added, and they are attached again before the role lookup and the saved focus are set.
	/// </summary>
	private void LoadSettingsTree(object sender, EventArgs e)
	{
		messageLabel.Text = GlobalSettings.CommonFields.str_NoOptions;
		// A saved size is trimmed to the working area of the screen that holds the main window
		// before it is applied, so a size stored on a larger display cannot exceed the current
		// one.
		if (!OptionsStore.formSize.IsEmpty)
		{
			DesktopStoreExtenders.trimFormSize(OptionsStore, Screen.GetWorkingArea(AppBootstrap.MainWindow));
			Size = OptionsStore.formSize;
			leftLayoutItem.Width = OptionsStore.leftLayoutWidth;
		}
		// Centering runs before the saved WindowState is restored, and that state is restored only
		// when a saved size exists.
		CenterToParent();
		if (!OptionsStore.formSize.IsEmpty)
		{
			WindowState = OptionsStore.formState;
		}
		// The editor items are turned from their string form into SecurityLevel enum values so
		// they match enum values held in cells. Enum.Parse throws if an item's text is not a
		// SecurityLevel name.
		foreach (ImageComboBoxItem item in levelEditor.Items)
		{
			item.Value = Enum.Parse(typeof(SecurityLevel), item.Value.ToString());
		}
		ApplyColorScheme(permissionTree.LookAndFeel);
		// The colors applied just before this line cover the current style, and this handler
		// reapplies them after any later style change.
		permissionTree.LookAndFeel.StyleChanged += AddSettingRows;

		// The sort puts modules of the same class next to each other. Both the duplicate scan and
		// the class grouping below depend on that order.
		List<InstalledModule> modules = new List<InstalledModule>(AppBootstrap.Settings.GetModulesIncludesAutoAdded().Cast<InstalledModule>());
		modules.Sort(new InstalledModuleComparer());
		// Marks modules whose ModuleName and Caption match a neighbour's, ignoring case, when both
		// are top-level or both are children. Only adjacent pairs are compared. For example,
		// sorted entries (A,"Map"), (A,"Map"), (B,"Log") give [true, true, false].
		bool[] duplicated = new bool[modules.Count];
		for (int previous = 0, next = 1; next < modules.Count; previous++, next++)
		{
			if (string.Compare(modules[previous].ModuleInfo.ModuleName, modules[next].ModuleInfo.ModuleName, true) == 0
				&& string.Compare(modules[previous].Caption, modules[next].Caption, true) == 0
				&& (modules[previous].parentModule == null) == (modules[next].parentModule == null))
			{
				duplicated[previous] = duplicated[next] = true;
			}
		}

		ModuleClassInfo currentClass = null;
		TreeListNode classNode = null;
		TreeListNode focusNode = null;
		int maxEntries = 0;
		List<ModuleLoadResult> classEntries = null;
		permissionTree.BeginUpdate();
		permissionTree.BeginSort();
		permissionTree.FocusedNodeChanged -= OnFocusedNodeChanged;
		permissionTree.FocusedColumnChanged -= OnFocusedColumnChanged;
		for (int index = 0; index < modules.Count; index++)
		{
			InstalledModule module = modules[index];
			// Nodes[0] of each collection supplies the group GUID, so each collection needs at
			// least one node here.
			Guid deviceGroup = AppBootstrap.Settings.Devices.Nodes[0].GUID;
			Guid geoFenceGroup = AppBootstrap.Settings.GeoFences.Nodes[0].GUID;
			Guid driverGroup = AppBootstrap.Settings.Drivers.Nodes[0].GUID;
			Guid implementGroup = AppBootstrap.Settings.Implements.Nodes[0].GUID;
			Guid taskGroup = AppBootstrap.Settings.Tasks.Nodes[0].GUID;
			object userCommon = module.ShellProvider.GetMySettings(SettingsType.User, ElementType.Common, default(Guid), InheritType.Parent);
			object sharedCommon = module.ShellProvider.GetMySettings(SettingsType.Common, ElementType.Common, default(Guid), InheritType.Parent);
			object deviceSettings = module.ShellProvider.GetMySettings(SettingsType.GroupUser, ElementType.Device, deviceGroup, InheritType.Parent);
			object deviceObject = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.User, ElementType.Device);
			object geoFenceSettings = module.ShellProvider.GetMySettings(SettingsType.GroupUser, ElementType.GeoFence, geoFenceGroup, InheritType.Parent);
			object geoFenceObject = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.User, ElementType.GeoFence);
			object driverSettings = module.ShellProvider.GetMySettings(SettingsType.GroupUser, ElementType.Driver, driverGroup, InheritType.Parent);
			object driverObject = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.User, ElementType.Driver);
			object implementSettings = module.ShellProvider.GetMySettings(SettingsType.GroupUser, ElementType.Implement, implementGroup, InheritType.Parent);
			object implementObject = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.User, ElementType.Implement);
			object taskSettings = module.ShellProvider.GetMySettings(SettingsType.GroupUser, ElementType.Task, taskGroup, InheritType.Parent);
			object taskObject = module.Module.GetSettingsObject(module.ShellProvider, SettingsType.User, ElementType.Task);
			List<ModuleLoadResult> moduleEntries = new List<ModuleLoadResult>();
			// Only top-level modules get module entries. Child modules therefore never produce a
			// child node, although they can still start a new class node.
			if (module.parentModule == null)
			{
				BuildModuleEntries(module, ref moduleEntries, ElementType.Common, SettingsType.Common, userCommon, sharedCommon, null, null, default(Guid));
				BuildModuleEntries(module, ref moduleEntries, ElementType.Device, SettingsType.GroupCommon, userCommon, sharedCommon, deviceSettings, deviceObject, deviceGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Device, SettingsType.Common, userCommon, sharedCommon, deviceSettings, deviceObject, deviceGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.GeoFence, SettingsType.GroupCommon, userCommon, sharedCommon, geoFenceSettings, geoFenceObject, geoFenceGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.GeoFence, SettingsType.Common, userCommon, sharedCommon, geoFenceSettings, geoFenceObject, geoFenceGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Driver, SettingsType.GroupCommon, userCommon, sharedCommon, driverSettings, driverObject, driverGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Driver, SettingsType.Common, userCommon, sharedCommon, driverSettings, driverObject, driverGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Implement, SettingsType.GroupCommon, userCommon, sharedCommon, implementSettings, implementObject, implementGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Implement, SettingsType.Common, userCommon, sharedCommon, implementSettings, implementObject, implementGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Task, SettingsType.GroupCommon, userCommon, sharedCommon, taskSettings, taskObject, taskGroup);
				BuildModuleEntries(module, ref moduleEntries, ElementType.Task, SettingsType.Common, userCommon, sharedCommon, taskSettings, taskObject, taskGroup);
			}
			// Reference comparison: a class node is created only when ModuleInfo changes between
			// neighbouring modules. The class entries come from the first module of each class.
			if (currentClass != module.ModuleInfo)
			{
				currentClass = module.ModuleInfo;
				classEntries = new List<ModuleLoadResult>();
				BuildModuleEntries(module, ref classEntries, ElementType.Common, SettingsType.User, userCommon, sharedCommon, null, null, default(Guid));
				BuildModuleEntries(module, ref classEntries, ElementType.Device, SettingsType.GroupUser, userCommon, sharedCommon, deviceSettings, deviceObject, deviceGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Device, SettingsType.User, userCommon, sharedCommon, deviceSettings, deviceObject, deviceGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.GeoFence, SettingsType.GroupUser, userCommon, sharedCommon, geoFenceSettings, geoFenceObject, geoFenceGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.GeoFence, SettingsType.User, userCommon, sharedCommon, geoFenceSettings, geoFenceObject, geoFenceGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Driver, SettingsType.GroupUser, userCommon, sharedCommon, driverSettings, driverObject, driverGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Driver, SettingsType.User, userCommon, sharedCommon, driverSettings, driverObject, driverGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Implement, SettingsType.GroupUser, userCommon, sharedCommon, implementSettings, implementObject, implementGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Implement, SettingsType.User, userCommon, sharedCommon, implementSettings, implementObject, implementGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Task, SettingsType.GroupUser, userCommon, sharedCommon, taskSettings, taskObject, taskGroup);
				BuildModuleEntries(module, ref classEntries, ElementType.Task, SettingsType.User, userCommon, sharedCommon, taskSettings, taskObject, taskGroup);
				// When neither list has entries, the class gets no node. This module had nothing
				// to add, so skipping it loses no rows.
				if (!classEntries.Any() && !moduleEntries.Any())
				{
					continue;
				}
				classNode = permissionTree.Nodes.Add();
				// The tuple stored in Tag is cast back to read Item2 when the columns are filled.
				classNode.Tag = new Tuple<InstalledModule, List<ModuleLoadResult>>(module, classEntries);
				classNode.ImageIndex = 0;
				classNode.SelectImageIndex = 0;
				classNode.SetValue(nameColumn, currentClass.ModuleName);
				// The saved class or module name picks the node to focus. A module match found
				// later in the loop replaces an earlier class match.
				if (currentClass.TypeName == OptionsStore.selectedClassName)
				{
					focusNode = classNode;
				}
				if (maxEntries < classEntries.Count)
				{
					maxEntries = classEntries.Count;
				}
			}
			if (moduleEntries.Any())
			{
				string caption = module.Caption;
				// Duplicated captions get a separator and the module's Name appended, so rows that
				// look alike can be told apart.
				if (duplicated[index])
				{
					caption = caption + ResourceStrings.Decrypt("", 59528) + module.Name;
				}
				TreeListNode moduleNode = classNode.Nodes.Add();
				moduleNode.Tag = new Tuple<InstalledModule, List<ModuleLoadResult>>(module, moduleEntries);
				moduleNode.ImageIndex = 1;
				moduleNode.SelectImageIndex = 1;
				moduleNode.SetValue(nameColumn, caption);
				if (module.Name == OptionsStore.selectedModuleName)
				{
					focusNode = moduleNode;
				}
				if (maxEntries < moduleEntries.Count)
				{
					maxEntries = moduleEntries.Count;
				}
			}
		}

		// One triple of columns is added per entry slot, up to the longest entry list of any node.
		// Nodes with fewer entries leave their later slots empty.
		for (int column = 0; column < maxEntries; column++)
		{
			// The indicator column is fixed at 24 px and cannot take focus, so it only shows the
			// state image chosen below.
			TreeListColumn indicatorColumn = permissionTree.Columns.Add();
			indicatorColumn.Width = 24;
			indicatorColumn.ColumnEdit = indicatorEditor;
			indicatorColumn.OptionsColumn.FixedWidth = true;
			indicatorColumn.OptionsColumn.AllowFocus = false;
			indicatorColumn.OptionsColumn.AllowMove = false;
			indicatorColumn.OptionsColumn.AllowSize = false;
			indicatorColumn.OptionsColumn.AllowSort = false;
			indicatorColumn.Visible = true;
			TreeListColumn textColumn = permissionTree.Columns.Add();
			textColumn.ColumnEdit = memoEditor;
			textColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			textColumn.OptionsColumn.AllowFocus = false;
			textColumn.OptionsColumn.AllowMove = false;
			textColumn.OptionsColumn.AllowSort = false;
			textColumn.Visible = true;
			// Unlike the two columns before it, the security column keeps AllowFocus, so its level
			// editor can be used. The filling pass below writes nothing into this column.
			TreeListColumn securityColumn = permissionTree.Columns.Add();
			securityColumn.Width = 24;
			securityColumn.ColumnEdit = levelEditor;
			securityColumn.OptionsColumn.FixedWidth = true;
			securityColumn.OptionsColumn.AllowMove = false;
			securityColumn.OptionsColumn.AllowSize = false;
			securityColumn.OptionsColumn.AllowSort = false;
			securityColumn.Visible = true;
		}

		// SortedSet drops role names that compare equal, and it keeps roles in RoleDefinition
		// order for the lookup and for First().
		SortedSet<RoleDefinition> roles = new SortedSet<RoleDefinition>();
		foreach (TreeListNode node in permissionTree.Nodes)
		{
			// Only roots and their direct children are visited, which matches the two levels built
			// above.
			int columnIndex = LevelLimit;
			foreach (ModuleLoadResult entry in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2)
			{
				foreach (string role in entry.SheetLevels.Keys.Select(info => info.roleName))
				{
					roles.Add(new RoleDefinition(role));
				}
				// First() throws if an entry has no sheet levels. The first sheet decides which
				// state image the row shows.
				SettingsSheetInfo firstSheet = entry.SheetLevels.First().Key;
				// The state image index is (elementType − 1) × 2 plus a flag. For example, an
				// element type with value 3 gives 4, or 5 when the flag is set.
				int stateIndex = ((int)firstSheet.elementType - 1) << 1;
				int userFlag = firstSheet.elementType == ElementType.Common || firstSheet.settingsType != SettingsType.User ? 0 : 1;
				node.SetValue(permissionTree.Columns[columnIndex++], stateIndex + userFlag);
				node.SetValue(permissionTree.Columns[columnIndex++], entry.SettingsControl.Text);
				// This skips the security column of the slot, so the next entry starts at its own
				// indicator column.
				columnIndex++;
			}
			// On module nodes the flag marks Common sheets, while on class nodes it marks User
			// sheets. Common elements always get flag 0.
			foreach (TreeListNode childNode in node.Nodes)
			{
				int childColumnIndex = LevelLimit;
				foreach (ModuleLoadResult entry in ((Tuple<InstalledModule, List<ModuleLoadResult>>)childNode.Tag).Item2)
				{
					foreach (string role in entry.SheetLevels.Keys.Select(info => info.roleName))
					{
						roles.Add(new RoleDefinition(role));
					}
					SettingsSheetInfo firstSheet = entry.SheetLevels.First().Key;
					int stateIndex = ((int)firstSheet.elementType - 1) << 1;
					int commonFlag = firstSheet.elementType == ElementType.Common || firstSheet.settingsType != SettingsType.Common ? 0 : 1;
					childNode.SetValue(permissionTree.Columns[childColumnIndex++], stateIndex + commonFlag);
					childNode.SetValue(permissionTree.Columns[childColumnIndex++], entry.SettingsControl.Text);
					childColumnIndex++;
				}
			}
		}
		// The handlers are attached again only after every node and value is in place, so focus
		// changes caused while building do not reach them.
		permissionTree.FocusedNodeChanged += OnFocusedNodeChanged;
		permissionTree.FocusedColumnChanged += OnFocusedColumnChanged;
		permissionTree.EndSort();
		permissionTree.EndUpdate();

		// A role that matches the saved selection comes first. Otherwise the lowest role in sort
		// order is used, and roles.First() throws when no entry supplied any role.
		RoleDefinition selectedRole = roles.FirstOrDefault(IsSavedRole);
		if (selectedRole == null)
		{
			selectedRole = roles.First();
		}
		// The data source is set before EditValue, so the selected RoleDefinition is an item the
		// lookup can show.
		lookUpEdit.DataSource = roles;
		UpdateProfileControls(roles);
		levelEditItem.EditValue = selectedRole;
		// Column widths are fitted and nodes expanded before focus is restored, so the focused
		// node is visible once the tree opens.
		permissionTree.BestFitColumns();
		permissionTree.ExpandAll();
		if (focusNode != null)
		{
			permissionTree.FocusedNode = focusNode;
		}
		RefreshControls();
		autoSaveCheck.Checked = AppBootstrap.DesktopStore.OptionsFormStore.autosaving;
	}
}
