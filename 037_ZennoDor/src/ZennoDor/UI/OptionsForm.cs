/*
 * Shows a settings dialog whose left tree lists the common and individual settings of installed
 * modules, and whose right side shows the setup controls for the focused tree entry as tab pages.
 * On load, the form builds a flat list of OptionsTreeViewNode records and binds it to the tree,
 * then restores the stored selection, window size and splitter width. Moving focus, collapsing,
 * searching or copying first writes the open pages back into the node's settings, and any page
 * that throws blocks the move. Apply clones the changed settings into the modules and notifies
 * them, then can save the scheme on a background worker. The form cannot close while that save
 * runs.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CommonFields = ZennoDor.Classes.GlobalSettings.CommonFields;
using ShellSettings = ZennoDor.Classes.GlobalSettings;
using UiGlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using UiInstalledModule = ZennoDor.UI.Classes.InstalledModule;

namespace ZennoDor.UI
	{
	public partial class OptionsForm : CustomSetupForm
		{
		/// <summary>
		/// Splits a settings description into its group, name and optional third part, for example
		/// "Group|Name|Extra".
		/// </summary>
		private static Char[] separators1 = new[] { '|' };
		/// <summary>
		/// Splits the search box text into words on spaces and tabs.
		/// </summary>
		private static Char[] separators2 = new[] { ' ', '\t' };

		private const String exchangeItemsFormat = "OptionsExchangeItems";
		/// <summary>
		/// _closing is set once closing starts so a finished background save can close the form;
		/// _closeRequested allows the autosave checkbox to be stored; _applyPending queues one more
		/// apply while a save is still running.
		/// </summary>
		private Boolean _closing, _closeRequested, _applyPending;
		/// <summary>
		/// Flat data source of the tree: a TreeListNode.Id is an index into this list, while each
		/// record's ID field (starting at 1) is the key looked up with FindNodeByKeyID.
		/// </summary>
		private List<OptionsTreeViewNode> _nodes = new List<OptionsTreeViewNode>();
		/// <summary>
		/// _pendingNode is the node whose pages the timer will build next; _shownNode is the node
		/// whose pages are on screen now; _saveOptions writes pages back only when the two are
		/// equal.
		/// </summary>
		private OptionsTreeViewNode _pendingNode, _shownNode;
		/// <summary>
		/// Passed to the module's GetModuleControls each time pages are rebuilt on a timer tick.
		/// </summary>
		private Object _pageParameters;
		private System.Windows.Forms.Timer _pagesTimer;
		private SortedDictionary<String, ServerSecurityInfo> _roles = new();
		/// <summary>
		/// One-shot parameters handed to a page's OnActivate when activatePage targets a page that
		/// has not been filled yet; cleared after every _showSelectedPage call.
		/// </summary>
		private Object _activateParameters;
		private IContainer components;
		private SimpleButton buttonApply;
		private SimpleButton buttonCancel;
		private SimpleButton buttonClose;
		private CheckEdit checkEditAutosave;
		private GroupControl groupControlMain;
		private LabelControl labelExplain;
		private XtraTabControl tabControl;
		private TreeList treeList;
		private TreeListColumn treeListColumnNames;
		private LayoutControl layoutControlOptions;
		private LayoutControlGroup layoutControlGroupRoot;
		private LayoutControlItem itemTreeList;
		private SplitterItem itemSplitter;
		private LayoutControlItem itemGroupControlMain;
		private DevExpress.XtraWaitForm.ProgressPanel progressPanelWaitIcon;
		private ImageCollection treeViewImages;
		private BackgroundWorkerWithToken backgroundWorker;
		private LookUpEdit comboBoxEditSettingsList;
		private LayoutControlItem itemComboBoxEditSettingsList;
		private ButtonEdit buttonEditSearch;
		private LayoutControlItem itemButtonEditSearch;
		private BarManager barManager;
		private BarDockControl barDockControlTop, barDockControlBottom, barDockControlLeft, barDockControlRight;
		private BarButtonItem barButtonItemCopy, barButtonItemPaste;
		private PopupMenu popupMenu;
		private ImageCollection imageCollection;

		/// <summary>
		/// Message shown when the clipboard holds nothing that can be pasted or pasting throws; the
		/// attribute marks it for translation.
		/// </summary>
		[Translatable]
		public String str_CantPaste = ResourceStrings.Decrypt("", 61554);

		public OptionsForm()
			{
			InitializeComponent();
			}

		/// <summary>
		/// Restores the stored window geometry first, then builds every tree node.
		/// FocusedNodeChanged is detached while binding and restoring focus, so page building
		/// happens once at the end.
		/// </summary>
		private void _formLoad(Object sender, EventArgs e)
			{
			Size formSize = OptionsStore.formSize;
			if (!formSize.IsEmpty)
				{
				// Shrinks the stored size to fit the working area of the screen that holds the
				// main window before applying it.
				DesktopStoreExtenders.trimFormSize(OptionsStore, Screen.GetWorkingArea(AppBootstrap.MainWindow));
				Size = OptionsStore.formSize;
				}
			CenterToParent();

			// Window state and splitter width are restored only when a size was stored earlier.
			formSize = OptionsStore.formSize;
			if (!formSize.IsEmpty)
				{
				WindowState = OptionsStore.formState;
				itemTreeList.Width = OptionsStore.leftLayoutWidth;
				}

			List<UiInstalledModule> moduleList = new List<UiInstalledModule>(AppBootstrap.Settings.GetModulesIncludesAutoAdded().Cast<UiInstalledModule>());
			moduleList.Sort(new InstalledModuleComparer());

			// After sorting, neighbours that share module name and caption (case-insensitive) and
			// are both top-level or both linked get flagged. For example, two top-level modules
			// both captioned "Port" are flagged, and their individual nodes later read "Port:
			// <module name>".
			Boolean[] linkedToParentFlags = new Boolean[moduleList.Count];
			for (Int32 i = 0, p = 1;
				p < moduleList.Count;
				i++, p++)
				if (0 == String.Compare(moduleList[i].ModuleInfo.ModuleName, moduleList[p].ModuleInfo.ModuleName, true))
					if (0 == String.Compare(moduleList[i].Caption, moduleList[p].Caption, true))
						if ((moduleList[i].parentModule == null) == (moduleList[p].parentModule == null))
							linkedToParentFlags[p] = linkedToParentFlags[i] = true;

			ModuleClassInfo moduleCI = null;
			OptionsTreeViewNode moduleNode = null, settingsGroup = null;
			Int32 ID = 1;

			_roles = AppBootstrap.Settings.getRoles();

			for (Int32 i = 0;
				i < moduleList.Count;
				++i)
				{
				UiInstalledModule module = moduleList[i];
				// Individual settings are shown only for modules without a parent module; linked
				// modules contribute common settings only.
				Object individualSettings = module.parentModule == null ? module.IndividualSettings : null;
				// A module is listed when it has settings of either kind and the current roles may
				// see either its common or its individual user-interface settings.
				if (module.CommonSettings != null || individualSettings != null)
					if (module.ModuleInfo.SecurityLevels.CheckVisibility(_roles.Keys, GarraTix.ElementType.UserInterface, SettingsType.Common) ||
						module.SecurityLevels.CheckVisibility(_roles.Keys, GarraTix.ElementType.UserInterface, SettingsType.Individual))
						{
						// Common nodes are created only when the class info differs from the
						// previous module's, so consecutive modules of one class get a single set
						// of common nodes.
						if (moduleCI != module.ModuleInfo)
							{
							moduleCI = module.ModuleInfo;
							String[] nodesNames = null;
							if (module.CommonSettings != null)
								{
								// Node names come from the class info first; when it gives none,
								// the Descriptions of every non-null common settings object are
								// collected.
								nodesNames = moduleCI.getSettingsDescriptions(GarraTix.ElementType.UserInterface, SettingsType.Common);
								if (nodesNames == null)
									if (module.CommonSettings != null)
										{
										List<String> nodesList = new List<String>();
										foreach (IAutoGRAPHSettings settings in module.CommonSettings)
											if (settings?.Descriptions != null)
												nodesList.AddRange(settings.Descriptions);
										if (nodesList.Any())
											nodesNames = nodesList.ToArray();
										}
									else
										nodesNames = new[] { moduleCI.ModuleName };
								}
							moduleNode = null;
							Int32 settingsGroupIndex = 0;
							// Each description yields one node. For "A|B|C", a group node "A" is
							// found or created, and then a node "B" is created under it with "C"
							// as its second argument. For plain "B", or for "|B" with an empty
							// group part, the node has no group.
							if (nodesNames != null)
								foreach (String nodeText in nodesNames)
									{
									String[] nodeTextParts = nodeText.Split(separators1);
									if (nodeTextParts.Length > 0)
										{
										OptionsTreeViewNode groupNode = null;
										String subNodeName;
										if (nodeTextParts.Length >= 2)
											{
											subNodeName = nodeTextParts[1];
											if (!String.IsNullOrWhiteSpace(nodeTextParts[0]))
												{
												groupNode = _nodes.LastOrDefault(node => node.Type == SettingsType.None && node.Text == nodeTextParts[0]);
												if (groupNode == null)
													_nodes.Add(groupNode = new OptionsTreeViewNode(nodeTextParts[0], null, 0, null, 0, ID++, module, SettingsType.None, -1, null));
												}
											}
										else
											subNodeName = nodeTextParts[0];
										_nodes.Add(moduleNode = new OptionsTreeViewNode(subNodeName, nodeTextParts.Length >= 3 ? nodeTextParts[2] : null, 1, null, groupNode != null ? groupNode.ID : 0, ID++, module, SettingsType.Common, settingsGroupIndex, moduleNode));
										// Remembers the node that matches the stored class name
										// and group index, so focus returns to where the dialog
										// was last closed.
										if (settingsGroupIndex == OptionsStore.settingsGroupIndex)
											if (moduleCI.TypeName == OptionsStore.selectedClassName)
												settingsGroup = moduleNode;
										++settingsGroupIndex;
										}
									}
							}
						// Individual nodes are built per module, using the most recent common node
						// of the module's class as their fourth constructor argument.
						if (individualSettings != null)
							if (module.SecurityLevels.CheckVisibility(_roles.Keys, GarraTix.ElementType.UserInterface, SettingsType.Individual))
								{
								String[] nodesNames = null;
								if (individualSettings != null)
									{
									nodesNames = moduleCI.getSettingsDescriptions(GarraTix.ElementType.UserInterface, SettingsType.Individual);
									// Fallbacks when the class info gives no names: a single
									// settings object's Descriptions, the combined Descriptions of
									// an array, or otherwise the module caption, suffixed with the
									// module name when the module was flagged above.
									if (nodesNames == null)
										if (individualSettings is IAutoGRAPHSettings)
											nodesNames = ((IAutoGRAPHSettings)individualSettings).Descriptions;
										else
											if (individualSettings is IAutoGRAPHSettings[])
											{
											List<String> nodesList = new List<String>();
											foreach (IAutoGRAPHSettings settings in (IAutoGRAPHSettings[])individualSettings)
												if (settings != null)
													if (settings.Descriptions != null)
														nodesList.AddRange(settings.Descriptions);
											if (nodesList.Any())
												nodesNames = nodesList.ToArray();
											}
										else
											{
											nodesNames = new[] { module.Caption };
											if (linkedToParentFlags[i])
												nodesNames[0] += ": " + module.Name;
											}
									}
								OptionsTreeViewNode subNode = null;
								Int32 settingsGroupIndex = 0;
								if (nodesNames != null)
									foreach (String nodeText in nodesNames)
										{
										String[] nodeTextParts = nodeText.Split(separators1);
										if (nodeTextParts.Length > 0)
											{
											OptionsTreeViewNode groupNode = null;
											String subNodeName;
											if (nodeTextParts.Length >= 2)
												{
												subNodeName = nodeTextParts[1];
												if (!String.IsNullOrWhiteSpace(nodeTextParts[0]))
													{
													groupNode = _nodes.LastOrDefault(node => node.Type == SettingsType.None && node.Text == nodeTextParts[0]);
													if (groupNode == null)
														_nodes.Add(groupNode = new OptionsTreeViewNode(nodeTextParts[0], null, 0, null, 0, ID++, module, SettingsType.None, -1, null));
													}
												}
											else
												subNodeName = nodeTextParts[0];
											_nodes.Add(subNode = new OptionsTreeViewNode(subNodeName, nodeTextParts.Length >= 3 ? nodeTextParts[2] : null, 1, moduleNode, groupNode != null ? groupNode.ID : 0, ID++, module, SettingsType.Individual, settingsGroupIndex, subNode));
											// For individual settings, the stored module name, not
											// the class name, picks the node to focus again.
											if (settingsGroupIndex == OptionsStore.settingsGroupIndex)
												if (module.Name == OptionsStore.selectedModuleName)
													settingsGroup = subNode;
											++settingsGroupIndex;
											}
										}
								}
						}
				}

			// Detached so that binding the data source and setting focus do not rebuild pages
			// before the list and filter box are ready.
			treeList.FocusedNodeChanged -= _treeList_FocusedNodeChanged;
			treeList.DataSource = _nodes;
			if (settingsGroup != null)
				{
				// Gives the restored node its stored tab index, so the same tab opens again.
				settingsGroup.TabIndex = OptionsStore.tabIndex;
				treeList.FocusedNode = treeList.FindNodeByKeyID(settingsGroup.ID);
				}

			// Individual nodes with equal text, compared case-insensitively after sorting, get the
			// module name appended. For example, two "Connection" nodes from modules M1 and M2
			// become "Connection: M1" and "Connection: M2".
			OptionsTreeViewNode[] itemsArray = _nodes.Where(node => node.Type == SettingsType.Individual).OrderBy(node => node.Text).ToArray();
			Boolean[] alreadyExists = new Boolean[itemsArray.Length];
			for (Int32 i = 0, p = 1; p < itemsArray.Length; i++, p++)
				if (0 == String.Compare(itemsArray[i].Text, itemsArray[p].Text, true))
					alreadyExists[i] = alreadyExists[p] = true;
			for (Int32 i = 0; i < itemsArray.Length; i++)
				if (alreadyExists[i])
					itemsArray[i].Text = itemsArray[i].Text + ": " + itemsArray[i].iModule.Name;

			// Filter list entries are the distinct modules that own at least one node, flagged
			// like above but ignoring whether a module has a parent.
			List<InstalledModule> itemsList = _nodes.Select(node => node.iModule).Where(item => item != null).Distinct().ToList();
			itemsList.Sort(new InstalledModuleComparer());

			linkedToParentFlags = new Boolean[itemsList.Count];
			for (Int32 i = 0, p = 1;
				p < itemsList.Count;
				i++, p++)
				if (0 == String.Compare(itemsList[i].ModuleInfo.ModuleName, itemsList[p].ModuleInfo.ModuleName, true))
					if (0 == String.Compare(itemsList[i].Caption, itemsList[p].Caption, true))
						linkedToParentFlags[i] = linkedToParentFlags[p] = true;

			// Entry 0 holds a null value, which means all modules; the lookup's null text shows
			// the same caption.
			LookUpEditItem[] modulesList = new LookUpEditItem[itemsList.Count + 1];
			modulesList[0] = new LookUpEditItem(null, CommonFields.str_All);
			for (Int32 i = 0, p = 1; i < itemsList.Count; ++i, ++p)
				modulesList[p] = new LookUpEditItem(itemsList[i], linkedToParentFlags[i] ? itemsList[i].Caption + ": " + itemsList[i].Name : itemsList[i].Caption);
			comboBoxEditSettingsList.Properties.DataSource = modulesList;
			comboBoxEditSettingsList.Properties.DropDownRows = modulesList.Length;
			comboBoxEditSettingsList.Properties.NullText = CommonFields.str_All;
			treeList.FocusedNodeChanged += _treeList_FocusedNodeChanged;
			_showFocusedNodePages();
			checkEditAutosave.Checked = AppBootstrap.DesktopStore.OptionsFormStore.autosaving;
			}

		/// <summary>
		/// Reapplies the search and module filter. When the search box raised the event and a match
		/// exists, focus jumps to the first match. Otherwise focus stays on the focused node if it
		/// is still visible, falls back to its parent, and then to the first node.
		/// </summary>
		private void _filterChanged(Object sender, EventArgs e)
			{
			TreeListNode foundNode = _applyFilter();
			treeList.ExpandAll();
			if (sender == buttonEditSearch)
				if (foundNode != null)
					{
					treeList.FocusedNode = foundNode;
					if (!tabControl.Visible)
						_showFocusedNodePages();
					return;
					}

			TreeListNode focusedNode = treeList.FocusedNode;
			if (focusedNode != null)
				{
				if (!focusedNode.Visible)
					focusedNode = focusedNode.ParentNode;
				if (focusedNode != null)
					if (!focusedNode.Visible)
						focusedNode = null;
				}
			if (focusedNode == null)
				treeList.MoveFirst();
			else if (treeList.FocusedNode != focusedNode)
				treeList.FocusedNode = focusedNode;
			_showFocusedNodePages();
			}

		private TreeListNode _applyFilter()
			{
			// Letters Ё/ё are folded to Е/е before splitting, so either spelling finds the same
			// entries.
			String[] searchStrings = buttonEditSearch.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(separators2, StringSplitOptions.RemoveEmptyEntries);
			UiInstalledModule module = comboBoxEditSettingsList.EditValue as UiInstalledModule;
			OptionsTreeViewNode focusedNodeData = null;

			// Walks only the top two tree levels; a group node stays visible when at least one of
			// its children passes the test.
			treeList.BeginUpdate();
			foreach (TreeListNode moduleNode in treeList.Nodes)
				{
				// Tree node Id indexes _nodes directly, which relies on the list order not
				// changing after binding.
				OptionsTreeViewNode moduleNodeData = _nodes[moduleNode.Id];
				if (moduleNodeData.Type == SettingsType.None)
					{
					Boolean visibleGroup = false;
					foreach (TreeListNode groupNode in moduleNode.Nodes)
						{
						Boolean visibleSubNode = _testNode(_nodes[groupNode.Id], module, searchStrings, ref focusedNodeData);
						if (visibleSubNode)
							visibleGroup = true;
						groupNode.Visible = visibleSubNode;
						}
					moduleNode.Visible = visibleGroup;
					}
				else
					moduleNode.Visible = _testNode(moduleNodeData, module, searchStrings, ref focusedNodeData);
				}
			treeList.EndUpdate();

			// A match is returned for focusing only when search words were typed.
			if (searchStrings.Any())
				if (focusedNodeData != null)
					return treeList.FindNodeByKeyID(focusedNodeData.ID);
			return null;
			}

		/// <summary>
		/// A node passes when its text or keywords match the words and it belongs to the filtered
		/// module: for common nodes, the same class info; for individual nodes, the same module
		/// instance. Group nodes never pass on their own. The first passing node in walk order is
		/// stored in firstMatch.
		/// </summary>
		private Boolean _testNode(OptionsTreeViewNode node, UiInstalledModule module, String[] searchStrings, ref OptionsTreeViewNode firstMatch)
			{
			Boolean nameMatches = node.Text.ComplexTextSearching(searchStrings);
			if (!nameMatches)
				if (!node.Keywords.ComplexTextSearching(searchStrings))
					return false;

			Boolean moduleMatches = false;
			if (node.Type == SettingsType.Common)
				moduleMatches = module == null || node.iModule.ModuleInfo == module.ModuleInfo;
			else if (node.Type == SettingsType.Individual)
				moduleMatches = module == null || node.iModule == module;

			if (moduleMatches)
				if (firstMatch == null)
					firstMatch = node;

			return moduleMatches;
			}

		/// <summary>
		/// Custom sort for the name column: nodes without children come before nodes with children
		/// (false sorts before true), and ties are ordered by display text.
		/// </summary>
		private void _treeList_CompareNodeValues(Object sender, CompareNodeValuesEventArgs e)
			{
			Boolean hasChildren = e.Node1.HasChildren;
			Int32 result = hasChildren.CompareTo(e.Node2.HasChildren);
			if (result == 0)
				result = String.Compare(e.Node1.GetDisplayText(treeListColumnNames), e.Node2.GetDisplayText(treeListColumnNames));
			e.Result = result;
			}

		private void _formShown(Object sender, EventArgs e)
			{
			if (treeList.FocusedNode != null)
				treeList.MakeNodeVisible(treeList.FocusedNode);
			}

		/// <summary>
		/// Stores layout and selection, stops a pending page build, then disposes every module
		/// control still hosted on a tab page.
		/// </summary>
		private void _formClosed(Object sender, FormClosedEventArgs e)
			{
			_saveFormData();
			_stopPagesTimer();

			foreach (XtraTabPage tabPage in tabControl.TabPages)
				{
				Control page = tabPage;
				ModuleControl moduleControl = ((ModuleBinding)page.Tag).Control;
				moduleControl.Dispose();
				((ModuleBinding)page.Tag).Control = null;
				page.Controls.Remove(moduleControl);
				}
			}

		private void _saveFormData()
			{
			// When maximized or minimized, the normal-state bounds are stored instead of the
			// current size.
			OptionsStore.formSize = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;
			OptionsStore.formState = WindowState;
			OptionsStore.selectedClassName = null;
			OptionsStore.selectedModuleName = null;
			OptionsStore.settingsGroupIndex = 0;
			if (treeList.FocusedNode != null)
				{
				OptionsTreeViewNode focusedNodeData = _nodes[treeList.FocusedNode.Id];
				// A focused group is stored as its first child, because a group has no module
				// settings of its own to return to.
				if (focusedNodeData.Type == SettingsType.None)
					if (treeList.FocusedNode.HasChildren)
						focusedNodeData = _nodes[treeList.FocusedNode.FirstNode.Id];
				UiInstalledModule module = (UiInstalledModule)focusedNodeData.iModule;
				OptionsStore.selectedClassName = module.ModuleInfo.TypeName;
				if (focusedNodeData.Type == SettingsType.Individual)
					OptionsStore.selectedModuleName = module.Name;
				OptionsStore.tabIndex = focusedNodeData.TabIndex;
				OptionsStore.settingsGroupIndex = focusedNodeData.SettingsGroupIndex;
				}
			OptionsStore.leftLayoutWidth = itemTreeList.Width;
			// The autosave choice is kept only when closing came through the button path that sets
			// _closeRequested.
			if (_closeRequested)
				AppBootstrap.DesktopStore.OptionsFormStore.autosaving = checkEditAutosave.Checked;
			}

		/// <summary>
		/// Focus may move only if the current pages saved without error.
		/// </summary>
		private void _treeList_BeforeFocusNode(Object sender, BeforeFocusNodeEventArgs e)
			{
			e.CanFocus = _saveOptions();
			}

		/// <summary>
		/// Pages are saved only when collapsing an ancestor of the focused node, since that
		/// collapse moves focus away.
		/// </summary>
		private void _treeList_BeforeCollapse(Object sender, BeforeCollapseEventArgs e)
			{
			if (treeList.FocusedNode.HasAsParent(e.Node))
				e.CanCollapse = _saveOptions();
			}

		/// <summary>
		/// Closing is refused while the background save runs; _closing makes RunWorkerCompleted
		/// close the form once the save ends.
		/// </summary>
		private void _formClosing(Object sender, FormClosingEventArgs e)
			{
			_closing = true;
			if (backgroundWorker.IsBusy)
				e.Cancel = true;
			}

		/// <summary>
		/// Saves the open pages and then applies them; when the sender is buttonApply, it also
		/// marks the close as requested and closes the form.
		/// </summary>
		private void _buttonClick(Object sender, EventArgs e)
			{
			if (_saveOptions())
				{
				_applyOptions();
				if (sender == buttonApply)
					{
					_closeRequested = true;
					Close();
					}
				}
			}

		/// <summary>
		/// Returns true only when it started a background save. If a save is already running, it
		/// queues itself through _applyPending and returns false.
		/// </summary>
		private Boolean _applyOptions()
			{
			Boolean backgroundSaving = false;
			if (backgroundWorker.IsBusy)
				{
				_applyPending = true;
				return backgroundSaving;
				}

			Dictionary<UiInstalledModule, String> exceptions = new Dictionary<UiInstalledModule, String>();
			AppBootstrap.Settings.progressBar.Text = CommonFields.str_ApplySettings;
			Boolean schemeChanged = false;

			// Groups non-group nodes by class info: common nodes in one list, and individual nodes
			// per module instance.
			List<OptionsModuleTree> moduleTrees = new List<OptionsModuleTree>();
			foreach (OptionsTreeViewNode node in _nodes.Where(item => item.Type != SettingsType.None))
				{
				UiInstalledModule module = (UiInstalledModule)node.iModule;
				ModuleClassInfo moduleInfo = module.ModuleInfo;
				OptionsModuleTree moduleTree = moduleTrees.LastOrDefault(tree => tree.ModuleInfo == moduleInfo);
				if (moduleTree == null)
					moduleTrees.Add(moduleTree = new OptionsModuleTree(moduleInfo));
				switch (node.Type)
					{
					case SettingsType.Common:
						moduleTree.CommonNodes.Add(node);
						break;
					case SettingsType.Individual:
						InstalledModuleNode moduleNode = moduleTree.ModuleNodes.LastOrDefault(item => item.Module == module);
						if (moduleNode == null)
							moduleTree.ModuleNodes.Add(moduleNode = new InstalledModuleNode(module));
						moduleNode.ChildNodes.Add(node);
						break;
					}
				}

			foreach (OptionsModuleTree moduleTree in moduleTrees)
				{
				List<OptionsTreeViewNode> commonNodes = moduleTree.CommonNodes;
				OptionsTreeViewNode commonNode = commonNodes.FirstOrDefault();
				IAutoGRAPHSettings[] prevCommonSettings = null;
				IAutoGRAPHSettings[] newCommonSettings = null;
				if (commonNode != null)
					{
					prevCommonSettings = commonNode.iModule.CommonSettings;
					// New common settings are cloned from the first common node's settings when
					// any common node of that class was modified, and every node's Modified flag
					// is then cleared.
					if (commonNodes.Any(item => item.Modified))
						{
						newCommonSettings = commonNode.Settings.CloneObject();
						schemeChanged = true;
						foreach (OptionsTreeViewNode modifiedNode in commonNodes)
							modifiedNode.Modified = false;
						}
					}

				if (moduleTree.ModuleNodes.Any())
					{
					foreach (InstalledModuleNode moduleNode in moduleTree.ModuleNodes)
						{
						UiInstalledModule module = moduleNode.Module;
						List<OptionsTreeViewNode> childNodes = moduleNode.ChildNodes;
						OptionsTreeViewNode firstNode = childNodes.First();
						// The previous individual settings are read before the assignment below,
						// so FireChanges can compare old with new.
						IAutoGRAPHSettings[] prevIndividualSettings = module.IndividualSettings;
						SettingsType changedSettings = SettingsType.None;
						if (newCommonSettings != null)
							{
							module.CommonSettings = newCommonSettings;
							changedSettings |= SettingsType.Common;
							}
						if (childNodes.Any(item => item.Modified))
							{
							module.IndividualSettings = firstNode.Settings.CloneObject();
							changedSettings |= SettingsType.Individual;
							schemeChanged = true;
							foreach (OptionsTreeViewNode modifiedNode in childNodes)
								modifiedNode.Modified = false;
							}
						// A module is notified only if its common or individual settings changed;
						// the flags are OR-combined, so both kinds can be reported in one call. A
						// failure is logged and collected for the summary box instead of stopping
						// the loop.
						if (changedSettings != SettingsType.None)
							{
							try
								{
								PrevSettingsDelegatesShell prevSettings = new PrevSettingsDelegatesShell(module, prevCommonSettings, prevIndividualSettings, AppBootstrap.Settings);
								module.Module.FireChanges(module.ShellProvider, changedSettings, ElementType, prevSettings, Guid.Empty);
								}
							catch (Exception ex)
								{
								ShellSettings.LogFatal(ResourceStrings.Decrypt("", 60462), ex, module);
								exceptions.Add(module, ex.getExMessage());
								}
							prevCommonSettings = newCommonSettings;
							}
						}

					// Linked child modules of the same class, found through the installed modules'
					// LinkedModules, receive the new common settings and a common-change
					// notification too.
					if (newCommonSettings != null)
						foreach (InstalledModule linkedModule in AppBootstrap.Settings.installedModules.Where(item => item.LinkedModules != null).SelectMany(item => item.LinkedModules).Where(item => item != null && item.parentModule != null && item.ModuleInfo == commonNode.iModule.ModuleInfo))
							{
							UiInstalledModule module = (UiInstalledModule)linkedModule;
							module.CommonSettings = newCommonSettings;
							try
								{
								PrevSettingsDelegatesShell prevSettings = new PrevSettingsDelegatesShell(module, prevCommonSettings, module.IndividualSettings, AppBootstrap.Settings);
								module.Module.FireChanges(module.ShellProvider, SettingsType.Common, ElementType, prevSettings, Guid.Empty);
								}
							catch (Exception ex)
								{
								ShellSettings.LogFatal(ResourceStrings.Decrypt("", 60462), ex, module);
								exceptions.Add(module, ex.getExMessage());
								}
							prevCommonSettings = newCommonSettings;
							}
					}
				else
					if (newCommonSettings != null)
						{
						// Without individual nodes, every module of that class, including
						// auto-added ones, gets the new common settings.
						IEnumerable<UiInstalledModule> allModules = AppBootstrap.Settings.GetModulesIncludesAutoAdded().Cast<UiInstalledModule>();
						foreach (UiInstalledModule module in allModules.Where(item => item.ModuleInfo == commonNode.iModule.ModuleInfo))
							{
							module.CommonSettings = newCommonSettings;
							try
								{
								PrevSettingsDelegatesShell prevSettings = new PrevSettingsDelegatesShell(module, prevCommonSettings, module.IndividualSettings, AppBootstrap.Settings);
								module.Module.FireChanges(module.ShellProvider, SettingsType.Common, ElementType, prevSettings, Guid.Empty);
								}
							catch (Exception ex)
								{
								ShellSettings.LogFatal(ResourceStrings.Decrypt("", 60462), ex, module);
								exceptions.Add(module, ex.getExMessage());
								}
							prevCommonSettings = newCommonSettings;
							}

						// When the changed class is the main image selector or the properties
						// registry module, every module is also notified with that special
						// settings type.
						if (commonNode.iModule == AppBootstrap.Settings.mainImageSelectorModule || commonNode.iModule == AppBootstrap.Settings.propertiesRegistryModule)
							foreach (UiInstalledModule module in allModules)
								try
									{
									SettingsType settingsType = commonNode.iModule == AppBootstrap.Settings.mainImageSelectorModule ? SettingsType.MainImage : SettingsType.PropertiesRegistry;
									PrevSettingsDelegatesShell prevSettings = new PrevSettingsDelegatesShell(module, module.CommonSettings, module.IndividualSettings, AppBootstrap.Settings);
									module.Module.FireChanges(module.ShellProvider, settingsType, ElementType, prevSettings, Guid.Empty);
									}
								catch (Exception ex)
									{
									ShellSettings.LogFatal(ResourceStrings.Decrypt("", 60462), ex, module);
									exceptions.Add(module, ex.getExMessage());
									}
						}
				}

			// Each event raiser is told that settings were applied, then the scheme is rebuilt if
			// anything changed.
			foreach (ISettingsEventRaiser raiser in AppBootstrap.GetSettingsEventRaisers())
				raiser.RaiseSettingsApplied();

			if (schemeChanged)
				{
				ShellSettings.LogInfo(ResourceStrings.Decrypt("", 63736));
				AppBootstrap.ApplySchemeChanges();
				}

			AppBootstrap.Settings.progressBar.Max = 0;
			AppBootstrap.Settings.progressBar.Text = CommonFields.str_Ready;
			// Autosave runs only when the checkbox is on and the current scheme reports a
			// modification; the progress text stays "saving" until the worker completes.
			if (checkEditAutosave.Checked)
				if (AppBootstrap.Settings.CurrentScheme.WasModified)
					{
					AppBootstrap.Settings.progressBar.Text = CommonFields.str_Saving;
					backgroundWorker.RunWorkerAsync();
					backgroundSaving = true;
					}

			// Lists one line per failed module, its caption followed by the exception message, in
			// a single box.
			if (exceptions.Count > 0)
				{
				String message = CommonFields.str_ThereAreExceptions;
				foreach (KeyValuePair<UiInstalledModule, String> exception in exceptions)
					message = message + Environment.NewLine + exception.Key.Caption + ResourceStrings.Decrypt("", 60416) + exception.Value;
				XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			return backgroundSaving;
			}

		private void _backgroundWorker_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
			{
			// Runs on the worker thread and saves the scheme in the mode that writes only the
			// temporary copy.
			AppBootstrap.SaveScheme(AppBootstrap.Settings, SchemeSaveMode.OnlyTmp);
			}

		private void _backgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
			{
			// A queued apply runs now; if it started another save, reset and close wait for that
			// save to complete.
			if (_applyPending)
				{
				_applyPending = false;
				if (_applyOptions())
					return;
				}
			AppBootstrap.Settings.progressBar.Max = 0;
			AppBootstrap.Settings.progressBar.Text = CommonFields.str_Ready;
			if (_closing)
				Close();
			}

		private void _treeList_FocusedNodeChanged(Object sender, FocusedNodeChangedEventArgs e)
			{
			_showFocusedNodePages();
			}

		/// <summary>
		/// Restarts a 300 ms one-shot delay, so fast focus changes build pages only once, for the
		/// last node.
		/// </summary>
		private void _startPagesTimer()
			{
			if (_pagesTimer != null)
				_pagesTimer.Stop();
			else
				{
				_pagesTimer = new();
				_pagesTimer.Tick += _pagesTimer_Tick;
				_pagesTimer.Interval = 300;
				}
			_pagesTimer.Start();
			}

		private void _stopPagesTimer()
			{
			if (_pagesTimer == null)
				return;
			_pagesTimer.Stop();
			_pagesTimer.Tick -= _pagesTimer_Tick;
			_pagesTimer = null;
			}

		/// <summary>
		/// The timer is removed before pages are built, so each start yields one build.
		/// </summary>
		private void _pagesTimer_Tick(Object sender, EventArgs e)
			{
			_stopPagesTimer();
			_setSettingsPages(_pendingNode, _pageParameters, _roles);
			_shownNode = _pendingNode;
			progressPanelWaitIcon.Visible = false;
			}

		/// <summary>
		/// Asks the module for its setup controls and keeps those the given roles may see. Controls
		/// with a level of zero or less are dropped, and controls below Administrator are shown
		/// disabled. The old tab pages and their controls are disposed first.
		/// </summary>
		private void _setSettingsPages(OptionsTreeViewNode node, Object parameters, SortedDictionary<String, ServerSecurityInfo> roles)
			{
			UiInstalledModule module = node?.iModule as UiInstalledModule;
			ModuleControl[] moduleControls = module?.Module is IAutoGRAPHModule autoGRAPHModule ? autoGRAPHModule.GetModuleControls(module.OptionsSetupTimeProvider, node.Type, ElementType, UiGlobalSettings.moduleControlsFlags, parameters, null, null, null) : null;
			List<ModuleControl> allowedControls = new List<ModuleControl>();
			if (moduleControls != null)
				{
				String[] roleNames = roles.Keys.ToArray();
				foreach (ModuleControl element in moduleControls.Where(control => control != null))
					{
					SecurityLevel securityLevel = module.GetMinimumSecurityLevel(roleNames, ElementType, node.Type, element.GetType());
					if (securityLevel <= 0)
						continue;
					((Control)element).Enabled = securityLevel == SecurityLevel.Administrator;
					allowedControls.Add(element);
					}
				}
			tabControl.BeginUpdate();
			// Detached during the rebuild so that clearing and adding pages does not save tab
			// indexes or activate pages midway.
			tabControl.SelectedPageChanged -= _tabControl_SelectedPageChanged;
			foreach (Control page in tabControl.TabPages)
				{
				ModuleControl moduleControl = ((ModuleBinding)page.Tag).Control;
				moduleControl.Dispose();
				((ModuleBinding)page.Tag).Control = null;
				page.Controls.Remove(moduleControl);
				}
			tabControl.TabPages.Clear();
			if (allowedControls.Any())
				{
				List<XtraTabPage> pages = new(allowedControls.Count);
				_addSettingsControls(allowedControls, module.ModuleInfo.xmlElement, ref pages, node.Type, node.SettingsGroupIndex);
				tabControl.TabPages.AddRange(pages.ToArray());

				// Clamps the remembered tab index to the new page count; for example, index 5 with
				// 3 pages selects index 2.
				Int32 selectIndex = node.TabIndex;
				if (selectIndex < 0)
					selectIndex = 0;
				else if (selectIndex >= tabControl.TabPages.Count)
					selectIndex = tabControl.TabPages.Count - 1;

				tabControl.SelectedTabPageIndex = selectIndex;
				tabControl.Visible = true;
				_showSelectedPage();
				labelExplain.Visible = false;
				}
			else
				{
				// "Not allowed" is shown when the module offered controls but the roles hid all of
				// them; "no options" is shown when it offered none.
				Int32 notAllowedCount = moduleControls?.Count(control => control != null) ?? 0;
				labelExplain.Text = notAllowedCount > 0
					? CommonFields.str_NotAllowed
					: CommonFields.str_NoOptions;
				labelExplain.Visible = true;
				tabControl.Visible = false;
				}
			tabControl.SelectedPageChanged += _tabControl_SelectedPageChanged;
			tabControl.EndUpdate();
			// Changes the height by one and back, which makes the tab control run a resize pass
			// after the rebuild.
			tabControl.Height++;
			tabControl.Height--;
			}

		/// <summary>
		/// Creates one tab page per control with its translation applied. A page is visible only
		/// when the control's settings group index equals the node's. Controls are not placed on
		/// pages here; _showSelectedPage adds each one when its page is first selected.
		/// </summary>
		private void _addSettingsControls(IEnumerable<ModuleControl> moduleControls, XmlElement xmlElement, ref List<XtraTabPage> pages, SettingsType settingsType, Int32 settingsGroupIndex)
			{
			if (moduleControls == null)
				return;

			foreach (ModuleControl moduleControl in moduleControls)
				{
				if (xmlElement != null)
					{
					XmlElement xmlDesc = xmlElement.SelectSingleNode(moduleControl.GetType().Name) as XmlElement;
					TranslateExtendersUi.ApplyFormXml(moduleControl, xmlDesc, true);
					}
				XtraTabPage xtraTabPage = new XtraTabPage();
				xtraTabPage.Text = moduleControl.Text;
				xtraTabPage.Tag = new ModuleBinding(moduleControl, settingsType);
				xtraTabPage.Padding = new Padding(8);
				xtraTabPage.PageVisible = moduleControl.SettingsGroupIndex == settingsGroupIndex;
				pages.Add(xtraTabPage);
				}
			}

		/// <summary>
		/// Stores the new tab index on the focused node, so returning to that node reopens the same
		/// tab, and deactivates the control of the previous page.
		/// </summary>
		private void _tabControl_SelectedPageChanged(Object sender, TabPageChangedEventArgs e)
			{
			TreeListNode focusedTreeNode = treeList.FocusedNode;
			if (focusedTreeNode != null)
				{
				OptionsTreeViewNode focusedModule = _nodes[treeList.FocusedNode.Id];
				Int32 selectedTabPageIndex = tabControl.SelectedTabPageIndex;
				focusedModule.TabIndex = selectedTabPageIndex;
				}
			XtraTabPage prevPage = e.PrevPage;
			if (prevPage != null)
				if (prevPage.Tag != null)
					{
					ModuleControl moduleControl = ((ModuleBinding)prevPage.Tag).Control;
					if (moduleControl != null)
						moduleControl.OnDeactivate();
					}
			_showSelectedPage();
			}

		/// <summary>
		/// Fills the selected page the first time it is shown: it binds the control to the focused
		/// node's first settings object and activates it with any stashed parameters. If loading
		/// throws, the control is disposed and replaced by an exception view showing the message
		/// and stack trace.
		/// </summary>
		private void _showSelectedPage()
			{
			XtraTabPage page = tabControl.SelectedTabPage;
			if (page != null)
				if (page.Controls.Count == 0)
					{
					OptionsTreeViewNode focusedModule = _nodes[treeList.FocusedNode.Id];
					ModuleControl moduleControl = ((ModuleBinding)page.Tag).Control;
					XmlElement xmlDesc = focusedModule.iModule.ModuleInfo.xmlElement;
					if (xmlDesc != null)
						{
						XmlElement xmlMCElement = xmlDesc.SelectSingleNode(moduleControl.GetType().Name) as XmlElement;
						TranslateExtendersUi.ApplyFormXml(moduleControl, xmlMCElement, false);
						}

					try
						{
						Object settings = focusedModule.Settings[0];
						moduleControl.GetSettings(focusedModule.iModule.OptionsSetupTimeProvider, settings, ElementType, Guid.Empty, null);
						moduleControl.bs.DataSource = settings;
						moduleControl.Dock = DockStyle.Fill;
						moduleControl.RightToLeft = RightToLeft;
						if (_activateParameters != null)
							moduleControl.OnActivate(_activateParameters);
						page.Controls.Add(moduleControl);
						}
					catch (Exception ex)
						{
						moduleControl.Dispose();
						((ModuleBinding)page.Tag).Control = null;
						page.Controls.Remove(moduleControl);
						ExceptionControl exceptionControl = new ExceptionControl();
						TranslateExtendersUi.TranslateForm(exceptionControl);
						exceptionControl.MessageMemo.Text = ex.Message;
						exceptionControl.DetailsMemo.Text = ex.StackTrace;
						Padding padding = page.Padding;
						// Bounds are set inside the page padding before docking; Dock then fills
						// the page.
						exceptionControl.Bounds = new Rectangle(padding.Left, padding.Top, page.Width - padding.Horizontal, page.Height - padding.Vertical);
						exceptionControl.Dock = DockStyle.Fill;
						exceptionControl.RightToLeft = RightToLeft;
						page.Controls.Add(exceptionControl);
						}
					}
			_activateParameters = null;
			}

		/// <summary>
		/// Out-of-range indexes are ignored. A page that is already filled is activated at once; an
		/// empty page gets its parameters stashed, so _showSelectedPage passes them when it fills
		/// the page after selection.
		/// </summary>
		public override void activatePage(Int32 index, Object parameters)
			{
			if (index < 0 || index >= tabControl.TabPages.Count)
				return;

			XtraTabPage page = tabControl.TabPages[index];
			ModuleControl moduleControl = ((ModuleBinding)page.Tag).Control;
			if (page.Controls.Count > 0)
				moduleControl.OnActivate(parameters);
			if (tabControl.SelectedTabPage != page)
				{
				if (page.Controls.Count == 0)
					_activateParameters = parameters;
				tabControl.SelectedTabPage = page;
				}
			}

		/// <summary>
		/// Writes every filled page back into the shown node's first settings object. Returns
		/// false, after showing a non-blank message, when a page throws, so the caller can cancel
		/// navigation. Otherwise it marks the node modified when its settings differ from the
		/// module's current ones. Returns true when nothing is focused, no pages exist, or a page
		/// build is still pending.
		/// </summary>
		private Boolean _saveOptions()
			{
			TreeListNode focusedModuleNode = treeList.FocusedNode;
			if (focusedModuleNode != null)
				{
				Int32 pagesCount = tabControl.TabPages.Count;
				if (pagesCount > 0)
					if (_shownNode == _pendingNode)
						{
						for (Int32 i = 0; i < pagesCount; ++i)
							{
							XtraTabPage page = tabControl.TabPages[i];
							if (page.Controls.Count <= 0)
								continue;
							ModuleControl moduleControl = ((ModuleBinding)page.Tag).Control;
							if (moduleControl != null)
								try
									{
									moduleControl.bs.EndEdit();
									moduleControl.SetSettings(_shownNode.iModule.OptionsSetupTimeProvider, _shownNode.Settings[0], ElementType, Guid.Empty);
									}
								catch (Exception ex)
									{
									String message = ex.getExMessage();
									if (false == String.IsNullOrWhiteSpace(message))
										XtraMessageBox.Show(message);
									return false;
									}
							}

						// Picks the module's current settings of the node's kind for comparison;
						// group nodes compare against null.
						object settings = _shownNode.Type switch
							{
							SettingsType.Common => _shownNode.iModule.CommonSettings,
							SettingsType.Individual => _shownNode.iModule.IndividualSettings,
							_ => null,
							};

						if (false == _shownNode.Settings.settingsEquals(settings))
							_shownNode.Modified = true;
						}
				}
			return true;
			}

		/// <summary>
		/// Right-clicking a cell, an image or an empty area in the normal tree state focuses the
		/// node under the cursor (which also saves pages first) and opens the copy/paste menu.
		/// </summary>
		private void _treeList_MouseUp(Object sender, MouseEventArgs e)
			{
			TreeList treeList = (TreeList)sender;
			TreeListState state = treeList.State;
			if (state == TreeListState.Regular)
				{
				if (e.Button == MouseButtons.Right)
					{
					TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
					if (hitInfo.HitInfoType == HitInfoType.Cell ||
						hitInfo.HitInfoType == HitInfoType.SelectImage ||
						hitInfo.HitInfoType == HitInfoType.StateImage ||
						hitInfo.HitInfoType == HitInfoType.Empty)
						{
						treeList.FocusedNode = hitInfo.Node;
						popupMenu.ShowPopup(treeList.PointToScreen(e.Location));
						}
					}
				}
			}

		/// <summary>
		/// Copy is enabled only for a visible node that is not a group; paste is enabled whenever
		/// the clipboard holds data in the exchange format.
		/// </summary>
		private void _popupMenu_BeforePopup(Object sender, CancelEventArgs e)
			{
			OptionsTreeViewNode focusedModule = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
			TreeListNode focusedModuleNode = treeList.FocusedNode;
			Boolean visible;
			if (focusedModuleNode != null)
				visible = focusedModuleNode.Visible;
			else
				visible = false;

			Boolean flag2;
			if (visible)
				flag2 = focusedModule.Type != SettingsType.None;
			else
				flag2 = false;

			barButtonItemCopy.Enabled = flag2;
			barButtonItemPaste.Enabled = Clipboard.ContainsData("OptionsExchangeItems");
			}

		private void _barButtonItemCopy_ItemClick(Object sender, ItemClickEventArgs e)
			{
			// Saves open pages first so the copied node carries the latest edits.
			_saveOptions();
			CopyPaste<OptionsExchangeItem>.Copy(new OptionsExchangeItem((OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode)), "OptionsExchangeItems");
			}

		/// <summary>
		/// Pastes common settings into the first common node of the same full class name, whatever
		/// node is focused. Individual settings are pasted into the focused node, element by
		/// element, only where the runtime types match. Pages are rebuilt only when the focused
		/// node's data changed. A null paste result means the clipboard held nothing usable.
		/// </summary>
		private void _barButtonItemPaste_ItemClick(Object sender, ItemClickEventArgs e)
			{
			var item = new
				{
				OpElem = CopyPaste<OptionsExchangeItem>.Paste("OptionsExchangeItems"),
				};

			if (item.OpElem is null)
				{
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
				}

			try
				{
				Boolean optionsFlag = false;
				if (item.OpElem.Type == SettingsType.Common)
					{
					OptionsTreeViewNode commonSettingItem = _nodes.FirstOrDefault(node => node.iModule.ModuleInfo.TypeFullName == item.OpElem.FullName && node.Type == item.OpElem.Type);
					if (commonSettingItem != null)
						{
						if (commonSettingItem.Settings != null)
							{
							IAutoGRAPHSettings[] settings = item.OpElem.Settings.CloneObject();
							// Copies up to the shorter length; for example, 3 pasted objects into
							// a node with 2 replace only the first 2.
							for (Int32 i = 0; i < settings.Length && i < commonSettingItem.Settings.Length; i++)
								commonSettingItem.Settings[i] = settings[i];
							commonSettingItem.Modified = true;
							OptionsTreeViewNode focusedModule = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
							if (focusedModule != null)
								if (focusedModule.iModule.ModuleInfo.TypeFullName == item.OpElem.FullName)
									if (focusedModule.Type == SettingsType.Common)
										optionsFlag = true;
							}
						}
					}
				else if (item.OpElem.Type == SettingsType.Individual)
					{
					OptionsTreeViewNode focusedModule = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
					if (focusedModule != null)
						if (focusedModule.Settings != null)
							{
							IAutoGRAPHSettings[] settings = item.OpElem.Settings.CloneObject();
							for (Int32 i = 0; i < focusedModule.Settings.Length && i < settings.Length; i++)
								if (focusedModule.Settings[i].GetType() == settings[i].GetType())
									{
									focusedModule.Settings[i] = settings[i];
									optionsFlag = true;
									}
							}
					}
				if (optionsFlag)
					_showFocusedNodePages();
				}
			catch (Exception ex)
				{
				ShellSettings.LogError(str_CantPaste, ex, null);
				XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

		/// <summary>
		/// Ctrl+W closes the form; KeyPreview lets the form see the key before the focused control.
		/// </summary>
		private void _formKeyDown(Object sender, KeyEventArgs e)
			{
			Keys keyCode = e.KeyCode;
			const Keys k0 = Keys.W;
			if (keyCode == k0 & e.Control == true)
				{
				Close();
				e.Handled = true;
				}
			}

		/// <summary>
		/// Cancels the change of search text when the open pages fail to save, so the filter never
		/// hides a page with unsaved errors.
		/// </summary>
		private void _buttonEditSearch_EditValueChanging(Object sender, ChangingEventArgs e)
			{
			e.Cancel = !_saveOptions();
			}

		/// <summary>
		/// Ctrl+C and Ctrl+V in the tree run the same handlers as the copy and paste menu items.
		/// </summary>
		private void _treeList_KeyDown(Object sender, KeyEventArgs e)
			{
			Keys keyCode = e.KeyCode;
			Keys k0 = Keys.C;
			if (keyCode == k0 && e.Control == true)
				{
				barButtonItemCopy.PerformClick();
				e.Handled = true;
				}
			else
				{
				k0 = Keys.V;
				if (keyCode == k0 && e.Control == true)
					{
					barButtonItemPaste.PerformClick();
					e.Handled = true;
					}
				}
			}

		protected override void Dispose(Boolean disposing)
			{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
			}

		/// <summary>
		/// Sets up the controls. The search box raises EditValueChanged buffered, 500 ms after
		/// typing stops. Both the Apply and Close buttons use _buttonClick, while Cancel only sets
		/// DialogResult.Cancel. The name column uses custom ascending sorting, which routes
		/// comparisons to _treeList_CompareNodeValues.
		/// </summary>
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new(typeof(OptionsForm));
			components = new Container();
			buttonApply = new SimpleButton();
			buttonCancel = new SimpleButton();
			buttonClose = new SimpleButton();
			checkEditAutosave = new CheckEdit();
			groupControlMain = new GroupControl();
			progressPanelWaitIcon = new DevExpress.XtraWaitForm.ProgressPanel();
			labelExplain = new LabelControl();
			tabControl = new XtraTabControl();
			treeList = new TreeList();
			treeListColumnNames = new TreeListColumn();
			treeViewImages = new ImageCollection(components);
			layoutControlOptions = new LayoutControl();
			comboBoxEditSettingsList = new LookUpEdit();
			layoutControlGroupRoot = new LayoutControlGroup();
			itemTreeList = new LayoutControlItem();
			itemSplitter = new SplitterItem();
			itemGroupControlMain = new LayoutControlItem();
			itemComboBoxEditSettingsList = new LayoutControlItem();
			buttonEditSearch = new ButtonEdit();
			itemButtonEditSearch = new LayoutControlItem();
			backgroundWorker = new BackgroundWorkerWithToken();
			barManager = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			barButtonItemCopy = new BarButtonItem();
			barButtonItemPaste = new BarButtonItem();
			popupMenu = new PopupMenu(components);
			imageCollection = new ImageCollection(components);
			((System.ComponentModel.ISupportInitialize)checkEditAutosave.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControlMain).BeginInit();
			groupControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)treeList).BeginInit();
			((System.ComponentModel.ISupportInitialize)treeViewImages).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlOptions).BeginInit();
			layoutControlOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)buttonEditSearch.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)comboBoxEditSettingsList.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemTreeList).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemSplitter).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemGroupControlMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemComboBoxEditSettingsList).BeginInit();
			((System.ComponentModel.ISupportInitialize)itemButtonEditSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
			((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
			SuspendLayout();
			// 
			// buttonApply
			// 
			buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			buttonApply.Location = new System.Drawing.Point(522, 410);
			buttonApply.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			buttonApply.Name = "buttonApply";
			buttonApply.Size = new System.Drawing.Size(80, 23);
			buttonApply.TabIndex = 2;
			buttonApply.Text = "&Применить";
			buttonApply.Click += new System.EventHandler(_buttonClick);
			// 
			// buttonCancel
			// 
			buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonCancel.Location = new System.Drawing.Point(606, 410);
			buttonCancel.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(80, 23);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "Отмена";
			// 
			// buttonClose
			// 
			buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			buttonClose.Location = new System.Drawing.Point(695, 410);
			buttonClose.Margin = new System.Windows.Forms.Padding(0);
			buttonClose.Name = "buttonClose";
			buttonClose.Size = new System.Drawing.Size(80, 23);
			buttonClose.TabIndex = 4;
			buttonClose.Text = "&Закрыть";
			buttonClose.Click += new System.EventHandler(_buttonClick);
			// 
			// checkEdit
			// 
			checkEditAutosave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			checkEditAutosave.EditValue = true;
			checkEditAutosave.Location = new System.Drawing.Point(9, 412);
			checkEditAutosave.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
			checkEditAutosave.Name = "checkEdit";
			checkEditAutosave.Properties.Caption = "Активировать автосохранение";
			checkEditAutosave.Size = new System.Drawing.Size(504, 20);
			checkEditAutosave.TabIndex = 1;
			// 
			// groupControlMain
			// 
			groupControlMain.Controls.Add(progressPanelWaitIcon);
			groupControlMain.Controls.Add(labelExplain);
			groupControlMain.Controls.Add(tabControl);
			groupControlMain.Location = new System.Drawing.Point(316, 0);
			groupControlMain.Name = "groupControlMain";
			groupControlMain.Padding = new System.Windows.Forms.Padding(8);
			groupControlMain.Size = new System.Drawing.Size(450, 392);
			groupControlMain.TabIndex = 1;
			// 
			// progressPanelWaitIcon
			// 
			progressPanelWaitIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
			progressPanelWaitIcon.Appearance.BackColor = System.Drawing.Color.Transparent;
			progressPanelWaitIcon.Appearance.Options.UseBackColor = true;
			progressPanelWaitIcon.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
			progressPanelWaitIcon.AppearanceCaption.Options.UseFont = true;
			progressPanelWaitIcon.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
			progressPanelWaitIcon.AppearanceDescription.Options.UseFont = true;
			progressPanelWaitIcon.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			progressPanelWaitIcon.Description = "Идет формирование страниц";
			progressPanelWaitIcon.ImageHorzOffset = 20;
			progressPanelWaitIcon.Location = new System.Drawing.Point(145, 186);
			progressPanelWaitIcon.Name = "progressPanelWaitIcon";
			progressPanelWaitIcon.ShowCaption = false;
			progressPanelWaitIcon.Size = new System.Drawing.Size(160, 39);
			progressPanelWaitIcon.TabIndex = 2;
			progressPanelWaitIcon.Visible = false;
			// 
			// labelExplain
			// 
			labelExplain.Appearance.Options.UseTextOptions = true;
			labelExplain.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			labelExplain.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelExplain.Dock = System.Windows.Forms.DockStyle.Fill;
			labelExplain.Location = new System.Drawing.Point(10, 31);
			labelExplain.Name = "labelExplain";
			labelExplain.Size = new System.Drawing.Size(430, 351);
			labelExplain.TabIndex = 1;
			// 
			// tabControl
			// 
			tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			tabControl.Location = new System.Drawing.Point(10, 31);
			tabControl.Name = "tabControl";
			tabControl.Padding = new System.Windows.Forms.Padding(8);
			tabControl.Size = new System.Drawing.Size(430, 351);
			tabControl.TabIndex = 0;
			tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(_tabControl_SelectedPageChanged);
			// 
			// _treeList
			// 
			treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            treeListColumnNames});
			treeList.Location = new System.Drawing.Point(0, 48);
			treeList.Name = "_treeList";
			treeList.OptionsBehavior.Editable = false;
			treeList.OptionsMenu.EnableColumnMenu = false;
			treeList.OptionsMenu.EnableFooterMenu = false;
			treeList.OptionsMenu.ShowExpandCollapseItems = false;
			treeList.OptionsSelection.InvertSelection = true;
			treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			treeList.OptionsView.ShowColumns = false;
			treeList.OptionsView.ShowHorzLines = false;
			treeList.OptionsView.ShowIndicator = false;
			treeList.OptionsView.ShowVertLines = false;
			treeList.SelectImageList = treeViewImages;
			treeList.Size = new System.Drawing.Size(306, 344);
			treeList.TabIndex = 0;
			treeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(_treeList_CompareNodeValues);
			treeList.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(_treeList_BeforeCollapse);
			treeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(_treeList_BeforeFocusNode);
			treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(_treeList_FocusedNodeChanged);
			treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(_treeList_KeyDown);
			treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(_treeList_MouseUp);
			// 
			// treeListColumnNames
			// 
			treeListColumnNames.AppearanceHeader.Options.UseTextOptions = true;
			treeListColumnNames.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			treeListColumnNames.FieldName = "Text";
			treeListColumnNames.MinWidth = 34;
			treeListColumnNames.Name = "treeListColumnNames";
			treeListColumnNames.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			treeListColumnNames.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			treeListColumnNames.Visible = true;
			treeListColumnNames.VisibleIndex = 0;
			// 
			// treeViewImages
			// 
			treeViewImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treeViewImages.ImageStream"));
			treeViewImages.Images.SetKeyName(0, "settings.png");
			treeViewImages.Images.SetKeyName(1, "solution.png");
			// 
			// layoutControlOptions
			// 
			layoutControlOptions.AllowCustomization = false;
			layoutControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			layoutControlOptions.Controls.Add(buttonEditSearch);
			layoutControlOptions.Controls.Add(comboBoxEditSettingsList);
			layoutControlOptions.Controls.Add(groupControlMain);
			layoutControlOptions.Controls.Add(treeList);
			layoutControlOptions.Location = new System.Drawing.Point(9, 9);
			layoutControlOptions.Margin = new System.Windows.Forms.Padding(0);
			layoutControlOptions.Name = "layoutControlOptions";
			layoutControlOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 250, 350);
			layoutControlOptions.OptionsFocus.EnableAutoTabOrder = false;
			layoutControlOptions.Root = layoutControlGroupRoot;
			layoutControlOptions.Size = new System.Drawing.Size(766, 392);
			layoutControlOptions.TabIndex = 0;
			// 
			// comboBoxEditSettingsList
			// 
			comboBoxEditSettingsList.Location = new System.Drawing.Point(50, 0);
			comboBoxEditSettingsList.Name = "comboBoxEditSettingsList";
			comboBoxEditSettingsList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			comboBoxEditSettingsList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AssemblyName", ResourceStrings.Decrypt("", 62167))});
			comboBoxEditSettingsList.Properties.DisplayMember = "AssemblyName";
			comboBoxEditSettingsList.Properties.NullText = "";
			comboBoxEditSettingsList.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			comboBoxEditSettingsList.Properties.ShowFooter = false;
			comboBoxEditSettingsList.Properties.ShowHeader = false;
			comboBoxEditSettingsList.Properties.ValueMember = "Caption";
			comboBoxEditSettingsList.Size = new System.Drawing.Size(256, 20);
			comboBoxEditSettingsList.StyleController = layoutControlOptions;
			comboBoxEditSettingsList.TabIndex = 4;
			comboBoxEditSettingsList.EditValueChanged += new System.EventHandler(_filterChanged);
			// 
			// Root
			// 
			layoutControlGroupRoot.CustomizationFormText = "Root";
			layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroupRoot.GroupBordersVisible = false;
			layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            itemTreeList,
            itemSplitter,
            itemGroupControlMain,
            itemComboBoxEditSettingsList,
            itemButtonEditSearch});
			layoutControlGroupRoot.Name = "Root";
			layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroupRoot.Size = new System.Drawing.Size(766, 392);
			layoutControlGroupRoot.TextVisible = false;
			// 
			// itemTreeList
			// 
			itemTreeList.Control = treeList;
			itemTreeList.CustomizationFormText = "itemTreeList";
			itemTreeList.Location = new System.Drawing.Point(0, 48);
			itemTreeList.Name = "itemTreeList";
			itemTreeList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			itemTreeList.Size = new System.Drawing.Size(306, 344);
			itemTreeList.TextSize = new System.Drawing.Size(0, 0);
			itemTreeList.TextVisible = false;
			// 
			// itemSplitter
			// 
			itemSplitter.AllowHotTrack = true;
			itemSplitter.CustomizationFormText = "itemSplitter";
			itemSplitter.Location = new System.Drawing.Point(306, 0);
			itemSplitter.Name = "itemSplitter";
			itemSplitter.Size = new System.Drawing.Size(10, 392);
			// 
			// itemGroupControlMain
			// 
			itemGroupControlMain.Control = groupControlMain;
			itemGroupControlMain.CustomizationFormText = "itemGroupControlMain";
			itemGroupControlMain.Location = new System.Drawing.Point(316, 0);
			itemGroupControlMain.MinSize = new System.Drawing.Size(450, 20);
			itemGroupControlMain.Name = "itemGroupControlMain";
			itemGroupControlMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			itemGroupControlMain.Size = new System.Drawing.Size(450, 392);
			itemGroupControlMain.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			itemGroupControlMain.TextSize = new System.Drawing.Size(0, 0);
			itemGroupControlMain.TextVisible = false;
			// 
			// itemComboBoxEditSettingsList
			// 
			itemComboBoxEditSettingsList.Control = comboBoxEditSettingsList;
			itemComboBoxEditSettingsList.Location = new System.Drawing.Point(0, 0);
			itemComboBoxEditSettingsList.Name = "itemComboBoxEditSettingsList";
			itemComboBoxEditSettingsList.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			itemComboBoxEditSettingsList.Size = new System.Drawing.Size(306, 24);
			itemComboBoxEditSettingsList.Text = "Набор настроек";
			itemComboBoxEditSettingsList.TextSize = new System.Drawing.Size(38, 13);
			// 
			// buttonEditSearch
			// 
			buttonEditSearch.Location = new System.Drawing.Point(50, 24);
			buttonEditSearch.Name = "buttonEditSearch";
			buttonEditSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			buttonEditSearch.Properties.EditValueChangedDelay = 500;
			buttonEditSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			buttonEditSearch.Size = new System.Drawing.Size(256, 20);
			buttonEditSearch.StyleController = layoutControlOptions;
			buttonEditSearch.TabIndex = 5;
			buttonEditSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(_buttonEditSearch_ButtonClick);
			buttonEditSearch.EditValueChanged += new System.EventHandler(_filterChanged);
			buttonEditSearch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(_buttonEditSearch_EditValueChanging);
			// 
			// itemButtonEditSearch
			// 
			itemButtonEditSearch.Control = buttonEditSearch;
			itemButtonEditSearch.Location = new System.Drawing.Point(0, 24);
			itemButtonEditSearch.Name = "itemButtonEditSearch";
			itemButtonEditSearch.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
			itemButtonEditSearch.Size = new System.Drawing.Size(306, 24);
			itemButtonEditSearch.Text = "Поиск";
			itemButtonEditSearch.TextSize = new System.Drawing.Size(38, 13);
			// 
			// backgroundWorker
			// 
			backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
			backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_backgroundWorker_DoWork);
			backgroundWorker.WorkerReportsProgress = false;
			backgroundWorker.WorkerSupportsCancellation = false;
			// 
			// barManager
			// 
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Images = imageCollection;
			barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            barButtonItemCopy,
            barButtonItemPaste});
			barManager.MaxItemId = 17;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new System.Drawing.Size(784, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 442);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new System.Drawing.Size(784, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new System.Drawing.Size(0, 442);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(784, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new System.Drawing.Size(0, 442);
			// 
			// barButtonItemCopy
			// 
			barButtonItemCopy.Caption = "Скопировать";
			barButtonItemCopy.Id = 14;
			barButtonItemCopy.ImageOptions.ImageIndex = 0;
			barButtonItemCopy.Name = "barButtonItemCopy";
			barButtonItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(_barButtonItemCopy_ItemClick);
			// 
			// barButtonItemPaste
			// 
			barButtonItemPaste.Caption = "Вставить";
			barButtonItemPaste.Id = 15;
			barButtonItemPaste.ImageOptions.ImageIndex = 1;
			barButtonItemPaste.Name = "barButtonItemPaste";
			barButtonItemPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(_barButtonItemPaste_ItemClick);
			// 
			// popupMenu
			// 
			popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItemCopy),
            new DevExpress.XtraBars.LinkPersistInfo(barButtonItemPaste)});
			popupMenu.Manager = barManager;
			popupMenu.Name = "popupMenu";
			popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(_popupMenu_BeforePopup);
			// 
			// imageCollection
			// 
			imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream"));
			imageCollection.InsertGalleryImage("copy.png", "copy.png", DevExpress.Images.ImageResourceCache.Default.GetImage("copy.png"), 0);
			imageCollection.Images.SetKeyName(0, "copy.png");
			imageCollection.InsertGalleryImage("paste_16x16.png", "paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("paste_16x16.png"), 1);
			imageCollection.Images.SetKeyName(1, "paste_16x16.png");
			// 
			// OptionsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(784, 442);
			Controls.Add(buttonClose);
			Controls.Add(buttonCancel);
			Controls.Add(buttonApply);
			Controls.Add(checkEditAutosave);
			Controls.Add(layoutControlOptions);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			IconOptions.ShowIcon = false;
			KeyPreview = true;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(786, 474);
			Name = "OptionsForm";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Настройки";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(_formClosing);
			FormClosed += new System.Windows.Forms.FormClosedEventHandler(_formClosed);
			Load += new System.EventHandler(_formLoad);
			Shown += new System.EventHandler(_formShown);
			KeyDown += new System.Windows.Forms.KeyEventHandler(_formKeyDown);
			((System.ComponentModel.ISupportInitialize)checkEditAutosave.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControlMain).EndInit();
			groupControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
			((System.ComponentModel.ISupportInitialize)treeList).EndInit();
			((System.ComponentModel.ISupportInitialize)treeViewImages).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlOptions).EndInit();
			layoutControlOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)buttonEditSearch.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)comboBoxEditSettingsList.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroupRoot).EndInit();
			((System.ComponentModel.ISupportInitialize)itemTreeList).EndInit();
			((System.ComponentModel.ISupportInitialize)itemSplitter).EndInit();
			((System.ComponentModel.ISupportInitialize)itemGroupControlMain).EndInit();
			((System.ComponentModel.ISupportInitialize)itemComboBoxEditSettingsList).EndInit();
			((System.ComponentModel.ISupportInitialize)itemButtonEditSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
			((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
			ResumeLayout(false);
			PerformLayout();
			}
		}
	}
