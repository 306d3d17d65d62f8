/*
 * Fills the drop-down lookup editors of this control's grids and handles the buttons embedded in
 * grid cells. InitializeLookUpSources binds fixed arrays, culture-based month and weekday names,
 * and GF type descriptions from the shell. LoadDevPrmLookUps binds device parameters fetched for
 * deviceGuid. Many lookups share one array, so their item lists always match. The button handlers
 * take the grid from the sender's parent control, then move or delete rows or open a modal caption
 * editor for the focused trip sharer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using FixedCaptionModule = ZennoDor.Modules.StagesViewer.StagesMultiCaption;
using static GarraTix.UI.TripsSelectorProviderExtenders;

namespace ZennoDor.UI.Modules.TripsSelector;

public partial class TripsSelectorGrpIndOptSheetControl : UserControl
{
	private void InitializeLookUpSources()
	{
		repositoryTypeCondGridColumnItems.DataSource = repositoryTypeGridColumnItems;
		// Each drop-down's visible row count equals its item count, so all items show without
		// scrolling.
		repositoryTypeCondGridColumnItems.DropDownRows = repositoryTypeGridColumnItems.Length;

		// These eight editors share one array, so their items always match.
		repositoryJoinToGridColumnItemsObj.DataSource = repositoryJoinToGridColumnItems;
		repositoryTripPrmGridColumnItems.DataSource = repositoryJoinToGridColumnItems;
		repositoryTripLocationGridColumnItems.DataSource = repositoryJoinToGridColumnItems;
		repositoryTripGBPPGridColumnItems.DataSource = repositoryJoinToGridColumnItems;
		repositoryFFCaseGridColumnItemsOp.DataSource = repositoryJoinToGridColumnItems;
		repositoryFFCaseGridColumnItems.DataSource = repositoryJoinToGridColumnItems;
		repositoryInformationParamGridColumnItem.DataSource = repositoryJoinToGridColumnItems;
		repositoryTripCondGridColumnItems.DataSource = repositoryJoinToGridColumnItems;

		int joinRows = repositoryJoinToGridColumnItems.Length;
		repositoryJoinToGridColumnItemsObj.DropDownRows = joinRows;
		repositoryTripPrmGridColumnItems.DropDownRows = joinRows;
		repositoryTripLocationGridColumnItems.DropDownRows = joinRows;
		repositoryTripGBPPGridColumnItems.DropDownRows = joinRows;
		repositoryFFCaseGridColumnItemsOp.DropDownRows = joinRows;
		repositoryFFCaseGridColumnItems.DropDownRows = joinRows;
		repositoryInformationParamGridColumnItem.DropDownRows = joinRows;
		repositoryTripCondGridColumnItems.DropDownRows = joinRows;

		// If there is no current format info, the month and weekday editors get no data source.
		if (DateTimeFormatInfo.CurrentInfo != null)
		{
			LookUpEditItem[] months = new LookUpEditItem[12];
			for (int i = 0; i < 12; i++)
			{
				int month = i + 1;
				// The value is the month number from 1 to 12; the display text is the culture's
				// short month name.
				months[i] = new LookUpEditItem(month, DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(month));
			}
			repositoryInformationTripMonthGridColumnItems.DataSource = months;
			repositoryTripMonthGridColumnItems.DataSource = months;
			repositoryInformationTripMonthGridColumnItems.DropDownRows = months.Length;
			repositoryTripMonthGridColumnItems.DropDownRows = months.Length;

			LookUpEditItem[] weekDays = new LookUpEditItem[7];
			// The list starts at the culture's first day of week and wraps. For example, with
			// Monday (1) first, i=0 gives Monday and i=6 gives (6+1)%7=0, Sunday.
			int firstDayOfWeek = (int)DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
			for (int i = 0; i < 7; i++)
			{
				DayOfWeek day = (DayOfWeek)((i + firstDayOfWeek) % 7);
				weekDays[i] = new LookUpEditItem(day, DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(day));
			}
			repositoryInformationTripWeekGridColumnItems.DataSource = weekDays;
			repositoryTripWeekGridColumnItems.DataSource = weekDays;
			repositoryInformationTripWeekGridColumnItems.DropDownRows = weekDays.Length;
			repositoryTripWeekGridColumnItems.DropDownRows = weekDays.Length;
		}

		repositoryOperatorGridColumnItems.DataSource = operatorLookUpEditItems;
		repositoryOperatorGridColumnItems.DropDownRows = operatorLookUpEditItems.Length;
		repositoryTripGFCondGridColumnItems.DataSource = repositoryGFCondGridColumnItems;
		repositoryTripGFCondGridColumnItems.DropDownRows = repositoryGFCondGridColumnItems.Length;
		repositoryInformationGFCondGridColumnItems.DataSource = repositoryGFCondGridColumnItems;
		repositoryInformationGFCondGridColumnItems.DropDownRows = repositoryGFCondGridColumnItems.Length;

		LookUpEditItem[] gfTypeDescriptions = shell.TripsSelector.GetGFTypeDescriptions();
		if (gfTypeDescriptions == null)
		{
			// A null result becomes an empty array, so the Select below does not throw and the
			// editor gets no items.
			gfTypeDescriptions = new LookUpEditItem[0];
		}
		GFTypeItem[] dataSource = gfTypeDescriptions.Select<LookUpEditItem, GFTypeItem>(DelegateCache.Instance.ToGFTypeItem).ToArray();
		observationSetupTripGFTypeGridColumnItems.DataSource = dataSource;
		// The drop-down is capped at 20 visible rows: 35 items show 20 rows, 5 items show 5.
		observationSetupTripGFTypeGridColumnItems.DropDownRows = ((dataSource.Length <= 20) ? dataSource.Length : 20);
	}

	private void LoadDevPrmLookUps()
	{
		// A null result returns early and leaves any earlier parameter lookups as they were.
		Dictionary<ModuleInfo, DevPrmsGroupInfo[]> deviceDataHandlersDevPrmInfo = shell.GetDeviceDataHandlersDevPrmInfo(deviceGuid, DevPrmsType.All, ImagesSize._16x16);
		if (deviceDataHandlersDevPrmInfo == null)
		{
			return;
		}
		// The first dictionary holds every accepted parameter, the second only those with
		// statuses. Both are keyed by parameter name, so a repeated name keeps the display text
		// written last.
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
		IEnumerable<DevPrmsGroupInfo> groups = deviceDataHandlersDevPrmInfo.SelectMany<KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]>, DevPrmsGroupInfo>(DelegateCache.Instance.SelectGroups);
		foreach (DevPrmsGroupInfo current in groups)
		{
			// An entry that is not itself a DevPrmInfo is treated as a group, and its
			// devPrmInfoArray members are filtered instead.
			DevPrmInfo item = current as DevPrmInfo;
			if (item == null)
			{
				foreach (DevPrmInfo parameter in current.devPrmInfoArray.Where<DevPrmInfo>(DelegateCache.Instance.HasMatchingReturnType))
				{
					string text = parameter.caption + global::ResourceStrings.DecryptString("", 62023) + parameter.name + global::ResourceStrings.DecryptString("", 62249);
					dictionary[parameter.name] = text;
					if (parameter.hasStatuses)
					{
						dictionary2[parameter.name] = text;
					}
				}
				continue;
			}
			// A standalone parameter is kept only if IsAllowedReturnType accepts its type.
			if (IsAllowedReturnType(item.returnType))
			{
				string text = item.caption + global::ResourceStrings.DecryptString("", 62023) + item.name + global::ResourceStrings.DecryptString("", 62249);
				dictionary[item.name] = text;
				if (item.hasStatuses)
				{
					dictionary2[item.name] = text;
				}
			}
		}

		LookUpEditItem[] items = dictionary.Select<KeyValuePair<string, string>, LookUpEditItem>(DelegateCache.Instance.SelectGroups).ToArray();
		// The same 20-row cap applies to the editors below, which all share this array.
		int dropDownRows = ((items.Length < 20) ? items.Length : 20);
		BindLookUpEdit(defaultLookUpEdit, items, dropDownRows);
		BindLookUpEdit(repositoryPrmGridColumnItems, items, dropDownRows);
		BindLookUpEdit(repositoryPrmCondGridColumnItems, items, dropDownRows);

		LookUpEditItem[] statusItems = dictionary2.Select<KeyValuePair<string, string>, LookUpEditItem>(DelegateCache.Instance.ToLookUpItemWithKey).ToArray();
		int statusRows = ((statusItems.Length >= 20) ? 20 : statusItems.Length);
		// Only parameters with statuses appear in this editor.
		BindLookUpEdit(groupLookUpEdit, statusItems, statusRows);
	}

	private static void BindLookUpEdit(RepositoryItemLookUpEdit cb, LookUpEditItem[] items, int dropDownRows)
	{
		cb.DataSource = items;
		cb.DropDownRows = dropDownRows;
	}

	private static bool IsAllowedReturnType(ReturnType type)
	{
		// Returns true for String, Integer, Long, Double, Date, Time, DateTime and Boolean, and
		// false for any other type.
		if (type != ReturnType.String && type != ReturnType.Integer && type != ReturnType.Long && type != ReturnType.Double && type != ReturnType.Date && type != ReturnType.Time && type != ReturnType.DateTime)
		{
			return type == ReturnType.Boolean;
		}
		return true;
	}

	private void OnGridButtonPressed(object sender, ButtonPressedEventArgs e)
	{
		// This expects the sender to be a ButtonEdit hosted in a GridControl. Any other sender
		// throws InvalidCastException.
		GridView gridView = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
		ButtonPredefines kind = e.Button.Kind;
		if (kind == ButtonPredefines.Up || kind == ButtonPredefines.Down)
		{
			HandleMoveButtonClick(gridView, e.Button.Kind);
			return;
		}
		if (kind != ButtonPredefines.Delete)
		{
			return;
		}
		int focusedRowHandle = gridView.FocusedRowHandle;
		gridView.DeleteRow(focusedRowHandle);
		// When the deleted row was the last one, focus moves to the new last row.
		if (focusedRowHandle >= gridView.DataRowCount)
		{
			gridView.FocusedRowHandle = gridView.DataRowCount - 1;
		}
		gridView.SelectRow(gridView.FocusedRowHandle);
		UpdateMoveButtons(gridView);
		// For the sharers grid, the settings are reloaded for the row that now has focus.
		if (gridView == sharersGridView)
		{
			LoadSharerSettings((TripSharer)gridView.GetFocusedRow());
		}
	}

	private void OnCaptionButtonPressed(object sender, ButtonPressedEventArgs e)
	{
		ButtonPredefines kind = e.Button.Kind;
		// Only the OK button opens the caption editor; other kinds are ignored.
		if (kind != ButtonPredefines.OK)
		{
			return;
		}
		GridView gridView = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
		CustomTripSharer customTripSharer = (CustomTripSharer)gridView.GetFocusedRow();
		if (customTripSharer == null)
		{
			return;
		}
		// Any pending cell edit is posted before the editor closes, so the focused sharer holds
		// current values before its description is read.
		gridView.PostEditor();
		gridView.HideEditor();
		// The caption is built from the CommonFields.arr_TripSharer entry at the index of the
		// sharer's type value, then loaded with the stored description.
		FixedCaptionModule caption = new FixedCaptionModule(CommonFields.arr_TripSharer[(int)customTripSharer.type]);
		caption.LoadMultiCaption(customTripSharer.description);
		ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
		{
			RightToLeft = base.RightToLeft,
			multiCaption = caption
		};
		constructorEditCaptionForm.TranslateForm();
		constructorEditCaptionForm.ShowDialog(this);
		// The description is overwritten only when the modal form reports a change; otherwise the
		// sharer keeps its old value.
		if (constructorEditCaptionForm.modified)
		{
			customTripSharer.description = caption.CreateStore();
		}
	}
}
