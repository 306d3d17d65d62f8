/*
 * Maps between grid rows, entry indexes and timestamps so the entries grid, the file list and the
 * player's viewer stay in step. Selection from the player goes through SelectEntryAt, which finds
 * a row by entry index or by time. Opening a row goes the other way: the row's stored entry index
 * picks the file row and is then passed with its time to the shell's viewer. Button enablement
 * follows focus and selection in the banded and item views, and a custom summary keeps the
 * earliest or latest date.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.EventsArgs;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DataViewer.Misc;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using SchemesSynchronization;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Tuple = System.Tuple;
using static GarraTix.DeviceTypeExtenders;
using static ZennoDor.UI.Utils.FileUtils;
using static ZennoDor.UI.Extenders.GridViewExtenders;
using ZennoDor.UI.DataProviders;
using SchemesSynchronization.FullScheme;
using ZennoDor.UI.FindParser;
using SchemesSynchronization.FullScheme.Utils;
using ZennoDor.UI.Modules.DataViewer.ColumnAppearanceExtender;
using BINParser;
using ZennoDor.UI.Modules.DataViewer.ColumnEditors;
using GarraTix.UI.ModuleOptions;
using DataLoader;
using DevExpress.XtraPrinting.BarCode.Native;
using ZennoDor.UI.Modules.DataViewer.DataView.DataViewerPanel.Utils;
using DevExpress.XtraPrinting.InternalItems;

namespace ZennoDor.UI.Modules.DataViewer
{
	public partial class DataViewerPanel : ModuleControl
	{
		/// <summary>
		/// Binary search for the first element whose dateTime is at or after x; if every element is
		/// earlier it still returns the last index. Example with dates 1, 3, 5 and x = 4: mid 1 is
		/// too early so min becomes 2, and the loop stops at 2. An empty or null array gives -1.
		/// </summary>
		private int FindEntryIndex(FileItem[] arr, DateTime x)
		{
			if (arr is null || arr.Length == 0) return -1;
			int min = 0, max = arr.Length - 1;
			while (min < max)
			{
				int mid = (min + max) >> 1;
				if (x <= arr[mid].dateTime) max = mid;
				else min = mid + 1;
			}
			return min;
		}

		/// <summary>
		/// Custom summary over nullable dates: null field values are skipped, and the running total
		/// starts at the first non-null value.
		/// </summary>
		private void CalculateDateSummary(object sender, CustomSummaryEventArgs args)
		{
			DateTime? value = (DateTime?)args.FieldValue;
			if (!value.HasValue) return;

			string fieldName = ((GridSummaryItem)args.Item).FieldName;
			// For this field the total keeps the smallest date seen so far.
			if (fieldName == ResourceStrings.Decrypt("", 58865))
			{
				DateTime? total = (DateTime?)args.TotalValue;
				if (!total.HasValue || total.Value > value.Value)
					args.TotalValue = args.FieldValue;
			}
			else if (fieldName == ResourceStrings.Decrypt("", 57639))
			{
				// For this field the total keeps the largest date seen so far.
				DateTime? total = (DateTime?)args.TotalValue;
				if (!total.HasValue || total.Value < value.Value)
					args.TotalValue = args.FieldValue;
			}
		}

		/// <summary>
		/// A negative entry means the target is a time, so the row is looked up in EntryTimes;
		/// otherwise the entry index is looked up in EntryIndexes2. Calls coming from the player
		/// are ignored while the sync option is unchecked.
		/// </summary>
		internal void SelectEntryAt(int entry, DateTime time, PositionType positionType, bool fromPlayer)
		{
			if (fromPlayer && !SyncWithPlayerItem.Checked) return;

			int rowHandle = entry < 0
				? BinarySearchTime(EntryTimes, (int[])EntriesGrid.DataSource, time, positionType)
				: BinarySearchIndex(EntryIndexes2, (int[])EntriesGrid.DataSource, entry, positionType);

			// Returning here when the row is already focused avoids resetting the selection and
			// scrolling again.
			if (BandedView.FocusedRowHandle == rowHandle) return;
			if (rowHandle >= 0)
				BandedView.FocusedRowHandle = rowHandle;
			BandedView.ClearSelection();
			BandedView.SelectRow(rowHandle);
			BandedView.MakeRowVisible(rowHandle);
		}

		private bool HasTripsAt(int focusedRowHandle)
		{
			if (null == Offsets || null == FileIndexes) return false;
			// GetRow yields the data-source index held by the row handle, which indexes Offsets
			// and FileIndexes directly.
			int row = BandedView.GetRow(focusedRowHandle) is int i ? i : -1;
			return 0 <= row && 0 < Math.Max(Offsets[row], FileIndexes[row]);
		}

		private void UpdateButtonStates(object sender, EventArgs args)
		{
			CopyRowsItem.Enabled = HasTripsAt(BandedView.FocusedRowHandle);
			int focusedRow = BandedView.GetFocusedRow() is int i ? i : -1;
			int[] selectedRows = BandedView.GetSelectedRows();
			CopyItem.Enabled = focusedRow >= 0;
			bool singleSelected = selectedRows != null && selectedRows.Length == 1;
			ZoomInItem.Enabled = singleSelected && focusedRow >= 0;
			// Zoom out needs a row before the focused one, so it stays disabled on row 0.
			ZoomOutItem.Enabled = singleSelected && focusedRow >= 1;
			FitColumnsItem.Enabled = selectedRows != null && selectedRows.Length != 0;
			ResetLayoutItem.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;
		}

		private void UpdateStatButtons(object sender, EventArgs args)
		{
			StatItem statItem = ItemView.IsDataRow(ItemView.FocusedRowHandle) ? ItemView.GetFocusedRow() as StatItem : null;
			CopyItem.Enabled = statItem != null;
			ResetLayoutItem.Enabled = DeviceRecords != null && DeviceRecords.Length != 0;
		}

		private void HandleGridKeyDown(object sender, KeyEventArgs args)
		{
			switch (args.KeyCode)
			{
				// Enter opens the focused entry of whichever view inside the grid has focus, and
				// marks the key as handled.
				case Keys.Enter:
					{
						OpenSelectedEntry((GridView)((GridControl)sender).FocusedView);
						args.Handled = true; return;
					}
				case Keys.C:
					{
						// Plain C is left to the grid; only Ctrl+C clicks the groups item.
						if (!args.Modifiers.HasFlag(Keys.Control)) break;
						ShowGroupsItem.PerformClick();
						args.Handled = true;
						break;
					}
			}
		}

		private void OpenFocusedView(object sender, EventArgs args)
		{
			OpenSelectedEntry((GridView)((GridControl)sender).FocusedView);
		}

		private void OpenEntryFromMenu(object sender, ItemClickEventArgs args)
		{
			OpenSelectedEntry(BandedView);
		}

		private void OpenSelectedEntry(GridView gridView)
		{
			if (null == EntryIndexes2 || null == EntryTimes) return;
			int focusedRow = gridView.GetFocusedRow() is int i ? i : -1;
			if (0 > focusedRow) return;

			// The bits above 24 of the stored entry index hold the file position plus one, so
			// 0x03000010 gives 3 and selects file row 2.
			var rowHandle = (EntryIndexes2[focusedRow] >> 24) - 1;
			AdvancedFileView.FocusedRowHandle = rowHandle;
			AdvancedFileView.ClearSelection();
			AdvancedFileView.SelectRow(rowHandle);
			AdvancedFileView.MakeRowVisible(rowHandle);

			SourceModuleInfo sMI;
			SourceType sourceType;
			int viewerIndex;
			GetCurrentInfo(Shell, out sMI, out sourceType, out viewerIndex);

			// Without a source module there is no viewer to move, though the file row has already
			// been selected.
			if (Guid.Empty == sMI.guid) return;

			// In a trips selector source, rows with no trip data are refused with a message
			// instead of moving the viewer.
			if (SourceModuleInfo.Type.TripsSelector == sMI.type && !HasTripsAt(gridView.FocusedRowHandle))
			{
				DevExpress.XtraEditors.XtraMessageBox.Show(str_EntryOutOfTrips, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			((IViewerProvider)Shell.Viewer).SetCurrentEntry(EntryIndexes2[focusedRow], EntryTimes[focusedRow], PositionType.AbsolutePosition);
		}

		private void CopySelectedRowsToClipboard(object sender, ItemClickEventArgs e)
		{
			// Item1 is the number of rows copied and Item2 their text; when no rows are selected
			// nothing is put on the clipboard.
			Tuple<int, string> textTuple = BandedView.GetSelectedRowsAsText(GetCellText);
			if (textTuple.Item1 == 0) return;
			System.Windows.Forms.Clipboard.SetText(textTuple.Item2);
			AppBootstrap.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, textTuple.Item1) + Environment.NewLine + "\n", PopupType.Info, null);
		}

		private void ComputeUnboundColumn(object sender, CustomColumnDataEventArgs args)
		{
			// Only reads are answered; values written to this unbound column are ignored.
			if (!args.IsGetData) return;
			// The cell value is computed by running the draw routine on a throwaway event with
			// empty bounds, so the column shows the same text as the drawn cell.
			args.Value = DrawValueCell(BandedView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance,
				                                                                    BandedView.GetRowHandle(args.ListSourceRowIndex), args.Column, null, string.Empty),
				                                                                    Aga2Session);
		}

		private void SubscribeItemEvents()
		{
			// Each call adds another handler to every item, so this must run once per panel.
			ClearSelectionItem.ItemClick += OnExtension0Click;
			FindItem.ItemClick += OnExtension1Click;
			GoToFirstItem.ItemClick += OnExtension5Click;
			GoToLastItem.ItemClick += OnExtension6Click;
			PrintItem.ItemClick += OnExtension3Click;
			RefreshItem.ItemClick += OnExtension4Click;
			SaveItem.ItemClick += OnExtension2Click;
			OpenItem.ItemClick += OnSubItemClick;
			SelectAllItem.ItemClick += OnStxItemClick;
			ShowHintsItem.ItemClick += OnExtension7Click;
		}
	}
}
