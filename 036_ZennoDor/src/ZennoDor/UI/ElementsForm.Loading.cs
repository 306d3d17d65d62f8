/*
 * Sets up, saves and tears down the window that lists one kind of element (devices, geofences,
 * drivers, implements or tasks) beside a tree of module options. On load it restores the stored
 * size, layout, column widths and sort, and binds the element list chosen by SelectedElementType.
 * It then builds the options tree for the focused element and fills the module filter drop-down.
 * FocusedNodeChanged handlers on both trees are detached while data is bound and focus is
 * restored, and re-attached afterwards. SaveFormState writes the same state back to the shared
 * ElementsFormStore when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Exporters;

namespace ZennoDor.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
#region Construction

		private void LoadForm(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			System.Drawing.Color color = CommonSkins.GetSkin(elementTree.LookAndFeel)
				.Colors[CommonColors.Window];

			AppBootstrap.GetRtlIcons(color,
				out DefaultIcon, out DropTargetIcon,
				out InsertBetweenIcon, out InsertAfterIcon);

			// Throws InvalidCastException if OptionsStore holds any other store type.
			ElementsFormStore formStore = (ElementsFormStore)OptionsStore;

			// An empty stored size means there is nothing to restore, so the default designer size
			// and layout are kept.
			if (!formStore.formSize.IsEmpty)
			{
				DesktopStoreExtenders.trimFormSize(formStore, Screen.GetWorkingArea(AppBootstrap.MainWindow));
				Size = formStore.formSize;
			}

			// Centering runs after the restored size is applied, so the window is centered using
			// its final dimensions.
			CenterToParent();

			// WindowState is applied after sizing, so a maximized form keeps its stored normal
			// size as the size it returns to.
			if (!formStore.formSize.IsEmpty)
			{
				WindowState = formStore.formState;
				groupLayoutItem.Width = formStore.leftLayoutWidth;
				buttonsLayoutItem.Width = formStore.middleLayoutWidth;
			}

			List<ElementTreeViewNode> nodeList;

			// Each element type picks its caption, its source collection and which columns and bar
			// items stay visible. For example, geofences also disable deleting, tasks hide import,
			// and only devices keep the serial number column and the create item. Any other type
			// gets an empty list and an empty tree.
			ElementType type = SelectedElementType;
			switch (type)
			{
				case ElementType.SchemeDevice:
					Text = GlobalSettings.CommonFields.str_MonitoringObjects;
					DevicesCaption = str_MonitoringObjects;
					nameColumn.Caption = GlobalSettings.CommonFields.str_Group + ResourceStrings.DecryptString("", 58265) + GlobalSettings.CommonFields.str_MonitoringObject;
					nodeList = AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(
						type, AppBootstrap.AppSettings.Devices.Nodes);
					SerialNoColumn.Caption = str_SerialNo;
					SerialNoColumn.ToolTip = str_SerialNoHint;
					DescriptionColumn.Width = 100;
					DescriptionColumn.Caption = str_Identifier;
					DescriptionColumn.ToolTip = str_IdentifierHint;
					break;
				case ElementType.SchemeGeoFence:
					Text = GlobalSettings.CommonFields.str_GeoFences;
					DevicesCaption = str_GeoFences;
					nameColumn.Caption = GlobalSettings.CommonFields.str_Group + ResourceStrings.DecryptString("", 58265) + GlobalSettings.CommonFields.str_GeoFence;
					nodeList = AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(
						type, AppBootstrap.AppSettings.GeoFences.Nodes);
					SerialNoColumn.Visible = false;
					LabelColumn.Visible = false;
					deleteElementItem.Enabled = false;
					createItem.Visibility = BarItemVisibility.Never;
					DescriptionColumn.Width = 100;
					DescriptionColumn.Caption = str_Identifier;
					DescriptionColumn.ToolTip = str_IdentifierHint;
					break;
				case ElementType.SchemeObject:
					Text = GlobalSettings.CommonFields.str_Drivers;
					DevicesCaption = str_Drivers;
					nameColumn.Caption = GlobalSettings.CommonFields.str_Group + ResourceStrings.DecryptString("", 58265) + GlobalSettings.CommonFields.str_Driver;
					nodeList = AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(
						type, AppBootstrap.AppSettings.Drivers.Nodes);
					SerialNoColumn.Visible = false;
					LabelColumn.Visible = false;
					DescriptionColumn.Width = 100;
					DescriptionColumn.Caption = str_Identifier;
					DescriptionColumn.ToolTip = str_IdentifierHint;
					createItem.Visibility = BarItemVisibility.Never;
					break;
				case ElementType.SchemeImplement:
					Text = GlobalSettings.CommonFields.str_Implements;
					DevicesCaption = str_Implements;
					nameColumn.Caption = GlobalSettings.CommonFields.str_Group + ResourceStrings.DecryptString("", 58265) + GlobalSettings.CommonFields.str_Implement;
					nodeList = AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(
						type, AppBootstrap.AppSettings.Implements.Nodes);
					SerialNoColumn.Visible = false;
					DescriptionColumn.Width = 100;
					DescriptionColumn.Caption = str_Identifier;
					DescriptionColumn.ToolTip = str_IdentifierHint;
					createItem.Visibility = BarItemVisibility.Never;
					break;
				case ElementType.SchemeTask:
					Text = GlobalSettings.CommonFields.str_Tasks;
					DevicesCaption = str_Tasks;
					nameColumn.Caption = GlobalSettings.CommonFields.str_Group + ResourceStrings.DecryptString("", 58265) + GlobalSettings.CommonFields.str_Task;
					nodeList = AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(
						type, AppBootstrap.AppSettings.Tasks.Nodes);
					SerialNoColumn.Visible = false;
					LabelColumn.Visible = false;
					importItem.Visibility = BarItemVisibility.Never;
					DescriptionColumn.Width = 100;
					DescriptionColumn.Caption = str_Identifier;
					DescriptionColumn.ToolTip = str_IdentifierHint;
					createItem.Visibility = BarItemVisibility.Never;
					break;
				default:
					nodeList = new List<ElementTreeViewNode>();
					break;
			}

			elementNodes = new BindingList<ElementTreeViewNode>(nodeList);
			// ToDictionary throws ArgumentException if two nodes share an ID, so IDs in the source
			// collection must be unique.
			nodesById = elementNodes.ToDictionary(node => node.ID, node => node);

			AppBootstrap.ElementNodesByGuid = nodesById;

			// The handler is detached so that binding the data and restoring focus below do not
			// run the focus-change logic before the options tree exists. It is re-attached at the
			// end of loading.
			elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
			elementTree.DataSource = elementNodes;
			elementTree.FocusedNode = elementTree.FindNodeByKeyID(formStore.guid);

			if (formStore.nameColumnWidth > 0)
				nameColumn.Width = formStore.nameColumnWidth;

			if (formStore.numberColumnWidth > 0)
				LabelColumn.Width = formStore.numberColumnWidth;

			if (formStore.columnSortOrders != null)
			{
				// Math.Min keeps stored arrays and the current columns in step. For example, 5
				// stored sort orders against 4 columns apply only the first 4, and a shorter array
				// leaves the remaining columns unchanged.
				for (int i = 0, ii = Math.Min(formStore.columnSortOrders.Length, elementTree.Columns.Count); i < ii; ++i)
					elementTree.Columns[i].SortOrder = (SortOrder)formStore.columnSortOrders[i];
			}

			if (formStore.columnSortIndexes != null)
			{
				for (int i = 0, ii = Math.Min(formStore.columnSortIndexes.Length, elementTree.Columns.Count); i < ii; ++i)
					elementTree.Columns[i].SortIndex = formStore.columnSortIndexes[i];
			}

			ElementTreeViewNode focusedElementNode = GetElementNode(elementTree.FocusedNode);

			GetModuleOptionsResult optionsResult = ZennoDor.Extenders.InstalledModuleExtenders.getOptionsTree(
				AppBootstrap.AppSettings.GetModulesIncludesAutoAdded(), type, null,
				nodesById, OptionsStore, focusedElementNode
			);

			OptionsTreeViewNode optionsNode = optionsResult.FocusedNode;
			optionsNodes.AddRange(optionsResult.Nodes);

			optionsTree.FocusedNodeChanged -= HandleFocusedNodeChanged;
			optionsTree.DataSource = optionsNodes;
			optionsTree.ExpandAll();

			// The stored tab index is applied to the focused options node. If that node belongs to
			// a settings group, element focus moves to the group's owner when the form is dirty or
			// the "select parent" option is stored.
			if (optionsNode != null)
			{
				optionsNode.TabIndex = formStore.tabIndex;
				optionsTree.FocusedNode = optionsTree.FindNodeByKeyID(optionsNode.ID);

				if (optionsNode.SettingsGroupIndex >= 0)
				{
					if (IsDirty || formStore.selectParentNode)
						elementTree.FocusedNode = elementTree.FindNodeByKeyID(optionsNode.SettingsOwnerNode.ID);
				}
			}

			// Distinct modules referenced by options nodes; group nodes without a module are
			// dropped.
			List<InstalledModule> installedModuleList = optionsNodes
				.Select(node => node.iModule)
				.Where(item => item != null)
				.Distinct()
				.ToList();

			installedModuleList.Sort(new InstalledModuleComparer());

			var hasSameModule = new bool[installedModuleList.Count];

			// Only neighbouring entries in sorted order are compared. A pair with the same module
			// name and caption (ignoring case) marks both entries, so both later get the name
			// appended. For example, sorted entries A, A, B give flags true, true, false.
			for (int i = 0, j = 1; j < installedModuleList.Count; ++i, ++j)
			{
				if (string.Compare(installedModuleList[i].ModuleInfo.ModuleName,
					installedModuleList[j].ModuleInfo.ModuleName, true) == 0)
				{
					if (string.Compare(installedModuleList[i].Caption,
						installedModuleList[j].Caption, true) == 0)
					{
						hasSameModule[i] = hasSameModule[j] = true;
					}
				}
			}

			// Slot 0 holds the "All" entry with a null value, so module i goes to slot i+1 (hence
			// j starts at 1).
			var itemList = new LookUpEditItem[installedModuleList.Count + 1];

			itemList[0] = new LookUpEditItem(null, GlobalSettings.CommonFields.str_All);

			for (int i = 0, j = 1; i < installedModuleList.Count; ++i, ++j)
			{
				InstalledModule installedModule = installedModuleList[i];

				itemList[j] = new LookUpEditItem(installedModule, hasSameModule[i]
					? installedModule.Caption + ResourceStrings.DecryptString("", 59339) + installedModule.Name
					: installedModule.Caption);
			}

			groupLookUp.Properties.DataSource = itemList;
			// Makes the drop-down tall enough to show every entry.
			groupLookUp.Properties.DropDownRows = itemList.Length;
			groupLookUp.Properties.NullText = GlobalSettings.CommonFields.str_All;

			// Handlers go back on only after both trees are bound and focused.
			optionsTree.FocusedNodeChanged += HandleFocusedNodeChanged;
			elementTree.FocusedNodeChanged += OnFocusedNodeChanged;

			FilterOptionsTree(true);

			enableCheck.Checked = formStore.selectParentNode;
			autosaveCheck.Checked = AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving;

			// The exporter factory is resolved from the DryIoc container within its current scope.
			exporterFactory = GlobalSettings.Container
				.WithCurrentScope(GlobalSettings.Container.CurrentScope)
				.Resolve<IObjectExporterFactoryUI>();
		}

		/// <summary>
		/// Scrolls each tree to its focused node, if any, then refreshes images.
		/// </summary>
		private void EnsureFocusedNodesVisible(object sender, EventArgs e)
		{
			TreeListNode focusedNode = elementTree.FocusedNode;

			if (focusedNode != null)
			{
				int visibleIndex = elementTree.MakeNodeVisible(elementTree.FocusedNode);
			}

			if (optionsTree.FocusedNode != null)
				optionsTree.MakeNodeVisible(optionsTree.FocusedNode);

			RefreshImages();
		}

		private void ConfirmClose(object sender, FormClosingEventArgs e)
		{
			// The flag is set even when closing is cancelled. Closing is blocked while the
			// background worker is still running.
			closeConfirmed = true;

			if (backgroundWorker.IsBusy)
				e.Cancel = true;
		}

		/// <summary>
		/// Stops the search timer and saves the form state before the tab controls are disposed. It
		/// then clears the shared lookup that was published on load.
		/// </summary>
		private void DisposeTabModules(object sender, FormClosedEventArgs e)
		{
			StopSearchTimer();
			SaveFormState();

			foreach (XtraTabPage tabPage in moduleTabs.TabPages)
			{
				// Each tab page carries its ControlSettingsPair in Tag. The control is disposed,
				// its reference in the pair is cleared, and the control is removed from the page.
				var moduleViewer = (ControlSettingsPair)tabPage.Tag;

				var moduleControl = moduleViewer.Control;
				moduleControl.Dispose();
				moduleViewer.Control = null;
				tabPage.Controls.Remove(moduleControl);
			}

			AppBootstrap.ElementNodesByGuid = null;
		}
#endregion

#region Public and protected methods

		#region SaveFormState

		private void SaveFormState()
		{
			ElementsFormStore formStore = (ElementsFormStore)OptionsStore;
			formStore.formState = WindowState;

			// When the form is maximized or minimized, Size is not the normal size, so
			// RestoreBounds is stored instead.
			formStore.formSize = WindowState == System.Windows.Forms.FormWindowState.Normal
				? Size : RestoreBounds.Size;

			// These fields are reset first, so values from an earlier session do not survive when
			// no options node is focused.
			formStore.settingsGroupIndex = 0;
			formStore.selectedModuleName = null;
			formStore.selectedClassName = null;

			formStore.middleLayoutWidth = buttonsLayoutItem.Width;
			formStore.leftLayoutWidth = groupLayoutItem.Width;

			if (elementTree.FocusedNode != null)
			{
				ElementTreeViewNode fo = GetElementNode(elementTree.FocusedNode);
				if (fo != null)
					formStore.guid = fo.ID;
			}

			formStore.nameColumnWidth = nameColumn.Width;
			formStore.numberColumnWidth = LabelColumn.Width;

			formStore.columnSortOrders = elementTree.Columns.Select(column => (int)column.SortOrder).ToArray();
			formStore.columnSortIndexes = elementTree.Columns.Select(column => column.SortIndex).ToArray();

			if (optionsTree.FocusedNode != null)
			{
				OptionsTreeViewNode optionsNode = GetOptionsNode(optionsTree.FocusedNode);

				// A group node with children carries no module, so its first child provides the
				// module details.
				if (optionsNode.Type == SettingsType.Group && optionsTree.FocusedNode.HasChildren)
					optionsNode = GetOptionsNode(optionsTree.FocusedNode.FirstNode);

				InstalledModule currentModule = optionsNode.iModule;
				if (currentModule != null)
				{
					// The module name is stored only for module nodes, while the class name is
					// stored for any node with a module.
					if (optionsNode.Type == SettingsType.Module)
						formStore.selectedModuleName = currentModule.Name;
					formStore.selectedClassName = currentModule.ModuleInfo.TypeName;
				}

				formStore.tabIndex = optionsNode.TabIndex;
				formStore.settingsGroupIndex = optionsNode.SettingsGroupIndex;
			}

			// Checkbox states persist only after an explicit close through the close button.
			// Closing any other way leaves the stored values as they were.
			if (closeRequested)
			{
				formStore.selectParentNode = enableCheck.Checked;
				AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving = autosaveCheck.Checked;
			}
		}

#endregion

		private void HandleCommandClick(object sender, EventArgs e)
		{
			// If saving the focused node's settings fails, nothing is applied and the form stays
			// open.
			bool proceed = SaveNodeSettings(elementTree.FocusedNode, false, false);
			if (proceed)
			{
				ApplyElementChanges();

				if (sender == closeButton)
				{
					closeRequested = true;
					Close();
				}
			}
		}
#endregion
	}
}
