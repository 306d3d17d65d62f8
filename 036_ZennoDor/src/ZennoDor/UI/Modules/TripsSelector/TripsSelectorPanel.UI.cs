/*
 * Builds the captions of grouped rows and handles mouse, keyboard and menu events for the trips
 * grid and the tree list. Group captions are filled from one settings format string with the time
 * span, file name and file position of the first and last data rows under each group, taken from
 * sharedTrips and GridValues by row handle. Right-clicks choose among the tree, band, grid and
 * column menus from hit-testing, and set ActiveBand or ActiveColumn for the band menu's items.
 * Enter, focus and menu actions move focus with ApplyFocusedEntry and can switch the map to the
 * focused trip or area.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using GridBand = DevExpress.XtraGrid.Views.BandedGrid.GridBand;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel
	{
		private void OnGroupRowCustomDraw(object sender, RowObjectCustomDrawEventArgs e)
		{
			var View = (GridView)sender;
			var ee = (GridGroupRowInfo)e.Info;
			// HasError latches: once one caption fails, every later group row shows str_Error
			// without trying again while it stays set.
			if (HasError == false)
			{
				try
				{
					var col = (SharerState)ee.Column.Tag;
					int vehicleLevelCreationIndex = col.Sharer.creationIndex;
					// Descending through the first child at each level reaches the group's topmost
					// data row, and through the last child its bottom one; their trips give the
					// start and end of the group's span.
					int RowUp = ee.RowHandle;
					while (View.IsGroupRow(RowUp))
						RowUp = View.GetChildRowHandle(RowUp, 0);
					int RowDn = ee.RowHandle;
					while (View.IsGroupRow(RowDn))
						RowDn = View.GetChildRowHandle(RowDn, View.GetChildRowCount(RowDn) - 1);
					bool flag = View.IsRowSelected(e.RowHandle);
					string viewFormat;
					// Takes the first entry of the settings for this element; the checked view
					// item picks which of its three format strings is used, or an empty format if
					// none is checked.
					var sets = (ModComSettings)ZennoDor.GetMySettings(SettingsType.AutoGRAPHSettings, ElementType.TripsSelectorElement, Guid.Empty)[0];
					if (ShortViewItem.Checked)
						viewFormat = sets.shortViewFormat;
					else if (NormalViewItem.Checked)
						viewFormat = sets.normalViewFormat;
					else if (DetailViewItem.Checked)
						viewFormat = sets.detailViewFormat;
					else
						viewFormat = string.Empty;

					var tsUp = sharedTrips[RowUp];
					var tsDn = sharedTrips[RowDn];
					// Numeric format from ResourceStrings, shared by the index and colour values
					// written in the "<value:text>" pieces below.
					string indexFormat = ResourceStrings.DecryptString("", 57807);
					// Format arguments: {0} column caption, {1} group value, {2} index with grid
					// value, {3}/{4} local start and end times, {5}/{6} file names, {7}/{8}
					// positions in the files, {9} child count, {10}/{11} sharer times, which are
					// formatted without local conversion. A file ID keeps a one-based file index
					// in its top byte and a position in the low 24 bits, so 0x02000010 gives
					// FileNames[1] and 16.
					ee.GroupText = string.Format(viewFormat,
										   ee.Column.Caption, ee.GroupValueText,
										   "<" + (flag ? col.FirstIndex : col.SecondIndex).ToString(indexFormat) + ":" + GridValues[vehicleLevelCreationIndex, RowUp] + ">",
										   tsUp.timeSpan.startDateTime.ToLocalTime().ToString(sets.dateTimeFormat),
										   tsDn.timeSpan.endDateTime.ToLocalTime().ToString(sets.dateTimeFormat),
										   FileNames[(tsUp.startFileID >> 24) - 1],
										   FileNames[(tsDn.endFileID >> 24) - 1],
										   tsUp.startFileID & 0x00FFFFFF,
										   tsDn.endFileID & 0x00FFFFFF,
										   "<" + System.Drawing.SystemColors.GrayText.ToArgb().ToString(indexFormat) + ":" + View.GetChildRowCount(ee.RowHandle).ToString() + ">",
										   tsUp.timeSpanBySharer.startDateTime.ToString(sets.dateTimeFormat),
										   tsDn.timeSpanBySharer.endDateTime.ToString(sets.dateTimeFormat));
				}
				catch
				{
					// Any failure while building the text, including a bad cast or an index out of
					// range, falls back to the error caption.
					HasError = true;
					ee.GroupText = str_Error;
				}
			}
			else
				ee.GroupText = str_Error;
		}

		private void OnGridMouseDown(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Right:
					// Cleared on every right-click so the band menu's edit and delete items act
					// only on what this click selects.
					ActiveBand = null;
					ActiveColumn = null;
					// Outside banded mode, only clicks on the band panel of bandedGridView matter;
					// they are traced to the top-level band before the tree menu is shown.
					if (!BandedModeItem.Checked)
					{
						BandedGridHitInfo hi = bandedGridView.CalcHitInfo(e.Location);
						if (hi != null && hi.InBandPanel && hi.Band != null)
						{
							GridBand ParentBand = hi.Band;
							while (ParentBand.BandLevel > 0)
								ParentBand = ParentBand.ParentBand;

							// Top-level bands that are listed as hidden or have a blank caption
							// get no menu at all.
							if (HiddenBandCaptions.Contains(ParentBand.Caption)
							    || string.IsNullOrWhiteSpace(ParentBand.Caption))
								return;

							int idx = 0;
							var grid = (GridControl)sender;
							foreach (var link in TreePopupMenu.ItemLinks)
							{
								// Checks and tags the tree menu item whose position equals the
								// band's FixedStyle cast to int, so the menu opens showing the
								// band's current fixing.
								if ((int) ParentBand.Fixed == idx)
								{
									((BarBaseButtonItemLink)link).Item.Tag = ParentBand;
									((BarCheckItem)((BarBaseButtonItemLink)link).Item).Checked = true;
								}

								idx++;
							}

							TreePopupMenu.ShowPopup(grid.PointToScreen(e.Location));
							return;
						}

						// A right-click anywhere else in non-banded mode opens the general grid
						// menu.
						GridPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
						return;
					}

					// In banded mode the view is looked up at the click point, and the click does
					// nothing unless it lands on an AdvBandedGridView.
					var gv = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
					if (gv == null)
						return;

					BandedGridHitInfo hitInfo = gv.CalcHitInfo(e.Location);
					if (hitInfo == null)
						return;

					switch (hitInfo.HitTest)
					{
						case BandedGridHitTest.Band:
							{
								// Bands for which IsBandSelectable is true get no band menu.
								if (IsBandSelectable(hitInfo.Band))
									return;

								EditItem.Caption = str_EditBand;
								DeleteItem.Caption = str_DeleteBand;
								ActiveBand = hitInfo.Band;
								BandPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
								break;
							}

						case BandedGridHitTest.Column:
							{
								// Columns of left-fixed bands cannot be edited or deleted from
								// this menu.
								if (hitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
									return;
								EditItem.Caption = str_EditColumn;
								DeleteItem.Caption = str_DeleteColumn;
								ActiveColumn = hitInfo.Column;
								BandPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
								break;
							}

						default:
							{
								GridPopupMenu.ShowPopup(gridControl.PointToScreen(e.Location));
								break;
							}
					}

					break;

				default:
					return;
			}
		}

		/// <summary>
		/// Returns true when the band or any of its parent bands has a caption in
		/// HiddenBandCaptions, checking from the band up to the root.
		/// </summary>
		private bool IsBandSelectable(GridBand band)
		{
			GridBand CurBand = band;
			while (CurBand.BandLevel > 0)
			{
				if (HiddenBandCaptions.Contains(CurBand.Caption))
					return true;
				CurBand = CurBand.ParentBand;
			}
			if (HiddenBandCaptions.Contains(CurBand.Caption))
				return true;
			return false;
		}

		/// <summary>
		/// Opens the grid menu only for right-clicks in the Regular state, and only over rows,
		/// previews, cells or empty space.
		/// </summary>
		private void OnTreeListMouseDown(object sender, MouseEventArgs e)
		{
			var tl = (TreeList)sender;
			switch (e.Button)
			{
				case MouseButtons.Right:
					var es = tl.State;
					if (es == TreeListState.Regular)
					{
						var hi = tl.CalcHitInfo(e.Location);
						switch (hi.HitInfoType)
						{
							case HitInfoType.Row:
							case HitInfoType.RowPreview:
							case HitInfoType.Cell:
							case HitInfoType.Empty:
								GridPopupMenu.ShowPopup(tl.PointToScreen(e.Location));
								break;
						}
					}
					break;
			}
		}

		private void OnAreaGroupBySelected(object sender, EventArgs e)
		{
			// The tree band caption becomes the display text of the first item that
			// IsAreaGroupingItem accepts, or null if none does; the panel is then rebuilt with the
			// same arguments as a reload.
			TreeBand.Caption = repositoryAreaGroupByComboBoxItems.FirstOrDefault(IsAreaGroupingItem)?.Display;

			RefreshPanel(ZennoDor,
											AreaFilterEnabled,
											AreaGroupingEnabled,
											areaResult,
											DevPrmGroups,
											dataArrays,
											switchStatusByName,
											defaultStatuses,
											AddressPriority,
											IsFiltered,
											SelectedSharerId,
											sharers,
											sourceArrays,
											ArrayBuffer,
											sharedTrips,
											TripArray,
											GridValues,
											Implements,
											FilteredImplements,
											FileNames,
											true,
											ModIndSettings.Position.Bottom,
											true
											, false);
		}

		private void OnReloadClick(object sender, ItemClickEventArgs e)
		{
			RefreshPanel(ZennoDor,
											AreaFilterEnabled,
											AreaGroupingEnabled,
											areaResult,
											DevPrmGroups,
											dataArrays,
											switchStatusByName,
											defaultStatuses,
											AddressPriority,
											IsFiltered,
											SelectedSharerId,
											sharers,
											sourceArrays,
											ArrayBuffer,
											sharedTrips,
											TripArray,
											GridValues,
											Implements,
											FilteredImplements,
											FileNames,
											true,
											ModIndSettings.Position.Bottom,
											true
											, false);
		}

		private void OnShowItemsClick(object sender, ItemClickEventArgs e)
		{
			// The last argument tells ApplyColumnGrouping whether the clicked item was ShowAllItem
			// rather than ShowSelectedItem.
			ApplyColumnGrouping(bandedGridView, OnFocusedRowChanged, ShowAllItem.Checked, ShowSelectedItem.Checked, sharers, e.Item == ShowAllItem);
		}

		/// <summary>
		/// Sets the selected band's visibility and its left fixing from the check state, then moves
		/// it to the first band position.
		/// </summary>
		private void OnFixBandClick(object sender, ItemClickEventArgs e)
		{
			GridBand bnd = SelectedBand;
			bnd.Visible = FixBandItem.Checked;
			SelectedBand.Fixed = FixBandItem.Checked ? FixedStyle.Left : FixedStyle.None;

			bandedGridView.Bands.MoveTo(0, SelectedBand);
		}

		private void OnShowFooterClick(object sender, ItemClickEventArgs e)
		{
			bandedGridView.OptionsView.ShowFooter = ((BarCheckItem)e.Item).Checked;
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					{
						// Ctrl+Enter moves focus to the lowest level and leaves the map alone;
						// plain Enter moves to the highest level and also shows the row on the
						// map.
						ApplyFocusedEntry((GridControl)sender, e.Control ? PositionType.LowestLevel : PositionType.HighestLevel);
						if (!e.Control)
							ShowRowOnMap((GridControl)sender);
						e.Handled = true;
					}
					break;

				case Keys.C:
					// Ctrl+C is passed to the default action item and marked handled so the grid's
					// own copy does not run.
					if (e.Modifiers.HasFlag(Keys.Control))
					{
						DefaultActionItem.PerformClick();
						e.Handled = true;
					}

					break;

				default:
					break;
			}
		}

		private void OnGridEnter(object sender, EventArgs e)
		{
			// Entering the grid follows the Enter key rule, reading Ctrl from the current modifier
			// state because no key event is present.
			ApplyFocusedEntry((GridControl)sender, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.LowestLevel : PositionType.HighestLevel);
			if (!Control.ModifierKeys.HasFlag(Keys.Control))
				ShowRowOnMap((GridControl)sender);
		}

		private void OnTreeListKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Enter:
					{
						if (!e.Control)
							ShowImplementOnMap((TreeList)sender);
						e.Handled = true;
					}
					break;

				default:
					break;
			}
		}

		private void OnTreeListEnter(object sender, EventArgs e)
		{
			if (!Control.ModifierKeys.HasFlag(Keys.Control))
			{
				ShowImplementOnMap((TreeList)sender);
			}
		}

		/// <summary>
		/// Only a focused data row with a trip and a non-empty map file name changes the map; the
		/// map is switched before the current vehicle is made visible on it.
		/// </summary>
		private void ShowRowOnMap(GridControl grid)
		{
			var gv = (GridView)grid.FocusedView;
			var focusedRowHandle = gv.FocusedRowHandle;
			var isDataRow = gv.IsDataRow(focusedRowHandle);

			if (!isDataRow)
				return;
			var span = sharedTrips;
			if (span == null || sharedTrips[focusedRowHandle] == null)
				return;
			if (string.IsNullOrEmpty(sharedTrips[focusedRowHandle].areaMapFileName))
				return;
			((ITripsSelectorProvider)ZennoDor.TripsSelector)
				.SetCurrentMap(sharedTrips[focusedRowHandle].areaMapFileName);

			((ITripsSelectorProvider)ZennoDor.TripsSelector).MakeCurrentVehicleVisible();
		}

		/// <summary>
		/// The focused tree row must be an ImplementInfo with a map file name; its map is set first
		/// and its area id is then selected on that map.
		/// </summary>
		private void ShowImplementOnMap(TreeList tl)
		{
			ImplementInfo di = tl.GetFocusedRow() as ImplementInfo;

			if (di == null)
				return;
			if (string.IsNullOrEmpty(di.MapFileName)) return;
			((ITripsSelectorProvider)ZennoDor.TripsSelector).SetCurrentMap(di.MapFileName);

			((ITripsSelectorProvider)ZennoDor.TripsSelector).SetCurrentGSGroupOrGeoFence(di.AreaId);
		}

		private void OnPositionItemClick(object sender, ItemClickEventArgs e)
		{
			// ExpandAllItem moves focus to the lowest level; any other position item moves it to
			// the highest.
			ApplyFocusedEntry(gridControl, e.Item == ExpandAllItem ? PositionType.LowestLevel : PositionType.HighestLevel);
		}
	}
}
