/*
 * Shows the elements of one kind (monitoring objects, geofences, drivers, implements or tasks) in
 * a tree beside a tree of module settings, and keeps the window layout in an ElementsFormStore
 * across sessions. LoadForm reads the saved sizes, sets captions, columns and the source node list
 * from ElementType, and binds both trees. It then builds the module filter list and attaches the
 * focus-change handlers only at the end. Closing is refused while exportWorker is busy. On close
 * the refresh timer stops, SaveFormState writes what LoadForm reads next time, and each tab's
 * module control is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace ZennoDor.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		/// <summary>
		/// Restores saved layout, fills both trees and the module filter, and resolves the exporter
		/// factory; the trees are bound with their focus handlers detached.
		/// </summary>
		private void LoadForm(object sender, EventArgs e)
		{
			// In the designer the method stops here, so no AppBootstrap settings or container
			// services are touched.
			if (DesignMode)
			{
				return;
			}

            // Node icons are chosen to suit the current skin's window background colour.
            Color windowColor = DevExpress.Skins.CommonSkins.GetSkin(elementTree.LookAndFeel).Colors[DevExpress.Skins.CommonColors.Window];
            AppBootstrap.LoadThemedIcons(windowColor, out DefaultNodeImage, out FocusedNodeImage, out MiddleNodeImage, out LastNodeImage);

				ElementsFormStore elementsFormStore = (ElementsFormStore)OptionsStore;
            // An empty saved size means no state was stored yet, so the designer size is kept; a
            // stored size is first trimmed to the working area of the main window's screen.
            if (!elementsFormStore.formSize.IsEmpty)
            {
                DesktopStoreExtenders.trimFormSize(elementsFormStore, Screen.GetWorkingArea(AppBootstrap.MainWindow));
                base.Size = elementsFormStore.formSize;
            }
            
            // Centering uses the restored normal size; the saved window state is applied
            // afterwards, so a maximized form is centred before it maximizes.
            base.CenterToParent();


            // Layout widths are only restored together with a saved size, so a first run keeps the
            // designer widths.
            if (!elementsFormStore.formSize.IsEmpty)
            {
                base.WindowState        = elementsFormStore.formState;
                leftLayoutItem.Width    = elementsFormStore.leftLayoutWidth;
                middleLayoutItem.Width  = elementsFormStore.middleLayoutWidth;
            }
            

            List<ElementTreeViewNode>   List;
            

            // Each case sets the window text, the caption used for devices, the name column
            // caption and the source node list, and it hides columns or buttons that do not apply;
            // an unknown type gets an empty list and the designer defaults.
            switch (ElementType)
            {
                case ElementType.MonitoringObject:

                    Text                = GlobalSettings.CommonFields.str_MonitoringObjects;

                    DevicesCaption      = str_MonitoringObjects;
                    nameColumn.Caption  = GlobalSettings.CommonFields.str_Group + " / " + GlobalSettings.CommonFields.str_MonitoringObject;
                    List                = AppBootstrap.Settings
                                             .elementNodesToElementTreeViewNodeList(ElementType, AppBootstrap.Settings.Devices.Nodes);
                    SerialNoColumn.Caption = str_SerialNo;
                    SerialNoColumn.ToolTip = str_SerialNoHint;
                    StatusColumn.Width  = 100;
                    StatusColumn.Caption = str_Identifier;
                    StatusColumn.ToolTip = str_IdentifierHint;

                    break;
                case ElementType.GeoFence:

                    Text                = GlobalSettings.CommonFields.str_GeoFences;
                    // Deleting is disabled only for geofences.
                    deleteItemButton.Enabled = false;

                    DevicesCaption      = str_GeoFences;
                    StatusColumn.ToolTip = str_IdentifierHint;
                    List                = AppBootstrap.Settings
                                             .elementNodesToElementTreeViewNodeList(ElementType, AppBootstrap.Settings.GeoFences.Nodes);
                    nameColumn.Caption  = GlobalSettings.CommonFields.str_Group + " / " + GlobalSettings.CommonFields.str_GeoFence;
                    SerialNoColumn.Visible = false;
                    DescriptionColumn.Visible = false;
                    StatusColumn.Caption = str_Identifier;
                    StatusColumn.Width  = 100;
                    exportButton.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.Driver:

                    Text                = GlobalSettings.CommonFields.str_Drivers;
                    DevicesCaption      = str_Drivers;
                    nameColumn.Caption  = GlobalSettings.CommonFields.str_Group + " / " + GlobalSettings.CommonFields.str_Driver;
                    List                = AppBootstrap.Settings
                                             .elementNodesToElementTreeViewNodeList(ElementType, AppBootstrap.Settings.Drivers.Nodes);
                    SerialNoColumn.Visible = false;
                    DescriptionColumn.Visible = false;
                    StatusColumn.Width  = 100;
                    StatusColumn.Caption = str_Identifier;
                    StatusColumn.ToolTip = str_IdentifierHint;
                    exportButton.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.Implement:

                    Text                = GlobalSettings.CommonFields.str_Implements;
                    DevicesCaption      = str_Implements;
                    nameColumn.Caption  = GlobalSettings.CommonFields.str_Group + " / " + GlobalSettings.CommonFields.str_Implement;
                    List                = AppBootstrap.Settings
                                             .elementNodesToElementTreeViewNodeList(ElementType, AppBootstrap.Settings.Implements.Nodes);
                    SerialNoColumn.Visible = false;
                    StatusColumn.Width  = 100;
                    StatusColumn.Caption = str_Identifier;
                    StatusColumn.ToolTip = str_IdentifierHint;
                    exportButton.Visibility = BarItemVisibility.Never;

                    break;
                case ElementType.Task:

                    Text                = GlobalSettings.CommonFields.str_Tasks;
                    DevicesCaption      = str_Tasks;
                    nameColumn.Caption  = GlobalSettings.CommonFields.str_Group + " / " + GlobalSettings.CommonFields.str_Task;
                    List                = AppBootstrap.Settings
                                             .elementNodesToElementTreeViewNodeList(ElementType, AppBootstrap.Settings.Tasks.Nodes);
                    SerialNoColumn.Visible = false;
                    DescriptionColumn.Visible = false;
                    StatusColumn.Width  = 100;
                    StatusColumn.Caption = str_Identifier;
                    StatusColumn.ToolTip = str_IdentifierHint;
                    // Tasks are the only type that hides both import and export.
                    importButton.Visibility = BarItemVisibility.Never;
                    exportButton.Visibility = BarItemVisibility.Never;

                    break;
                default:

                    List = new List<ElementTreeViewNode>();

                    break;
            }

            // The binding list and the lookup by ID wrap the same node objects; a duplicate node
            // ID makes the dictionary constructor throw.
            elementNodes    = new BindingList<ElementTreeViewNode>(List);
            nodesById       = new Dictionary<Guid, ElementTreeViewNode>(from tnode in List
                                                                        select new KeyValuePair<Guid, ElementTreeViewNode>(tnode.ID, tnode));
            // The lookup is shared through AppBootstrap while the form is open and is cleared in
            // HandleFormClosed.
            AppBootstrap.ElementTreeViewNodes  = nodesById;

            // The handler is detached so binding the data and restoring focus do not run
            // OnFocusedNodeChanged; it is attached again near the end of LoadForm.
            elementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            

            elementTree.DataSource      = elementNodes;
            // Focus returns to the element whose ID was saved by SaveFormState.
            elementTree.FocusedNode     = elementTree.FindNodeByKeyID(elementsFormStore.guid);

            // A width of zero or less means nothing was saved, so the designer width stays;
            // numberColumnWidth holds the description column's width.
            if (elementsFormStore.nameColumnWidth > 0)
            {
                nameColumn.Width        = elementsFormStore.nameColumnWidth;
            }
            if (elementsFormStore.numberColumnWidth > 0)
            {
                DescriptionColumn.Width = elementsFormStore.numberColumnWidth;
            }
            if (elementsFormStore.columnSortOrders != null)
            {
                // Sort settings are stored as ints in column order and copied back by position,
                // limited to the shorter of the saved array and the column list, so a changed
                // column count cannot index out of range.
                for (int a = 0, l = Math.Min(elementsFormStore.columnSortOrders.Length, elementTree.Columns.Count); a < l; a++)
                {
                    elementTree.Columns[a].SortOrder = (System.Windows.Forms.SortOrder)elementsFormStore.columnSortOrders[a];
                }
            }
            if (elementsFormStore.columnSortIndexes != null)
            {
                for (int b = 0, m = Math.Min(elementsFormStore.columnSortIndexes.Length, elementTree.Columns.Count); b < m; b++)
                {
                    elementTree.Columns[b].SortIndex = elementsFormStore.columnSortIndexes[b];
                }
            }


            // The focused element is passed to getOptionsTree, which returns the option nodes for
            // this element type and the node to focus.
            ElementTreeViewNode focusedNode     = GetElementNode(elementTree.FocusedNode);

            GetModuleOptionsResult  result      = InstalledModuleExtenders.getOptionsTree(AppBootstrap.Settings.GetModulesIncludesAutoAdded(), ElementType, null, nodesById, OptionsStore, focusedNode);
            OptionsTreeViewNode optionsFocusedNode = result.FocusedNode;


            // Results are appended to optionNodes, not replacing what it already holds.
            optionNodes.AddRange(result.Nodes);

            optionsTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(HandleFocusedNodeChanged);

            optionsTree.DataSource = optionNodes;
            optionsTree.ExpandAll();

            if (optionsFocusedNode != null)
            {
                // The saved tab index is given to the focused options node before it is focused.
                optionsFocusedNode.TabIndex = elementsFormStore.tabIndex;

                optionsTree.FocusedNode = optionsTree.FindNodeByKeyID(optionsFocusedNode.ID);


                // When the focused option belongs to a settings group (index 0 or more), and the
                // form is dirty or the include-children option was saved on, the element tree
                // focus moves to the group's owner node.
                if (optionsFocusedNode.SettingsGroupIndex >= 0)
                {
                    if (IsDirty || elementsFormStore.selectParentNode)
                    {
                        elementTree.FocusedNode
                            = elementTree.FindNodeByKeyID(optionsFocusedNode.SettingsOwnerNode.ID);
                    }
                }
            }


            // The distinct, non-null modules behind the option nodes are sorted by
            // InstalledModuleComparer.
            List<InstalledModule>	InstalledModules   = optionNodes.Select(m => m.iModule).Distinct().Where(m => m is not null).ToList();

                                    InstalledModules.Sort(new InstalledModuleComparer());
            bool[]					array              = new bool[InstalledModules.Count];
            
            // Only neighbouring entries are compared, so duplicates are found only when the sort
            // puts them next to each other. Example: modules A/X, A/X, B/Y (name/caption, compared
            // ignoring case) give the flags true, true, false.
            for (int j = 0, i1 = 1; i1 < InstalledModules.Count; j++, i1++)
            {
                if (string.Compare(InstalledModules[j].ModuleInfo.ModuleName, InstalledModules[i1].ModuleInfo.ModuleName, true) == 0)
                {
                    if (string.Compare(InstalledModules[j].Caption, InstalledModules[i1].Caption, true) == 0)
                    {
                        array[j] = (array[i1] = true);
                    }
                }
            }

            // Index 0 is the null "All" entry, so module k goes to slot k+1; flagged duplicates
            // show "Caption / Name" so they can be told apart.
            LookUpEditItem[] array2    = new LookUpEditItem[InstalledModules.Count + 1];

                             array2[0] = new LookUpEditItem(null, GlobalSettings.CommonFields.str_All);

            for (int k = 0, j1 = 1; k < InstalledModules.Count; k++, j1++)
            {
                InstalledModule   instance  = InstalledModules[k];

                                  array2[j1]= new LookUpEditItem(instance,
                                                                 array[k]
                                                                     ? instance.Caption + " / " + instance.Name
                                                                     :  instance.Caption );
            }
            ModuleLookup.Properties.DataSource = array2;




            // One drop-down row per entry, so the whole list shows without scrolling.
            ModuleLookup.Properties.DropDownRows = array2.Length;
            ModuleLookup.Properties.NullText = GlobalSettings.CommonFields.str_All;
            // The handlers are attached only now that both trees are bound and focused.
            optionsTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(HandleFocusedNodeChanged);
            elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            FindMatchingNode(true);
            includeChildrenCheck.Checked = elementsFormStore.selectParentNode;
            autosaveCheckEdit.Checked = AppBootstrap.DesktopSettings.OptionsFormStore.autosaving;
            // The exporter factory comes from the container's current scope; IfUnresolved.Throw
            // makes a missing registration throw instead of returning null.
            objectExporterFactory = ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<IObjectExporterFactoryUI>(IfUnresolved.Throw);
        }

		/// <summary>
		/// Scrolls each tree to its focused node, when there is one, and then refreshes the node
		/// images.
		/// </summary>
		private void EnsureFocusedNodesVisible(object sender, EventArgs e)
		{
			if (elementTree.FocusedNode != null)
			{
				int num = elementTree.MakeNodeVisible(elementTree.FocusedNode);
			}
			if (optionsTree.FocusedNode != null)
			{
				optionsTree.MakeNodeVisible(optionsTree.FocusedNode);
			}

			RefreshImages();
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			// closePending is set even when the close is cancelled below.
			closePending = true;
			// The form stays open while an export is still running.
			if (exportWorker.IsBusy)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// State is saved first, while the controls still exist; each tab page's Tag must be a
		/// ModuleBinding, or the cast throws.
		/// </summary>
		private void HandleFormClosed(object sender, FormClosedEventArgs e)
		{
			StopRefreshTimer();
			SaveFormState();

			foreach (XtraTabPage xtraTabPage in settingsTabs.TabPages)
			{
				Control control = (Control)xtraTabPage;
				// Each module control is disposed, unlinked from its binding and removed from its
				// page, so none stays attached to the closed form.
				ModuleControl moduleControl = ((ModuleBinding)control.Tag).Control;
				moduleControl.Dispose();
				((ModuleBinding)control.Tag).Control = null;
				control.Controls.Remove(moduleControl);
			}

			AppBootstrap.ElementTreeViewNodes = null;
		}

		/// <summary>
		/// The module settings are applied only when ApplyNodeSettings returns true for the focused
		/// element; the form closes only when the click came from browseButton.
		/// </summary>
		private void HandleCancelClick(object sender, EventArgs e)
		{
			if (ApplyNodeSettings(elementTree.FocusedNode, false, false))
			{
				ApplyModuleSettings();
				if (sender == browseButton)
				{
					// cancelRequested makes SaveFormState store the two check boxes.
					cancelRequested = true;
					base.Close();
				}
			}
		}

		/// <summary>
		/// Writes the layout, focus and sort state that LoadForm restores on the next open.
		/// </summary>
		private void SaveFormState()
		{
			ElementsFormStore elementsFormStore = (ElementsFormStore)this.OptionsStore;
			elementsFormStore.formState = base.WindowState;
			// When maximized or minimized, RestoreBounds gives the normal size, so the next
			// LoadForm sets that size and then reapplies the state.
			if (base.WindowState != FormWindowState.Normal)
			{
				elementsFormStore.formSize = base.RestoreBounds.Size;
			}
			else
			{
				elementsFormStore.formSize = base.Size;
			}
			// These start empty or 0 and are filled only when the options tree has a focused node.
			elementsFormStore.selectedModuleName = null;
			elementsFormStore.selectedClassName = null;
			elementsFormStore.leftLayoutWidth = leftLayoutItem.Width;
			elementsFormStore.middleLayoutWidth = middleLayoutItem.Width;
			elementsFormStore.settingsGroupIndex = 0;
			// With no focused element, the guid from the previous save is kept.
			if (elementTree.FocusedNode != null)
			{
				ElementTreeViewNode elementTreeViewNode = GetElementNode(elementTree.FocusedNode);
				if (elementTreeViewNode != null)
				{
					elementsFormStore.guid = elementTreeViewNode.ID;
				}
			}
			elementsFormStore.nameColumnWidth = nameColumn.Width;
			elementsFormStore.numberColumnWidth = DescriptionColumn.Width;
			// One int per column, in column order, matching the positional read in LoadForm.
			elementsFormStore.columnSortOrders = elementTree.Columns.Select((TreeListColumn column) => (int)column.SortOrder).ToArray<int>();
			elementsFormStore.columnSortIndexes = elementTree.Columns.Select((TreeListColumn column) => column.SortIndex).ToArray<int>();
			if (optionsTree.FocusedNode != null)
			{
				OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(optionsTree.FocusedNode);
				// A module-type node with children is replaced by its first child, so the stored
				// class, tab and group refer to a concrete settings node.
				if (optionsTreeViewNode.Type == SettingsType.ModuleType)
				{
					if (optionsTree.FocusedNode.HasChildren)
					{
						optionsTreeViewNode = GetOptionsNode(optionsTree.FocusedNode.FirstNode);
					}
				}
				InstalledModule iModule = optionsTreeViewNode.iModule;
				elementsFormStore.selectedClassName = iModule.ModuleInfo.TypeName;
				// The module name is stored only for Module nodes; for other types it stays null.
				if (optionsTreeViewNode.Type == SettingsType.Module)
				{
					elementsFormStore.selectedModuleName = iModule.Name;
				}
				elementsFormStore.tabIndex = optionsTreeViewNode.TabIndex;
				elementsFormStore.settingsGroupIndex = optionsTreeViewNode.SettingsGroupIndex;
			}
			// The check boxes are kept only when the form was closed through the browseButton path
			// in HandleCancelClick.
			if (cancelRequested)
			{
				elementsFormStore.selectParentNode = includeChildrenCheck.Checked;
				AppBootstrap.DesktopSettings.OptionsFormStore.autosaving = autosaveCheckEdit.Checked;
			}
		}
	}
}
