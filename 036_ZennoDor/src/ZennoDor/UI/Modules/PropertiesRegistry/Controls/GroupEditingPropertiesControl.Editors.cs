/*
 * Builds the editors and column setup for a control that edits one registry property across many
 * tree elements at once. ForEachRegistryProperty reads the property for every element node, copies
 * its value, and hands it to AddDeviceProperty or AddTableDeviceProperties, which fill
 * deviceProperties and tableProperties. It also gathers every PropType seen into propTypes.
 * InitializeEditors then builds the tree and grid repositories from propTypes, so the gathering
 * pass must run first. CollectServerSecurity walks group and device nodes separately, and
 * OnLookupEditValueChanged moves a grid row to another element.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Properties;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

public partial class GroupEditingPropertiesControl : XtraUserControl
{
	/// <summary>
	/// Walks the tree depth-first from node: groups recurse into their children, devices add their
	/// security info, and other node types are ignored. srvSecInfos ends with one entry per role
	/// name. When a role repeats, the stored entry is replaced only when it compares greater than
	/// the new one, so the lowest entry by CompareTo is kept.
	/// </summary>
	private void CollectServerSecurity(
	  ElementTreeViewNode node,
	  IList<ElementTreeViewNode> allNodes,
	  IList<InstalledModule> installedModules,
	  ref Dictionary<string, ServerSecurityInfo> srvSecInfos)
	{
		if (node == null)
			return;
		GroupNodeType type = node.Type;
		if (type == GroupNodeType.Group)
		{
			foreach (ElementTreeViewNode child in GetChildNodes(node, allNodes))
				CollectServerSecurity(child, allNodes, installedModules, ref srvSecInfos);
			return;
		}
		if (type != GroupNodeType.Device)
			return;
		ServerSecurityInfo securityInfo = administration.GetServerSecurityInfo(node.SerialNo, installedModules.OfType<ZennoDor.UI.Classes.InstalledModule>().ToList());
		if (securityInfo == null)
			return;
		if (srvSecInfos.TryGetValue(securityInfo.roleName, out var oldSecInfo))
		{
			if (oldSecInfo.CompareTo(securityInfo) > 0)
				srvSecInfos[securityInfo.roleName] = securityInfo;
		}
		else
			srvSecInfos.Add(securityInfo.roleName, securityInfo);
	}

	/// <summary>
	/// Scans the whole list on each call, so a recursive walk costs one full pass per group
	/// visited.
	/// </summary>
	private IList<ElementTreeViewNode> GetChildNodes(
	  ElementTreeViewNode node,
	  IEnumerable<ElementTreeViewNode> nodeList)
	{
		return nodeList.Where<ElementTreeViewNode>(c => c.ParentID == node.ID).ToList<ElementTreeViewNode>();
	}

	private void AddDeviceProperty(ElementTreeViewNode elementTreeViewNode, RegistryProperty regProp, TimeZoneInfo propsTz)
	{
		deviceProperties.Add(new TreeDeviceProperty(elementTreeViewNode, regProp, propsTz));
	}

	/// <summary>
	/// Adds one grid row per table entry. A plain value is wrapped in a single item with no first
	/// argument and no obsolescence date, so it still gets exactly one row. Properties whose type
	/// is still None add nothing.
	/// </summary>
	private void AddTableDeviceProperties(
	  ElementTreeViewNode elementTreeViewNode,
	  RegistryProperty regProp,
	  TimeZoneInfo propsTz)
	{
		if (regProp.type == PropType.None)
			return;
		if (!(regProp.value is PropertyTable propertyTable))
		{
			Nullable<DateTime> obsolescenceDate = new Nullable<DateTime>();
			PropertyTableItem propertyTableItem = new PropertyTableItem(null, obsolescenceDate, regProp.value);
			tableProperties.Add(new TableDeviceProperty(elementTreeViewNode, regProp.type, propertyTableItem, propsTz));
		}
		else
		{
			foreach (PropertyTableItem entry in propertyTable.Entries)
				tableProperties.Add(new TableDeviceProperty(elementTreeViewNode, regProp.type, entry, propsTz));
		}
	}

	private void ApplyElementCaptions()
	{
		// The prefix is the group label followed by a resource string. The element-specific label
		// is appended below.
		string str1 = CommonFields.str_Group + ResourceStrings.DecryptString("", 58183);
		// Element types not listed keep the designer captions and all columns visible.
		switch (elementType)
		{
			case ElementType.MonitoringObject:
				string str2 = str1 + CommonFields.str_MonitoringObject;
				nameColumn.Caption = str2;
				typeColumn.Visible = false;
				break;
			case ElementType.GeoFence:
				string str3 = str1 + CommonFields.str_GeoFence;
				nameColumn.Caption = str3;
				groupColumn.Visible = false;
				enabledColumn.Visible = false;
				break;
			case ElementType.Driver:
				string str4 = str1 + CommonFields.str_Driver;
				nameColumn.Caption = str4;
				enabledColumn.Visible = false;
				groupColumn.Visible = false;
				break;
			case ElementType.Implement:
				string str5 = str1 + CommonFields.str_Implement;
				nameColumn.Caption = str5;
				groupColumn.Visible = false;
				break;
			case ElementType.Task:
				string str6 = str1 + CommonFields.str_Task;
				nameColumn.Caption = str6;
				groupColumn.Visible = false;
				enabledColumn.Visible = false;
				break;
		}
	}

	private void ApplyColumnCaption()
	{
		string str = CommonFields.str_Group + ResourceStrings.DecryptString("", 61824);
		switch (elementType)
		{
			case ElementType.MonitoringObject:
				gridNameColumn.Caption = str + CommonFields.str_MonitoringObject;
				gridValueColumn.Visible = false;
				break;
			case ElementType.GeoFence:
				gridNameColumn.Caption = str + CommonFields.str_GeoFence;
				gridUnitColumn.Visible = false;
				break;
			case ElementType.Driver:
				gridNameColumn.Caption = str + CommonFields.str_Driver;
				gridUnitColumn.Visible = false;
				break;
			case ElementType.Implement:
				gridNameColumn.Caption = str + CommonFields.str_Implement;
				gridUnitColumn.Visible = false;
				break;
			case ElementType.Task:
				gridNameColumn.Caption = str + CommonFields.str_Task;
				gridUnitColumn.Visible = false;
				break;
		}
	}

	/// <summary>
	/// elementNodes may be null before the control is loaded, in which case nothing is read and
	/// propTypes is left unchanged.
	/// </summary>
	private void ForEachRegistryProperty(Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo> action)
	{
		if (elementNodes == null)
			return;
		foreach (ElementTreeViewNode node in elementNodes)
		{
			// The type starts as None, so a node whose lookup leaves it unset is skipped both by
			// the propTypes check below and by AddTableDeviceProperties.
			RegistryProperty regProp = new RegistryProperty(propertyName)
			{
				type = PropType.None
			};
			shell.PropertiesRegistry.GetPropsTable(elementType, node.ID, false, new RegistryProperty[1]
			{
			  regProp
			}, true);
			// The value is replaced before the action runs, so rows hold the replacement object
			// and not the one GetPropsTable put into regProp.
			CloneRegistryValue(regProp);
			TimeZoneInfo propsTz = shell.GetDeviceTimeZone(node.ID);
			action(node, regProp, propsTz);
			if (regProp.type != PropType.None && !propTypes.Contains(regProp.type))
				propTypes.Add(regProp.type);
			// Records which node InitializeEditors should focus once the tree is filled.
			if (node.ID == elementGuid)
				pendingGuid = node.ID;
		}
		// propType is always added, even when no node has it, so the repositories built from
		// propTypes can edit values of that type.
		if (!propTypes.Contains(propType))
			propTypes.Add(propType);
	}

	private static void CloneRegistryValue(RegistryProperty regProp)
	{
		// For this type the value is either a PropertyTable or a TareTable, each cloned by its own
		// Clone. Other table values go through CloneObject, and non-table values are kept as they
		// are.
		if (regProp.type == PropType.PricesByTimeValue)
			regProp.value = regProp.value is PropertyTable propertyTable ? propertyTable.Clone() : ((TareTable)regProp.value).Clone();
		else if (regProp.value is PropertyTable)
			regProp.value = GlobalSettingsExtenders.CloneObject(regProp.value);
	}

	private void InitializeEditors(object sender, EventArgs e)
	{
		if (base.DesignMode)
			return;
		// The tree and grid repositories are built from the same propTypes but route button
		// presses to different handlers, and they differ in the sixth constructor flag.
		treeList.ExternalRepository = new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, propTypes.ToArray(), true, new Action<object, ButtonPressedEventArgs>(TreeButtonPressed), true, true, true);
		propertiesGrid.ExternalRepository = new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, propTypes.ToArray(), true, new Action<object, ButtonPressedEventArgs>(GridButtonPressed), false, true, true);
		gridNameColumn.ColumnEdit = CreateEditorRepositoryItem();
		gridNameColumn.ColumnEdit.EditValueChanged += new EventHandler(OnLookupEditValueChanged);
		// The type combo is shared by nameColumn2 and gridEnabledColumn. If the repository has no
		// such item, the method stops here, skipping highlight setup, style tracking and initial
		// focus.
		RepositoryItemImageComboBox repositoryItemImageCombo = treeList.ExternalRepository.Items[RepositoryItemName.RepositoryRegistryType.ToString()] as RepositoryItemImageComboBox;
		if (repositoryItemImageCombo == null)
			return;
		repositoryItemImageCombo.GlyphAlignment = HorzAlignment.Center;
		nameColumn2.ColumnEdit = repositoryItemImageCombo;
		gridEnabledColumn.ColumnEdit = repositoryItemImageCombo;
		UpdateHighlightColor(treeList.LookAndFeel);
		treeList.LookAndFeel.StyleChanged += new EventHandler(OnLookAndFeelChanged);
		ActiveControl = treeList;
		// Data is refreshed before focusing so that FindNodeByKeyID can find pendingGuid. The next
		// line assumes the tree has at least one root node.
		treeList.RefreshDataSource();
		gridView.RefreshData();
		treeList.Nodes.FirstNode.Expand();
		treeList.SetFocusedNode(treeList.FindNodeByKeyID(pendingGuid));
		treeList.FocusedColumn = valueColumn;
		treeList.MakeNodeVisible(treeList.FocusedNode);
	}

	/// <summary>
	/// Moves the focused grid row to the element chosen in the lookup. Values that are not a Guid,
	/// are unknown in elementNodesById, or are Guid.Empty leave the row unchanged, as does having
	/// no focused row.
	/// </summary>
	private void OnLookupEditValueChanged(object sender, EventArgs e)
	{
		LookUpValueMatcher matcher = new LookUpValueMatcher();
		matcher.LookUp = (TreeListLookUpEdit) sender;
		object editValue = matcher.LookUp.EditValue;
		if (!(editValue is Guid nodeId))
			return;
		if (!elementNodesById.TryGetValue(nodeId, out ElementTreeViewNode node))
			return;
		matcher.Target = (TableDeviceProperty) gridView.GetFocusedRow();
		if (matcher.Target == null || (Guid) matcher.LookUp.EditValue == Guid.Empty)
			return;
		matcher.Target.node = node;
		matcher.Target.timeZone = shell.GetDeviceTimeZone(node.ID);
		// The row takes its type from the first table property the matcher accepts, falling back
		// to propType. Its table item is then reset to an empty one, so the old element's value is
		// not carried over.
		TableDeviceProperty sameProperty = tableProperties.FirstOrDefault(matcher.MatchesLookUpValue);
		matcher.Target.Type = sameProperty != null ? sameProperty.Type : propType;
		matcher.Target.tableItem = new PropertyTableItem();
	}

	/// <summary>
	/// Each element type gets a lookup restricted to its own owner-group type. Only
	/// MonitoringObject wires TreeNodeEnabled to decide which tree nodes can be picked. Any other
	/// type falls back to buttonEditor.
	/// </summary>
	private RepositoryItem CreateEditorRepositoryItem()
	{
		switch (elementType)
		{
			case ElementType.MonitoringObject:
				RegistryValuePersistentRepository monObjectsRepository = new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, new PropType[1]
				{
		  PropType.OwnerGroup
				}, false, null, false, false, true);
				monObjectsRepository.CheckNodeEnabled += new EventHandler<NodeEnabledEventArgs>(TreeNodeEnabled);
				return monObjectsRepository.Items[RepositoryItemName.rpei_ElementDevice.ToString()] as RepositoryItemTreeListLookUpEdit;
			case ElementType.GeoFence:
				return new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, new PropType[1]
				{
		  PropType.OwnerGroupGeofence
				}, false, null, false, false, true).Items[RepositoryItemName.rpei_ElementGeofence.ToString()] as RepositoryItemTreeListLookUpEdit;
			case ElementType.Driver:
				return new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, new PropType[1]
				{
		  PropType.OwnerGroupDriver
				}, false, null, false, false, true).Items[RepositoryItemName.rpei_ElementDriver.ToString()] as RepositoryItemTreeListLookUpEdit;
			case ElementType.Implement:
				return new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, new PropType[1]
				{
		  PropType.OwnerGroupImplement
				}, false, null, false, false, true).Items[RepositoryItemName.rpei_ElementImplement.ToString()] as RepositoryItemTreeListLookUpEdit;
			case ElementType.Task:
				return new RegistryValuePersistentRepository(shell, treeList.LookAndFeel, new PropType[1]
				{
		  PropType.OwnerGroupTask
				}, false, null, false, false, true).Items[RepositoryItemName.rpei_ElementTask.ToString()] as RepositoryItemTreeListLookUpEdit;
			default:
				return buttonEditor;
		}
	}
}
