/*
 * Manages a grid of trip sharers and, beside it, one settings grid per sharer type. Moving the
 * focus in the sharers grid updates the move buttons and calls ApplySharerSettings, which binds
 * the focused sharer's settings to the grid registered for its type and hides the others. Changing
 * a sharer's type asks before replacing settings and can offer defaults. New sharers get a
 * starting type, a width and the least-used palette colour. The fields defaultSettingsPending and
 * previousSharerType carry a type chosen while no row was focused into the next call of
 * InitializeNewSharer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix.Localization;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
		/// <summary>
		/// Moves the focused row one place in its bound list by removing it and inserting it at the
		/// neighbouring index. It returns unchanged unless the view is bound through a
		/// BindingSource over an IList.
		/// </summary>
		private void ProcessRowButtonClick(ColumnView view, ButtonPredefines button)
		{
			BindingSource bindingSource = view.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			IList iList = bindingSource.DataSource as IList;
			if (iList == null)
			{
				return;
			}
			int focusedRowHandle = view.FocusedRowHandle;
			// The focus handler is detached so the moves in between don't refresh buttons and
			// settings. It is re-attached below, and the buttons are then updated once.
			view.FocusedRowChanged -= OnSharerFocusedRowChanged;
			object item = iList[focusedRowHandle];
			iList.RemoveAt(focusedRowHandle);
			// Any button value other than -2 moves the item down one index, and -2 moves it up;
			// for example, focused row 3 is removed and reinserted at 4.
			if ((int)button != -2)
			{
				focusedRowHandle++;
			}
			else
			{
				focusedRowHandle--;
			}
			iList.Insert(focusedRowHandle, item);
			// The grid must show the reordered list before the focus is set to the new index.
			view.GridControl.RefreshDataSource();
			view.FocusedRowHandle = focusedRowHandle;
			view.ClearSelection();
			view.SelectRow(view.FocusedRowHandle);
			view.FocusedRowChanged += OnSharerFocusedRowChanged;
			UpdateRowButtons(view);
		}

		/// <summary>
		/// Serves both the sharers grid and the settings grids, but only the sharers grid swaps the
		/// settings grid shown.
		/// </summary>
		private void OnSharerFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			GridView gridView = (GridView)sender;
			UpdateRowButtons(gridView);
			if (gridView == sharersGridView)
			{
				ApplySharerSettings((TripSharer)gridView.GetFocusedRow());
			}
		}

		/// <summary>
		/// Button 1 is enabled only when a row above exists and button 2 only when a row below
		/// exists. With 5 rows and row 4 focused, 1 is on and 2 is off, and a negative handle turns
		/// both off.
		/// </summary>
		private static void UpdateRowButtons(ColumnView view)
		{
			int focusedRowHandle = view.FocusedRowHandle;
			EditorButtonCollection editorButtonCollection = ((RepositoryItemButtonEdit)view.Columns.ColumnByFieldName(ResourceStrings.Decrypt("", 57813)).ColumnEdit).Buttons;
			if (focusedRowHandle < 0)
			{
				editorButtonCollection[1].Enabled = false;
				editorButtonCollection[2].Enabled = false;
				return;
			}
			editorButtonCollection[1].Enabled = focusedRowHandle > 0;
			editorButtonCollection[2].Enabled = focusedRowHandle < view.DataRowCount - 1;
		}

		/// <summary>
		/// With a null sharer, or a type with no registered grid, gridControl stays null, the
		/// settings source is unbound and every registered grid is hidden.
		/// </summary>
		private void ApplySharerSettings(TripSharer sharer)
		{
			GridControl gridControl = null;
			if (sharer != null)
			{
				gridsBySharerType.TryGetValue(((CustomTripSharer)sharer).type, out gridControl);
				// These three types use the secondary look-up editor and hide the left and right
				// bands. The settings band is hidden only for OnDateTime and OnZoneEntry, so
				// OnDayOfMonth keeps it.
				bool usesSecondaryEditor = ((CustomTripSharer)sharer).type == TripSharerType.OnDayOfMonth || ((CustomTripSharer)sharer).type == TripSharerType.OnDateTime || ((CustomTripSharer)sharer).type == TripSharerType.OnZoneEntry;
				sharerEditColumn.ColumnEdit = ((!usesSecondaryEditor) ? primaryLookUpEdit : secondaryLookUpEdit);
				settingsBand.Visible = (((CustomTripSharer)sharer).type != TripSharerType.OnDateTime && ((CustomTripSharer)sharer).type != TripSharerType.OnZoneEntry);
				leftBand.Visible = !usesSecondaryEditor;
				rightBand.Visible = !usesSecondaryEditor;
			}
			if (gridControl != null)
			{
				// Settings are validated before binding, so the grid shows settings that fit the
				// current type.
				sharer.validateSettings();
				settingsBindingSource.DataSource = sharer.settings;
				gridControl.DataSource = settingsBindingSource;
				ConfigureSettingsView((GridView)gridControl.FocusedView, ((CustomTripSharer)sharer).type);
				UpdateRowButtons((GridView)gridControl.FocusedView);
				gridControl.Visible = true;
			}
			else
			{
				settingsBindingSource.DataSource = null;
			}
			foreach (KeyValuePair<TripSharerType, GridControl> item in gridsBySharerType.Where((KeyValuePair<TripSharerType, GridControl> kvp) => kvp.Value != gridControl))
			{
				item.Value.Visible = false;
				item.Value.DataSource = null;
			}
		}

		private void OnSharerTypeChanging(object sender, ChangingEventArgs e)
		{
			GridView gridView = (GridView)((GridControl)((LookUpEdit)sender).Parent).FocusedView;
			TripSharer sharer = (TripSharer)gridView.GetFocusedRow();
			// With no focused sharer row, the chosen type is stored so InitializeNewSharer gives
			// it to the row being added.
			if (sharer == null)
			{
				defaultSettingsPending = true;
				previousSharerType = (TripSharerType)e.NewValue;
				return;
			}
			if (sharer.settingsCount > 0)
			{
				// Asks only when settings exist and checkSettings returns true for the old and new
				// types. Choosing Cancel sets e.Cancel, which keeps the old type.
				if (TripSharer.checkSettings(((CustomTripSharer)sharer).type, (TripSharerType)e.NewValue) && XtraMessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
			}
			((CustomTripSharer)sharer).type = (TripSharerType)e.NewValue;
			sharer.validateSettings();
			// If validation leaves no settings, the user is offered the defaults for the new type
			// and currentNodeId.
			if (sharer.settingsCount == 0 && XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				sharer.settings = TripSharer.getDefaultSettings(((CustomTripSharer)sharer).type, currentNodeId);
			}
			gridView.RefreshRow(gridView.FocusedRowHandle);
			// Reapplied because the new type may need a different settings grid.
			ApplySharerSettings((TripSharer)sharersGridView.GetFocusedRow());
		}

		private void OnInitNewSharerRow(object sender, InitNewRowEventArgs e)
		{
			TripSharer tsn = (TripSharer)((GridView)sender).GetRow(e.RowHandle);
			InitializeNewSharer(tsn);
		}

		/// <summary>
		/// A new sharer starts as OnTimeOfDay, unless a type was stored while no row existed. That
		/// stored type is used once and the flag is then cleared.
		/// </summary>
		private void InitializeNewSharer(TripSharer sharer)
		{
			((CustomTripSharer)sharer).type = TripSharerType.OnTimeOfDay;
			sharer.width = 75;
			sharer.color = PickUnusedColorArgb();
			if (defaultSettingsPending)
			{
				((CustomTripSharer)sharer).type = previousSharerType;
				defaultSettingsPending = false;
			}
			sharer.validateSettings();
			if (XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				sharer.settings = TripSharer.getDefaultSettings(((CustomTripSharer)sharer).type, currentNodeId);
			}
			ApplySharerSettings((TripSharer)sharersGridView.GetFocusedRow());
		}

		/// <summary>
		/// Copies includeEnd or emptyImplFiltr from the first item in the bound list, not from the
		/// row above. Nothing is copied when the list is empty or isn't an enumerable of
		/// TripSharerItem behind a BindingSource.
		/// </summary>
		private void CopyPreviousRowSettings(object sender, InitNewRowEventArgs e)
		{
			GridView gridView = (GridView)sender;
			TripSharerItem newItem = (TripSharerItem)gridView.GetRow(e.RowHandle);
			if (newItem is TripSharerByGeoFence geoFenceItem)
			{
				geoFenceItem.gfNode = currentNodeId;
			}
			BindingSource bindingSource = gridView.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			IEnumerable<TripSharerItem> items = bindingSource.DataSource as IEnumerable<TripSharerItem>;
			if (items == null)
			{
				return;
			}
			TripSharerItem firstItem = items.FirstOrDefault();
			if (firstItem == null)
			{
				return;
			}
			if (newItem is TripSharerByDateTime dateTimeItem)
			{
				dateTimeItem.includeEnd = ((TripSharerByDateTime)firstItem).includeEnd;
				return;
			}
			if (newItem is TripSharerByTimeOfDay timeOfDayItem)
			{
				timeOfDayItem.includeEnd = ((TripSharerByTimeOfDay)firstItem).includeEnd;
				return;
			}
			if (newItem is TripSharerByAreas areasItem)
			{
				areasItem.emptyImplFiltr = ((TripSharerByAreas)firstItem).emptyImplFiltr;
			}
		}

		/// <summary>
		/// Returns the first palette colour used by no more than usageCount sharers, raising that
		/// limit by one after each full pass. With colours used 1, 0 and 2 times, the first pass
		/// returns the second colour. If each is used once, the second pass returns the first
		/// colour.
		/// </summary>
		private int PickUnusedColorArgb()
		{
			int usageCount = 0;
			while (true)
			{
				foreach (System.Drawing.Color color in palette)
				{
					int argb = color.ToArgb();
					if (splitters.Splitters.Count((TripSharer s) => s.color == argb) <= usageCount)
					{
						return argb;
					}
				}
				usageCount++;
			}
		}

		private void SetupCopyPaste(CommonFields loc)
		{
			// Sets up copy and paste on the sharers grid through GridCopyPasteHelper, passing
			// barManager and CreateNewSharer.
			GridCopyPasteHelper<TripSharer>.InitializeCopyPaste(loc, sharersGridView, barManager, null, CreateNewSharer, false, true);
		}
	}
}
