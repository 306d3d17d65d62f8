/*
 * Handles row-level behaviour of the trips grid: it turns the focused row into a current file
 * position and time, keeps menu items in step with grouping mode and focus, and collapses groups.
 * It also copies rows and formats cell and group-row text. Focus changes flow through
 * InvalidateSources, which clamps SelectedEndTime and ReferenceTime into the focused trip's time
 * span before telling the provider. The code shares sharedTrips, which is indexed by row handle,
 * along with FirstFileId, SelectedEndTime and ReferenceTime. When AreaGroupingEnabled is set, the
 * tree list takes over the collapse and copy actions from the banded grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Extenders;
using DevExpress.Data.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		/// <summary>
		/// Picks the focused trip's start or end file ID and time according to position, then hands
		/// them to the provider. Group rows and a null sharedTrips leave all state unchanged.
		/// </summary>
		private void ApplyFocusedEntry(GridControl grid, PositionType position)
		{
			GridView view = (GridView)grid.FocusedView;
			int rowHandle = view.FocusedRowHandle;
			if (!view.IsDataRow(rowHandle))
				return;
			if (sharedTrips == null)
				return;
			if (position == PositionType.Start)
			{
				// The row handle indexes sharedTrips directly, so data row handles must follow the
				// list order.
				FirstFileId = sharedTrips[rowHandle].startFileID;
				SelectedEndTime = sharedTrips[rowHandle].timeSpan.startDateTime;
			}
			else
			{
				FirstFileId = sharedTrips[rowHandle].endFileID;
				SelectedEndTime = sharedTrips[rowHandle].timeSpan.endDateTime;
			}
			((ITripsSelectorProvider)ZennoDor.TripsSelector).SetCurrentEntry(FirstFileId, SelectedEndTime, position);
		}

		private void UpdateMenuState(object sender, EventArgs e)
		{
			// In area grouping mode these grid-only items are hidden rather than just disabled.
			BarItemVisibility visibility = AreaGroupingEnabled ? BarItemVisibility.Never : BarItemVisibility.Always;
			ShowAllItem.Visibility = visibility;
			bandsMenuItem.Visibility = visibility;
			ShowSelectedItem.Visibility = visibility;
			showGroupsItem.Visibility = visibility;
			addColumnItem.Visibility = visibility;
			ExpandAllItem.Visibility = visibility;

			GridView view = (GridView)gridControl.FocusedView;
			bandsMenuItem.Enabled = ShowAllItem.Checked;
			copyOptionItem.Enabled = AreaGroupingEnabled || ShowAllItem.Checked;
			// Adding a column and expanding apply only when a data row is focused, not a group
			// row.
			bool isDataRow = view.IsDataRow(view.FocusedRowHandle);
			addColumnItem.Enabled = isDataRow;
			ExpandAllItem.Enabled = isDataRow;
			exportMenuItem.Enabled = sourceArrays != null;
			exportItem.Enabled = sourceArrays != null;
			clearItem.Enabled = !AreaGroupingEnabled;
			pasteItem.Enabled = !AreaGroupingEnabled;
		}

		private void CollapseOrExpandRows(object sender, ItemClickEventArgs e)
		{
			int rowHandle = bandedGridView.FocusedRowHandle;
			if (AreaGroupingEnabled)
			{
				SourceTreeList.CollapseAll();
				return;
			}
			// BeginUpdate and EndUpdate batch the collapse and refocus into one repaint. The
			// handle captured before collapsing is restored and scrolled into view.
			bandedGridView.BeginUpdate();
			bandedGridView.CollapseAllGroups();
			bandedGridView.FocusedRowHandle = rowHandle;
			bandedGridView.MakeRowVisible(rowHandle);
			bandedGridView.EndUpdate();
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// A focus change notifies the provider and resets the reference time, without
			// reloading, keeping position or redrawing.
			InvalidateSources(true, false, false, false, true);
		}

		/// <summary>
		/// Moves the selected time into the focused trip's span. For example, with a trip from
		/// 10:00 to 10:30, a time of 09:50 becomes 10:00 with startFileID, 10:40 becomes 10:30 with
		/// endFileID, and 10:15 stays unchanged.
		/// </summary>
		private void InvalidateSources(bool notify, bool reload, bool keepPosition, bool redraw, bool resetReference = true)
		{
			if (sharedTrips != null && !keepPosition)
			{
				int rowHandle = bandedGridView.FocusedRowHandle;
				// A negative handle (a group row) skips clamping, but the notification below still
				// goes out when notify is set.
				if (rowHandle >= 0)
				{
					SharedTripInfo trip = sharedTrips[rowHandle];
					if (SelectedEndTime < trip.timeSpan.startDateTime)
					{
						FirstFileId = trip.startFileID;
						SelectedEndTime = trip.timeSpan.startDateTime;
					}
					else if (SelectedEndTime > trip.timeSpan.endDateTime)
					{
						FirstFileId = trip.endFileID;
						SelectedEndTime = trip.timeSpan.endDateTime;
					}
					if (notify)
					{
						// resetReference moves both ReferenceTime and ReferenceStart to the trip
						// start. Otherwise only ReferenceTime is clamped, and ReferenceStart keeps
						// its value.
						if (resetReference)
						{
							ReferenceTime = ReferenceStart = trip.timeSpan.startDateTime;
						}
						else if (ReferenceTime < trip.timeSpan.startDateTime)
						{
							ReferenceTime = trip.timeSpan.startDateTime;
						}
						else if (ReferenceTime > trip.timeSpan.endDateTime)
						{
							ReferenceTime = trip.timeSpan.endDateTime;
						}
					}
				}
			}
			if (notify)
			{
				((ITripsSelectorProvider)ZennoDor.TripsSelector).InvalidSources(SourceChangeType.TripsSelector, ZennoDor.Guid, reload, keepPosition, redraw);
			}
		}

		private void CopySelectedRows(object sender, ItemClickEventArgs e)
		{
			if (AreaGroupingEnabled)
			{
				SourceTreeList.CopyToClipboard();
				return;
			}
			Tuple<int, string> result = GridViewExtenders.GetSelectedRowsAsText(bandedGridView, new GetCellTextDelegate(GetColumnDisplayText));
			// Zero copied rows leaves the clipboard untouched and shows no popup.
			if (result.Item1 == 0)
				return;
			Clipboard.SetText(result.Item2);
			AppBootstrap.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, result.Item1) + Environment.NewLine + ResourceStrings.DecryptString("", 62270), PopupType.Info, null);
		}

		private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// While group text is enabled, data cells keep their default text, because
			// FormatGroupRowText returns early for them.
			if (isGroupTextEnabled)
			{
				FormatGroupRowText(sender, e);
				return;
			}
			// Converts the list source index to a row handle, so ResolveCellText uses the same
			// indexing as sharedTrips.
			int rowHandle = bandedGridView.GetRowHandle(e.ListSourceRowIndex);
			e.DisplayText = ResolveCellText(e.Column, rowHandle, Subscription);
		}

		private void FormatGroupRowText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (!e.IsForGroupRow)
				return;
			GridView view = (GridView)sender;
			// Once any exception sets HasError, every later group row shows the error text without
			// trying again.
			if (HasError)
			{
				e.DisplayText = str_Error;
				return;
			}
			try
			{
				SharerState state = (SharerState)e.Column.Tag;
				int sharerIndex = state.Sharer.creationIndex;

				// Follows first children and then last children down through nested groups to
				// reach the group's first and last data rows. Their trips give the overall start
				// and end.
				int firstHandle = e.GroupRowHandle;
				while (view.IsGroupRow(firstHandle))
					firstHandle = view.GetChildRowHandle(firstHandle, 0);
				int lastHandle = e.GroupRowHandle;
				while (view.IsGroupRow(lastHandle))
					lastHandle = view.GetChildRowHandle(lastHandle, view.GetChildRowCount(lastHandle) - 1);
				bool isSelected = view.IsRowSelected(e.GroupRowHandle);

				ModComSettings settings = (ModComSettings)ZennoDor.GetMySettings(SettingsType.TripsSelector, ElementType.User, default(Guid), InheritType.Inherit)[0];
				string format = string.Empty;
				// If no view item is checked, format stays empty and the group text comes out
				// empty.
				if (ShortViewItem.Checked)
					format = settings.shortViewFormat;
				else if (NormalViewItem.Checked)
					format = settings.normalViewFormat;
				else if (DetailViewItem.Checked)
					format = settings.detailViewFormat;

				SharedTripInfo firstTrip = sharedTrips[firstHandle];
				SharedTripInfo lastTrip = sharedTrips[lastHandle];
				// Selected groups use FirstIndex as the colour and all other groups use
				// SecondIndex.
				int color = isSelected ? state.FirstIndex : state.SecondIndex;

				object[] args = new object[10];
				args[0] = e.Column.Caption;
				args[1] = e.Value;
				args[2] = ResourceStrings.DecryptString("", 60777) + color.ToString(ResourceStrings.DecryptString("", 62311)) + ResourceStrings.DecryptString("", 62627) + GridValues[sharerIndex, firstHandle] + ResourceStrings.DecryptString("", 59440);
				args[3] = firstTrip.timeSpan.startDateTime.ToLocalTime().ToString(settings.dateTimeFormat);
				args[4] = lastTrip.timeSpan.endDateTime.ToLocalTime().ToString(settings.dateTimeFormat);
				// File IDs hold a one-based file number in the top 8 bits and an offset in the low
				// 24 bits. For example, 0x02000010 gives FileNames[1] and offset 16.
				args[5] = FileNames[(firstTrip.startFileID >> 24) - 1];
				args[6] = FileNames[(lastTrip.endFileID >> 24) - 1];
				args[7] = firstTrip.startFileID & 0xFFFFFF;
				args[8] = lastTrip.endFileID & 0xFFFFFF;
				args[9] = ResourceStrings.DecryptString("", 60777) + SystemColors.GrayText.ToArgb().ToString(ResourceStrings.DecryptString("", 62311)) + ResourceStrings.DecryptString("", 62627) + view.GetChildRowCount(e.GroupRowHandle).ToString() + ResourceStrings.DecryptString("", 59440);
				// Placeholders {0} to {9} in the chosen format select from args. args[9] carries
				// the group's child row count in the gray text colour.
				e.DisplayText = string.Format(format, args);
			}
			catch
			{
				HasError = true;
				e.DisplayText = str_Error;
			}
		}
	}
}
