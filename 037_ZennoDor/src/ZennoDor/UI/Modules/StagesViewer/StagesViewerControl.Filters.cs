/*
 * Chooses which filter editor the stages viewer shows for the selected parameter, fills that
 * editor's lookup lists, and reacts to edits in the filter bar. ApplyStatusVisibility works out
 * how the parameter's statuses are defined and returns a StagesDisplayMode. It shows exactly one
 * of the five bar editors for that mode, or none of them. The event handlers store the edited
 * value in shared filter state: filterEnabled, ToValue, FromValue or filterBool. Each handler then
 * calls UpdateColumnsState(DeviceGroups, true) so the grid is filtered again with that state.
 */
namespace ZennoDor.UI.Modules.StagesViewer
{
  using GarraTix;
  using GarraTix.Classes;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;

  public partial class StagesViewerControl : UserControl
  {
    /// <summary>
    /// Returns the mode the caller should filter by and leaves only the matching editor visible.
    /// The mode is None when there is no parameter or no status list, Range or Boolean for status
    /// kinds not listed in the second switch, Elements when an element collection exists, and
    /// Statuses otherwise.
    /// </summary>
    private StagesDisplayMode ApplyStatusVisibility(DevPrmInfo prmInfo, StatusStage[] statusStages)
    {
      var mode = StagesDisplayMode.None;
      // With no parameter selected, every filter editor is hidden and the mode stays None.
      if (prmInfo == null)
      {
        deviceItem.Visibility = BarItemVisibility.Never;
        filterMaxEdit.Visibility =
        boolFilterEditItem.Visibility =
        columnsEditItem.Visibility =
        groupsEditItem.Visibility = BarItemVisibility.Never;
        return mode;
      }

      IElements elements = null;
      // Picks the collection that status IDs are resolved against. Parameter, Trailer and Route
      // have no collection here, so elements stays null and those kinds end in Statuses mode. The
      // same happens when computeInfo is null.
      switch (prmInfo.onStatusesDefined)
      {
        case StatusesDefinedType.Device: elements = computeInfo?.initInfo.Devices; break;
        case StatusesDefinedType.GeoFence: elements = computeInfo?.initInfo.GeoFences; break;
        case StatusesDefinedType.Driver: elements = computeInfo?.initInfo.Drivers; break;
        case StatusesDefinedType.Implementing: elements = computeInfo?.initInfo.Implements; break;
        case StatusesDefinedType.Task: elements = computeInfo?.initInfo.Tasks; break;
      }

      bool resolved = false;
      DevSwitchPrmStatusInfo[] statuses = null;
      switch (prmInfo.onStatusesDefined)
      {
        case StatusesDefinedType.Parameter:
        case StatusesDefinedType.Device:
        case StatusesDefinedType.Driver:
        case StatusesDefinedType.Implementing:
        case StatusesDefinedType.Trailer:
        case StatusesDefinedType.Route:
        case StatusesDefinedType.Task:
          // Status arrays are looked up by parameter name; a missing name leaves statuses null,
          // which later yields None.
          if (statusesByName != null) statusesByName.TryGetValue(prmInfo.name, out statuses);
          resolved = true;
          break;
        case StatusesDefinedType.GeoFence:
          // Geofence statuses come from the compute info itself rather than the by-name map.
          statuses = computeInfo?.initInfo.gfArray;
          elements = computeInfo?.initInfo.GeoFences;
          resolved = true;
          break;
      }

      // Only kinds missing from the switch above reach this branch. A nonzero returnType gives a
      // numeric Range filter; otherwise the parameter is treated as on/off.
      if (!resolved)
      {
        if (statuses != null || prmInfo.returnType != 0)
        {
          deviceItem.Visibility = BarItemVisibility.Never;
          filterMaxEdit.Visibility = BarItemVisibility.Always;
          boolFilterEditItem.Visibility = BarItemVisibility.Never;
          columnsEditItem.Visibility = BarItemVisibility.Never;
          groupsEditItem.Visibility = BarItemVisibility.Never;
          return StagesDisplayMode.Range;
        }
        // Entry 1 of FilterBoolLookUp is the "off" choice and entry 2 the "on" choice. They get
        // the default texts, or texts produced by the formatter when the format carries the
        // recognised prefix.
        if (string.IsNullOrEmpty(prmInfo.format))
        {
          FilterBoolLookUp[1].Display = falseText;
          FilterBoolLookUp[2].Display = onDisplay;
        }
        else if (prmInfo.format.StartsWith(ResourceStrings.Decrypt("", 62563)))
        {
          FilterBoolLookUp[1].Display = formatters.ToCustomString(false, prmInfo.format);
          FilterBoolLookUp[2].Display = formatters.ToCustomString(true, prmInfo.format);
        }
        else
        {
          FilterBoolLookUp[1].Display = falseText;
          FilterBoolLookUp[2].Display = onDisplay;
        }
        // A description on the first off or on status overrides whatever text was set above.
        if (prmInfo.offStatusInfo != null && prmInfo.offStatusInfo.Any())
          FilterBoolLookUp[1].Display = prmInfo.offStatusInfo[0].description;
        if (prmInfo.onStatusesInfo != null && prmInfo.onStatusesInfo.Any())
          FilterBoolLookUp[2].Display = prmInfo.onStatusesInfo[0].description;
        deviceItem.Visibility = BarItemVisibility.Never;
        filterMaxEdit.Visibility = BarItemVisibility.Never;
        boolFilterEditItem.Visibility = BarItemVisibility.Always;
        columnsEditItem.Visibility = BarItemVisibility.Never;
        groupsEditItem.Visibility = BarItemVisibility.Never;
        return StagesDisplayMode.Boolean;
      }

      if (statuses == null)
      {
        deviceItem.Visibility = BarItemVisibility.Never;
        filterMaxEdit.Visibility = BarItemVisibility.Never;
        boolFilterEditItem.Visibility = BarItemVisibility.Never;
        columnsEditItem.Visibility = BarItemVisibility.Never;
        groupsEditItem.Visibility = BarItemVisibility.Never;
        return mode;
      }

      // Element IDs referenced by the statuses are collected into a dictionary keyed by Guid. An
      // ID used by several statuses therefore yields one item; for example, two statuses naming
      // the same device produce a single entry.
      if (elements != null)
      {
        var nameProperty = new RegistryProperty(ResourceStrings.Decrypt("", 59591));
        var properties = new RegistryProperty[] { nameProperty };
        elementItems.Clear();
        var found = new Dictionary<Guid, GroupOrElementInfo>(statuses.Length);
        for (int index = 0; index < statuses.Length; index++)
        {
          var status = statuses[index];
          // The four ID fields are checked in order, and the scan of a status stops at the first
          // empty Guid. Fields after an empty one are never looked up.
          if (status.ID.q1 == Guid.Empty) continue;
          if (elements.TryGetElement(status.ID.q1, out var first)) found[status.ID.q1] = first;
          if (status.ID.q2 == Guid.Empty) continue;
          if (elements.TryGetElement(status.ID.q2, out var second)) found[status.ID.q2] = second;
          if (status.ID.q3 == Guid.Empty) continue;
          if (elements.TryGetElement(status.ID.q3, out var third)) found[status.ID.q3] = third;
          if (status.ID.q4 == Guid.Empty) continue;
          if (elements.TryGetElement(status.ID.q4, out var fourth)) found[status.ID.q4] = fourth;
        }
        if (found.Any())
        {
          var items = new LookUpEditItem[found.Count];
          var count = 0;
          foreach (var pair in found)
          {
            // A blank element name becomes empty so the registry value below can replace it.
            var name = !string.IsNullOrWhiteSpace(pair.Value.Name) ? pair.Value.Name : string.Empty;
            // For devices, the registry value is appended after " (" when a name exists, or used
            // alone when the name is empty.
            if (prmInfo.onStatusesDefined == StatusesDefinedType.Device)
            {
              ((IZennoDor)ZennoDor).PropertiesRegistry.GetProps(ElementType.Device, pair.Key, false, properties);
              if (nameProperty.value != null)
              {
                if (name.Length > 0) name += " (" + nameProperty.value;
                else name = nameProperty.value.ToString();
              }
            }

            items[count++] = new LookUpEditItem(pair.Key, name);
          }
          // Items are ordered by LookUpEditItem's own comparison before being handed to the combo
          // box.
          Array.Sort(items);
          elementItems.AddRange(items);
        }
        // The data source is refreshed even when no IDs matched, so old entries cleared above
        // disappear.
        elementComboBox.RefreshDataSource();
        deviceItem.Visibility = BarItemVisibility.Never;
        filterMaxEdit.Visibility = BarItemVisibility.Never;
        boolFilterEditItem.Visibility = BarItemVisibility.Never;
        columnsEditItem.Visibility = BarItemVisibility.Never;
        groupsEditItem.Visibility = BarItemVisibility.Always;
        return StagesDisplayMode.Elements;
      }

      statusItems.Clear();
      var statusLookUp = new LookUpEditItem[statuses.Length];
      for (var index = 0; index < statuses.Length; index++)
      {
        // Keys are 1-based positions in the status array. Three statuses get keys 1, 2 and 3, so a
        // checked key maps back to statuses[key - 1].
        statusLookUp[index] = new LookUpEditItem(index + 1, statuses[index].description);
      }
      // Sorting can change the display order, but each key stays tied to its original status.
      Array.Sort(statusLookUp);
      statusItems.AddRange(statusLookUp);

      columnsCheckedCombo.RefreshDataSource();
      deviceItem.Visibility = BarItemVisibility.Never;
      filterMaxEdit.Visibility = BarItemVisibility.Never;
      boolFilterEditItem.Visibility = BarItemVisibility.Never;
      columnsEditItem.Visibility = BarItemVisibility.Always;
      groupsEditItem.Visibility = BarItemVisibility.Never;
      return StagesDisplayMode.Statuses;
    }

    /// <summary>
    /// Replaces the default text of the element combo with the texts of the checked values, joined
    /// by the editor's separator and a space; with ',' this gives "A, B".
    /// </summary>
    private void OnElementDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      var values = e.Value as List<object>;
      // Values that are not a List<object> keep the editor's default display text.
      if (values == null) return;
      var editor = elementComboBox;

      var separator = editor.SeparatorChar;
      e.DisplayText = string.Join($@"{separator} ",
        GetCheckedTexts(editor, values));
    }

    /// <summary>
    /// Does the same for the status combo used in Statuses mode.
    /// </summary>
    private void OnFilterDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      var values = e.Value as List<object>;
      if (values == null) return;
      var editor = columnsCheckedCombo;

      var separator = editor.SeparatorChar;
      e.DisplayText = string.Join($@"{separator} ",
        GetCheckedTexts(editor, values));
    }

    private IEnumerable<string> GetCheckedTexts(RepositoryItemCheckedComboBoxEdit editor, IReadOnlyCollection<object> items)
    {
      // The texts are produced lazily by the iterator, so they are computed when string.Join
      // enumerates them.
      return new CheckedTextsIterator(-2) { Editor = editor, Items = items };
    }

    private void OnBarCheckItemClick(object sender, ItemClickEventArgs e)
    {
      var item = (BarCheckItem)sender;
      // One assignment both shows the check bar and switches filtering on or off, so the two
      // cannot drift apart.
      checkBar.Visible = filterEnabled = item.Checked;
      UpdateColumnsState(DeviceGroups, true);
    }

    private void OnMinValueChanged(object sender, EventArgs e)
    {
      var edit = (SpinEdit)sender;
      // Clearing the spin editor gives a null bound rather than zero.
      ToValue = edit.EditValue != null ? Convert.ToDouble(edit.EditValue) : (double?)null;
      UpdateColumnsState(DeviceGroups, true);
    }

    private void OnMaxValueChanged(object sender, EventArgs e)
    {
      var edit = (SpinEdit)sender;
      FromValue = edit.EditValue != null ? Convert.ToDouble(edit.EditValue) : (double?)null;
      UpdateColumnsState(DeviceGroups, true);
    }

    private void OnLookUpValueChanged(object sender, EventArgs e)
    {
      var edit = (LookUpEdit)sender;
      var value = edit.EditValue;
      // A cleared lookup removes the boolean filter; any other value must be a LookUpEditItem to
      // change filterBool.
      if (value == null) filterBool = null;
      else if (value is LookUpEditItem item) filterBool = (double?)item.Value;
      UpdateColumnsState(DeviceGroups, true);
    }

    private void OnSettingsChanged(object sender, EventArgs e)
    {
      // Any other setting change simply filters the grid again with the current state.
      UpdateColumnsState(DeviceGroups, true);
    }
  }
}
