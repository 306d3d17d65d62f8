/*
 * Lets the user edit, move and delete bands and columns of the banded grid view, and keeps the
 * filter and off-state options in sync with the grid. The selected band or column is held in
 * `selectedBand` and `selectedColumn`, and a selected band always takes priority over a column.
 * After each structural edit the band panel height is recomputed and
 * `columnsEditForm.UpdateColumnsAndChecked` is called. Unbound cell values come from
 * `GetCellValue`, and filter or off-state changes reapply column state through
 * `UpdateColumnsState`.
 */
using GarraTix;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace ZennoDor.UI.Modules.StagesViewer;

public partial class StagesViewerControl : UserControl
{
	/// <summary>
	/// Only bands whose Tag is an `AGFixedBandInfo` can be edited; any other selected band makes
	/// the method return without falling through to the column branch.
	/// </summary>
	private void AddBandOrColumnClick(object sender, ItemClickEventArgs e)
	{
		if (selectedBand != null)
		{
			AGFixedBandInfo agFixedBandInfo = selectedBand.Tag as AGFixedBandInfo;
			AddNewBand addNewBand = null;
			if (agFixedBandInfo != null)
			{
				addNewBand = new AddNewBand(agFixedBandInfo.description, GetBandCaption(selectedBand, false), GetBandCaption(selectedBand, true));
			}
			if (addNewBand == null)
			{
				return;
			}
			ZennoDor.TranslateForm(addNewBand);
			addNewBand.ShowDialog();
			if (!addNewBand.IsOK)
			{
				return;
			}
			// An empty multi-caption is stored as null, so the checks below treat the band as
			// having no description and fall back to `GetBandCaption(selectedBand, false)`.
			agFixedBandInfo.description = addNewBand.BandMultiCaption.IsEmpty() ? null : addNewBand.BandMultiCaption;
			selectedBand.Caption = ((agFixedBandInfo.description != null && agFixedBandInfo.description.UseIndividualCaption) ? agFixedBandInfo.caption : GetBandCaption(selectedBand, agFixedBandInfo.description != null && agFixedBandInfo.description.UseDefaultSubCaption));
			// The caption may change in length, so the band panel height is recomputed to fit it.
			bandedGridView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(bandedGridView, AutoBandHeight);
			return;
		}
		if (selectedColumn == null)
		{
			return;
		}
		// The dialog offers every child band as a target and starts with the column's current
		// owner band.
		AddNewColumn addNewColumn = new AddNewColumn(selectedColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));
		addNewColumn.band = selectedColumn.OwnerBand;
		ZennoDor.TranslateForm(addNewColumn);
		if (selectedColumn.Tag is TagObject tagObject)
		{
			DevPrmInfo devPrmInfo = tagObject.devPrmInfo;
			AGFixedColumnInfo agFixedColumnInfo = tagObject.agFixedColumnInfo;
			// A caption that starts with the resource-string prefix marks the column as bound by
			// alias; otherwise it is bound by parameter name.
			if (selectedColumn.Caption.StartsWith(ResourceStrings.Decrypt("", 61440)))
			{
				addNewColumn.byAlias = true;
				if (devPrmInfo != null)
				{
					addNewColumn.columnText = devPrmInfo.alias;
				}
			}
			else
			{
				addNewColumn.byAlias = false;
				if (devPrmInfo != null)
				{
					// The name is read through a cast to `DevPrmsGroupInfo`, so `devPrmInfo` must
					// be of that type here or the cast throws `InvalidCastException`.
					addNewColumn.columnText = ((DevPrmsGroupInfo)devPrmInfo).name;
				}
			}
			if (agFixedColumnInfo != null)
			{
				addNewColumn.addValueType = agFixedColumnInfo.addValueType;
			}
			addNewColumn.rowCount = selectedColumn.RowCount;
		}
		addNewColumn.ShowDialog();
		if (!addNewColumn.IsOK)
		{
			return;
		}
		// To move a column, it is detached from its old band before it is added to the new one; a
		// null band from the dialog creates a new top-level band captioned `bandText`.
		if (selectedColumn.OwnerBand != addNewColumn.band)
		{
			selectedColumn.OwnerBand.Columns.Remove(selectedColumn);
			GridBand gridBand = addNewColumn.band;
			if (gridBand == null)
			{
				gridBand = bandedGridView.Bands.AddBand(addNewColumn.bandText);
			}
			gridBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
			gridBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			gridBand.Columns.Add(selectedColumn);
		}
		// Non-base value types add a suffix taken from `arr_columnNameAdd`, indexed by the enum
		// value. `BaseValue` gets no suffix, so the array must cover every other `AddValueType`
		// value.
		selectedColumn.Caption = addNewColumn.columnText + ((addNewColumn.addValueType == AddValueType.BaseValue) ? "" : arr_columnNameAdd[(int)addNewColumn.addValueType]);
		string text = addNewColumn.columnText;
		// For alias lookups, the leading prefix character and everything from the marker string
		// onward are stripped. The lookup then uses the bare alias, while
		// `agFixedColumnInfo2.alias` keeps the full dialog text.
		if (addNewColumn.byAlias)
		{
			if (text.StartsWith(ResourceStrings.Decrypt("", 61440)))
			{
				text = text.Remove(0, 1);
			}
			if (text.IndexOf(ResourceStrings.Decrypt("", 62971)) != -1)
			{
				text = text.Remove(text.IndexOf(ResourceStrings.Decrypt("", 62971)));
			}
		}
		// Both lookups may return null when no parameter matches; the group found is discarded.
		DevPrmInfo devPrmInfo2 = (addNewColumn.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, text, addNewColumn.addValueType, DeviceGroups, out DevPrmsGroupInfo _) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, text, addNewColumn.addValueType, DeviceGroups, out DevPrmsGroupInfo _));
		AGFixedColumnInfo agFixedColumnInfo2 = new AGFixedColumnInfo
		{
			alias = (addNewColumn.byAlias ? addNewColumn.columnText : null),
			name = (addNewColumn.byAlias ? null : addNewColumn.columnText),
			addValueType = addNewColumn.addValueType,
			rowCount = addNewColumn.rowCount
		};
		// Width and alignment are set only when a parameter was found; otherwise the column keeps
		// its earlier alignment.
		if (devPrmInfo2 != null)
		{
			agFixedColumnInfo2.width = devPrmInfo2.columnWidth;
			switch (devPrmInfo2.hAlignment)
			{
			// In Auto mode, bool arrays are centred. Dates, strings and formats wrapped in square
			// brackets (such as "[x]") are left-aligned, and every other type is right-aligned.
			case HAlignment.Auto:
				if (devPrmInfo2.returnType == ReturnType.ARRAY_OF_BOOL)
				{
					selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				}
				else if (devPrmInfo2.returnType == ReturnType.DATETIME || devPrmInfo2.returnType == ReturnType.STRING || (!string.IsNullOrEmpty(devPrmInfo2.format) && devPrmInfo2.format.First() == '[' && devPrmInfo2.format.Last() == ']'))
				{
					selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				}
				else
				{
					selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				}
				break;
			case HAlignment.Left:
				selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				break;
			case HAlignment.Center:
				selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				break;
			case HAlignment.Right:
				selectedColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				break;
			}
		}
		// The `HAlignment` set above takes effect only when `UseTextOptions` is enabled.
		selectedColumn.AppearanceCell.Options.UseTextOptions = true;
		// The Tag is replaced, so a later edit prefills the dialog from this new binding.
		selectedColumn.Tag = new TagObject(devPrmInfo2, agFixedColumnInfo2);
		columnsEditForm.UpdateColumnsAndChecked();
		selectedColumn.RowCount = addNewColumn.rowCount;
		UpdateColumnImageSizes();
	}

	private void DeleteBandOrColumnClick(object sender, ItemClickEventArgs e)
	{
		if (selectedBand != null)
		{
			// The band's columns are removed from the view first. The band is then detached from
			// its parent's Children, or from the top-level Bands when it has no parent.
			foreach (BandedGridColumn item in GetAllColumns(selectedBand))
			{
				bandedGridView.Columns.Remove(item);
			}
			if (selectedBand.ParentBand != null)
			{
				selectedBand.ParentBand.Children.Remove(selectedBand);
			}
			else
			{
				bandedGridView.Bands.Remove(selectedBand);
			}
			bandedGridView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(bandedGridView, AutoBandHeight);
		}
		else if (selectedColumn != null)
		{
			bandedGridView.Columns.Remove(selectedColumn);
			bandedGridView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(bandedGridView, AutoBandHeight);
		}
		// The edit form is refreshed even when nothing was selected and nothing was removed.
		columnsEditForm.UpdateColumnsAndChecked();
	}

	/// <summary>
	/// Detaches the nine handlers on `columnsEditForm`, so the form no longer calls back into this
	/// control.
	/// </summary>
	public void ClearEditFormEvents()
	{
		columnsEditForm.VisibleChanged -= OnColumnsEditFormVisibleChanged;
		columnsEditForm.OnChangePresets -= OnColumnsPresetChanged;
		columnsEditForm.OnSave -= OnApplyPresets;
		columnsEditForm.OnHighlight -= HighlightColumn;
		columnsEditForm.OnChangeColumn -= ReloadBands;
		columnsEditForm.OnNewPreset -= CreatePreset;
		columnsEditForm.OnRenamePreset -= UpdatePresetDescription;
		columnsEditForm.OnLoadPreset -= LoadPreset;
		columnsEditForm.OnDeletePreset -= DeletePreset;
	}

	/// <summary>
	/// The handler is detached while `Checked` is set, so it does not fire twice. It is then called
	/// once directly with null event args and reattached, so `OnToggleCustomization` must accept a
	/// null `e`.
	/// </summary>
	public void RefreshEditForm()
	{
		CustomizeItem.CheckedChanged -= OnToggleCustomization;
		CustomizeItem.Checked = columnsEditForm.Visible;
		OnToggleCustomization(CustomizeItem, null);
		CustomizeItem.CheckedChanged += OnToggleCustomization;
	}

	private void OnCustomColumnData(object sender, CustomColumnDataEventArgs e)
	{
		// Only read requests are served, so unbound columns ignore edits. A synthetic draw-args
		// object lets `GetCellValue` be reused, with the list source index converted to a row
		// handle.
		if (e.IsGetData)
		{
			e.Value = GetCellValue(bandedGridView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(), bandedGridView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), aga2Object);
		}
	}

	private string BuildFilterText()
	{
		string s = string.Empty;
		// Text is built only when filtering is checked and a lookup item is selected. BOOL mode
		// also needs a chosen bool value; other modes need at least one bound. For example, with
		// only `FromValue` = 5, the text is the header, then a "from 5" part, then the closing
		// string.
		if (filterCheckItem.Checked && filterLookUpItem.EditValue is LookUpEditItem lookUpEditItem)
		{
			if (filterMode == ReturnType.BOOL)
			{
				if (boolFilterEditItem.EditValue is LookUpEditItem lookUpEditItem2)
				{
					s = String.Format(ResourceStrings.Decrypt("", 58150), str_filtered, lookUpEditItem.Display, lookUpEditItem2.Display);
				}
			}
			else if (FromValue.HasValue || ToValue.HasValue)
			{
				s = String.Format(ResourceStrings.Decrypt("", 58396), str_filtered, lookUpEditItem.Display);
				if (FromValue.HasValue)
				{
					s += String.Format(ResourceStrings.Decrypt("", 60508), str_from, FromValue);
				}
				if (ToValue.HasValue)
				{
					s += String.Format(ResourceStrings.Decrypt("", 60508), str_to, ToValue);
				}
				s += ResourceStrings.Decrypt("", 58066);
			}
		}
		// The off-state note is appended when `hideOffState` is false, even if no filter text was
		// built.
		if (!hideOffState)
		{
			s = s + str_offStateHidden + ResourceStrings.Decrypt("", 61691);
		}
		return s;
	}

	private void OnBandWidthChanged(object sender, BandEventArgs e)
	{
		AdvBandedGridView obj = bandedGridView;
		// Any band width change recomputes the panel height, but `TotalWidth` tracks only the root
		// band.
		int num = ViewDisplayExtenders.GetBandPanelHeight(bandedGridView, AutoBandHeight);
		obj.BandPanelRowHeight = num;
		if (e.Band == RootBand)
		{
			TotalWidth = RootBand.Width;
		}
	}

	private void OnHideOffStateCheckedChanged(object sender, ItemClickEventArgs e)
	{
		hideOffState = ((BarCheckItem)sender).Checked;
		// Toggling the option reapplies column state across all device groups.
		UpdateColumnsState(DeviceGroups, true, PositionType.None, false);
	}

	private void OnFilterLookUpChanged(object sender, EventArgs e)
	{
		// An edit value that is not a `LookUpEditItem` is treated as no selection.
		object value = (((LookUpEdit)sender).EditValue is LookUpEditItem lookUpEditItem) ? lookUpEditItem.Value : null;
		DevPrmInfo devPrmInfo = value as DevPrmInfo;
		if (devPrmInfo == null)
		{
			selectedGroupName = null;
		}
		else
		{
			selectedGroupName = ((DevPrmsGroupInfo)devPrmInfo).name;
		}
		// With no parameter, `SelectedAddValueType` resets to `BaseValue`, but `filterMode` keeps
		// its previous value.
		SelectedAddValueType = (devPrmInfo != null) ? devPrmInfo.addValueType : AddValueType.BaseValue;
		if (devPrmInfo != null)
		{
			filterMode = devPrmInfo.returnType;
		}
		// The bool choice is cleared on every change, and bool options are offered only for a BOOL
		// parameter.
		boolFilterEditItem.EditValue = null;
		if (devPrmInfo != null && filterMode == ReturnType.BOOL)
		{
			boolFilterRepository.DataSource = FilterBoolLookUp;
		}
		else
		{
			boolFilterRepository.DataSource = null;
		}
		UpdateColumnsState(DeviceGroups, true, PositionType.None, false);
	}
}
