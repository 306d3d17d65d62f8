/*
 * Keeps the element tree's focused row in step with the selected element and tells the shell's
 * selector for the current element type which sources to reload. TrySelectNode and
 * FocusParentOfNode find a data row by GUID in the tree's data source list, then get its tree node
 * through the row's ID key before moving focus. UpdateSelection reads the focused node into shared
 * state (device GUID, path, source info, group path, child GUIDs) and compares that state with the
 * previous selection to decide whether the group source must be reloaded. InvalidateSources then
 * asks for the journeys source, and ApplySettings sets which columns and toolbar items are shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public partial class ElementSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Returns false when the GUID is empty, the data source is not a row list, or no row or
		/// tree node matches. Otherwise it focuses the node and returns true. For a device row of
		/// type Node with a source type given, it focuses the first child whose source matches that
		/// type, or the row itself when no child matches.
		/// </summary>
		internal bool TrySelectNode(Guid e, SourceType f = default(SourceType))
		{
			if (e == Guid.Empty)
			{
				return false;
			}
			// Tree node Pelrimex are used as indexes into this list further down, so the list order
			// must match the tree's node Pelrimex.
			List<ElementTreeListNode> nodes = elementTree.DataSource as List<ElementTreeListNode>;
			if (nodes == null)
			{
				return false;
			}
			ElementTreeListNode val = nodes.FirstOrDefault((ElementTreeListNode x) => x.GUID == e);
			if (val == null)
			{
				return false;
			}
			TreeListNode val2 = elementTree.FindNodeByKeyID(val.ID);
			if (val2 == null)
			{
				return false;
			}
			if (elementType == ElementType.Device && f != default(SourceType) && val.Type == GroupNodeType.Node)
			{
				// Clicking the toggle, instead of setting Checked, runs its click handler, so
				// hidden child rows are present before the children are searched.
				if (!ShowHiddenCheck.Checked)
				{
					ShowHiddenCheck.PerformClick();
				}
				if (!val2.Expanded)
				{
					val2.ExpandAll();
				}
				val2 = val2.Nodes.FirstOrDefault((TreeListNode x) => nodes[x.Id].sourceInfo != null && nodes[x.Id].sourceInfo.sourceType == f) ?? val2;
			}
			// Focus is reassigned only on a real change.
			if (elementTree.FocusedNode != val2)
			{
				elementTree.FocusedNode = val2;
			}
			return true;
		}

		/// <summary>
		/// Uses the same GUID-to-node lookup as TrySelectNode, then focuses that node's parent; a
		/// top-level node has no parent and nothing happens.
		/// </summary>
		internal void FocusParentOfNode(Guid e)
		{
			if (e == Guid.Empty)
			{
				return;
			}
			List<ElementTreeListNode> list = elementTree.DataSource as List<ElementTreeListNode>;
			if (list == null)
			{
				return;
			}
			ElementTreeListNode val2 = list.FirstOrDefault((ElementTreeListNode x) => x.GUID == e);
			if (val2 == null)
			{
				return;
			}
			TreeListNode val3 = elementTree.FindNodeByKeyID(val2.ID);
			if (val3 == null)
			{
				return;
			}
			TreeListNode parentNode = val3.ParentNode;
			if (parentNode == null)
			{
				return;
			}
			if (elementTree.FocusedNode != parentNode)
			{
				elementTree.FocusedNode = parentNode;
			}
		}

		/// <summary>
		/// Device settings supply the hide/show flags. Any other settings type, or null, falls back
		/// to defaults: groups included, optional columns hidden, no filtering.
		/// </summary>
		internal void ApplySettings(ModIndSettings e)
		{
			bool hideSerialNo;
			bool hideReceiving;
			bool hideMessage;
			bool hideDataSources;
			bool showCoordsActuality;
			bool showDataActuality;
			ModDevIndSettings modDevIndSettings = e as ModDevIndSettings;
			if (modDevIndSettings != null)
			{
				hideSerialNo = modDevIndSettings.hideSerialNo;
				hideReceiving = modDevIndSettings.hideReceiving;
				hideMessage = modDevIndSettings.hideMessage;
				hideDataSources = modDevIndSettings.hideDataSources;
				showCoordsActuality = modDevIndSettings.coordsActuality;
				showDataActuality = modDevIndSettings.dataActuality;
				IncludeGroups = modDevIndSettings.disableFilesView;
				IsFiltered = modDevIndSettings.coloringRows;
			}
			else
			{
				IncludeGroups = true;
				hideSerialNo = hideReceiving = hideMessage = hideDataSources = true;
				IsFiltered = false;
				showCoordsActuality = showDataActuality = false;
			}
			// With null settings the column setup is skipped, so the refresh timer below follows
			// whatever MessageColumn visibility was already set.
			if (e != null)
			{
				// The toolbar items appear only when data sources are not hidden and groups are
				// not included; the defaults (IncludeGroups true) always hide them.
				BarItemVisibility val = (!hideDataSources && !IncludeGroups) ? BarItemVisibility.Always : BarItemVisibility.Never;
				ShowHiddenCheck.Visibility = val;
				ShowGroupsCheck.Visibility = val;
				ModeMenu.Visibility = val;
				StatusItem.Visibility = val;
				NumberColumn.Visible = !e.hideNumber;
				ActionColumn.Visible = !e.hideIdentificator;
				SerialNoColumn.Visible = !hideSerialNo;
				ReceivingColumn.Visible = !hideReceiving;
				ReceivingColumn.ImageAlignment = StringAlignment.Center;
				MessageColumn.Visible = !hideMessage;
				MessageColumn.ImageAlignment = StringAlignment.Center;
				SquareColumn.Visible = !e.hideSquare;
				PerimeterColumn.Visible = !e.hidePerimeter;
				ChildColumn.Visible = showCoordsActuality;
				ChildColumn.ImageAlignment = StringAlignment.Center;
				DataActualityColumn.Visible = showDataActuality;
				DataActualityColumn.ImageAlignment = StringAlignment.Center;
				elementTree.OptionsView.ShowCheckBoxes = !e.hideCheckBoxes;
				if (e.autoheightHeaders)
				{
					elementTree.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
				}
				else
				{
					elementTree.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.False;
				}
			}
			RefreshTimer.Enabled = MessageColumn.Visible;
		}

		/// <summary>
		/// Two nulls or the same instance count as equal; one null does not. Otherwise the items
		/// are compared in order, so [a, b] and [b, a] differ.
		/// </summary>
		public bool enumerableEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
		{
			if (ReferenceEquals(e1, e2))
			{
				return true;
			}
			if (e1 == null || e2 == null)
			{
				return false;
			}
			return e1.SequenceEqual(e2);
		}

		/// <summary>
		/// Collects selection state from node e, reloads the group source only when that state
		/// changed, then stores it and reloads the journeys source for GUID f.
		/// </summary>
		private void UpdateSelection(TreeListNode e, Guid f)
		{
			elementTree.Refresh();
			List<ElementTreeListNode> list = elementTree.DataSource as List<ElementTreeListNode>;
			if (list == null)
			{
				return;
			}
			string text = null;
			List<Guid> value = null;
			// The Id is checked against the list because row lists and node Ids are matched by
			// index.
			if (e != null && e.Id >= 0 && e.Id < list.Count)
			{
				ElementTreeListNode val = list[e.Id];
				SourceInfo sourceInfo = val.sourceInfo;
				// A row with source info is a source child row. Its timestamp, type and format are
				// kept, but the device fields below come from its parent row.
				if (sourceInfo != null)
				{
					e = e.ParentNode;
					val = list[e.Id];
					DateTimeStamp = sourceInfo.dateTime;
					PrimarySourceType = sourceInfo.sourceType;
					BinaryFormat = sourceInfo.binFormatType;
				}
				else
				{
					DateTimeStamp = DateTime.MinValue;
					PrimarySourceType = default(SourceType);
					BinaryFormat = default(BinFormatType);
				}
				deviceGuid = val.GUID;
				FilePath = val.path;
				PrimarySource = sourceInfo;
				// In grouping mode the group is the node itself if it is a Group row, otherwise
				// its parent. Child GUIDs are gathered only when the group has a non-empty path.
				if (GroupingItem.Checked)
				{
					TreeListNode val2 = null;
					if (val.Type == GroupNodeType.Group)
					{
						val2 = e;
					}
					else if (e.ParentNode != null)
					{
						val2 = e.ParentNode;
					}
					if (val2 != null && val2.Id >= 0 && val2.Id < list.Count)
					{
						text = list[val2.Id].path;
						if (!string.IsNullOrEmpty(text))
						{
							CollectNodeGuids(list, val2.Nodes, value = new List<Guid>());
						}
					}
				}
				else if (ActiveGuid2 != Guid.Empty)
				{
					TreeListNode val3 = null;
					if (val.Type == GroupNodeType.Group)
					{
						val3 = e;
					}
					else if (e.ParentNode != null)
					{
						val3 = e.ParentNode;
					}
					if (val3 != null)
					{
						CollectNodeGuids(list, val3.Nodes, value = new List<Guid>());
					}
				}
			}
			else
			{
				DateTimeStamp = DateTime.MinValue;
				PrimarySourceType = default(SourceType);
				BinaryFormat = default(BinFormatType);
				deviceGuid = Guid.Empty;
				FilePath = null;
				PrimarySource = null;
			}
			// This comparison must run before LastAction and SelectedGuids are overwritten below.
			// A change in path, child GUIDs, filter state or active GUID triggers a group source
			// reload.
			if (LastAction != text || !enumerableEquals(SelectedGuids, value) || IsRebuilding != IsFilterActive || SelectedGuid != ActiveGuid2)
			{
				IsRebuilding = IsFilterActive;
				SelectedGuid = ActiveGuid2;
				switch (elementType)
				{
				case ElementType.Device:
					((GarraTix.IZennoDor)Shell).DeviceSelector.InvalidSources(SourceChangeType.DeviceGroupSource, f);
					break;
				case ElementType.Geofence:
					Shell.GeofenceSelector.InvalidSources(SourceChangeType.GeofenceGroupSource, f);
					break;
				case ElementType.Driver:
					Shell.DriverSelector.InvalidSources(SourceChangeType.DriverGroupSource, f);
					break;
				case ElementType.Implement:
					Shell.ImplementSelector.InvalidSources(SourceChangeType.ImplementGroupSource, f);
					break;
				}
			}
			LastAction = text;
			GroupPath = (text);
			SelectedGuids = value;
			if (ShellSelectedCallback != null)
			{
				ShellSelectedCallback(Shell, deviceGuid);
			}
			InvalidateSources(f);
			ApplyColumnChanges();
			ApplyColumnCaptions();
			ColumnsEditForm.UpdateColumnsAndChecked();
		}

		/// <summary>
		/// While ShowGroups is false, each call requests the journeys source, or the map variant
		/// when f is true. When ShowGroups is set, the unload variant is sent once and the flag is
		/// cleared, so the next call goes back to the normal request.
		/// </summary>
		private void InvalidateSources(Guid e, bool f = false)
		{
			switch (elementType)
			{
			// Element types not listed here request nothing.
			default:
				break;
			case ElementType.Device:
				if (!ShowGroups)
				{
					((GarraTix.IZennoDor)Shell).DeviceSelector.InvalidSources((!f) ? SourceChangeType.DeviceJourneysSource : SourceChangeType.DeviceJourneysMapSource, e);
					return;
				}
				((GarraTix.IZennoDor)Shell).DeviceSelector.InvalidSources(SourceChangeType.DeviceJourneysUnloadSource, e);
				ShowGroups = false;
				break;
			case ElementType.Geofence:
				if (!ShowGroups)
				{
					Shell.GeofenceSelector.InvalidSources((!f) ? SourceChangeType.GeofenceJourneysSource : SourceChangeType.GeofenceJourneysMapSource, e);
					return;
				}
				Shell.GeofenceSelector.InvalidSources(SourceChangeType.GeofenceJourneysUnloadSource, e);
				ShowGroups = false;
				break;
			case ElementType.Driver:
				if (!ShowGroups)
				{
					Shell.DriverSelector.InvalidSources((!f) ? SourceChangeType.DriverJourneysSource : SourceChangeType.DriverJourneysMapSource, e);
					return;
				}
				Shell.DriverSelector.InvalidSources(SourceChangeType.DriverJourneysUnloadSource, e);
				ShowGroups = false;
				break;
			case ElementType.Implement:
				if (!ShowGroups)
				{
					Shell.ImplementSelector.InvalidSources((!f) ? SourceChangeType.ImplementJourneysSource : SourceChangeType.ImplementJourneysMapSource, e);
				}
				else
				{
					Shell.ImplementSelector.InvalidSources(SourceChangeType.ImplementJourneysUnloadSource, e);
					ShowGroups = false;
				}
				break;
			}
		}
	}
}
