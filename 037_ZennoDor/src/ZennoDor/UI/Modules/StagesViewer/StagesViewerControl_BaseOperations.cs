/*
 * Snapshots the grid's scrollable band layout into AGFixedBandInfo trees and keeps named presets
 * of it in the module settings. It also picks which band list an element should show.
 * ToFixedBandInfo walks each band and its child bands, calling ToFixedColumnInfo for every column;
 * CreatePreset and OnApplyPresets both start from that snapshot. Saving reads ModComSettings with
 * GetMySettings, puts the shared Presets list into bandsPresetsList, writes it back with
 * SetMySettings and then calls AppBootstrap.ApplySchemeChanges. GetFixedColumns searches
 * BandsByElement, climbs protocol group parents and finally falls back to defaults built from the
 * tree selector's node.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Controls.Panels.ProtocolPanel;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

#endregion

namespace ZennoDor.UI.Modules.StagesViewer;

public partial class StagesViewerControl : UserControl
{
    /// <summary>
    ///     Сохранить элемент в списке
    /// </summary>
    private PresetItem CreatePreset(Guid pGUID, StoreMultiCaption pCaption)
    {
        // обновить конфигурацию
        fixedBands = new List<AGFixedBandInfo>();
        // Left-fixed bands are skipped, so only scrollable bands are stored; fixedBands is
        // replaced even if the save below later stops early.
        foreach (GridBand gridBand in bandedGridView.Bands)
        {
            if (gridBand.Fixed == FixedStyle.Left)
                continue;

            fixedBands.Add(ToFixedBandInfo(gridBand));
        }

        hasChanges = true;

        // A preset with the same protocol GUID gets its band list replaced rather than duplicated,
        // and this branch always returns null, so callers get a non-null item only for a new
        // preset.
        var existingPreset = Presets.FirstOrDefault(x => x.protocolGUID == pGUID);
        if (existingPreset is not null)
        {
            existingPreset.BandsList = fixedBands;

            var existingSettings = ZennoDor.GetMySettings(SettingsType.ModComSettings, ElementType.Unknown,
                Guid.Empty, InheritType.No);

            // Missing or non-ModComSettings settings end the method quietly, but the preset in
            // memory already holds the new bands.
            if (existingSettings is null || existingSettings.Length < 1)
                return null;

            // серилизовать настройки и сохранить их
            if (existingSettings[0] is not ModComSettings existingComSettings)
                return null;

            // The whole Presets list is assigned, so the stored settings mirror every in-memory
            // preset, not just the changed one.
            existingComSettings.bandsPresetsList = Presets;
            ZennoDor.SetMySettings(existingSettings, SettingsType.ModComSettings, ElementType.Unknown,
                Guid.Empty);
            AppBootstrap.ApplySchemeChanges();
            return null;
        }

        // The new preset is added to Presets before settings are read, so it stays in memory and
        // is returned even when nothing is saved.
        var newTest = new PresetItem(pGUID, pCaption, fixedBands);
        Presets.Add(newTest);

        var modSettings = ZennoDor.GetMySettings(SettingsType.ModComSettings, ElementType.Unknown, Guid.Empty,
            InheritType.No);

        // серилизовать настройки и сохранить их
        if (modSettings is not null && modSettings.Length >= 1)
        {
            if (modSettings[0] is ModComSettings modComSettings)
            {
                modComSettings.bandsPresetsList = Presets;
                ZennoDor.SetMySettings(modSettings, SettingsType.ModComSettings, ElementType.Unknown,
                    Guid.Empty);
                AppBootstrap.ApplySchemeChanges();
            }
        }

        return newTest;
    }

    /// <summary>
    ///     Сохранить элемент в списке
    /// </summary>
    private void UpdatePresetDescription(Guid pGUID, StoreMultiCaption pCaption)
    {
        // обновить конфигурацию
        PresetItem? thePreset = Presets.FirstOrDefault(x => x.protocolGUID == pGUID);

        // An unknown GUID changes nothing, and hasChanges is left as it was.
        if (thePreset is null)
            return;

        thePreset.Description = pCaption;

        var modSettings = ZennoDor.GetMySettings(SettingsType.ModComSettings, ElementType.Unknown, Guid.Empty,
            InheritType.No);

        if (modSettings is null || modSettings.Length < 1)
            return;

        // Unlike CreatePreset, hasChanges is set only once settings were found.
        hasChanges = true;
        // серилизовать настройки и сохранить их
        if (modSettings[0] is not ModComSettings modComSettings)
            return;

        modComSettings.bandsPresetsList = Presets;
        ZennoDor.SetMySettings(modSettings, SettingsType.ModComSettings, ElementType.Unknown, Guid.Empty);
        AppBootstrap.ApplySchemeChanges();
    }

    private void ReloadBands()
    {
        // Only column image sizes are refreshed; bands are not rebuilt here.
        UpdateColumnImageSizes();
    }

    private void OnColumnsPresetChanged(ColumnsPresets pPreset)
    {
        switch (pPreset)
        {
            case ColumnsPresets.FixedColumns:
                // The name passed to the defaults prefers the node's alias, then its name, then an
                // empty string when nothing is selected; for example alias "" and name "X" give
                // defFixedColumns("X").
                var temp = (SwitchTreeListNode)TreeSelector.EditValue;
                fixedBands = GrpDevComSettings.defFixedColumns(
                    temp is null ? "" :
                    !string.IsNullOrEmpty(temp.alias) ? temp.alias :
                    temp.name);
                break;

            case ColumnsPresets.AllParametertsColumns:
                fixedBands = AGFixedBandInfo.createFixedColumns(DeviceGroups, captions);
                break;

            case ColumnsPresets.Empty:
                fixedBands = new List<AGFixedBandInfo>();
                break;
        }

        // Any enum value outside the three cases leaves fixedBands unchanged, yet the columns are
        // still rebuilt.
        hasChanges = true;
        UpdateColumnsState(DeviceGroups, true, default, true);
    }

    private void OnColumnsEditFormVisibleChanged(object sender, EventArgs e)
    {
        // Keeps the toolbar check item in step with the edit form's visibility before the columns
        // are rebuilt.
        CustomizeItem.Checked = columnsEditForm.Visible;
        UpdateColumnsState(DeviceGroups, true, default, true);
    }

    private void OnApplyPresets(ApplyPresets pPreset)
    {
        var columns = new List<AGFixedBandInfo>();

        foreach (GridBand gridBand in bandedGridView.Bands)
        {
            if (gridBand.Fixed == FixedStyle.Left)
                continue;

            columns.Add(ToFixedBandInfo(gridBand));
        }

        // The snapshot goes to ApplyPreset for the current group or device; fixedBands itself is
        // not touched here.
        ApplyPreset(CurrentGroupOrDeviceId, columns, pPreset);
    }

    /// <summary>
    ///     Закэшировать состояние порядка столбцов и ширины
    /// </summary>
    private AGFixedBandInfo ToFixedBandInfo(GridBand ctlSender)
    {
        // создать элемент
        AGFixedBandInfo item = new();

        // добавить это имя и заголовок
        if (ctlSender.Caption != "")
            item.caption = ctlSender.Caption;

        // The description is copied into a new StoreMultiCaption only when the band's Tag is an
        // AGFixedBandInfo with a description; an empty band caption leaves item.caption at its
        // default.
        if (ctlSender.Tag is AGFixedBandInfo)
            if ((ctlSender.Tag as AGFixedBandInfo).description != null)
                item.description = new StoreMultiCaption((ctlSender.Tag as AGFixedBandInfo).description);

        // добавить эти значения доп данных
        foreach (GridBand gridBand in ctlSender.Children)
            item.children.Add(ToFixedBandInfo(gridBand));

        // добавить эти значения
        foreach (BandedGridColumn childColumn in ctlSender.Columns)
            item.columns.Add(ToFixedColumnInfo(childColumn));

        return item;
    }

    /// <summary>
    ///     Закэшировать состояние порядка столбцов и ширины
    /// </summary>
    private AGFixedColumnInfo ToFixedColumnInfo(BandedGridColumn ctlSender)
    {
        // создать элемент
        AGFixedColumnInfo item = new();

        // если это столбец отображения свойства прибора
        if (ctlSender.Tag is TagObject)
        {
            // The column's own agFixedColumnInfo decides addValueType first, and devPrmInfo is
            // used only when it is absent.
            if ((ctlSender.Tag as TagObject).agFixedColumnInfo is not null)
                item.addValueType = (ctlSender.Tag as TagObject).agFixedColumnInfo.addValueType;
            else if ((ctlSender.Tag as TagObject).devPrmInfo is not null)
                item.addValueType = (ctlSender.Tag as TagObject).devPrmInfo.addValueType;

            if ((ctlSender.Tag as TagObject).devPrmInfo is not null)
            {
                // обновить значения
                item.alias = (ctlSender.Tag as TagObject).devPrmInfo.alias;
                item.name = (ctlSender.Tag as TagObject).devPrmInfo.name;
            }
            else
            {
                // A caption starting with "*" is read as an alias. Each arr_columnNameAdd entry
                // from index 1 that ends the caption sets addValueType to its index, so the last
                // match wins. The star and everything from the first CRLF are then dropped, so
                // "*Temp\r\nsuffix" becomes alias "Temp".
                if (ctlSender.Caption.StartsWith("*"))
                {
                    var valueColumnName = ctlSender.Caption;
                    for (var i = 1; i < arr_columnNameAdd.Count(); i++)
                        if (valueColumnName.EndsWith(arr_columnNameAdd[i]))
                            item.addValueType = (AddValueType)i;

                    valueColumnName = valueColumnName.Remove(0, 1);
                    if (valueColumnName.IndexOf("\r\n") != -1)
                        valueColumnName = valueColumnName.Remove(valueColumnName.IndexOf("\r\n"));
                    item.alias = valueColumnName;
                }
                else
                {
                    // Any other caption is stored as the parameter name.
                    item.name = ctlSender.Caption;
                }
            }
        }
        else
        {
            // Columns without a TagObject use the same caption parsing.
            if (ctlSender.Caption.StartsWith("*"))
            {
                var valueColumnName = ctlSender.Caption;
                for (var i = 1; i < arr_columnNameAdd.Count(); i++)
                    if (valueColumnName.EndsWith(arr_columnNameAdd[i]))
                        item.addValueType = (AddValueType)i;

                valueColumnName = valueColumnName.Remove(0, 1);
                if (valueColumnName.IndexOf("\r\n") != -1)
                    valueColumnName = valueColumnName.Remove(valueColumnName.IndexOf("\r\n"));
                item.alias = valueColumnName;
            }
            else
            {
                item.name = ctlSender.Caption;
            }
        }

        // Width and row placement are recorded for every column, whatever its tag.
        item.width = ctlSender.Width;
        item.rowCount = ctlSender.RowCount;
        item.rowIndex = ctlSender.RowIndex;

        return item;
    }

    private static List<BandedGridColumn> GetAllColumns(GridBand parentBand)
    {
        // Columns come depth-first: the band's own columns, then each child band's columns in
        // order.
        var result = parentBand.Columns.Cast<BandedGridColumn>().ToList();

        foreach (GridBand band in parentBand.Children)
            result.AddRange(GetAllColumns(band));

        return result;
    }

    private List<AGFixedBandInfo> GetFixedColumns(Guid guid, string protocolname)
    {
        // If the element has entries, an empty protocol name yields an empty list rather than
        // defaults. Otherwise the exact protocol name is tried, then the "" entry.
        if (BandsByElement.TryGetValue(guid, out var pairs))
        {
            if (string.IsNullOrEmpty(protocolname))
                return new List<AGFixedBandInfo>();

            if (pairs.TryGetValue(protocolname, out var list))
                return list;

            if (pairs.TryGetValue("", out var emptyList))
                return emptyList;
        }

        // попробуем найти путь к ParentBlock через сеть устройств
        var groups = ZennoDor.GetElementNodes(ElementType.ProtocolGroup, Guid.Empty, true);

        // When nothing matched, the search moves to the parent protocol group and recurses. It
        // stops at a group with no parent or a GUID that is not a protocol group.
        var protocol = groups?.FirstOrDefault(p => p.GUID == guid);

        if (protocol is not null)
            if (protocol.Parent is not null)
                return GetFixedColumns(protocol.Parent.GUID, protocolname);

        // The last fallback builds defaults from the selected tree node, using its alias over its
        // name and an empty string when no node is selected.
        var currentDeviceType = (SwitchTreeListNode)TreeSelector.EditValue;

        if (currentDeviceType is null)
            return GrpDevComSettings.defFixedColumns(string.Empty);

        return !string.IsNullOrEmpty(currentDeviceType.alias)
            ? GrpDevComSettings.defFixedColumns(currentDeviceType.alias)
            : GrpDevComSettings.defFixedColumns(currentDeviceType.name);
    }
}
