/*
 * Lets an administrator set a security level, per named role, for each administration options
 * control that installed modules return, and writes those levels back into the modules' level
 * dictionaries. On load it asks each installed module for its option controls and builds a tree
 * from them. Top nodes hold settings shared by a module class, child nodes hold settings of single
 * module instances, and each control gets a triple of kind, caption and level columns. Switching
 * roles copies the level cells into each RoleControl's level dictionary and refills the cells for
 * the new role. Apply and OK merge those dictionaries into the stored SecurityLevels and can start
 * a background save. Focusing a cell picks its options control, which appears in the right panel
 * after a short timer delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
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

namespace ZennoDor
{
	/// <summary>
	/// Tree rows carry a Tuple of the InstalledModule and its RoleControl list in Tag. The position
	/// of a RoleControl in that list equals the index of its column triple, and the level, drawing
	/// and focus methods below all rely on that match.
	/// </summary>
	public class AdministrativeForm : CustomSetupForm
	{
		const string FormStoreKey = "admin";
		/// <summary>
		/// Role column triples start at absolute column index 2, after the name and summary
		/// columns. Triple i holds kind at 2+3i, caption at 3+3i and level at 4+3i, so triple 1
		/// spans columns 5, 6 and 7.
		/// </summary>
		const int FirstRoleColumnIndex = 2;

		[Translatable]
		public string str_SetQuestion = "This operation may overwrite settings, continue?";
		[Translatable]
		public string str_Role = "Role";

		public const SecurityLevel DefaultSecurityLevel = SecurityLevel.Administrator;

		/// <summary>
		/// These arrays are indexed by (int)SecurityLevel, with three entries each. The faint fill
		/// and pen mark a triple's level, and the solid pens mark the triple under the focused
		/// cell.
		/// </summary>
		static Color[] levelBackColors = new Color[] { Color.FromArgb(40, Color.Green), Color.FromArgb(40, Color.Orange), Color.FromArgb(40, Color.Red) };
		static Pen[] levelPens = new Pen[] { new Pen(Color.FromArgb(80, Color.Green)), new Pen(Color.FromArgb(80, Color.Orange)), new Pen(Color.FromArgb(80, Color.DarkRed)) };
		static Pen[] focusedLevelPens = new Pen[] { new Pen(Color.Green), new Pen(Color.Orange), new Pen(Color.DarkRed) };

		/// <summary>
		/// Role whose levels are currently shown in the tree. It is null before the first selection
		/// and right after a delete, which stops the outgoing cells from being stored under it.
		/// </summary>
		Role role;
		/// <summary>
		/// Set as soon as closing starts. If a background save is running, its completion handler
		/// calls Close again because of this flag.
		/// </summary>
		bool closing;
		/// <summary>
		/// Set only by OK; it decides whether StoreLayout writes the save checkbox back as an
		/// option.
		/// </summary>
		bool confirmed;
		/// <summary>
		/// Set when Apply or OK is pressed while a save is still running, so the completion handler
		/// applies once more.
		/// </summary>
		bool saveRequested;
		/// <summary>
		/// The control chosen by the latest focus change; shownControl is the one the timer
		/// actually placed in the panel.
		/// </summary>
		RoleControl pendingControl;
		RoleControl shownControl;
		/// <summary>
		/// One-shot debounce timer, created on demand and discarded after each tick.
		/// </summary>
		Timer refreshTimer;
		#region Designer Generated Code

		IContainer components;
		private SimpleButton okButton;
		private SimpleButton cancelButton;
		private SimpleButton applyButton;
		private CheckEdit saveCheckEdit;
		private GroupControl optionsGroup;
		private TreeList modulesTree;
		private LayoutControl layoutControl;
		private LayoutControlGroup layoutRoot;
		private LayoutControlItem optionsLayoutItem;
		private ImageCollection images;
		private BackgroundWorker saveWorker;
		private RepositoryItemMemoEdit notesEdit;
		private RepositoryItemImageComboBox levelEdit;
		private TreeListColumn nameColumn;
		private RepositoryItemImageComboBox kindEdit;
		private PanelControl treePanel;
		private LayoutControlItem treeLayoutItem;
		private SplitterItem splitterItem;
		private BarDockControl barDockLeft;
		private BarDockControl barDockRight;
		private BarDockControl barDockBottom;
		private BarDockControl barDockTop;
		private BarManager barManager;
		private Bar levelsBar;
		private BarButtonItem userLevelItem;
		private BarButtonItem administratorLevelItem;
		private BarButtonItem developerLevelItem;
		private Bar legendBar;
		private BarStaticItem formLegendItem;
		private BarStaticItem moduleLegendItem;
		private BarStaticItem systemLegendItem;
		private BarStaticItem setLevelCaptionItem;
		private BarStaticItem legendCaptionItem;
		private BarStaticItem levelsTitleItem;
		private ProgressPanel waitPanel;
		private LabelControl noOptionsLabel;
		private PanelControl controlPanel;
		private Bar rolesBar;
		private BarEditItem roleEditItem;
		private RepositoryItemLookUpEdit roleLookUpEdit;
		private BarButtonItem addRoleItem;
		private BarButtonItem deleteRoleItem;
		private BarStaticItem rolesTitleItem;
		private TreeListColumn summaryColumn;
		private RepositoryItemImageComboBox summaryEdit;
		private BarStaticItem fileSheetLegendItem;
		private BarStaticItem worksheetLegendItem;
		private BarStaticItem uiSheetLegendItem;
		private BarStaticItem spareLegendItem;
		#endregion

		public AdministrativeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Re-picks the light or dark legend and kind icons whenever the tree's skin changes.
		/// </summary>
		private void LookAndFeel_StyleChanged(object a, EventArgs e)
		{
			UpdateLevelImages((UserLookAndFeel)a);
		}

		private void AdministrativeForm_Load(object a, EventArgs e)
		{
			noOptionsLabel.Text = ShellApp.main.texts.str_NoOptions;
			// A non-empty stored size means the form was shown before. The stored layout is
			// rescaled to the current screen DPI before the size and splitter positions are
			// applied, and the window state is only restored together with a stored size.
			Size size = formStore.size;
			if (!size.IsEmpty)
			{
				formStore.ApplyScale(ScaleInfo.FromDpi(ShellApp.screenDpi));
				Size = formStore.size;
				LayoutUtils.ApplyToSplits(treeLayoutItem, formStore.splitterState);
			}
			StyleManager.SmartMdiChildren(this);
			size = formStore.size;
			if (!size.IsEmpty)
				WindowState = formStore.windowState;
			// The level items hold their values as strings; parsing them into SecurityLevel makes
			// them equal to the enum values written into level cells, so the editor can show the
			// matching icon.
			foreach (ImageComboBoxItem item in levelEdit.Items)
				item.Value = Enum.Parse(typeof(SecurityLevel), Convert.ToString(item.Value));
			UpdateLevelImages(modulesTree.LookAndFeel);
			modulesTree.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
			// Sorts a copy so the shared installed list keeps its order. Child nodes below attach
			// to the most recent top node, so modules sharing a ModuleInfo are expected to be
			// adjacent in this order.
			List<InstalledModule> installedModules = new List<InstalledModule>(ShellApp.main.installedModules);
			installedModules.Sort(new ModuleComparer());
			// Flags neighbours in sorted order that share module name and title (case ignored) and
			// are both top-level or both children. Both get ": " plus their instance Name appended
			// to their caption so they can be told apart; non-adjacent matches are not flagged.
			bool[] duplicates = new bool[installedModules.Count];
			for (int i = 0; i + 1 < installedModules.Count; i++)
				if (String.Compare(installedModules[i].ModuleInfo.ModuleName, installedModules[i + 1].ModuleInfo.ModuleName, true) == 0)
					if (String.Compare(installedModules[i].Title, installedModules[i + 1].Title, true) == 0)
						if (installedModules[i].parentModule == null == (installedModules[i + 1].parentModule == null))
							duplicates[i] = duplicates[i + 1] = true;
			// currentModuleInfo is the class whose top node was created last. modulesCount ends as
			// the largest control count of any node and sets how many column triples exist.
			ModuleClassInfo currentModuleInfo = null;
			TreeListNode commonOptionsNode = null, focusNode = null;
			int modulesCount = 0;
			modulesTree.BeginUpdate();
			modulesTree.BeginUnboundLoad();
			// Focus handlers are detached while nodes are added, so building the tree does not
			// start control switching; they are reattached before the unbound load ends.
			modulesTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(ModulesTree_FocusedNodeChanged);
			modulesTree.FocusedColumnChanged -= new FocusedColumnChangedEventHandler(ModulesTree_FocusedColumnChanged);
			for (int i = 0; i < installedModules.Count; i++)
			{
				InstalledModule module = installedModules[i];
				_ = module.Module;
				// The first page of each page list supplies the sheet GUID used when asking for
				// System and User shells of that element type.
				Guid programOptionsId = ShellApp.main.programOptionsPages[0].GUID;
				Guid systemOptionsId = ShellApp.main.systemOptionsPages[0].GUID;
				Guid workDataId = ShellApp.main.workDataPages[0].GUID;
				Guid reportsId = ShellApp.main.reportsPages[0].GUID;
				Guid userInterfaceId = ShellApp.main.userInterfacePages[0].GUID;
				// Shells are fetched once per module and passed to every AddRoleControls call,
				// whose switch picks the one matching each settings type.
				object commonShell = module.ShellProvider.GetShell(SettingsType.Common, ElementType.Form, Guid.Empty, InheritType.Undefined);
				object individualShell = module.ShellProvider.GetShell(SettingsType.Individual, ElementType.Form, Guid.Empty, InheritType.Undefined);
				object programShell = module.ShellProvider.GetShell(SettingsType.System, ElementType.Module, programOptionsId, InheritType.Undefined);
				object programModule = module.Module.GetShell(module.ShellProvider, SettingsType.Common, ElementType.Module);
				object systemShell = module.ShellProvider.GetShell(SettingsType.System, ElementType.System, systemOptionsId, InheritType.Undefined);
				object systemModule = module.Module.GetShell(module.ShellProvider, SettingsType.Common, ElementType.System);
				object worksheetShell = module.ShellProvider.GetShell(SettingsType.System, ElementType.FileSheet, workDataId, InheritType.Undefined);
				object worksheetModule = module.Module.GetShell(module.ShellProvider, SettingsType.Common, ElementType.FileSheet);
				object customReportsShell = module.ShellProvider.GetShell(SettingsType.System, ElementType.Worksheet, reportsId, InheritType.Undefined);
				object customReportsModule = module.Module.GetShell(module.ShellProvider, SettingsType.Common, ElementType.Worksheet);
				object interfaceShell = module.ShellProvider.GetShell(SettingsType.System, ElementType.UISheet, userInterfaceId, InheritType.Undefined);
				object interfaceModule = module.Module.GetShell(module.ShellProvider, SettingsType.Common, ElementType.UISheet);
				List<RoleControl> roleControls = new List<RoleControl>();
				// Only top-level modules get instance pages: Individual form settings, plus a User
				// and an Individual set for each of the five sheet element types.
				if (module.parentModule == null)
				{
					AddRoleControls(module, ref roleControls, ElementType.Form, SettingsType.Individual, commonShell, individualShell, null, null);
					AddRoleControls(module, ref roleControls, ElementType.Module, SettingsType.User, commonShell, individualShell, programShell, programModule, programOptionsId);
					AddRoleControls(module, ref roleControls, ElementType.Module, SettingsType.Individual, commonShell, individualShell, programShell, programModule, programOptionsId);
					AddRoleControls(module, ref roleControls, ElementType.System, SettingsType.User, commonShell, individualShell, systemShell, systemModule, systemOptionsId);
					AddRoleControls(module, ref roleControls, ElementType.System, SettingsType.Individual, commonShell, individualShell, systemShell, systemModule, systemOptionsId);
					AddRoleControls(module, ref roleControls, ElementType.FileSheet, SettingsType.User, commonShell, individualShell, worksheetShell, worksheetModule, workDataId);
					AddRoleControls(module, ref roleControls, ElementType.FileSheet, SettingsType.Individual, commonShell, individualShell, worksheetShell, worksheetModule, workDataId);
					AddRoleControls(module, ref roleControls, ElementType.Worksheet, SettingsType.User, commonShell, individualShell, customReportsShell, customReportsModule, reportsId);
					AddRoleControls(module, ref roleControls, ElementType.Worksheet, SettingsType.Individual, commonShell, individualShell, customReportsShell, customReportsModule, reportsId);
					AddRoleControls(module, ref roleControls, ElementType.UISheet, SettingsType.User, commonShell, individualShell, interfaceShell, interfaceModule, userInterfaceId);
					AddRoleControls(module, ref roleControls, ElementType.UISheet, SettingsType.Individual, commonShell, individualShell, interfaceShell, interfaceModule, userInterfaceId);
				}
				// Class-wide pages are built only for a module whose ModuleInfo differs from the
				// last one recorded. If neither list has anything, the module is skipped without
				// recording its ModuleInfo, so the next module of the same class tries again.
				if (currentModuleInfo != module.ModuleInfo)
				{
					List<RoleControl> commonControls = new List<RoleControl>();
					AddRoleControls(module, ref commonControls, ElementType.Form, SettingsType.Common, commonShell, individualShell, null, null);
					AddRoleControls(module, ref commonControls, ElementType.Module, SettingsType.System, commonShell, individualShell, programShell, programModule, programOptionsId);
					AddRoleControls(module, ref commonControls, ElementType.Module, SettingsType.Common, commonShell, individualShell, programShell, programModule, programOptionsId);
					AddRoleControls(module, ref commonControls, ElementType.System, SettingsType.System, commonShell, individualShell, systemShell, systemModule, systemOptionsId);
					AddRoleControls(module, ref commonControls, ElementType.System, SettingsType.Common, commonShell, individualShell, systemShell, systemModule, systemOptionsId);
					AddRoleControls(module, ref commonControls, ElementType.FileSheet, SettingsType.System, commonShell, individualShell, worksheetShell, worksheetModule, workDataId);
					AddRoleControls(module, ref commonControls, ElementType.FileSheet, SettingsType.Common, commonShell, individualShell, worksheetShell, worksheetModule, workDataId);
					AddRoleControls(module, ref commonControls, ElementType.Worksheet, SettingsType.System, commonShell, individualShell, customReportsShell, customReportsModule, reportsId);
					AddRoleControls(module, ref commonControls, ElementType.Worksheet, SettingsType.Common, commonShell, individualShell, customReportsShell, customReportsModule, reportsId);
					AddRoleControls(module, ref commonControls, ElementType.UISheet, SettingsType.System, commonShell, individualShell, interfaceShell, interfaceModule, userInterfaceId);
					AddRoleControls(module, ref commonControls, ElementType.UISheet, SettingsType.Common, commonShell, individualShell, interfaceShell, interfaceModule, userInterfaceId);
					if (!commonControls.Any() && !roleControls.Any())
						continue;
					currentModuleInfo = module.ModuleInfo;
					// The top node's Tag pairs the first module of the class with the class-wide
					// controls; image index 0 marks a class node and 1 an instance node.
					commonOptionsNode = modulesTree.Nodes.Add(new object[0]);
					commonOptionsNode.Tag = Tuple.Create(module, commonControls);
					commonOptionsNode.ImageIndex = 0;
					commonOptionsNode.SelectImageIndex = 0;
					commonOptionsNode.SetValue(nameColumn, currentModuleInfo.ModuleName);
					// The node matching the stored scope or module name is focused after loading;
					// the last match in loop order wins.
					if (currentModuleInfo.TypeName == formStore.scope)
						focusNode = commonOptionsNode;
					if (modulesCount < commonControls.Count)
						modulesCount = commonControls.Count;
				}
				if (roleControls.Any())
				{
					String userModuleName = module.Title;
					if (duplicates[i])
						userModuleName = String.Concat(userModuleName, ": ", module.Name);
					// commonOptionsNode is never null here: either it was created in this pass or
					// an earlier module with the same ModuleInfo created it.
					TreeListNode moduleNode = commonOptionsNode.Nodes.Add(new object[0]);
					moduleNode.Tag = Tuple.Create(module, roleControls);
					moduleNode.ImageIndex = 1;
					moduleNode.SelectImageIndex = 1;
					moduleNode.SetValue(nameColumn, userModuleName);
					if (module.Name == formStore.moduleName)
						focusNode = moduleNode;
					if (modulesCount < roleControls.Count)
						modulesCount = roleControls.Count;
				}
			}
			// Adds one triple per control position: a read-only kind icon, a caption and an
			// editable level column. Kind and caption columns cannot take focus, so clicks on a
			// triple focus its level cell.
			for (int i = 0; i < modulesCount; i++)
			{
				TreeListColumn kindColumn = modulesTree.Columns.Add();
				kindColumn.Width = 24;
				kindColumn.ColumnEdit = kindEdit;
				kindColumn.OptionsColumn.FixedWidth = true;
				kindColumn.OptionsColumn.AllowFocus = false;
				kindColumn.OptionsColumn.AllowMove = false;
				kindColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
				kindColumn.OptionsColumn.AllowSort = false;
				kindColumn.Visible = true;
				TreeListColumn notesColumn = modulesTree.Columns.Add();
				notesColumn.ColumnEdit = notesEdit;
				notesColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				notesColumn.OptionsColumn.AllowFocus = false;
				notesColumn.OptionsColumn.AllowMove = false;
				notesColumn.OptionsColumn.AllowSort = false;
				notesColumn.Visible = true;
				TreeListColumn levelColumn = modulesTree.Columns.Add();
				levelColumn.Width = 24;
				levelColumn.ColumnEdit = levelEdit;
				levelColumn.OptionsColumn.FixedWidth = true;
				levelColumn.OptionsColumn.AllowMove = false;
				levelColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
				levelColumn.OptionsColumn.AllowSort = false;
				levelColumn.Visible = true;
			}
			// Fills the kind and caption cells for every node and collects the role names found in
			// any level key. The SortedSet keeps one entry per Role that compares equal.
			SortedSet<Role> roles = new SortedSet<Role>();
			foreach (TreeListNode n in modulesTree.Nodes)
			{
				int k = 2;
				foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)n.Tag).Item2)
				{
					foreach (String roleName in roleControl.levels.Keys.Select(b => b.roleName))
						roles.Add(new Role(roleName));
					KeyValuePair<SettingsSheetInfo, SecurityLevel> s = roleControl.levels.First();
					SettingsSheetInfo info = s.Key;
					// The kind value is (elementType - 1) * 2, plus 1 for class-wide Common
					// settings of non-form types, while System settings add 0. For example,
					// element type value 3 with Common settings gives 5. kindEdit holds values 0
					// to 11, two per element type.
					n.SetValue(modulesTree.Columns[k++], ((int)info.elementType - 1) * 2 + (info.elementType == ElementType.Form || info.settingsType != SettingsType.Common ? 0 : 1));
					n.SetValue(modulesTree.Columns[k++], roleControl.control.Text);
					// Skips the level column; ShowRoleLevels fills it for the selected role.
					k++;
				}
				foreach (TreeListNode j in n.Nodes)
				{
					int m = 2;
					foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)j.Tag).Item2)
					{
						foreach (String roleName in roleControl.levels.Keys.Select(b => b.roleName))
							roles.Add(new Role(roleName));
						KeyValuePair<SettingsSheetInfo, SecurityLevel> s = roleControl.levels.First();
						SettingsSheetInfo info = s.Key;
						// On instance nodes the extra 1 marks Individual settings instead, so User
						// sheets share the even value with System ones.
						j.SetValue(modulesTree.Columns[m++], ((int)info.elementType - 1) * 2 + (info.elementType != ElementType.Form && info.settingsType == SettingsType.Individual ? 1 : 0));
						j.SetValue(modulesTree.Columns[m++], roleControl.control.Text);
						m++;
					}
				}
			}
			modulesTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(ModulesTree_FocusedNodeChanged);
			modulesTree.FocusedColumnChanged += new FocusedColumnChangedEventHandler(ModulesTree_FocusedColumnChanged);
			modulesTree.EndUnboundLoad();
			modulesTree.EndUpdate();
			// Reopens with the role stored at the last close if it still exists, else the first
			// role in sort order. Setting EditValue fires RoleEdit_EditValueChanged, which fills
			// the level cells; role is still null then, so nothing is stored first.
			Role currentRole = roles.FirstOrDefault(IsStoredRole);
			if (currentRole == null)
				currentRole = roles.First();
			roleLookUpEdit.DataSource = roles;
			UpdateRoleList(roles);
			roleEditItem.EditValue = currentRole;
			modulesTree.ExpandAll();
			// Columns are fitted after ExpandAll so child rows are measured too.
			modulesTree.BestFitColumns();
			if (focusNode != null)
				modulesTree.FocusedNode = focusNode;
			// Called even when setting FocusedNode raised no focus event, so a first page is
			// always scheduled.
			UpdateFocusedControl();
			saveCheckEdit.Checked = ShellApp.GetOption(ShellApp.saveToWorksheetOption);
		}

		/// <summary>
		/// The dropdown shows at most 20 rows. Delete stays enabled only while more than one role
		/// exists, so a role is always left to select.
		/// </summary>
		void UpdateRoleList(SortedSet<Role> roles)
		{
			roleLookUpEdit.DropDownRows = roles.Count >= 20 ? 20 : roles.Count;
			deleteRoleItem.Enabled = roles.Count > 1;
		}

		/// <summary>
		/// Order matters here. The outgoing role's cells are stored into the dictionaries before
		/// role is replaced; otherwise its edits would be lost when the cells are refilled. Focus
		/// handlers are off while cells change.
		/// </summary>
		void RoleEdit_EditValueChanged(object a, EventArgs e)
		{
			if (role != null)
				StoreRoleLevels(role.name);
			modulesTree.BeginUpdate();
			modulesTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(ModulesTree_FocusedNodeChanged);
			modulesTree.FocusedColumnChanged -= new FocusedColumnChangedEventHandler(ModulesTree_FocusedColumnChanged);

			role = (Role)roleEditItem.EditValue;
			ShowRoleLevels(role.name);

			modulesTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(ModulesTree_FocusedNodeChanged);
			modulesTree.FocusedColumnChanged += new FocusedColumnChangedEventHandler(ModulesTree_FocusedColumnChanged);
			modulesTree.EndUpdate();
		}

		/// <summary>
		/// Writes the role's level into the level column of each triple and refreshes each node's
		/// summary. A control without an entry for the role gets default(SecurityLevel), the enum's
		/// zero value.
		/// </summary>
		void ShowRoleLevels(string roleName)
		{
			for (int f = 0; f < modulesTree.Nodes.Count; f++)
			{
				TreeListNode n = modulesTree.Nodes[f];
				int j = 2;
				foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)n.Tag).Item2)
				{
					j += 2;
					KeyValuePair<SettingsSheetInfo, SecurityLevel> pair = roleControl.levels.FirstOrDefault(b => b.Key.roleName == roleName);
					n.SetValue(modulesTree.Columns[j++], pair.Value);
				}
				UpdateSummaryLevel(n);
				for (int q = 0; q < n.Nodes.Count; q++)
				{
					TreeListNode m = n.Nodes[q];
					int k = 2;
					foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)m.Tag).Item2)
					{
						k += 2;
						KeyValuePair<SettingsSheetInfo, SecurityLevel> pair = roleControl.levels.FirstOrDefault(b => b.Key.roleName == roleName);
						m.SetValue(modulesTree.Columns[k++], pair.Value);
					}
					UpdateSummaryLevel(m);
				}
			}
		}

		/// <summary>
		/// Reverse of ShowRoleLevels: reads each level cell into the control's dictionary, adding
		/// the key when the role had none. The key is cloned from the control's first entry, which
		/// always exists because AddRoleControls adds a default one.
		/// </summary>
		void StoreRoleLevels(string roleName)
		{
			foreach (TreeListNode node in modulesTree.Nodes)
			{
				int j = 2;
				foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2)
				{
					KeyValuePair<SettingsSheetInfo, SecurityLevel> firstPair = roleControl.levels.First();
					// Cloning keeps element type, settings type and control name, so only roleName
					// differs from the first entry.
					SettingsSheetInfo key = firstPair.Key.Clone();
					key.roleName = roleName;
					j += 2;
					SecurityLevel level = (SecurityLevel)node.GetValue(modulesTree.Columns[j++]);
					if (roleControl.levels.ContainsKey(key))
					{
						if (roleControl.levels[key] != level)
							roleControl.levels[key] = level;
					}
					else
						roleControl.levels.Add(key, level);
				}
				foreach (TreeListNode individualNode in node.Nodes)
				{
					int k = 2;
					foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)individualNode.Tag).Item2)
					{
						KeyValuePair<SettingsSheetInfo, SecurityLevel> firstPair = roleControl.levels.First();
						SettingsSheetInfo key = firstPair.Key.Clone();
						key.roleName = roleName;
						k += 2;
						SecurityLevel level = (SecurityLevel)individualNode.GetValue(modulesTree.Columns[k++]);
						if (roleControl.levels.ContainsKey(key))
						{
							if (roleControl.levels[key] != level)
								roleControl.levels[key] = level;
						}
						else
							roleControl.levels.Add(key, level);
					}
				}
			}
		}

		/// <summary>
		/// Sets the summary cell from the node's level cells: the shared level index when all
		/// agree, -1 (Mixed) when they differ, and null when the node has no controls. For example,
		/// User, User, Developer counts as [2,0,1], two levels are used, so -1. The counts array is
		/// indexed by enum value, so levels must run from 0 without gaps.
		/// </summary>
		void UpdateSummaryLevel(TreeListNode node)
		{
			int[] counts = new int[Enum.GetValues(typeof(SecurityLevel)).Length];
			int k = 2;
			foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2)
			{
				k += 2;
				SecurityLevel level = (SecurityLevel)node.GetValue(modulesTree.Columns[k++]);
				counts[(int)level]++;
			}
			int usedLevels = counts.Count(b => b > 0);
			if (usedLevels == 1)
			{
				node.SetValue(summaryColumn, Array.FindIndex(counts, b => b > 0));
				return;
			}
			if (usedLevels > 1)
			{
				node.SetValue(summaryColumn, -1);
				return;
			}
			node.SetValue(summaryColumn, null);
		}

		/// <summary>
		/// Drops the role's key from every control dictionary; ApplyChanges then removes matching
		/// stale entries from the stored level dictionaries.
		/// </summary>
		void RemoveRoleLevels(string roleName)
		{
			foreach (TreeListNode node in modulesTree.Nodes)
			{
				foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2)
				{
					KeyValuePair<SettingsSheetInfo, SecurityLevel> firstPair = roleControl.levels.First();
					SettingsSheetInfo key = firstPair.Key.Clone();
					key.roleName = roleName;
					roleControl.levels.Remove(key);
				}
				foreach (TreeListNode individualNode in node.Nodes)
				{
					foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)individualNode.Tag).Item2)
					{
						KeyValuePair<SettingsSheetInfo, SecurityLevel> firstPair = roleControl.levels.First();
						SettingsSheetInfo key = firstPair.Key.Clone();
						key.roleName = roleName;
						roleControl.levels.Remove(key);
					}
				}
			}
		}

		/// <summary>
		/// After confirmation, sets every level cell of the current role to the level named in the
		/// clicked item's Tag. CellValueChanged is detached so these writes do not re-enter its
		/// handler.
		/// </summary>
		void SetLevelItem_ItemClick(object a, ItemClickEventArgs e)
		{
			if (XtraMessageBox.Show(str_SetQuestion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			modulesTree.BeginUpdate();
			modulesTree.CellValueChanged -= new CellValueChangedEventHandler(ModulesTree_CellValueChanged);
			SecurityLevel level = (SecurityLevel)Enum.Parse(typeof(SecurityLevel), Convert.ToString(e.Item.Tag));
			bool changesDone = false;
			for (int i = 0; i < modulesTree.Nodes.Count; i++)
			{
				TreeListNode node = modulesTree.Nodes[i];
				int m = 2;
				foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2)
				{
					m += 2;
					if ((SecurityLevel)node.GetValue(modulesTree.Columns[m]) != level)
					{
						node.SetValue(modulesTree.Columns[m], level);
						changesDone = true;
					}
					m++;
				}
				UpdateSummaryLevel(node);
				for (int p = 0; p < node.Nodes.Count; p++)
				{
					TreeListNode individualNode = node.Nodes[p];
					int r = 2;
					foreach (RoleControl roleControl in ((Tuple<InstalledModule, List<RoleControl>>)individualNode.Tag).Item2)
					{
						r += 2;
						if ((SecurityLevel)individualNode.GetValue(modulesTree.Columns[r]) != level)
						{
							individualNode.SetValue(modulesTree.Columns[r], level);
							changesDone = true;
						}
						r++;
					}
					UpdateSummaryLevel(individualNode);
				}
			}
			modulesTree.CellValueChanged += new CellValueChangedEventHandler(ModulesTree_CellValueChanged);
			modulesTree.EndUpdate();
			// The lookup's DataSource is cleared and restored around setting isModified so the
			// list is re-read.
			if (changesDone)
			{
				object roles = roleLookUpEdit.DataSource;
				roleLookUpEdit.DataSource = null;
				role.isModified = true;
				roleLookUpEdit.DataSource = roles;
			}
		}

		/// <summary>
		/// Asks the module for its administration controls for one element and settings type pair,
		/// and wraps each in a RoleControl holding its level per role. Nothing is added when the
		/// module returns null.
		/// </summary>
		void AddRoleControls(InstalledModule module, ref List<RoleControl> roleControls, ElementType elementType, SettingsType settingsType, object commonShell, object individualShell, object shell, object moduleShell, Guid sheetId = default(Guid))
		{
			ModuleControl[] controls = module.Module.GetModuleControls(module.ShellProvider, settingsType, elementType, ModuleControlsFlags.Administration, commonShell, individualShell, shell, moduleShell);
			if (controls == null)
				return;
			object settings = null;
			SortedDictionary<SettingsSheetInfo, SecurityLevel> securityLevels = null;
			// Form settings use the common or individual form shells. For sheet types, System and
			// Common levels come from the class ModuleInfo and are shared by all its instances,
			// while User and Individual levels come from the instance.
			if (elementType == ElementType.Form)
			{
				switch (settingsType)
				{
				case SettingsType.Common:
					settings = commonShell;
					securityLevels = module.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.Individual:
					settings = individualShell;
					securityLevels = module.SecurityLevels;
					break;
				}
			}
			else if (elementType >= ElementType.Module && elementType <= ElementType.UISheet)
			{
				switch (settingsType)
				{
				case SettingsType.System:
					settings = shell;
					securityLevels = module.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.Common:
					settings = moduleShell;
					securityLevels = module.ModuleInfo.SecurityLevels;
					break;
				case SettingsType.User:
					settings = module.ShellProvider.GetShell(settingsType, elementType, sheetId, InheritType.Undefined);
					securityLevels = module.SecurityLevels;
					break;
				case SettingsType.Individual:
					settings = module.Module.GetShell(module.ShellProvider, settingsType, elementType);
					securityLevels = module.SecurityLevels;
					break;
				}
			}
			// For System and User settings a shell may be an array of settings objects, each split
			// into sections, one per control page. When a control's PageIndex rises past the last
			// seen page the section index advances, and once it reaches the current object's
			// section count the next object is used. Example: counts [2,3] and pages 0,1,2,3 give
			// objects 0,0,1,1.
			List<int> sectionCounts = new List<int>();
			if (settings is IAutoGRAPHSettings[])
				foreach (IAutoGRAPHSettings item in (IAutoGRAPHSettings[])settings)
					if (item.Sections != null)
						sectionCounts.Add(item.Sections.Length);
			int settingsIndex = 0;
			int sectionIndex = 0;
			int lastPage = 0;
			foreach (ModuleControl control in controls.Where(b => b != null))
			{
				// Control captions are translated from the module's XML child element named after
				// the control type, when the module has XML.
				if (module.ModuleInfo.xmlElement != null)
				{
					XmlElement element = module.ModuleInfo.xmlElement.SelectSingleNode(control.GetType().Name) as XmlElement;
					TranslationTable.Translate(control, element, false);
				}
				if (settingsType == SettingsType.System || settingsType == SettingsType.User)
				{
					if (lastPage < control.PageIndex)
					{
						if (++sectionIndex >= sectionCounts[settingsIndex])
						{
							settingsIndex++;
							sectionIndex = 0;
						}
						lastPage = control.PageIndex;
					}
				}
				// Settings that are not an array leave the control with a null data object.
				object controlSettings = settings is IAutoGRAPHSettings[] ? ((IAutoGRAPHSettings[])settings)[settingsIndex] : null;
				control.Initialize(module.ShellProvider, controlSettings, elementType, sheetId, null);
				control.bs.DataSource = controlSettings;
				control.Dock = DockStyle.Fill;
				string controlName = control.GetType().Name;
				// Collects this control's stored levels for every role. A control with none gets a
				// single "Default" role entry at GetDefaultLevel, so each RoleControl has at least
				// one entry and the First() calls elsewhere always find one.
				SortedDictionary<SettingsSheetInfo, SecurityLevel> levels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
				if (securityLevels != null)
					foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> pair in securityLevels.Where(b => b.Key.elementType == elementType && b.Key.settingsType == settingsType && b.Key.controlName == controlName))
						levels.Add(pair.Key, pair.Value);
				if (!levels.Any())
					levels.Add(new SettingsSheetInfo("Default", elementType, settingsType, controlName), GetDefaultLevel());
				roleControls.Add(new RoleControl(levels, control));
			}
		}

		/// <summary>
		/// Restricted mode defaults new controls to Administrator, otherwise Developer.
		/// </summary>
		static SecurityLevel GetDefaultLevel()
		{
			if (ShellApp.IsRestrictedMode())
				return SecurityLevel.Administrator;
			return SecurityLevel.Developer;
		}

		/// <summary>
		/// Custom sort for nameColumn compares nodes by their modules with ModuleComparer, keeping
		/// the order used when the tree was built.
		/// </summary>
		void ModulesTree_CompareNodeValues(object a, CompareNodeValuesEventArgs e)
		{
			InstalledModule module1 = ((Tuple<InstalledModule, List<RoleControl>>)e.Node1.Tag).Item1;
			InstalledModule module2 = ((Tuple<InstalledModule, List<RoleControl>>)e.Node2.Tag).Item1;
			e.Result = new ModuleComparer().Compare(module1, module2);
		}

		void AdministrativeForm_VisibleChanged(object sender, EventArgs e)
		{
			if (modulesTree.FocusedNode != null)
				modulesTree.GetNodeIndex(modulesTree.FocusedNode);
		}

		/// <summary>
		/// Remembers window state and normal-state size (RestoreBounds when maximized or
		/// minimized), splitter positions and the selected role. It also records the focused node:
		/// the class type name for any node, and the instance name only for child nodes. Load uses
		/// these values to reopen in the same place.
		/// </summary>
		void StoreLayout()
		{
			formStore.windowState = WindowState;
			Size size;
			if (WindowState != FormWindowState.Normal)
				size = RestoreBounds.Size;
			else
				size = Size;
			formStore.size = size;
			formStore.splitterState = LayoutUtils.StoreFromSplits(treeLayoutItem);
			formStore.scope = null;
			formStore.moduleName = null;
			((AdministrativeFormStore)formStore).roleName = role.name;
			if (modulesTree.FocusedNode != null)
			{
				InstalledModule module = ((Tuple<InstalledModule, List<RoleControl>>)modulesTree.FocusedNode.Tag).Item1;
				formStore.scope = module.ModuleInfo.TypeName;
				if (modulesTree.FocusedNode.ParentNode != null)
					formStore.moduleName = module.Name;
			}
			if (confirmed)
				ShellApp.SetOption(ShellApp.saveToWorksheetOption, saveCheckEdit.Checked);
		}

		/// <summary>
		/// Closing is cancelled while a save runs; the closing flag makes the save completion call
		/// Close again.
		/// </summary>
		void AdministrativeForm_FormClosing(object a, FormClosingEventArgs e)
		{
			closing = true;
			if (saveWorker.IsBusy)
				e.Cancel = true;
		}

		/// <summary>
		/// The timer stops first so no tick runs after the form has closed.
		/// </summary>
		void AdministrativeForm_FormClosed(object a, FormClosedEventArgs e)
		{
			StopRefreshTimer();
			StoreLayout();
		}

		/// <summary>
		/// Shared by OK and Apply. Cancel has no handler and closes through its DialogResult
		/// without applying. If OK starts a save, FormClosing holds the close back until the save
		/// completes.
		/// </summary>
		void Button_Click(object a, EventArgs e)
		{
			ApplyChanges();
			if (a == okButton)
			{
				confirmed = true;
				Close();
			}
		}

		/// <summary>
		/// Returns true only when a background save was started. While a save is running it just
		/// requests another pass and returns false.
		/// </summary>
		bool ApplyChanges()
		{
			bool result = false;
			if (saveWorker.IsBusy)
			{
				saveRequested = true;
				return (result);
			}
			// Pulls the visible role's cells into the dictionaries first so unapplied edits are
			// included.
			if (role != null)
				StoreRoleLevels(role.name);
			SortedSet<Role> roles = (SortedSet<Role>)roleLookUpEdit.DataSource;
			bool changesDone = false;
			// Merges each class node's levels into ModuleInfo.SecurityLevels, creating the
			// dictionary when it is missing; only new or changed values count as changes.
			foreach (TreeListNode node in modulesTree.Nodes)
			{
				ModuleClassInfo moduleInfo = ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item1.ModuleInfo;
				if (moduleInfo.SecurityLevels == null)
				{
					moduleInfo.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
					changesDone = true;
				}
				List<RoleControl> roleControls = ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2;
				foreach (RoleControl roleControl in roleControls)
				{
					foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> pair in roleControl.levels)
					{
						if (moduleInfo.SecurityLevels.ContainsKey(pair.Key))
						{
							if (moduleInfo.SecurityLevels[pair.Key] != pair.Value)
							{
								moduleInfo.SecurityLevels[pair.Key] = pair.Value;
								changesDone = true;
							}
						}
						else
						{
							moduleInfo.SecurityLevels.Add(pair.Key, pair.Value);
							changesDone = true;
						}
					}
				}
				// Removes stored entries whose role no longer exists but whose control belongs to
				// this node. It takes one key per lookup so the dictionary is not changed while
				// being enumerated. Entries for controls not listed on this node stay untouched.
				while (true)
				{
					SettingsSheetInfo key = moduleInfo.SecurityLevels.Keys.FirstOrDefault(b => !roles.Any(r => r.name == b.roleName) && roleControls.Any(c => c.levels.Keys.Any(k => k.controlName == b.controlName)));
					if (key == null)
						break;
					moduleInfo.SecurityLevels.Remove(key);
					changesDone = true;
				}
				// Same merge and cleanup for each instance node, into the module's own
				// SecurityLevels.
				foreach (TreeListNode individualNode in node.Nodes)
				{
					InstalledModule module = ((Tuple<InstalledModule, List<RoleControl>>)individualNode.Tag).Item1;
					if (module.SecurityLevels == null)
					{
						module.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
						changesDone = true;
					}
					List<RoleControl> individualControls = ((Tuple<InstalledModule, List<RoleControl>>)individualNode.Tag).Item2;
					foreach (RoleControl roleControl in individualControls)
					{
						foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> pair in roleControl.levels)
						{
							if (module.SecurityLevels.ContainsKey(pair.Key))
							{
								if (module.SecurityLevels[pair.Key] != pair.Value)
								{
									module.SecurityLevels[pair.Key] = pair.Value;
									changesDone = true;
								}
							}
							else
							{
								module.SecurityLevels.Add(pair.Key, pair.Value);
								changesDone = true;
							}
						}
					}
					while (true)
					{
						SettingsSheetInfo key = module.SecurityLevels.Keys.FirstOrDefault(b => !roles.Any(r => r.name == b.roleName) && individualControls.Any(c => c.levels.Keys.Any(k => k.controlName == b.controlName)));
						if (key == null)
							break;
						module.SecurityLevels.Remove(key);
						changesDone = true;
					}
				}
			}
			// Any change marks settings modified and rebuilds the scheme before a save is
			// considered.
			if (changesDone)
			{
				ShellApp.SettingsModified = true;
				ShellApp.RecreateScheme();
			}
			ShellApp.main.progressBar.Value = 0;
			ShellApp.main.progressBar.Text = ShellApp.main.texts.str_Ready;
			// Saves only when the box is ticked and the current scheme can be saved; otherwise the
			// status stays ready.
			if (saveCheckEdit.Checked)
			{
				if (ShellApp.main.currentScheme.CanSave)
				{
					ShellApp.main.progressBar.Text = ShellApp.main.texts.str_Saving;
					saveWorker.RunWorkerAsync();
					result = true;
				}
			}
			return (result);
		}

		/// <summary>
		/// Runs on the worker's thread and saves the full scheme; status and flags are updated in
		/// the completion handler.
		/// </summary>
		void SaveWorker_DoWork(object a, DoWorkEventArgs e)
		{
			ShellApp.SaveSettings(ShellApp.main, SchemeSaveMode.All);
		}

		/// <summary>
		/// On error, a pending apply and a pending close are dropped so the form stays open with
		/// the message. A pending Apply runs again, and if it starts another save this handler
		/// waits for that one. Otherwise every role's modified flag is cleared and a deferred close
		/// is carried out.
		/// </summary>
		void SaveWorker_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				saveRequested = false;
				closing = false;
				ShellApp.main.progressBar.Value = 0;
				ShellApp.main.progressBar.Text = e.Error.Message;
				XtraMessageBox.Show(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (saveRequested)
			{
				saveRequested = false;
				if (ApplyChanges())
					return;
			}
			SortedSet<Role> roles = (SortedSet<Role>)roleLookUpEdit.DataSource;
			roleLookUpEdit.DataSource = null;
			foreach (Role item in roles)
				item.isModified = false;
			roleLookUpEdit.DataSource = roles;
			ShellApp.main.progressBar.Value = 0;
			ShellApp.main.progressBar.Text = ShellApp.main.texts.str_Ready;
			if (closing)
				Close();
		}

		void ModulesTree_FocusedNodeChanged(object a, FocusedNodeChangedEventArgs e)
		{
			UpdateFocusedControl();
		}

		void ModulesTree_FocusedColumnChanged(object a, FocusedColumnChangedEventArgs e)
		{
			UpdateFocusedControl();
		}

		/// <summary>
		/// Works out which control the focused cell stands for and schedules it. The triple index
		/// is (AbsoluteIndex - 2) / 3, and integer division truncates toward zero, so the name and
		/// summary columns (0 and 1) give 0 and pick the first control. An index past the node's
		/// controls leaves pendingControl null, which shows the no-options label.
		/// </summary>
		void UpdateFocusedControl()
		{
			string caption = String.Empty;
			pendingControl = null;
			TreeListNode node = modulesTree.FocusedNode;
			if (node != null)
			{
				InstalledModule module = ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item1;
				switch (node.Level)
				{
				case 0:
					caption = String.Concat(ShellApp.main.texts.str_CommonOptions, ": ", module.ModuleInfo.ModuleName);
					break;
				case 1:
					caption = String.Concat(ShellApp.main.texts.str_IndividualOptions, ": ", module.Title);
					break;
				}
				TreeListColumn column = modulesTree.FocusedColumn;
				if (column != null)
				{
					List<RoleControl> roleControls = ((Tuple<InstalledModule, List<RoleControl>>)node.Tag).Item2;
					int i = (column.AbsoluteIndex - 2) / 3;
					if (i < roleControls.Count)
						pendingControl = roleControls[i];
				}
			}
			// Nothing is redone if that control is already shown, so moving between cells of one
			// triple does not reload it.
			if (pendingControl == shownControl)
				return;
			if (optionsGroup.Text != caption)
				optionsGroup.Text = caption;
			// Every focus change restarts the 300 ms wait, so fast navigation loads only the last
			// chosen control while the wait panel shows.
			RestartRefreshTimer();
			waitPanel.Visible = true;
		}

		/// <summary>
		/// Creates the timer on first use; later calls stop and start it, which restarts the
		/// interval count.
		/// </summary>
		void RestartRefreshTimer()
		{
			if (refreshTimer == null)
			{
				refreshTimer = new Timer();
				refreshTimer.Interval = 300;
				refreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
				refreshTimer.Start();
				return;
			}
			refreshTimer.Stop();
			refreshTimer.Start();
		}

		/// <summary>
		/// Detaches and drops the timer so the next restart builds a new one.
		/// </summary>
		void StopRefreshTimer()
		{
			if (refreshTimer == null)
				return;
			refreshTimer.Stop();
			refreshTimer.Tick -= new EventHandler(RefreshTimer_Tick);
			refreshTimer = null;
		}

		/// <summary>
		/// The timer is stopped before the control is loaded, making it one-shot; the shown control
		/// is recorded for the check in UpdateFocusedControl.
		/// </summary>
		void RefreshTimer_Tick(object a, EventArgs e)
		{
			StopRefreshTimer();
			ShowRoleControl(pendingControl);
			shownControl = pendingControl;
			waitPanel.Visible = false;
		}

		/// <summary>
		/// A control that failed once has its reference cleared and its error kept, so later
		/// selections show the stored error instead of adding it again. A null RoleControl shows
		/// the no-options label instead.
		/// </summary>
		void ShowRoleControl(RoleControl roleControl)
		{
			if (roleControl != null)
			{
				controlPanel.Controls.Clear();
				ModuleControl cntrl = roleControl.control;
				try
				{
					if (cntrl != null)
						controlPanel.Controls.Add(cntrl);
					else
						ShowException(roleControl.errorMessage, roleControl.errorDetails);
				}
				catch (Exception ex)
				{
					cntrl.Dispose();
					roleControl.control = null;
					controlPanel.Controls.Remove(cntrl);
					ShowException(ex.Message, ex.ToString());
					roleControl.errorMessage = ex.Message;
					roleControl.errorDetails = ex.ToString();
				}
				controlPanel.Visible = true;
				noOptionsLabel.Visible = false;
				return;
			}
			noOptionsLabel.Visible = true;
			controlPanel.Visible = false;
			controlPanel.Controls.Clear();
		}

		/// <summary>
		/// Fills the panel with an error view showing the message and details. Its bounds match the
		/// panel's inner area before docking.
		/// </summary>
		void ShowException(string message, string details)
		{
			ExceptionControl exceptionControl = new ExceptionControl();
			TranslationTable.Translate(exceptionControl);
			exceptionControl.messageEdit.Text = message;
			exceptionControl.detailsEdit.Text = details;
			Padding padding = controlPanel.Padding;
			exceptionControl.Bounds = new Rectangle(
				padding.Left,
				padding.Top,
				controlPanel.Width - padding.Horizontal,
				controlPanel.Height - padding.Vertical
			);
			exceptionControl.Dock = DockStyle.Fill;
			exceptionControl.Font = Font;
			controlPanel.Controls.Add(exceptionControl);
		}

		/// <summary>
		/// Frames each triple of a node in its level's colour and fills its cells with the level's
		/// back colour. The kind cell gets the left edge, the level cell the right edge, and all
		/// three get top and bottom. Example: AbsoluteIndex 7 gives triple 1 and offset 2, so the
		/// right edge is drawn and the level is read from column 2+3+2 = 7.
		/// </summary>
		void ModulesTree_CustomDrawNodeCell(object a, CustomDrawNodeCellEventArgs e)
		{
			if (e.Node == null)
				return;

			if (e.Column == nameColumn || e.Column == summaryColumn)
				return;

			Rectangle bounds = e.Bounds;
			if (bounds.IsEmpty || e.Graphics == null)
				return;

			TreeList tree = (TreeList)a;

			int roleColumnIndex = (e.Column.AbsoluteIndex - 2) / 3;
			object guessedLevel = e.Node.GetValue(tree.Columns[2 + roleColumnIndex * 3 + 2]);
			// Cells of triples the node does not use hold no level and are left plain.
			if (!(guessedLevel is SecurityLevel))
				return;

			// The solid pen is used only for the triple under the focused column on the focused
			// node.
			int focusedRoleIndex = tree.FocusedColumn != null ? (tree.FocusedColumn.AbsoluteIndex - 2) / 3 : -1;

			Pen pen = e.Node.Focused && roleColumnIndex == focusedRoleIndex ? focusedLevelPens[(int)guessedLevel] : levelPens[(int)guessedLevel];
			bounds = e.Bounds;
			int right = bounds.Right - 1;
			bounds = e.Bounds;
			int bottom = bounds.Bottom - 1;
			switch ((e.Column.AbsoluteIndex - 2) % 3)
			{
			case 0:
				bounds = e.Bounds;
				e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bottom);
				break;
			case 2:
				bounds = e.Bounds;
				e.Graphics.DrawLine(pen, right, bounds.Top, right, bottom);
				break;
			}
			bounds = e.Bounds;
			e.Graphics.DrawLine(pen, bounds.Left, bounds.Top, right, bounds.Top);
			bounds = e.Bounds;
			e.Graphics.DrawLine(pen, bounds.Left, bottom, right, bottom);
			e.Appearance.BackColor = levelBackColors[(int)guessedLevel];
		}

		/// <summary>
		/// Chooses light or dark icons from the skin's grid row colours, falling back to the common
		/// window colours when the row has no fore colour. A background with any channel below 128
		/// counts as dark and shifts each index by 2. Example: back colour (200, 200, 90) has blue
		/// below 128, so the form legend uses image 8.
		/// </summary>
		void UpdateLevelImages(UserLookAndFeel Controller)
		{
			Skin skin = GridSkins.GetSkin(Controller);
			Color color = skin[GridSkins.SkinGridRow].Color.ForeColor;
			Color color2 = skin[GridSkins.SkinGridRow].Color.BackColor;
			if (color == Color.Empty)
			{
				Skin commonSkin = CommonSkins.GetSkin(Controller);
				color = commonSkin.Colors.GetColor(CommonColors.WindowText);
				color2 = commonSkin.Colors.GetColor(CommonColors.Window);
			}
			int num;
			if (color2.R < 128 || color2.G < 128 || color2.B < 128)
				num = 2;
			else
				num = 0;
			// From index 6, icons come in groups of four per element type: two kinds for a light
			// background, then the same two for dark. Kind items use base and base + 1.
			formLegendItem.ImageOptions.ImageIndex = 6 + num;
			moduleLegendItem.ImageOptions.ImageIndex = 10 + num;
			systemLegendItem.ImageOptions.ImageIndex = 14 + num;
			fileSheetLegendItem.ImageOptions.ImageIndex = 18 + num;
			worksheetLegendItem.ImageOptions.ImageIndex = 22 + num;
			uiSheetLegendItem.ImageOptions.ImageIndex = 26 + num;
			kindEdit.Items[0].ImageIndex = 6 + num;
			kindEdit.Items[1].ImageIndex = 7 + num;
			kindEdit.Items[2].ImageIndex = 10 + num;
			kindEdit.Items[3].ImageIndex = 11 + num;
			kindEdit.Items[4].ImageIndex = 14 + num;
			kindEdit.Items[5].ImageIndex = 15 + num;
			kindEdit.Items[6].ImageIndex = 18 + num;
			kindEdit.Items[7].ImageIndex = 19 + num;
			kindEdit.Items[8].ImageIndex = 22 + num;
			kindEdit.Items[9].ImageIndex = 23 + num;
			kindEdit.Items[10].ImageIndex = 26 + num;
			kindEdit.Items[11].ImageIndex = 27 + num;
		}

		/// <summary>
		/// Blocks editing of empty cells, such as unused triples or the summary of a node without
		/// controls.
		/// </summary>
		private void ModulesTree_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (modulesTree.FocusedNode != null)
				if (modulesTree.FocusedColumn != null)
					if (modulesTree.FocusedNode.GetValue(modulesTree.FocusedColumn) != null)
						return;
			e.Cancel = true;
		}

		/// <summary>
		/// The hand cursor shows only over summary or level cells that hold a value.
		/// </summary>
		void ModulesTree_MouseMove(object a, MouseEventArgs e)
		{
			TreeListHitInfo hi = modulesTree.CalcHitInfo(e.Location);
			if (hi != null)
				if (hi.Node != null)
					if (hi.Column != null)
						if (hi.Column.ColumnEdit == summaryEdit || hi.Column.ColumnEdit == levelEdit)
							if (hi.Node.GetValue(hi.Column) != null)
							{
								modulesTree.Cursor = Cursors.Hand;
								return;
							}
			modulesTree.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Runs only for summary and level cells, and detaches itself while writing so its own
		/// SetValue calls do not recurse. A summary choice is copied to every level cell of the
		/// node, with Mixed (-1) becoming User. The node's summary is then recomputed and the
		/// current role marked modified.
		/// </summary>
		void ModulesTree_CellValueChanged(object a, CellValueChangedEventArgs e)
		{
			if (e.Column.ColumnEdit != summaryEdit)
				if (e.Column.ColumnEdit != levelEdit)
					return;
			modulesTree.BeginUpdate();
			modulesTree.CellValueChanged -= new CellValueChangedEventHandler(ModulesTree_CellValueChanged);
			if (e.Column == summaryColumn)
			{
				if (e.Value is Int32)
				{
					SecurityLevel index = (Int32)e.Value >= 0 ? (SecurityLevel)(Int32)e.Value : SecurityLevel.User;
					int k = 2;
					foreach (RoleControl it in ((Tuple<InstalledModule, List<RoleControl>>)e.Node.Tag).Item2)
					{
						k += 2;
						e.Node.SetValue(modulesTree.Columns[k++], index);
					}
				}
			}
			else
				e.Node.SetValue(e.Column, e.Value);
			UpdateSummaryLevel(e.Node);
			modulesTree.CellValueChanged += new CellValueChangedEventHandler(ModulesTree_CellValueChanged);
			modulesTree.EndUpdate();
			object roles = roleLookUpEdit.DataSource;
			roleLookUpEdit.DataSource = null;
			role.isModified = true;
			roleLookUpEdit.DataSource = roles;
		}

		/// <summary>
		/// Proposes the next free name and selects the entered role, adding it first if it is new.
		/// A new role has no entries, so its cells show zero-value levels until the next store adds
		/// them.
		/// </summary>
		private void AddRoleItem_ItemClick(object a, ItemClickEventArgs e)
		{
			SortedSet<Role> roles = (SortedSet<Role>)roleLookUpEdit.DataSource;
			AddRoleForm f = new AddRoleForm();
			TranslationTable.Translate(f);
			f.nameEdit.Text = MakeRoleName(str_Role, roles);
			if (f.ShowDialog(this) != DialogResult.OK)
				return;
			String name = f.nameEdit.Text.Trim();
			Role newRole = roles.FirstOrDefault(b => b.name == name);
			if (newRole == null)
			{
				roleLookUpEdit.DataSource = null;
				roles.Add(newRole = new Role(name));
				roleLookUpEdit.DataSource = roles;
				UpdateRoleList(roles);
			}
			roleEditItem.EditValue = newRole;
		}

		/// <summary>
		/// Removes the current role and selects the role now at its position, or the last one.
		/// Example: deleting the third of [A, B, C] clamps the index to 1 and selects B. role is
		/// set to null before the switch so the deleted role's cells are not stored back.
		/// </summary>
		private void DeleteRoleItem_ItemClick(object a, ItemClickEventArgs e)
		{
			SortedSet<Role> roles = (SortedSet<Role>)roleLookUpEdit.DataSource;
			int i = 0;
			foreach (Role j in roles)
			{
				if (j == role)
					break;
				++i;
			}
			roles.Remove(role);
			if (i >= roles.Count)
				i = roles.Count - 1;
			UpdateRoleList(roles);
			RemoveRoleLevels(role.name);
			role = null;
			roleEditItem.EditValue = roles.ElementAt(i);
		}

		/// <summary>
		/// Returns the base text first, then base+2, base+3 and so on up to 999, whichever is free;
		/// it returns null when all are taken. Example: with Role and Role2 in use it returns
		/// Role3.
		/// </summary>
		static internal String MakeRoleName(String str_Role, SortedSet<Role> roles)
		{
			for (Int32 i = 1; i < 1000; i++)
			{
				String name = str_Role;
				if (i > 1)
					name = String.Concat(name, i.ToString());
				if (!roles.Any(b => b.name == name))
					return (name);
			}
			return (null);
		}

		/// <summary>
		/// Ctrl+W closes the form; KeyPreview is on, so the form sees the key before the focused
		/// control.
		/// </summary>
		private void AdministrativeForm_KeyDown(object a, KeyEventArgs e)
		{
			Keys k = e.KeyCode;
			if (k == Keys.W)
				if (e.Control)
				{
					Close();
					e.SuppressKeyPress = true;
				}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls and wires the handlers. OK and Apply share Button_Click, and the
		/// level buttons pass their level name in Tag to SetLevelItem_ItemClick.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrativeForm));
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.applyButton = new DevExpress.XtraEditors.SimpleButton();
			this.saveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.optionsGroup = new DevExpress.XtraEditors.GroupControl();
			this.waitPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.noOptionsLabel = new DevExpress.XtraEditors.LabelControl();
			this.controlPanel = new DevExpress.XtraEditors.PanelControl();
			this.modulesTree = new DevExpress.XtraTreeList.TreeList();
			this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.summaryColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.summaryEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.images = new DevExpress.Utils.ImageCollection(this.components);
			this.notesEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.levelEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.kindEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.treePanel = new DevExpress.XtraEditors.PanelControl();
			this.barDockLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockRight = new DevExpress.XtraBars.BarDockControl();
			this.barDockBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockTop = new DevExpress.XtraBars.BarDockControl();
			this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this.optionsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
			this.saveWorker = new System.ComponentModel.BackgroundWorker();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.levelsBar = new DevExpress.XtraBars.Bar();
			this.setLevelCaptionItem = new DevExpress.XtraBars.BarStaticItem();
			this.userLevelItem = new DevExpress.XtraBars.BarButtonItem();
			this.administratorLevelItem = new DevExpress.XtraBars.BarButtonItem();
			this.developerLevelItem = new DevExpress.XtraBars.BarButtonItem();
			this.levelsTitleItem = new DevExpress.XtraBars.BarStaticItem();
			this.legendBar = new DevExpress.XtraBars.Bar();
			this.legendCaptionItem = new DevExpress.XtraBars.BarStaticItem();
			this.formLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.moduleLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.systemLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.fileSheetLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.worksheetLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.uiSheetLegendItem = new DevExpress.XtraBars.BarStaticItem();
			this.rolesBar = new DevExpress.XtraBars.Bar();
			this.rolesTitleItem = new DevExpress.XtraBars.BarStaticItem();
			this.roleEditItem = new DevExpress.XtraBars.BarEditItem();
			this.roleLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.addRoleItem = new DevExpress.XtraBars.BarButtonItem();
			this.deleteRoleItem = new DevExpress.XtraBars.BarButtonItem();
			this.spareLegendItem = new DevExpress.XtraBars.BarStaticItem();
			((System.ComponentModel.ISupportInitialize)(this.saveCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
			this.optionsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.controlPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.summaryEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.notesEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.levelEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.kindEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treePanel)).BeginInit();
			this.treePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roleLookUpEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Location = new System.Drawing.Point(913, 410);
			this.okButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.Button_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(997, 410);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(80, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// applyButton
			// 
			this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.applyButton.Location = new System.Drawing.Point(1086, 410);
			this.applyButton.Margin = new System.Windows.Forms.Padding(0);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(80, 23);
			this.applyButton.TabIndex = 4;
			this.applyButton.Text = "Apply";
			this.applyButton.Click += new System.EventHandler(this.Button_Click);
			// 
			// saveCheckEdit
			// 
			this.saveCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.saveCheckEdit.EditValue = true;
			this.saveCheckEdit.Location = new System.Drawing.Point(9, 412);
			this.saveCheckEdit.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
			this.saveCheckEdit.Name = "saveCheckEdit";
			this.saveCheckEdit.Properties.Caption = "Save settings to test worksheet after confirmation";
			this.saveCheckEdit.Size = new System.Drawing.Size(895, 19);
			this.saveCheckEdit.TabIndex = 1;
			// 
			// optionsGroup
			// 
			this.optionsGroup.Controls.Add(this.waitPanel);
			this.optionsGroup.Controls.Add(this.noOptionsLabel);
			this.optionsGroup.Controls.Add(this.controlPanel);
			this.optionsGroup.Location = new System.Drawing.Point(569, 0);
			this.optionsGroup.Name = "optionsGroup";
			this.optionsGroup.Padding = new System.Windows.Forms.Padding(8);
			this.optionsGroup.Size = new System.Drawing.Size(588, 392);
			this.optionsGroup.TabIndex = 1;
			// 
			// waitPanel
			// 
			this.waitPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.waitPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.waitPanel.Appearance.Options.UseBackColor = true;
			this.waitPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			this.waitPanel.AppearanceCaption.Options.UseFont = true;
			this.waitPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.waitPanel.AppearanceDescription.Options.UseFont = true;
			this.waitPanel.BarAnimationElementThickness = 2;
			this.waitPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.waitPanel.Caption = "Awaiting control ...";
			this.waitPanel.ImageHorzOffset = 20;
			this.waitPanel.Location = new System.Drawing.Point(214, 186);
			this.waitPanel.Name = "waitPanel";
			this.waitPanel.ShowDescription = false;
			this.waitPanel.Size = new System.Drawing.Size(160, 39);
			this.waitPanel.TabIndex = 2;
			this.waitPanel.Visible = false;
			// 
			// noOptionsLabel
			// 
			this.noOptionsLabel.Appearance.Options.UseTextOptions = true;
			this.noOptionsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.noOptionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.noOptionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.noOptionsLabel.Location = new System.Drawing.Point(10, 28);
			this.noOptionsLabel.Name = "noOptionsLabel";
			this.noOptionsLabel.Size = new System.Drawing.Size(568, 354);
			this.noOptionsLabel.TabIndex = 1;
			// 
			// controlPanel
			// 
			this.controlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlPanel.Enabled = false;
			this.controlPanel.Location = new System.Drawing.Point(10, 28);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(568, 354);
			this.controlPanel.TabIndex = 0;
			// 
			// modulesTree
			// 
			this.modulesTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
this.nameColumn,
this.summaryColumn});
			this.modulesTree.DataSource = null;
			this.modulesTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.modulesTree.Location = new System.Drawing.Point(0, 93);
			this.modulesTree.Name = "modulesTree";
			this.modulesTree.OptionsBehavior.ImmediateEditor = false;
			this.modulesTree.OptionsCustomization.AllowColumnMoving = false;
			this.modulesTree.OptionsCustomization.AllowFilter = false;
			this.modulesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.modulesTree.OptionsSelection.InvertSelection = true;
			this.modulesTree.OptionsView.AutoWidth = false;
			this.modulesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.modulesTree.OptionsView.ShowColumns = false;
			this.modulesTree.OptionsView.ShowHorzLines = false;
			this.modulesTree.OptionsView.ShowIndicator = false;
			this.modulesTree.OptionsView.ShowVertLines = false;
			this.modulesTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
this.notesEdit,
this.levelEdit,
this.kindEdit,
this.summaryEdit});
			this.modulesTree.SelectImageList = this.images;
			this.modulesTree.Size = new System.Drawing.Size(564, 299);
			this.modulesTree.TabIndex = 0;
			this.modulesTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.ModulesTree_CompareNodeValues);
			this.modulesTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ModulesTree_FocusedNodeChanged);
			this.modulesTree.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.ModulesTree_FocusedColumnChanged);
			this.modulesTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.ModulesTree_CustomDrawNodeCell);
			this.modulesTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.ModulesTree_CellValueChanged);
			this.modulesTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ModulesTree_ShowingEditor);
			this.modulesTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ModulesTree_MouseMove);
			// 
			// nameColumn
			// 
			this.nameColumn.AppearanceCell.Options.UseTextOptions = true;
			this.nameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.nameColumn.MinWidth = 200;
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.OptionsColumn.AllowEdit = false;
			this.nameColumn.OptionsColumn.AllowMove = false;
			this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.nameColumn.Visible = true;
			this.nameColumn.VisibleIndex = 0;
			this.nameColumn.Width = 218;
			// 
			// summaryColumn
			// 
			this.summaryColumn.ColumnEdit = this.summaryEdit;
			this.summaryColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.summaryColumn.Name = "summaryColumn";
			this.summaryColumn.OptionsColumn.AllowMove = false;
			this.summaryColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.summaryColumn.OptionsColumn.AllowSort = false;
			this.summaryColumn.OptionsColumn.FixedWidth = true;
			this.summaryColumn.Visible = true;
			this.summaryColumn.VisibleIndex = 1;
			this.summaryColumn.Width = 24;
			// 
			// summaryEdit
			// 
			this.summaryEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.summaryEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Mixed", -1, 2),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("User", 0, 3),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Administrator", 1, 4),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Developer", 2, 5)});
			this.summaryEdit.LargeImages = this.images;
			this.summaryEdit.Name = "summaryEdit";
			this.summaryEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.summaryEdit.SmallImages = this.images;
			// 
			// images
			// 
			this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("vei.ImageStream")));
			this.images.Images.SetKeyName(0, "mg4.ico");
			this.images.Images.SetKeyName(1, "mg4.ico");
			this.images.Images.SetKeyName(2, "rg4.ico");
			this.images.Images.SetKeyName(3, "rg4.ico");
			this.images.Images.SetKeyName(4, "yr4.ico");
			this.images.Images.SetKeyName(5, "yr4.ico");
			this.images.Images.SetKeyName(6, "rg4.ico");
			this.images.Images.SetKeyName(7, "rg4.ico");
			this.images.Images.SetKeyName(8, "yr4.ico");
			this.images.Images.SetKeyName(9, "yr4.ico");
			this.images.Images.SetKeyName(10, "rg4.ico");
			this.images.Images.SetKeyName(11, "rg4.ico");
			this.images.Images.SetKeyName(12, "yr4.ico");
			this.images.Images.SetKeyName(13, "yr4.ico");
			this.images.Images.SetKeyName(14, "yr4.ico");
			this.images.Images.SetKeyName(15, "yr4.ico");
			this.images.Images.SetKeyName(16, "@4.ico");
			this.images.Images.SetKeyName(17, "@4.ico");
			this.images.Images.SetKeyName(18, "rg4.ico");
			this.images.Images.SetKeyName(19, "rg4.ico");
			this.images.Images.SetKeyName(20, "yr4.ico");
			this.images.Images.SetKeyName(21, "yr4.ico");
			this.images.Images.SetKeyName(22, "rg4.ico");
			this.images.Images.SetKeyName(23, "rg4.ico");
			this.images.Images.SetKeyName(24, "@4.ico");
			this.images.Images.SetKeyName(25, "@4.ico");
			this.images.Images.SetKeyName(26, "yr4.ico");
			this.images.Images.SetKeyName(27, "yr4.ico");
			this.images.Images.SetKeyName(28, "@4.ico");
			this.images.Images.SetKeyName(29, "@4.ico");
			this.images.Images.SetKeyName(30, "@4.ico");
			this.images.Images.SetKeyName(31, "@4.ico");
			// 
			// notesEdit
			// 
			this.notesEdit.Name = "notesEdit";
			// 
			// levelEdit
			// 
			this.levelEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.levelEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("User", "User", 3),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Administrator", "Administrator", 4),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Developer", "Developer", 5)});
			this.levelEdit.LargeImages = this.images;
			this.levelEdit.Name = "levelEdit";
			this.levelEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.levelEdit.SmallImages = this.images;
			// 
			// kindEdit
			// 
			this.kindEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.kindEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.kindEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 10),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 11),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 14),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 15),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 18),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 19),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 22),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 23),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 26),
new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 27)});
			this.kindEdit.LargeImages = this.images;
			this.kindEdit.Name = "kindEdit";
			this.kindEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.kindEdit.SmallImages = this.images;
			this.kindEdit.ReadOnly = true;
			// 
			// layoutControl
			// 
			this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl.Controls.Add(this.treePanel);
			this.layoutControl.Controls.Add(this.optionsGroup);
			this.layoutControl.Location = new System.Drawing.Point(9, 9);
			this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 538, 770);
			this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
			this.layoutControl.Root = this.layoutRoot;
			this.layoutControl.Size = new System.Drawing.Size(1157, 392);
			this.layoutControl.TabIndex = 0;
			// 
			// treePanel
			// 
			this.treePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treePanel.Controls.Add(this.modulesTree);
			this.treePanel.Controls.Add(this.barDockLeft);
			this.treePanel.Controls.Add(this.barDockRight);
			this.treePanel.Controls.Add(this.barDockBottom);
			this.treePanel.Controls.Add(this.barDockTop);
			this.treePanel.Location = new System.Drawing.Point(0, 0);
			this.treePanel.Name = "treePanel";
			this.treePanel.Size = new System.Drawing.Size(564, 392);
			this.treePanel.TabIndex = 0;
			// 
			// barDockLeft
			// 
			this.barDockLeft.CausesValidation = false;
			this.barDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockLeft.Location = new System.Drawing.Point(0, 93);
			this.barDockLeft.Manager = this.barManager;
			this.barDockLeft.Size = new System.Drawing.Size(0, 299);
			// 
			// barDockRight
			// 
			this.barDockRight.CausesValidation = false;
			this.barDockRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockRight.Location = new System.Drawing.Point(564, 93);
			this.barDockRight.Manager = this.barManager;
			this.barDockRight.Size = new System.Drawing.Size(0, 299);
			// 
			// barDockBottom
			// 
			this.barDockBottom.CausesValidation = false;
			this.barDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockBottom.Location = new System.Drawing.Point(0, 392);
			this.barDockBottom.Manager = this.barManager;
			this.barDockBottom.Size = new System.Drawing.Size(564, 0);
			// 
			// barDockTop
			// 
			this.barDockTop.CausesValidation = false;
			this.barDockTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockTop.Location = new System.Drawing.Point(0, 0);
			this.barDockTop.Manager = this.barManager;
			this.barDockTop.Size = new System.Drawing.Size(564, 93);
			// 
			// layoutRoot
			// 
			this.layoutRoot.CustomizationFormText = "Root";
			this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutRoot.GroupBordersVisible = false;
			this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
this.optionsLayoutItem,
this.treeLayoutItem,
this.splitterItem});
			this.layoutRoot.Name = "Root";
			this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutRoot.Size = new System.Drawing.Size(1157, 392);
			this.layoutRoot.TextVisible = false;
			// 
			// optionsLayoutItem
			// 
			this.optionsLayoutItem.Control = this.optionsGroup;
			this.optionsLayoutItem.CustomizationFormText = "optionsLayoutItem";
			this.optionsLayoutItem.Location = new System.Drawing.Point(569, 0);
			this.optionsLayoutItem.MinSize = new System.Drawing.Size(450, 392);
			this.optionsLayoutItem.Name = "optionsLayoutItem";
			this.optionsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.optionsLayoutItem.Size = new System.Drawing.Size(588, 392);
			this.optionsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.optionsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.optionsLayoutItem.TextVisible = false;
			// 
			// treeLayoutItem
			// 
			this.treeLayoutItem.Control = this.treePanel;
			this.treeLayoutItem.CustomizationFormText = "treeLayoutItem";
			this.treeLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.treeLayoutItem.Name = "treeLayoutItem";
			this.treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.treeLayoutItem.Size = new System.Drawing.Size(564, 392);
			this.treeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.treeLayoutItem.TextVisible = false;
			// 
			// splitterItem
			// 
			this.splitterItem.AllowHotTrack = true;
			this.splitterItem.CustomizationFormText = "splitterItem";
			this.splitterItem.Location = new System.Drawing.Point(564, 0);
			this.splitterItem.Name = "splitterItem";
			this.splitterItem.Size = new System.Drawing.Size(5, 392);
			// 
			// saveWorker
			// 
			this.saveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SaveWorker_DoWork);
			this.saveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SaveWorker_RunWorkerCompleted);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
this.levelsBar,
this.legendBar,
this.rolesBar});
			this.barManager.DockControls.Add(this.barDockTop);
			this.barManager.DockControls.Add(this.barDockBottom);
			this.barManager.DockControls.Add(this.barDockLeft);
			this.barManager.DockControls.Add(this.barDockRight);
			this.barManager.Form = this.treePanel;
			this.barManager.Images = this.images;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
this.userLevelItem,
this.administratorLevelItem,
this.developerLevelItem,
this.formLegendItem,
this.moduleLegendItem,
this.systemLegendItem,
this.legendCaptionItem,
this.setLevelCaptionItem,
this.levelsTitleItem,
this.roleEditItem,
this.addRoleItem,
this.deleteRoleItem,
this.rolesTitleItem,
this.fileSheetLegendItem,
this.worksheetLegendItem,
this.uiSheetLegendItem});
			this.barManager.MaxItemId = 18;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
this.roleLookUpEdit});
			// 
			// levelsBar
			// 
			this.levelsBar.BarName = "Tools";
			this.levelsBar.DockCol = 0;
			this.levelsBar.DockRow = 2;
			this.levelsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.levelsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
new DevExpress.XtraBars.LinkPersistInfo(this.setLevelCaptionItem),
new DevExpress.XtraBars.LinkPersistInfo(this.userLevelItem),
new DevExpress.XtraBars.LinkPersistInfo(this.administratorLevelItem),
new DevExpress.XtraBars.LinkPersistInfo(this.developerLevelItem),
new DevExpress.XtraBars.LinkPersistInfo(this.levelsTitleItem)});
			this.levelsBar.OptionsBar.DrawDragBorder = false;
			this.levelsBar.OptionsBar.UseWholeRow = true;
			this.levelsBar.Text = "Tools";
			// 
			// setLevelCaptionItem
			// 
			this.setLevelCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.setLevelCaptionItem.Caption = "Role:";
			this.setLevelCaptionItem.Id = 9;
			this.setLevelCaptionItem.Name = "setLevelCaptionItem";
			// 
			// userLevelItem
			// 
			this.userLevelItem.Caption = "Level";
			this.userLevelItem.Id = 0;
			this.userLevelItem.ImageOptions.ImageIndex = 3;
			this.userLevelItem.Name = "userLevelItem";
			this.userLevelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.userLevelItem.Tag = "User";
			this.userLevelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetLevelItem_ItemClick);
			// 
			// administratorLevelItem
			// 
			this.administratorLevelItem.Caption = "Access";
			this.administratorLevelItem.Id = 1;
			this.administratorLevelItem.ImageOptions.ImageIndex = 4;
			this.administratorLevelItem.Name = "administratorLevelItem";
			this.administratorLevelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.administratorLevelItem.Tag = "Administrator";
			this.administratorLevelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetLevelItem_ItemClick);
			// 
			// developerLevelItem
			// 
			this.developerLevelItem.Caption = "Diagnostic";
			this.developerLevelItem.Id = 2;
			this.developerLevelItem.ImageOptions.ImageIndex = 5;
			this.developerLevelItem.Name = "developerLevelItem";
			this.developerLevelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.developerLevelItem.Tag = "Developer";
			this.developerLevelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetLevelItem_ItemClick);
			// 
			// levelsTitleItem
			// 
			this.levelsTitleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.levelsTitleItem.Caption = " -=| Appearance options |=- ";
			this.levelsTitleItem.Enabled = false;
			this.levelsTitleItem.Id = 10;
			this.levelsTitleItem.Name = "levelsTitleItem";
			// 
			// legendBar
			// 
			this.legendBar.BarName = "Status bar";
			this.legendBar.DockCol = 0;
			this.legendBar.DockRow = 1;
			this.legendBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.legendBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
new DevExpress.XtraBars.LinkPersistInfo(this.legendCaptionItem),
new DevExpress.XtraBars.LinkPersistInfo(this.formLegendItem),
new DevExpress.XtraBars.LinkPersistInfo(this.moduleLegendItem),
new DevExpress.XtraBars.LinkPersistInfo(this.systemLegendItem),
new DevExpress.XtraBars.LinkPersistInfo(this.fileSheetLegendItem),
new DevExpress.XtraBars.LinkPersistInfo(this.worksheetLegendItem),
new DevExpress.XtraBars.LinkPersistInfo(this.uiSheetLegendItem)});
			this.legendBar.OptionsBar.DrawDragBorder = false;
			this.legendBar.OptionsBar.UseWholeRow = true;
			this.legendBar.Text = "Status bar";
			// 
			// legendCaptionItem
			// 
			this.legendCaptionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.legendCaptionItem.Caption = "Critical status";
			this.legendCaptionItem.Id = 8;
			this.legendCaptionItem.Name = "legendCaptionItem";
			// 
			// formLegendItem
			// 
			this.formLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.formLegendItem.Caption = "None";
			this.formLegendItem.Id = 3;
			this.formLegendItem.ImageOptions.ImageIndex = 6;
			this.formLegendItem.Name = "formLegendItem";
			this.formLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// moduleLegendItem
			// 
			this.moduleLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.moduleLegendItem.Caption = "Common";
			this.moduleLegendItem.Id = 4;
			this.moduleLegendItem.ImageOptions.ImageIndex = 10;
			this.moduleLegendItem.Name = "moduleLegendItem";
			this.moduleLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// systemLegendItem
			// 
			this.systemLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.systemLegendItem.Caption = "Limited";
			this.systemLegendItem.Id = 5;
			this.systemLegendItem.ImageOptions.ImageIndex = 14;
			this.systemLegendItem.Name = "systemLegendItem";
			this.systemLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// fileSheetLegendItem
			// 
			this.fileSheetLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.fileSheetLegendItem.Caption = "Assisted";
			this.fileSheetLegendItem.Id = 15;
			this.fileSheetLegendItem.ImageOptions.ImageIndex = 18;
			this.fileSheetLegendItem.Name = "fileSheetLegendItem";
			this.fileSheetLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// worksheetLegendItem
			// 
			this.worksheetLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.worksheetLegendItem.Caption = "Technical";
			this.worksheetLegendItem.Id = 16;
			this.worksheetLegendItem.ImageOptions.ImageIndex = 22;
			this.worksheetLegendItem.Name = "worksheetLegendItem";
			this.worksheetLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// uiSheetLegendItem
			// 
			this.uiSheetLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.uiSheetLegendItem.Caption = "Tuning";
			this.uiSheetLegendItem.Id = 17;
			this.uiSheetLegendItem.ImageOptions.ImageIndex = 26;
			this.uiSheetLegendItem.Name = "uiSheetLegendItem";
			this.uiSheetLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// rolesBar
			// 
			this.rolesBar.BarName = "Script bar";
			this.rolesBar.DockCol = 0;
			this.rolesBar.DockRow = 0;
			this.rolesBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.rolesBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
new DevExpress.XtraBars.LinkPersistInfo(this.rolesTitleItem),
new DevExpress.XtraBars.LinkPersistInfo(this.roleEditItem),
new DevExpress.XtraBars.LinkPersistInfo(this.addRoleItem),
new DevExpress.XtraBars.LinkPersistInfo(this.deleteRoleItem)});
			this.rolesBar.OptionsBar.DrawDragBorder = false;
			this.rolesBar.OptionsBar.UseWholeRow = true;
			this.rolesBar.Text = "Script bar";
			// 
			// rolesTitleItem
			// 
			this.rolesTitleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rolesTitleItem.Caption = " -=| The editor of settings scopes For modules |=- ";
			this.rolesTitleItem.Id = 14;
			this.rolesTitleItem.Name = "rolesTitleItem";
			// 
			// roleEditItem
			// 
			this.roleEditItem.AutoFillWidth = true;
			this.roleEditItem.Edit = this.roleLookUpEdit;
			this.roleEditItem.EditWidth = 150;
			this.roleEditItem.Id = 11;
			this.roleEditItem.Name = "roleEditItem";
			this.roleEditItem.EditValueChanged += new System.EventHandler(this.RoleEdit_EditValueChanged);
			// 
			// roleLookUpEdit
			// 
			this.roleLookUpEdit.AutoHeight = false;
			this.roleLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.roleLookUpEdit.DisplayMember = "Value";
			this.roleLookUpEdit.Name = "roleLookUpEdit";
			this.roleLookUpEdit.NullText = "";
			this.roleLookUpEdit.ShowHeader = false;
			// 
			// addRoleItem
			// 
			this.addRoleItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.addRoleItem.Caption = "Add";
			this.addRoleItem.Id = 12;
			this.addRoleItem.ImageOptions.ImageIndex = 30;
			this.addRoleItem.Name = "addRoleItem";
			this.addRoleItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.addRoleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddRoleItem_ItemClick);
			// 
			// deleteRoleItem
			// 
			this.deleteRoleItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.deleteRoleItem.Caption = "Delete";
			this.deleteRoleItem.Id = 13;
			this.deleteRoleItem.ImageOptions.ImageIndex = 31;
			this.deleteRoleItem.Name = "deleteRoleItem";
			this.deleteRoleItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.deleteRoleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteRoleItem_ItemClick);
			// 
			// spareLegendItem
			// 
			this.spareLegendItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.spareLegendItem.Caption = "Limited";
			this.spareLegendItem.Id = 5;
			this.spareLegendItem.ImageOptions.ImageIndex = 14;
			this.spareLegendItem.Name = "spareLegendItem";
			this.spareLegendItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// AdministrativeForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(1175, 442);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.saveCheckEdit);
			this.Controls.Add(this.layoutControl);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 480);
			this.Name = "AdministrativeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Options";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdministrativeForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AdministrativeForm_FormClosed);
			this.Load += new System.EventHandler(this.AdministrativeForm_Load);
			this.VisibleChanged += new System.EventHandler(this.AdministrativeForm_VisibleChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AdministrativeForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.saveCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
			this.optionsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.controlPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.summaryEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.notesEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.levelEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.kindEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treePanel)).EndInit();
			this.treePanel.ResumeLayout(false);
			this.treePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionsLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roleLookUpEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Matches a role against the name saved at the last close; Load uses it to reselect that
		/// role.
		/// </summary>
		bool IsStoredRole(Role candidate)
		{
			return candidate.name == ((AdministrativeFormStore)formStore).roleName;
		}
	}
}
