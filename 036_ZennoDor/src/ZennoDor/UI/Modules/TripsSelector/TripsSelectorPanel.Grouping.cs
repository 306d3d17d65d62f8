/*
 * Lays out the trip grid's rows and applies sharer-based column grouping. UpdateRowLayout scans
 * tagged columns to find how many rows the layout needs and to gather one status image size, which
 * then sets the panel size and row height. GetBandCaption builds a band's caption from its
 * columns' parameter info. ApplyColumnGrouping walks the visible sharers in order, sets group
 * indexes and the visibility of their second column and its band, then rebinds the data and
 * restores focus and the focus-changed handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{
		private void UpdateRowLayout()
		{
			// Starts at 1 so the view keeps at least one row; a column with RowIndex 2 and
			// RowCount 1 raises it to 3.
			int rightmostVisibleBand = 1;
			Size imageSize = Size.Empty;
			foreach (BandedGridColumn gridColumn in bandedGridView.Columns.Where(FilterDelegates.Instance.IsTagged))
			{
				rightmostVisibleBand = Math.Max(rightmostVisibleBand, gridColumn.RowIndex + 1);
				rightmostVisibleBand = Math.Max(rightmostVisibleBand, gridColumn.RowCount);
				DevPrmInfo devPrmInfo = ((TagObject)gridColumn.Tag).devPrmInfo;
				if (devPrmInfo != null)
				{
					DevSwitchPrmStatusInfo[] devPrmStates = null;
					// Dynamic statuses come from switchStatusByName for the config kinds (null if
					// the map is null or lacks the name) or from defaultStatuses for the enum
					// kind; any other kind leaves null.
					if (devPrmInfo.hasDynamicStatuses)
					{
						switch (devPrmInfo.onStatusesDefined)
						{
							case StatusesDefinedType._1config:
							case StatusesDefinedType._3config:
							case StatusesDefinedType._5config:
							case StatusesDefinedType._6config:
							case StatusesDefinedType._7config:
							case StatusesDefinedType._8config:
							case StatusesDefinedType._9config:
							case StatusesDefinedType._10config:
							case StatusesDefinedType._11config:
							case StatusesDefinedType._12config:
								if (switchStatusByName != null)
								{
									switchStatusByName.TryGetValue(devPrmInfo.name, out devPrmStates);
								}
								break;
							case StatusesDefinedType._2enum:
								devPrmStates = defaultStatuses;
								break;
						}
					}
					else
					{
						devPrmStates = devPrmInfo.onStatusesInfo;
					}

					// imageSize is passed by ref, so every tagged column's on and off statuses
					// feed one size shared across the loop.
					DevSwitchPrmStatusInfoExtenders.updateImageSize(devPrmStates, ref imageSize);
					DevSwitchPrmStatusInfoExtenders.updateImageSize(devPrmInfo.offStatusInfo, ref imageSize);
				}
			}

			if (bandedGridView != null)
			{
				rowCountColumn.RowCount = rightmostVisibleBand;
				// Vertical lines appear only when the layout spans more than one row.
				bandedGridView.OptionsView.ShowVerticalLines = ((rightmostVisibleBand <= 1) ? DefaultBoolean.False : DefaultBoolean.True);
			}

			bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, BandHeightFlag);
			PanelSize = imageSize;
			bandedGridView.RowHeight = imageSize.Height;
		}

		internal static string GetBandCaption(GridBand gb, bool showfullcaption)
		{
			string text = null;
			string text2 = null;
			// The first column whose parameter has a parent group wins and ends the search;
			// ungrouped captions are kept only while nothing has been set yet.
			foreach (BandedGridColumn item in GetAllBandColumns(gb).Where(FilterDelegates.Instance.IsBandedTagged))
			{
				DevPrmInfo devPrmInfo = ((TagObject)item.Tag).devPrmInfo;
				if (devPrmInfo != null)
				{
					if (devPrmInfo.parentGroup is null)
					{
						if (string.IsNullOrEmpty(text))
						{
							text2 = (text = devPrmInfo.caption);
						}
					}
					else
					{
						text = devPrmInfo.parentGroup.caption;
						text2 = devPrmInfo.caption;
						break;
					}
				}
			}

			// Short mode returns the group caption, full mode the parameter's own caption, and
			// both fall back to a resource string when empty.
			if (!showfullcaption)
			{
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}

				return ResourceStrings.DecryptString("", 59339);
			}

			if (!string.IsNullOrEmpty(text2))
			{
				return text2;
			}

			return ResourceStrings.DecryptString("", 59339);
		}

		private void ApplyColumnGrouping(BandedGridView gridView, FocusedRowChangedEventHandler prwchfocusedRowChanged, bool showgroups, bool showfullcaption, SharerInfo[] sis, bool reloaddata)
		{
			if (sis == null)
			{
				return;
			}

			// Pairs each visible sharer with its 1-based position in sis; visibility [true, false,
			// true] gives positions 1 and 3.
			List<Tuple<SharerInfo, int>> list = new List<Tuple<SharerInfo, int>>(sis.Length);
			for (int i = 0; i < sis.Length; i++)
			{
				if (sis[i].visible)
				{
					list.Add(new Tuple<SharerInfo, int>(sis[i], i + 1));
				}
			}

			if (!list.Any())
			{
				return;
			}

			GridControl gridControl = gridView.GridControl;
			gridControl.BeginUpdate();
			// The focused data row (or 0) is restored later, and the raw handle is compared after
			// rebinding.
			int focusedRowHandle = (gridView.IsDataRow(gridView.FocusedRowHandle) ? gridView.FocusedRowHandle : 0);
			int num = gridView.FocusedRowHandle;
			object dataSource = gridControl.DataSource;
			if (reloaddata)
			{
				// Detached so clearing and restoring the data source does not raise focus events.
				gridView.FocusedRowChanged -= prwchfocusedRowChanged;
				gridControl.DataSource = null;
			}

			// num2 becomes the highest position with a matching property on the trip element type,
			// stopping at the first gap: properties for 1 and 2 but not 3 give 2, so later sharers
			// are skipped.
			int num2 = 0;
			if (TripArray != null)
			{
				Type elementType = TripArray.GetType().GetElementType();
				foreach (Tuple<SharerInfo, int> item in list)
				{
					if (elementType.GetProperty(ResourceStrings.DecryptString("", 61867) + item.Item2) == null)
					{
						break;
					}

					num2 = item.Item2;
				}
			}

			int num3 = 0;
			foreach (Tuple<SharerInfo, int> item2 in list)
			{
				SharerInfo item = item2.Item1;
				int item3 = item2.Item2;
				// Positions ascend, so the first one past num2 ends the loop.
				if (item3 > num2)
				{
					break;
				}

				string fieldName = ResourceStrings.DecryptString("", 61867) + item3;
				BandedGridColumn bandedGridColumn = null;
				foreach (BandedGridColumn item4 in gridView.Columns.OfType<BandedGridColumn>())
				{
					if (item4.Tag is SharerState sharerState && sharerState.Sharer == item && item4.FieldName == fieldName)
					{
						bandedGridColumn = item4;
						break;
					}
				}

				if (bandedGridColumn != null)
				{
					// Matched columns get consecutive group levels in sharer order; -1 removes
					// grouping.
					bandedGridColumn.GroupIndex = ((!showgroups) ? (-1) : (num3++));
				}

				fieldName = ResourceStrings.DecryptString("", 62862) + item3;
				BandedGridColumn bandedGridColumn2 = null;
				foreach (BandedGridColumn item5 in gridView.Columns.OfType<BandedGridColumn>())
				{
					if (item5.Tag is SharerState sharerState2 && sharerState2.Sharer == item && item5.FieldName == fieldName)
					{
						bandedGridColumn2 = item5;
						break;
					}
				}

				if (bandedGridColumn2 != null)
				{
					// The second column and its owner band show only in full-caption mode.
					bandedGridColumn2.Visible = showfullcaption;
					bandedGridColumn2.OwnerBand.Visible = showfullcaption;
				}
			}

			gridControl.DataSource = dataSource;
			if (reloaddata)
			{
				// Expanding or collapsing after a reload follows the copyOptionItem check state.
				if (copyOptionItem.Checked)
				{
					gridView.ExpandAllGroups();
				}
				else
				{
					gridView.CollapseAllGroups();
				}
			}

			gridControl.EndUpdate();
			if (reloaddata)
			{
				if (focusedRowHandle >= 0)
				{
					gridView.ClearSelection();
					gridView.FocusedRowHandle = focusedRowHandle;
					gridView.SelectRow(focusedRowHandle);
				}

				gridView.FocusedRowChanged += prwchfocusedRowChanged;
				// The first argument is true when rebinding moved the focused row handle.
				InvalidateSources(!(num == gridView.FocusedRowHandle), false, false, true, true);
			}
		}
	}
}
