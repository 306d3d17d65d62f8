/*
 * Supplies grid behaviour for the data viewer panel: cell tooltips, pinning bands to the left or
 * right and saving that choice, starting a background export after a size check, grouping
 * parameter names found in device record text, and recalculating band header height. Tooltips read
 * per-column cached arrays by a parameter's creationIndex: the array at creationIndex holds values
 * or times, and the one at creationIndex + 1 holds per-row update flags. EntryIndexes supplies a
 * packed position per row, which is split into a high part and a low 24-bit part for display.
 * Pinning changes update FixedParameters first, then the band, and then persist settings.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.DataViewer;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        #region handlers

        /// <summary>
        /// Builds the tooltip for the grid cell under the mouse. A "CustomName" cell shows the
        /// device record text. Other cells need a DevPrmInfo in the column Tag. If the row's flag
        /// is non-zero, the tooltip shows the current value. Otherwise it shows the nearest updated
        /// values before and after the row. An empty result leaves e.Info unset, so no tooltip
        /// appears.
        /// </summary>
        private void ShowCellToolTip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != GridControl)
                return;
            var view = GridControl.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                return;
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            // Only data cells get a tooltip; headers, indicators and empty areas fall through
            // here.
            if (hitInfo.HitTest != GridHitTest.RowCell)
                return;
            int rowHandle = hitInfo.RowHandle;
            string title = rowHandle.ToString() + "; " + hitInfo.Column.ToString();

            if (hitInfo.Column.FieldName == "CustomName")
            {
                // The row object is used as the record index when it is an int; otherwise the grid
                // row handle is used directly.
                var recordIndex = view.GetRow(hitInfo.RowHandle) switch
                {
                    int index => index,
                    _ => hitInfo.RowHandle
                };
                string recordText;
                // A bad index or a failing ToStringEx is logged, and the tooltip shows the error
                // text instead of the exception reaching the tooltip controller.
                try
                {
                    recordText = DeviceRecords[recordIndex].ToStringEx();
                }
                catch (Exception ex)
                {
                    recordText = str_Error;
                    Shell.Logger.LogError("Failed to provide hints in data table", ex);
                }
                if (string.IsNullOrWhiteSpace(recordText))
                    return;
                e.Info = new(title, recordText);
                return;
            }

            if (hitInfo.Column.Tag is not DevPrmInfo prmInfo)
                return;
            // The update flags live one slot after the parameter's own cached array, with one flag
            // per row.
            var updates = (ValueUpdateType[])CachedArrays[prmInfo.creationIndex + 1];
            var row = view.GetRow(hitInfo.RowHandle) switch
            {
                int index => index,
                _ => hitInfo.RowHandle
            };
            // A zero flag means this row carries no update for the parameter, so the code searches
            // for neighbouring rows with non-zero flags. Both indexes start at -1, so any kind not
            // listed searches nothing and ends with the "not updated" hint.
            if (updates[row] == 0)
            {
                int prevRow = -1, nextRow = -1;
                switch (prmInfo.kind)
                {
                    // Property, single and button kinds always look both ways.
                    case DeviceParameterKind.paramProperty:
                    case DeviceParameterKind.paramSingle:
                    case DeviceParameterKind.paramButton:
                        prevRow = row - 1;
                        nextRow = row + 1;
                        while (nextRow < updates.Length && updates[nextRow] == 0)
                            nextRow++;
                        while (prevRow >= 0 && updates[prevRow] == 0)
                            prevRow--;
                        break;
                    // Archive and telemetry kinds look forward first and look back only when no
                    // later update exists. For example, with flags [1,0,0,0] and row 2, nextRow
                    // runs to 4, which equals Length, so prevRow walks back to 0 and only the
                    // previous value is shown.
                    case DeviceParameterKind.paramWithArchive:
                    case DeviceParameterKind.paramTelemetry:
                        nextRow = row + 1;
                        while (nextRow < updates.Length && updates[nextRow] == 0)
                            nextRow++;
                        if (nextRow != updates.Length)
                            break;
                        prevRow = row - 1;
                        while (prevRow >= 0 && updates[prevRow] == 0)
                            prevRow--;
                        break;
                    // FIFO kinds do the reverse: they look back first and look forward only when
                    // prevRow reaches -1.
                    case DeviceParameterKind.paramFIFO:
                    case DeviceParameterKind.paramFIFODiag:
                        prevRow = row - 1;
                        while (prevRow >= 0 && updates[prevRow] == 0)
                            prevRow--;
                        if (prevRow == -1)
                        {
                            nextRow = row + 1;
                            while (nextRow < updates.Length && updates[nextRow] == 0)
                                nextRow++;
                        }
                        break;
                }

                // Times for the neighbour rows come from the group picked by IsFirstGroup. Without
                // one, no tooltip is shown.
                var timeInfo = ParamGroups.FirstOrDefault(DelegateCache.Instance.IsFirstGroup) as DevPrmInfo;
                if (timeInfo == null)
                    return;
                var formatters = Shell.GetFormatters();
                string hint = string.Empty;
                try
                {
                    if (prevRow >= 0)
                    {
                        object prevValue = GetVal(prmInfo, prevRow);
                        string prevText = formatters.ToCustomString(prevValue, prmInfo.format);
                        if (!string.IsNullOrWhiteSpace(prevText))
                        {
                            string prevTime = formatters.ToCustomString(((DateTime[])CachedArrays[timeInfo.creationIndex])[prevRow], timeInfo.format);
                            // The format string is Caption with six slots: label, value, unit,
                            // time label, time, and position label, followed by the two parts of
                            // the packed entry index. For example, 0x01000005 shows as 1 and 5.
                            hint = string.Format(Caption, str_HintPrevVal, prevText, prmInfo.unit, str_HintTime, prevTime, str_HintFilePosition,
                                EntryIndexes[prevRow] >> 24, EntryIndexes[prevRow] & 0xffffff) + Environment.NewLine;
                        }
                    }
                    // nextRow > 0 excludes -1, meaning no forward search was made, and nextRow ==
                    // Length means none was found. If neither neighbour exists, the hint becomes
                    // str_HintNotUpdated. If a previous row was found but formats to blank text,
                    // the hint stays empty.
                    if (nextRow > 0 && nextRow < updates.Length)
                    {
                        object nextValue = GetVal(prmInfo, nextRow);
                        string nextText = formatters.ToCustomString(nextValue, prmInfo.format);
                        if (!string.IsNullOrWhiteSpace(nextText))
                        {
                            string nextTime = formatters.ToCustomString(((DateTime[])CachedArrays[timeInfo.creationIndex])[nextRow], timeInfo.format);
                            hint += string.Format(Caption, str_HintNextVal, nextText, prmInfo.unit, str_HintTime, nextTime, str_HintFilePosition,
                                EntryIndexes[nextRow] >> 24, EntryIndexes[nextRow] & 0xffffff);
                        }
                    }
                    else if (prevRow < 0)
                        hint = str_HintNotUpdated;
                }
                catch
                {
                    hint = str_Error;
                }

                if (string.IsNullOrWhiteSpace(hint))
                    return;
                e.Info = new(title, hint);
                return;
            }
            // A non-zero flag means the row holds its own value, so the current value is shown
            // with its time from the group picked by IsSecondGroup.
            var currentFormatters = Shell.GetFormatters();
            string currentHint = string.Empty;
            var currentTimeInfo = ParamGroups.FirstOrDefault(DelegateCache.Instance.IsSecondGroup) as DevPrmInfo;
            if (currentTimeInfo != null)
            {
                try
                {
                    var currentValue = GetVal(prmInfo, row);
                    var currentText = currentFormatters.ToCustomString(currentValue, prmInfo.format);
                    if (!string.IsNullOrWhiteSpace(currentText))
                    {
                        var currentTime = currentFormatters.ToCustomString(((DateTime[])CachedArrays[currentTimeInfo.creationIndex])[row], currentTimeInfo.format);
                        currentHint = string.Format(Caption, str_HintCurVal, currentText, prmInfo.unit, str_HintTime, currentTime, str_HintFilePosition,
                            EntryIndexes[row] >> 24, EntryIndexes[row] & 0xffffff) + Environment.NewLine;
                    }
                }
                catch
                {
                    currentHint = str_Error;
                }
                if (string.IsNullOrWhiteSpace(currentHint))
                    return;
                e.Info = new(title, currentHint);
            }
        }

        /// <summary>
        /// The clicked item's name selects unpin, pin left or pin right for the band stored in its
        /// Tag. Each case stops early when the band already has that style, so settings are not
        /// saved needlessly.
        /// </summary>
        private void OnFixBandClick(object sender, ItemClickEventArgs e)
        {
            var band = e.Item?.Tag as GridBand;
            if (band == null)
                return;
            switch (e.Item.Name)
            {
                case "barToolItemUnfixed":
                    if (band.Fixed == FixedStyle.None)
                        break;
                    // The FixedParameters entry is matched by the band Tag string, the same key
                    // used when pinning.
                    FixedParameters.Remove(FixedParameters.FirstOrDefault(itm => itm.PrmOrGroupName == (band.Tag as string)));
                    band.Fixed = FixedStyle.None;
                    SaveFixedBands();
                    break;
                case "barToolItemFixedLeft":
                    if (band.Fixed == FixedStyle.Left)
                        break;
                    // An existing entry for the band is updated in place, so pinning a band again
                    // does not add a second entry with the same name.
                    var leftPrm = FixedParameters.FirstOrDefault(itm => itm.PrmOrGroupName == (band.Tag as string));
                    if (leftPrm != null)
                        leftPrm.FixedStyle = AGFixedStyle.Left;
                    else
                        FixedParameters.Add(new FixedPrm(band.Tag as string, AGFixedStyle.Left));
                    band.Fixed = FixedStyle.Left;
                    SaveFixedBands();
                    break;
                case "barToolItemFixedRight":
                    if (band.Fixed == FixedStyle.Right)
                        break;
                    var rightPrm = FixedParameters.FirstOrDefault(itm => itm.PrmOrGroupName == (band.Tag as string));
                    if (rightPrm != null)
                        rightPrm.FixedStyle = AGFixedStyle.Right;
                    else
                        FixedParameters.Add(new FixedPrm(band.Tag as string, AGFixedStyle.Right));
                    band.Fixed = FixedStyle.Right;
                    SaveFixedBands();
                    break;
            }
        }

        /// <summary>
        /// Writes FixedParameters into the first module control settings object. Nothing is saved
        /// when there are no settings or the first one is not ModIndSettings.
        /// </summary>
        private void SaveFixedBands()
        {
            var settings = Shell.GetMySettings(SettingsType.ControlSettings, ElementType.Module);
            if (settings == null || settings.Length < 1)
                return;
            if (settings[0] is not ModIndSettings modSettings)
                return;
            // Stores the result of CloneObject rather than the live list, and then writes the
            // whole settings array back.
            modSettings.fixedBands = FixedParameters.CloneObject();
            Shell.SetMySettings(settings, SettingsType.ControlSettings, ElementType.Module);
        }

        /// <summary>
        /// Refuses to export more than 2,000,000 cells, counted as visible columns times rows. For
        /// example, 50 columns by 50,000 rows gives 2,500,000, which shows the overflow message.
        /// </summary>
        private void StartLoadingData()
        {
            if (CachedArrays == null)
                return;
            int cellCount = bandedView.VisibleColumns.Count * bandedView.RowCount;
            if (cellCount > 2000000) 
                XtraMessageBox.Show(CellOverflow, Error);
            else
            {
                // The previous cancellation source is cancelled before a new one replaces it, so
                // an earlier run holding the old token is signalled before the next export task
                // starts.
                CancellationTokenSource cancellation = LoadCancellation;
                cancellation?.Cancel();
                LoadCancellation = new();
                LoadTask = Task.Factory.StartNew(ExportToExcel);
            }
        }

        /// <summary>
        /// Gathers name groups from the text of every device record and passes the dictionary to
        /// ExportMembersHtml. Nothing happens when there are no records.
        /// </summary>
        private void OnBuildParameterGroupsClick(object sender, ItemClickEventArgs e)
        {
            if (DeviceRecords == null || DeviceRecords.Length <= 0)
                return;
            Dictionary<string, SortedSet<string>> groups = new();
            BINParser.DeviceRecord[] records = DeviceRecords;
            for (int index = 0; index < records.Length; index++)
            {
                BINParser.DeviceRecord record = records[index];
                ParseParameterGroup(groups, record.ToStringEx());
            }
            ExportMembersHtml(groups);
        }

        /// <summary>
        /// Splits the text on apostrophes. The odd-numbered parts are the quoted segments, and each
        /// is split on '/' into names. A name's key is its text before the first '('. For example,
        /// "x 'P1(a)/P2' y" adds "P1(a)" under "P1" and "P2" under "P2". The SortedSet removes
        /// repeated full names and keeps them in order, and blank keys are skipped.
        /// </summary>
        private void ParseParameterGroup(Dictionary<string, SortedSet<string>> groups, string text)
        {
            string[] parts = text.Split(new[] { '\'' }, StringSplitOptions.None);
            for (int partIndex = 1; partIndex < parts.Length; partIndex += 2)
            {
                string[] names = parts[partIndex].Split(new[] { '/' }, StringSplitOptions.None);
                for (int nameIndex = 0; nameIndex < names.Length; nameIndex++)
                {
                    string name = names[nameIndex];
                    int bracket = name.IndexOf('(');
                    string key = bracket < 0 ? name : name.Remove(bracket);
                    if (!string.IsNullOrWhiteSpace(key))
                    {
                        if (!groups.TryGetValue(key, out var members))
                            groups.Add(key, members = new());
                        members.Add(name);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the band header row height whenever the band layout changes, passing
        /// AutoHeightHeaders to the calculation.
        /// </summary>
        private void OnBandLayoutChanged(object sender, BandEventArgs e)
        {
            if (sender is not BandedGridView view)
                return;
            view.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(view, AutoHeightHeaders);
        }
        #endregion
    }
}
