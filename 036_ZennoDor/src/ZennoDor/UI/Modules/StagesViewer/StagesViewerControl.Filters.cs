/*
 * Sets up the stage viewer's filter bar for the selected parameter and applies filter edits.
 * ConfigureFilters picks one of four modes (status list, element list, boolean or range), fills
 * the lookup list that mode's editor reads, shows only that mode's bar items and returns a
 * SlotKind naming the mode, or None when there is nothing to filter on. The event handlers store
 * the bar state, the bounds or the selected value in fields, then call RefreshColumns with
 * groupInfos so the grid applies them again. Two display-text handlers join the checked values of
 * the checked-combo editors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.StagesViewer;

public partial class StagesViewerControl : UserControl
{
    /// <summary>
    /// The mode is chosen in this order: a null prmInfo gives None; a status type backed by a list
    /// gives status list, element list or None; otherwise a default returnType gives Boolean, and
    /// anything else gives Range. On the path past the flag branch, array is never assigned, so
    /// only returnType decides between Boolean and Range.
    /// </summary>
    private SlotKind ConfigureFilters(DevPrmInfo prmInfo, StatusStage[] stages)
    {
        if (prmInfo == null)
        {
            // With no parameter, all five filter items are hidden so no filter from an earlier
            // parameter stays visible.
            boolOffItem.Visibility = BarItemVisibility.Never;
            filterMaxEditItem.Visibility = BarItemVisibility.Never;
            boolFilterItem.Visibility = BarItemVisibility.Never;
            driverFilterItem.Visibility = BarItemVisibility.Never;
            filterListEditItem.Visibility = BarItemVisibility.Never;
            return SlotKind.None;
        }

        // row holds the element collection for the custom-status types named below. The other
        // types, and a null initComputeInfo, leave row null, and a null row later sends a
        // parameter with statuses to the plain status-list mode.
        IElements row = null;
        switch (prmInfo.onStatusesDefined)
        {
            case StatusesDefinedType.SwitchElemsPropsCustomStatus:
                row = initComputeInfo?.initInfo.Devices;
                break;
            case StatusesDefinedType.SwitchGeoFencePropsCustomStatus:
                row = initComputeInfo?.initInfo.GeoFences;
                break;
            case StatusesDefinedType.SwitchDriversPropsCustomStatus:
                row = initComputeInfo?.initInfo.Drivers;
                break;
            case StatusesDefinedType.SwitchImplsPropsCustomStatus:
                row = initComputeInfo?.initInfo.Implements;
                break;
            case StatusesDefinedType.SwitchTasksPropsCustomStatus:
                row = initComputeInfo?.initInfo.Tasks;
                break;
        }

        // flag marks the types whose statuses come from a list. Their arrays are found by
        // parameter name in parameterStatuses, and when that dictionary is null or has no such
        // name, array stays null.
        var flag = false;
        DevSwitchPrmStatusInfo[] array = null;
        switch (prmInfo.onStatusesDefined)
        {
            case StatusesDefinedType.SwitchDevicesPropsStatus:
            case StatusesDefinedType.SwitchElemsPropsCustomStatus:
            case StatusesDefinedType.SwitchDriversPropsCustomStatus:
            case StatusesDefinedType.SwitchImplsPropsCustomStatus:
            case StatusesDefinedType.SwitchDevicesPropsCustomStatus:
            case StatusesDefinedType.SwitchConstructorUniStatus:
            case StatusesDefinedType.SwitchTasksPropsCustomStatus:
                if (parameterStatuses != null)
                    parameterStatuses.TryGetValue(prmInfo.name, out array);
                flag = true;
                break;
            case StatusesDefinedType.SwitchGeoFencePropsCustomStatus:
                // Geofences take their statuses from gfArray rather than from parameterStatuses,
                // and row is set again to the geofence collection.
                array = initComputeInfo?.initInfo.gfArray;
                row = initComputeInfo?.initInfo.GeoFences;
                flag = true;
                break;
        }

        if (flag)
        {
            // Without statuses there is nothing to list, so every item is hidden and None is
            // returned.
            if (array == null)
            {
                boolOffItem.Visibility = BarItemVisibility.Never;
                filterMaxEditItem.Visibility = BarItemVisibility.Never;
                boolFilterItem.Visibility = BarItemVisibility.Never;
                driverFilterItem.Visibility = BarItemVisibility.Never;
                filterListEditItem.Visibility = BarItemVisibility.Never;
                return SlotKind.None;
            }

            if (row == null)
            {
                // Clearing first stops repeated calls from piling up items. Values are numbered
                // from 1 in array order before sorting, so statuses "B","A" get values 1 and 2 and
                // keep those values after the sort reorders them.
                descriptionLookUpItems.Clear();
                LookUpEditItem[] statusItems = new LookUpEditItem[array.Length];
                for (int index = 0, value = 1; index < array.Length; index++, value++)
                    statusItems[index] = new LookUpEditItem(value, array[index].description);
                Array.Sort<LookUpEditItem>(statusItems);
                descriptionLookUpItems.AddRange(statusItems);
                filterCheckedComboEditor.RefreshDataSource();
                boolOffItem.Visibility = BarItemVisibility.Never;
                filterMaxEditItem.Visibility = BarItemVisibility.Never;
                boolFilterItem.Visibility = BarItemVisibility.Never;
                driverFilterItem.Visibility = BarItemVisibility.Always;
                filterListEditItem.Visibility = BarItemVisibility.Never;
                return SlotKind.StatusList;
            }

            // This one template instance is passed to every GetProps call below, and its value
            // field is read after each call.
            var registryProperty = new RegistryProperty(ResourceStrings.DecryptString("", 57789));
            RegistryProperty[] propertyTemplates = new RegistryProperty[1]
            {
                registryProperty
            };
            nameLookUpItems.Clear();
            // Keying by Guid removes IDs repeated across statuses or slots; a repeat only
            // overwrites the same entry. The capacity is a sizing hint, not a limit.
            Dictionary<Guid, GroupOrElementInfo> dictionary = new Dictionary<Guid, GroupOrElementInfo>(array.Length);
            foreach (DevSwitchPrmStatusInfo prmStatusInfo in array)
            {
                GroupOrElementInfo groupOrElementInfo;
                // Slots q1 to q4 are read in order, and the first empty Guid ends the scan for
                // that status. With q1 set, q2 empty and q3 set, q3 is ignored. An ID that row
                // does not know is skipped without stopping the scan.
                if (prmStatusInfo.ID.q1 == Guid.Empty)
                    continue;
                if (row.TryGetElement(prmStatusInfo.ID.q1, out groupOrElementInfo))
                    dictionary[prmStatusInfo.ID.q1] = groupOrElementInfo;
                if (prmStatusInfo.ID.q2 == Guid.Empty)
                    continue;
                if (row.TryGetElement(prmStatusInfo.ID.q2, out groupOrElementInfo))
                    dictionary[prmStatusInfo.ID.q2] = groupOrElementInfo;
                if (prmStatusInfo.ID.q3 == Guid.Empty)
                    continue;
                if (row.TryGetElement(prmStatusInfo.ID.q3, out groupOrElementInfo))
                    dictionary[prmStatusInfo.ID.q3] = groupOrElementInfo;
                if (prmStatusInfo.ID.q4 == Guid.Empty)
                    continue;
                if (row.TryGetElement(prmStatusInfo.ID.q4, out groupOrElementInfo))
                    dictionary[prmStatusInfo.ID.q4] = groupOrElementInfo;
            }

            // When no ID matched, nameLookUpItems stays empty after the Clear above, but the
            // element-list editor is still shown.
            if (dictionary.Any<KeyValuePair<Guid, GroupOrElementInfo>>())
            {
                LookUpEditItem[] items = new LookUpEditItem[dictionary.Count];
                int index2 = 0;
                foreach (KeyValuePair<Guid, GroupOrElementInfo> keyValuePair in dictionary)
                {
                    // A null or whitespace-only name becomes an empty string, so the Length check
                    // below is safe.
                    var displayText = string.IsNullOrWhiteSpace(keyValuePair.Value.Name) ? string.Empty : keyValuePair.Value.Name;
                    // Only element custom statuses add the device registry value. Name "Pump" with
                    // value 5 gives "Pump | 5", an empty name gives "5", and a null value keeps
                    // the name alone.
                    if (prmInfo.onStatusesDefined == StatusesDefinedType.SwitchElemsPropsCustomStatus)
                    {
                        Shell.PropertiesRegistry.GetProps(
                            ElementType.Device,
                            keyValuePair.Key,
                            false,
                            propertyTemplates,
                            new DateTime());
                        if (registryProperty.value != null)
                            displayText = !(displayText.Length > 0)
                                ? registryProperty.value.ToString()
                                : $"{displayText} | {registryProperty.value.ToString()}";
                    }

                    // The key is the element Guid, so the values checked in the element filter are
                    // Guids and not numbers.
                    items[index2++] = new LookUpEditItem(keyValuePair.Key, displayText);
                }

                Array.Sort<LookUpEditItem>(items);
                nameLookUpItems.AddRange(items);
            }

            filterListEditor.RefreshDataSource();
            boolOffItem.Visibility = BarItemVisibility.Never;
            filterMaxEditItem.Visibility = BarItemVisibility.Never;
            boolFilterItem.Visibility = BarItemVisibility.Never;
            driverFilterItem.Visibility = BarItemVisibility.Never;
            filterListEditItem.Visibility = BarItemVisibility.Always;
            return SlotKind.ElementList;
        }

        // Boolean mode relabels entries 1 and 2 of FilterBoolLookUp as the false and true choices;
        // entry 0 is not touched here.
        if (array == null && prmInfo.returnType == default)
        {
            // A format with the given prefix lets dataFormatters render false and true the way the
            // parameter formats them. Otherwise the default false and true texts are used.
            if (!string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.StartsWith(ResourceStrings.DecryptString("", 58284)))
            {
                FilterBoolLookUp[1].Display = dataFormatters.ToCustomString(false, prmInfo.format);
                FilterBoolLookUp[2].Display = dataFormatters.ToCustomString(true, prmInfo.format);
            }
            else
            {
                FilterBoolLookUp[1].Display = falseDisplayText;
                FilterBoolLookUp[2].Display = oneDisplayText;
            }

            // The first off and on status descriptions, when present, replace those labels, so a
            // defined status name wins over the formatted text.
            if (prmInfo.offStatusInfo != null && prmInfo.offStatusInfo.Any<DevSwitchPrmStatusInfo>())
                FilterBoolLookUp[1].Display = prmInfo.offStatusInfo[0].description;
            if (prmInfo.onStatusesInfo != null && prmInfo.onStatusesInfo.Any<DevSwitchPrmStatusInfo>())
                FilterBoolLookUp[2].Display = prmInfo.onStatusesInfo[0].description;

            boolOffItem.Visibility = BarItemVisibility.Never;
            filterMaxEditItem.Visibility = BarItemVisibility.Never;
            boolFilterItem.Visibility = BarItemVisibility.Always;
            driverFilterItem.Visibility = BarItemVisibility.Never;
            filterListEditItem.Visibility = BarItemVisibility.Never;
            return SlotKind.Boolean;
        }

        // Range mode shows both bound items, boolOffItem and filterMaxEditItem, and hides the list
        // and boolean editors.
        boolOffItem.Visibility = BarItemVisibility.Always;
        filterMaxEditItem.Visibility = BarItemVisibility.Always;
        boolFilterItem.Visibility = BarItemVisibility.Never;
        driverFilterItem.Visibility = BarItemVisibility.Never;
        filterListEditItem.Visibility = BarItemVisibility.Never;
        return SlotKind.Range;
    }

    private void FormatGroupDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
        // Only List<object> values are reformatted; any other value keeps the editor's default
        // display text.
        var list = e.Value as List<object>;
        if (list == null)
            return;
        char separatorChar = filterListEditor.SeparatorChar;
        // Each text is joined with the editor's separator char followed by the fixed string, so
        // the shown text uses the same separator this editor is set up with.
        e.DisplayText = string.Join(separatorChar.ToString() + ResourceStrings.DecryptString("", 60729),
            EnumerateDisplayTexts(filterListEditor, list));
    }

    private void FormatStageDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
        var list = e.Value as List<object>;
        if (list == null)
            return;
        char separatorChar = filterCheckedComboEditor.SeparatorChar;
        e.DisplayText = string.Join(separatorChar.ToString() + ResourceStrings.DecryptString("", 61087),
            EnumerateDisplayTexts(filterCheckedComboEditor, list));
    }

    /// <summary>
    /// Both formatters share this helper and differ only in the editor and values they pass;
    /// string.Join walks the object it returns.
    /// </summary>
    private IEnumerable<string> EnumerateDisplayTexts(RepositoryItemCheckedComboBoxEdit editor, IReadOnlyCollection<object> values)
    {
        return new CheckedItemTextEnumerator(-2)
        {
            DisplayEditor = editor,
            Items = values
        };
    }

    private void OnFilterBarItemClick(object sender, ItemClickEventArgs e)
    {
        // The cast assumes the handler is wired to a BarCheckItem; any other sender throws
        // InvalidCastException.
        BarCheckItem barCheckItem = (BarCheckItem)sender;
        // isBarChecked keeps the checked state in a field as well as driving filterBar's
        // visibility, and the columns are refreshed so the change applies at once.
        isBarChecked = barCheckItem.Checked;
        filterBar.Visible = isBarChecked;
        RefreshColumns(groupInfos, true, default(PositionType), false);
    }

    private void OnUpperBoundChanged(object sender, EventArgs e)
    {
        SpinEdit spinEdit = (SpinEdit)sender;
        // A cleared editor stores an empty double? and not zero, so a missing bound stays
        // different from a bound of 0.
        if (spinEdit.EditValue != null)
            filterMaxValue = new double?(Convert.ToDouble(spinEdit.EditValue));
        else
            filterMaxValue = new double?();

        RefreshColumns(groupInfos, true, default(PositionType), false);
    }

    private void OnLowerBoundChanged(object sender, EventArgs e)
    {
        SpinEdit spinEdit = (SpinEdit)sender;
        if (spinEdit.EditValue != null)
            filterMinValue = new double?(Convert.ToDouble(spinEdit.EditValue));
        else
            filterMinValue = new double?();

        RefreshColumns(groupInfos, true, default(PositionType), false);
    }

    private void OnSelectedValueChanged(object sender, EventArgs e)
    {
        LookUpEdit lookUpEdit = (LookUpEdit)sender;
        // A null value clears the selection. An EditValue that is neither null nor a
        // LookUpEditItem leaves selectedNumericValue as it was, but the columns are still
        // refreshed.
        if (lookUpEdit.EditValue == null)
            selectedNumericValue = new double?();
        else if (lookUpEdit.EditValue is LookUpEditItem edit)
            selectedNumericValue = (double?)edit.Value;

        RefreshColumns(groupInfos, true, default(PositionType), false);
    }

    /// <summary>
    /// Any other filter change triggers the same full refresh with the stored filter fields.
    /// </summary>
    private void OnFilterRefresh(object sender, EventArgs e) => RefreshColumns(groupInfos, true, default(PositionType), false);
}
