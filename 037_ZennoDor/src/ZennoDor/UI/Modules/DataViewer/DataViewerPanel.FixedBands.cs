/*
 * Handles cell tooltips, band pinning, table loading, parameter collection and DBF export for the
 * banded entries grid. The tooltip handler maps the hovered grid row back to a data index, then
 * either describes the whole device record or describes one parameter value. If the value was not
 * updated in that row, it describes the nearest updated neighbours. Pinning edits both the band
 * and the FixedParameters list, and then writes that list into the global module settings, so a
 * pin choice is saved as soon as it is made. Export paths check ValueArrays first and do nothing
 * while it is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using ZennoDor.Modules.DataViewer;
using System.Threading.Tasks;
using System.Threading;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZennoDor.Classes.Exporters;
using ZennoDor.UI.Classes;
using BINParser;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        #region Заполнение таблицы
        /// <summary>
        /// Заполнение подсказки.
        /// </summary>
        private void OnToolTipObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != EntriesGrid)
                return;
            GridView view = EntriesGrid.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null)
                return;
            var hitInfo = view.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest != GridHitTest.RowCell)
                return;
            var rowHandle = hitInfo.RowHandle;
            // The tooltip title is the row handle followed by the column's text, for example "5 -
            // Voltage".
            string title = rowHandle.ToString() + " - " + hitInfo.Column.ToString();
            if (hitInfo.Column.FieldName == "$Index")
            {
                var recordRow = view.GetRow(hitInfo.RowHandle);
                // Rows are bound to integer data indexes, so after sorting or filtering the row
                // object, not the handle, gives the position in DeviceRecords; the handle is only
                // a fallback.
                int recordIndex = recordRow is int ? (int)recordRow : hitInfo.RowHandle;
                string recordText;
                try
                {
                    recordText = DeviceRecords[recordIndex].ToStringEx();
                }
                catch (Exception ex)
                {
                    // A failed lookup still shows a tooltip with the error text and logs the
                    // exception; only an empty or blank description suppresses the tooltip.
                    recordText = str_Error;
                    Shell.Logger.LogError("Не удалось получить информацию о записи.", ex);
                }
                if (string.IsNullOrWhiteSpace(recordText))
                    return;
                e.Info = new ToolTipControlInfo(title, recordText);
                return;
            }
            // Only columns whose Tag holds a DevPrmInfo get value tooltips; other columns return
            // with no tooltip.
            DevPrmInfo parameter = hitInfo.Column.Tag as DevPrmInfo;
            if (parameter == null)
                return;
            // The array stored right after a parameter's values holds one update type per row, and
            // 0 there means the parameter did not change in that row.
            ValueUpdateType[] updateTypes = (ValueUpdateType[])ValueArrays[parameter.creationIndex + 1];
            var row = view.GetRow(hitInfo.RowHandle);
            int index = row is int ? (int)row : hitInfo.RowHandle;
            if (updateTypes[index] == 0)
            {
                int prevIndex = -1, nextIndex = -1;
                // The parameter kind decides which updated neighbours are looked for. Program,
                // calibration and setup show both sides. Measurement and state prefer the next
                // update and fall back to the previous one. Limit and error prefer the previous
                // update and fall back to the next one. Any other kind leaves both at -1.
                switch (parameter.kind)
                {
                    case DeviceParameterKind.program:
                    case DeviceParameterKind.calibration:
                    case DeviceParameterKind.setup:
                        prevIndex = index - 1;
                        // The empty loop body leaves nextIndex on the first later row with a
                        // nonzero type, or on Length when none exists.
                        for (nextIndex = index + 1; nextIndex < updateTypes.Length && updateTypes[nextIndex] == 0; nextIndex++) ;
                        for (; prevIndex >= 0 && updateTypes[prevIndex] == 0; prevIndex--) ;
                        break;
                    case DeviceParameterKind.measurement:
                    case DeviceParameterKind.state:
                        nextIndex = index + 1;
                        while (nextIndex < updateTypes.Length && updateTypes[nextIndex] == 0) nextIndex++;
                        // Example: updateTypes [1,0,0,2] with index 1 stops at nextIndex 3, and 3
                        // differs from Length 4, so prevIndex stays -1 and only the next value is
                        // shown.
                        if (nextIndex != updateTypes.Length)
                            break;
                        prevIndex = index - 1;
                        while (prevIndex >= 0 && updateTypes[prevIndex] == 0) prevIndex--;
                        break;
                    case DeviceParameterKind.limit:
                    case DeviceParameterKind.error:
                        prevIndex = index - 1;
                        while (prevIndex >= 0 && updateTypes[prevIndex] == 0) prevIndex--;
                        // With the same [1,0,0,2] and index 1, prevIndex stops at 0, so nextIndex
                        // stays -1 and only the previous value is shown.
                        if (prevIndex != -1)
                            break;
                        nextIndex = index + 1;
                        while (nextIndex < updateTypes.Length && updateTypes[nextIndex] == 0) nextIndex++;
                        break;
                }
                DevPrmsGroupInfo[] groups = ParamGroups;
                // Without a group whose creationIndex is -1 there is no time column to format, and
                // no tooltip is shown.
                DevPrmInfo timeParameter = groups.FirstOrDefault(i => i.creationIndex == -1) as DevPrmInfo;
                if (timeParameter == null)
                    return;
                IDataViewerFormatters formatters = Shell.GetFormatters();
                string hint = string.Empty;
                try
                {
                    if (prevIndex >= 0)
                    {
                        var prevValue = GetParameterValue(parameter, prevIndex);
                        var prevText = formatters.ToCustomString(prevValue, parameter.format);
                        if (!string.IsNullOrWhiteSpace(prevText))
                        {
                            var prevTime = formatters.ToCustomString(((DateTime[])ValueArrays[timeParameter.creationIndex])[prevIndex], timeParameter.format);
                            // EntryIndexes2 packs two numbers: the top bits give the first and the
                            // low 24 bits give the second. For example, 0x03000010 is shown as 3
                            // and 16. EmptyValueText takes eight arguments in this order.
                            hint = string.Format(EmptyValueText, str_HintPrevVal, prevText, parameter.unit, str_HintTime, prevTime, str_HintFilePosition, EntryIndexes2[prevIndex] >> 24, EntryIndexes2[prevIndex] & 0x00ffffff) + Environment.NewLine;
                        }
                    }
                    // nextIndex always starts at index+1, which is at least 1, so "> 0" rejects
                    // only the unset -1, and "< Length" rejects a search that found nothing.
                    if (nextIndex > 0 && nextIndex < updateTypes.Length)
                    {
                        var nextValue = GetParameterValue(parameter, nextIndex);
                        var nextText = formatters.ToCustomString(nextValue, parameter.format);
                        if (!string.IsNullOrWhiteSpace(nextText))
                        {
                            var nextTime = formatters.ToCustomString(((DateTime[])ValueArrays[timeParameter.creationIndex])[nextIndex], timeParameter.format);
                            hint += string.Format(EmptyValueText, str_HintNextVal, nextText, parameter.unit, str_HintTime, nextTime, str_HintFilePosition, EntryIndexes2[nextIndex] >> 24, EntryIndexes2[nextIndex] & 0x00ffffff);
                        }
                    }
                    else if (prevIndex < 0)
                    {
                        hint = str_HintNotUpdated;
                    }
                }
                catch
                {
                    // Any failure while reading or formatting a neighbour replaces the whole hint,
                    // including a previous line already built, with the error text.
                    hint = str_Error;
                }
                if (string.IsNullOrWhiteSpace(hint))
                    return;
                e.Info = new ToolTipControlInfo(title, hint);
                return;
            }
            IDataViewerFormatters currentFormatters = Shell.GetFormatters();
            string currentHint = string.Empty;
            DevPrmsGroupInfo[] currentGroups = ParamGroups;
            var currentTimeParameter = currentGroups.FirstOrDefault(i => i.creationIndex == -1) as DevPrmInfo;
            if (currentTimeParameter == null)
                return;
            try
            {
                // An updated cell shows its own value, time and packed file position in the same
                // layout as the neighbour lines.
                var currentValue = GetParameterValue(parameter, index);
                var currentText = currentFormatters.ToCustomString(currentValue, parameter.format);
                if (!string.IsNullOrWhiteSpace(currentText))
                {
                    var currentTime = currentFormatters.ToCustomString(((DateTime[])ValueArrays[currentTimeParameter.creationIndex])[index], currentTimeParameter.format);
                    currentHint = string.Format(EmptyValueText, str_HintCurVal, currentText, parameter.unit, str_HintTime, currentTime, str_HintFilePosition, EntryIndexes2[index] >> 24, EntryIndexes2[index] & 0x00ffffff) + Environment.NewLine;
                }
            }
            catch
            {
                currentHint = str_Error;
            }
            if (string.IsNullOrWhiteSpace(currentHint))
                return;
            e.Info = new ToolTipControlInfo(title, currentHint);
        }
        /// <summary>
        /// Событие при щелчке на меню закрепления столбцов.
        /// Закрепляет полосу таблицы слева или справа либо снимает закрепление.
        /// </summary>
        private void OnFixedBandClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag carries the band, and the band's own Tag carries the parameter
            // name used as the key in FixedParameters.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand band = e.Item == null ? null : e.Item.Tag as GridBand;
            if (band == null)
                return;
            switch(e.Item.Name)
            {
                case "bar_FixedWßard":
                    // Each case returns without saving when the band is already in the requested
                    // state, so repeated clicks cause no extra settings writes.
                    if (band.Fixed == FixedStyle.None)
                        break;
                    FixedParameters.Remove(FixedParameters.FirstOrDefault(i => i.Name == band.Tag as string));
                    band.Fixed = FixedStyle.None;
                    SaveFixedBands();
                    break;
                case "bar_FixedLeft":
                    if (band.Fixed == FixedStyle.Left)
                        break;
                    var leftPrm = FixedParameters.FirstOrDefault(i => i.Name == band.Tag as string);
                    // An existing entry is updated instead of a second one being added, which
                    // keeps at most one FixedParameters entry per band name as long as only this
                    // method adds entries.
                    if (leftPrm != null) leftPrm.FixedStyle = AGFixedStyle.Left;
                    else FixedParameters.Add(new FixedPrm(band.Tag as string, AGFixedStyle.Left));
                    band.Fixed = FixedStyle.Left;
                    SaveFixedBands();
                    break;
                case "barFixedRight":
                    if (band.Fixed == FixedStyle.Right)
                        break;
                    var rightPrm = FixedParameters.FirstOrDefault(i => i.Name == band.Tag as string);
                    if (rightPrm != null) rightPrm.FixedStyle = AGFixedStyle.Right;
                    else FixedParameters.Add(new FixedPrm(band.Tag as string, AGFixedStyle.Right));
                    band.Fixed = FixedStyle.Right;
                    SaveFixedBands();
                    break;
                default:
                    break;
            }
        }
        private void SaveFixedBands()
        {
            // Only the first element of the returned global module settings is used, and it must
            // be a ModIndSettings; otherwise the pin change stays in memory but is not persisted.
            var settings = Shell.GetMySettings(SettingsType.Global, ElementType.Module, Guid.Empty, InheritType.NoInherit);
            if (settings == null || settings.Length < 1)
                return;
            ModIndSettings moduleSettings = settings[0] as ModIndSettings;
            if (moduleSettings == null)
                return;
            // fixedBands is replaced with the result of CloneObject on the list, and then the
            // whole settings array is written back.
            moduleSettings.fixedBands = FixedParameters.CloneObject();
            Shell.SetMySettings(settings, SettingsType.Global, ElementType.Module, Guid.Empty);
        }
        /// <summary>
        /// Запуск задачи заполнения таблицы.
        /// </summary>
        private void StartLoadingData()
        {
            if (ValueArrays == null)
                return;
            // The check counts visible columns times rows. For example, 100 columns × 25,000 rows
            // gives 2,500,000, which exceeds the 2,000,000 limit, so the user gets a message and
            // nothing starts.
            if(BandedView.VisibleColumns.Count * BandedView.RowCount > 2000000)
            {
                XtraMessageBox.Show(CellOverflow, Error);
                return;
            }
            // Any earlier run is signalled through its token source before a new source replaces
            // it, so at most one source is current at a time.
            CancellationTokenSource cancellation = LoadCancellation;
            if (cancellation != null)
                cancellation.Cancel();
            LoadCancellation = new CancellationTokenSource();
            // The background task runs ExportToExcel, and its Task is kept in LoadTask.
            LoadTask = Task.Factory.StartNew(ExportToExcel);
        }
        private void OnCollectParameters(object sender, ItemClickEventArgs e)
        {
            if (DeviceRecords == null)
                return;
            if (DeviceRecords.Length == 0)
                return;
            // Each key maps to a SortedSet, so values collected from many records are deduplicated
            // and kept in order before they are shown.
            Dictionary<string, SortedSet<string>> parameters = new Dictionary<string, SortedSet<string>>();
            DeviceRecord[] records = DeviceRecords;
            for (int index = 0; index < records.Length; index++)
            {
                DeviceRecord record = records[index];
                // Parameters are collected from each record's ToStringEx text, and every record is
                // visited in array order.
                AddRecordParameters(parameters, record.ToStringEx());
            }
            ShowCollectedParameters(parameters);
        }
        private void OnBandLayoutChanged(object sender, BandEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            if (view == null)
                return;
            // The band header row height is recalculated on every band layout change, so header
            // text sized by AutoHeightHeaders keeps fitting.
            view.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(view, AutoHeightHeaders);
        }
        private void ExportToDbfFile()
        {
            if (ValueArrays == null)
                return;
            string tempPath = Path.GetTempPath();
            // The file goes to the temp folder and is named from the current time to the second,
            // so two exports within the same second get the same name.
            string fileName = Path.Combine(tempPath, DateTime.Now.ToString("HH-mm-ss & dd-MM-yyyy") + ".dbf");
            DataArrays dataArrays = new DataArrays();
            List<AGDataFields> entries = new List<AGDataFields>();
            ((IViewerProvider)Shell.Viewer).GetDataArrays(dataArrays);
            ((IViewerProvider)Shell.Viewer).AddClassicDataEntries2(entries, DevPrmsType.CTFILT, dataArrays, null);
            // The entries are filled from the viewer's data arrays for DevPrmsType.CTFILT and are
            // then written with AGDataFields as the record type.
            entries.ExportToDbf(typeof(AGDataFields), fileName);
        }
        #endregion

    }
}
