/*
 * Rebuilds or refreshes the bands and columns of a banded grid from device-parameter groups and
 * sharer descriptions. It also echoes most of its inputs back through out parameters. The single
 * method resets every out value and its shared fields, then picks the focused banded view. Inside
 * one BeginUpdate/EndUpdate pair it can clear the non-kept layout, add a fixed "trips" band with
 * one sub-band per visible sharer, look up the matching group parameter, and add parameter columns
 * through addDynamicBands or AddTripColumn. Those helpers grow predefinedBandsCount and size by
 * ref. Afterwards the band panel height is recomputed, and on a rebuild the row height is taken
 * from the accumulated size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using GarraTix.UI;
using DevExpress.Data;
#pragma warning disable 1591

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        #region UI generation functions

        /// <summary>
        /// A full rebuild happens when needToAddBands is false or needSearchColumn is true, and
        /// size is reset only then. Without a rebuild, the existing bands stay and only the sharer
        /// return value, skin colours, pass-through outputs and band panel height are refreshed.
        /// </summary>
        private void BuildLayout(IZennoDor controlsGenerator, GridControl gridControl,
            int viewsID, int index, bool needToAddBands, bool needSearchColumn,
            DevPrmsGroupInfo[] devPrmsInfo,
            DataArrays dataArrays, 
            SortedDictionary<string, DevSwitchPrmStatusInfo[]> allSwitchesDevices,
            DevSwitchPrmStatusInfo[] lastClickDevices, 
            AddressDisplayPriority addrDisplayPriority,
            bool needTripFilter,
            SharerInfo[] sharersArray, 
            Array[] sharersPrmsDataAndWidthsArray,
            Array devPrmsDataArray, 
            SharedTripInfo[] sharedTripMeasuringsArray,
            Array devPrmsWidthsArray,
            string[,] comboBoxValueArray,
            ImplementInfo[] orderWidthInfo,
            ImplementInfo[] stageWidthInfo,
            string[] opscTooltipCodesEnumArray,
            out DataArrays dataArraysReturned,
            out SortedDictionary<string, DevSwitchPrmStatusInfo[]> allSwitchesDevicesReturned,
            out DevSwitchPrmStatusInfo[] lastClickDevicesReturned,
            out AddressDisplayPriority addrDisplayPriorityReturned,
            out bool needTripFilterReturned,
            out SharerInfo[] sharersArrayReturned, 
            out Array[] sharersPrmsDataAndWidthsArrayReturned,
            out Array devPrmsDataArrayReturned,
            out SharedTripInfo[] sharedTripMeasuringsArrayReturned,
            out Array devPrmsWidthsArrayReturned,
            out string[,] comboBoxValueArrayReturned,
            out ImplementInfo[] orderWidthInfoReturned,
            out ImplementInfo[] stageWidthInfoReturned,
            out string[] opscTooltipCodesEnumArrayReturned,
            out DevPrmInfo groupPrmInfo,
            string categoryName,
            AddValueType addValueType,
            out bool[] newDeviceAddedArray,
            ref Size size)
        {        
            // Every out parameter is assigned before any return, because the early exit below
            // leaves the method with nothing set. The shared fields devPrmsGroups and dataArray
            // are cleared as well, so a call that finds no banded view leaves them null.
            dataArraysReturned = null;
            allSwitchesDevicesReturned = null;
            lastClickDevicesReturned = null;
            sharersArrayReturned = null;
            sharersPrmsDataAndWidthsArrayReturned = null;
            devPrmsDataArrayReturned = null;
            sharedTripMeasuringsArrayReturned = null;
            devPrmsWidthsArrayReturned = null;
            comboBoxValueArrayReturned = null;
            orderWidthInfoReturned = null;
            stageWidthInfoReturned = null;
            opscTooltipCodesEnumArrayReturned = null;
            addrDisplayPriorityReturned = 0;
            needTripFilterReturned = false;
            groupPrmInfo = null;
            newDeviceAddedArray = null;
            devPrmsGroups = null;
            dataArray = null;

            // Any previous subscription is disposed on every call. A new one is created further
            // down only when the pass-through branch runs and dataArrays.searchAddrTrip is set.
            if (ChangeSubscription != null)
            {
                ChangeSubscription.Dispose();
                ChangeSubscription = null;
            } 

            // Example: needToAddBands true with needSearchColumn false gives no rebuild.
            // needToAddBands false gives a rebuild whatever needSearchColumn is.
            var rebuildLayout = !needToAddBands || needSearchColumn;

            if (rebuildLayout)
            {
                // Size is zeroed so the column helpers accumulate from nothing; its final Height
                // becomes the grid row height at the end.
                size = Size.Empty;
            }

            // The advanced banded view is tried first because isAdvancedView later decides whether
            // bandedColumn rows and vertical lines are set. A plain BandedGridView is the
            // fallback.
            BandedGridView gridView = gridControl.FocusedView as AdvBandedGridView;
            var isAdvancedView = gridView != null;

            if (gridView == null)
            {
                gridView = gridControl.FocusedView as BandedGridView;
            }

            if (gridView == null)
            {
                // Neither banded view is focused, so nothing is built and all outputs stay null or
                // default.
                return;
            }

            try
            {
                // Layout changes are batched; the matching EndUpdate sits in finally so the view
                // is not left locked if a step throws.
                gridView.BeginUpdate();

                devPrmsGroups = devPrmsInfo;
                dataArray = devPrmsDataArray;

                if (rebuildLayout)
                {
                    // The hidden-band set restarts with only the root band caption on each
                    // rebuild; the trips band caption is added to it when that band is created.
                    HiddenBandNames = new HashSet<string> { rootBand.Caption };

                    // Both loops run backwards so RemoveAt does not shift the indices still to be
                    // visited. Only bands and columns named in keptBandNames or keptColumnNames
                    // survive.
                    for (int i = gridView.Bands.Count - 1; i >= 0; i--)
                    {
                        if (!keptBandNames.Contains(gridView.Bands[i].Name)) gridView.Bands.RemoveAt(i);
                    }

                    for (int i = gridView.Columns.Count - 1; i >= 0; i--)
                    {
                        if (!keptColumnNames.Contains(gridView.Columns[i].Name)) gridView.Columns.RemoveAt(i);
                    }
                }

                if (sharersArray != null)
                {
                    if (sharersArray.Any())
                    {
                        if (rebuildLayout)
                        {
                            // Each visible sharer is paired with its 1-based position in the full
                            // array, hidden ones included, so column names keep that position. For
                            // [A visible, B hidden, C visible] the pairs are (A,1) and (C,3).
                            var band = new List<Tuple<SharerInfo, int>>(sharersArray.Length);

                            for (int i = 0; i < sharersArray.Length; i++)
                            {
                                if (sharersArray[i].visible)
                                {
                                    band.Add(new Tuple<SharerInfo, int>(sharersArray[i], i + 1));
                                }
                            }

                            if (band.Any())
                            {
                                var tripsBand = gridView.Bands.AddBand(str_Trips);
                                HiddenBandNames.Add(tripsBand.Caption);

                                tripsBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                                tripsBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                tripsBand.Fixed = FixedStyle.Left;
                                tripsBand.OptionsBand.AllowMove = false;

                                int groupBandIndex = 0;

                                // groupBandIndex becomes the last sharer id, in band order, for
                                // which the widths array's element type has a TripValue_<id>
                                // property. It stops at the first id without one. Example:
                                // properties TripValue_1 and TripValue_2 exist and ids are 1 and
                                // 3, giving 1. With no widths array it stays 0 and no value
                                // columns are added.
                                if (devPrmsWidthsArray != null)
                                {
                                    var arrayType = devPrmsWidthsArray.GetType().GetElementType();

                                    foreach (var item in band)
                                    {
                                        if (arrayType.GetProperty("TripValue_" + item.Item2) == null)
                                        {
                                            break;
                                        }

                                        groupBandIndex = item.Item2;
                                    }
                                }

                                var isCurrentOnly = CurrentOnlyCheck.Checked;

                                var isViewMode = ViewModeCheck.Checked;

                                var groupIndex = 0;

                                foreach (var item in band)
                                {
                                    var sharer = item.Item1;

                                    var sharerId = item.Item2;

                                    var sharerBand = tripsBand.Children.AddBand(sharer.description);

                                    sharerBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                                    sharerBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                    sharerBand.OptionsBand.AllowMove = false;
                                    sharerBand.Fixed = FixedStyle.Left;

                                    // Every sharer gets an unbound Trip_<id> column spanning two
                                    // rows; its SharerSelection tag is what later keeps it out of
                                    // the null-Tag row reset.
                                    var sharerColumn = gridView.Columns.AddField("Trip_" + sharerId);

                                    sharerColumn.UnboundType = UnboundColumnType.Object;
                                    sharerColumn.Caption = sharer.description;
                                    sharerColumn.Width = sharer.width;
                                    sharerColumn.RowCount = 2;
                                    sharerColumn.Tag = new SharerSelection(sharer);
                                    sharerColumn.OptionsColumn.ShowCaption = false;
                                    sharerColumn.OptionsColumn.AllowMove = false;
                                    sharerColumn.Fixed = FixedStyle.Left;

                                    sharerBand.Columns.Add(sharerColumn);

                                    // Sharers past groupBandIndex get only the Trip_ column, shown
                                    // regardless of view mode, and their band's visibility is left
                                    // untouched.
                                    if (sharerId > groupBandIndex)
                                    {
                                        sharerColumn.Visible = true;
                                        continue;
                                    }

                                    // The value column reuses the same SharerSelection instance as
                                    // its Trip_ column, so both columns of a sharer refer to one
                                    // selection object.
                                    var paramColumn = gridView.Columns.AddField("TripValue_" + sharerId);

                                    paramColumn.UnboundType = UnboundColumnType.Object;
                                    paramColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                    paramColumn.Caption = sharer.description;
                                    paramColumn.Width = sharer.width;
                                    paramColumn.RowCount = 2;
                                    paramColumn.Tag = sharerColumn.Tag;
                                    paramColumn.OptionsColumn.ShowCaption = false;
                                    paramColumn.OptionsColumn.AllowMove = false;
                                    paramColumn.Fixed = FixedStyle.Left;

                                    sharerBand.Columns.Add(paramColumn);

                                    // With CurrentOnly checked, value columns become group columns
                                    // in sharer order, with indices 0, 1, 2 and so on.
                                    if (isCurrentOnly)
                                    {
                                        paramColumn.GroupIndex = groupIndex++;
                                    }

                                    // When view mode is off, the Trip_ column and the whole sharer
                                    // band are hidden.
                                    sharerColumn.Visible = isViewMode;
                                    sharerBand.Visible = isViewMode;
                                }
                            }
                        }

                        // This runs for any non-empty sharer array, even without a rebuild, so
                        // skin colours are reapplied on every such call.
                        sharersArrayReturned = sharersArray;
                        ApplyColumnSkinColors(gridView);
                    }
                }

                // The inputs are echoed to the out parameters only when the sharer data-and-widths
                // array has entries. Otherwise they keep the null or default set at the top.
                // newDeviceAddedArray starts with one false flag per entry.
                if (sharersPrmsDataAndWidthsArray != null && sharersPrmsDataAndWidthsArray.Length > 0)
                {
                    dataArraysReturned = dataArrays;
                    allSwitchesDevicesReturned = allSwitchesDevices;
                    lastClickDevicesReturned = lastClickDevices;
                    sharersPrmsDataAndWidthsArrayReturned = sharersPrmsDataAndWidthsArray;
                    devPrmsDataArrayReturned = devPrmsDataArray;
                    sharedTripMeasuringsArrayReturned = sharedTripMeasuringsArray;
                    devPrmsWidthsArrayReturned = devPrmsWidthsArray;
                    comboBoxValueArrayReturned = comboBoxValueArray;
                    orderWidthInfoReturned = orderWidthInfo;
                    stageWidthInfoReturned = stageWidthInfo;
                    opscTooltipCodesEnumArrayReturned = opscTooltipCodesEnumArray;
                    addrDisplayPriorityReturned = addrDisplayPriority;
                    needTripFilterReturned = needTripFilter;
                    newDeviceAddedArray = new bool[sharersPrmsDataAndWidthsArray.Length];

                    if (dataArrays != null)
                    {
                        if (dataArrays.searchAddrTrip)
                        {
                            ChangeSubscription = controlsGenerator.CreateAga2Obj(false);
                        }
                    }

                    // groupPrmInfo is the first parameter matching categoryName and addValueType
                    // that has statuses. A top-level DevPrmInfo is checked by itself and, if it
                    // does not match, its devPrmInfoArray is not searched. For a group, the inner
                    // break is followed by the outer break once a match is set.
                    if (devPrmsInfo != null)
                    {
                        foreach (var devicePrm in devPrmsInfo)
                        {
                            if (devicePrm is DevPrmInfo info)
                            {
                                if (info.name == categoryName && info.addValueType == addValueType && info.hasStatuses)
                                {
                                    groupPrmInfo = info;
                                    break;
                                }

                                continue;
                            }

                            foreach (var tmpDevicePrm in devicePrm.devPrmInfoArray)
                            {
                                if (tmpDevicePrm.name == categoryName && tmpDevicePrm.addValueType == addValueType && tmpDevicePrm.hasStatuses)
                                {
                                    groupPrmInfo = tmpDevicePrm;
                                    break;
                                }
                            }

                            if (groupPrmInfo != null)
                            {
                                break;
                            }
                        }
                    }
                }

                if (rebuildLayout)
                {
                    // The count starts at 1 and the helpers raise it by ref. If it is still 1
                    // afterwards, columns are flattened to a single row.
                    var predefinedBandsCount = 1;
                    
                    if (needToAddBands)
                    {
                        addDynamicBands(gridView.Bands, gridView.Columns, FixedBands, 
                            ref predefinedBandsCount, ref size);

                        if (predefinedBandsCount == 1)
                        {
                            // Only columns with a null Tag are flattened here, so sharer Trip_ and
                            // TripValue_ columns keep their two rows.
                            foreach (var devCol in gridView.Columns.Where(column => column.Tag == null))
                            {
                                ((BandedGridColumn)devCol).RowCount = 1;
                            }
                        }
                    }
                    else
                    {
                        if (devPrmsInfo != null)
                        {
                            // bonusAddValueType, prevColName and prevBand carry state from one
                            // AddTripColumn call to the next, across top-level parameters and
                            // groups alike.
                            var bonusAddValueType = default(AddValueType);
                            string prevColName = null;
                            GridBand prevBand = null;

                            foreach (var devicePrm in devPrmsInfo)
                            {
                                if (devicePrm is DevPrmInfo info)
                                {
                                    AddTripColumn(info, gridView.Bands, gridView.Columns, ref predefinedBandsCount, ref bonusAddValueType, ref prevColName, ref prevBand, ref size);
                                    continue;
                                }

                                // A group gets its own band only when at least one member is not a
                                // web-tab output and has statuses. Otherwise the whole group, all
                                // members included, is skipped.
                                if (devicePrm.devPrmInfoArray.Any(prmInfo => prmInfo.outputType != DeviceInfoOutputType.OutputWebTab && prmInfo.hasStatuses))
                                {
                                    var devicePrmBand = gridView.Bands.AddBand(devicePrm.caption);
                                    devicePrmBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                                    devicePrmBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                                    // The band keeps the group name in Tag while its caption shows
                                    // the group caption.
                                    devicePrmBand.Tag = devicePrm.name; 

                                    // prevBand is cleared before and after each group so a band
                                    // remembered inside one group is not reused by the next group
                                    // or by a top-level parameter.
                                    prevBand = null;

                                    foreach (var deviceInfo in devicePrm.devPrmInfoArray)
                                    {
                                        AddTripColumn(deviceInfo, devicePrmBand.Children, gridView.Columns, ref predefinedBandsCount,
                                            ref bonusAddValueType, ref prevColName, ref prevBand, ref size);
                                    }

                                    prevBand = null;
                                }
                            }
                        }

                        // On this path every column is set to one row, sharer columns included,
                        // unlike the null-Tag filter used after addDynamicBands.
                        if (predefinedBandsCount == 1)
                        {
                            foreach (var devCol in gridView.Columns)
                            {
                                ((BandedGridColumn)devCol).RowCount = 1;
                            }
                        }
                    }

                    // Fixed styles are applied only to top-level bands whose caption equals the
                    // entry name. Entries with a blank name, a zero FixedStyle or no matching band
                    // are skipped.
                    foreach (var fixedPrm in fixedBands)
                    {
                        if (string.IsNullOrWhiteSpace(fixedPrm.PrmOrGroupName))
                        {
                            continue;
                        }

                        if (fixedPrm.FixedStyle == 0)
                        {
                            continue;
                        }

                        var band = gridView.Bands.FirstOrDefault(b => b.Caption == fixedPrm.PrmOrGroupName);

                        if (band == null)
                        {
                            continue;
                        }

                        band.Fixed = (FixedStyle)fixedPrm.FixedStyle;
                    }

                    if (isAdvancedView)
                    {
                        // Only the advanced view sets bandedColumn to span predefinedBandsCount
                        // rows and shows vertical lines when there is more than one row.
                        bandedColumn.RowCount = predefinedBandsCount;
                        gridView.OptionsView.ShowVerticalLines = predefinedBandsCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }

            // The band panel height is recalculated on every call that reaches this point, whether
            // or not the layout was rebuilt.
            gridView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(gridView, compactBands);

            if (rebuildLayout)
            {
                // The row height comes from the height the column helpers accumulated into size,
                // so it is applied only when size was reset and rebuilt.
                gridView.RowHeight = size.Height;
            }
        }

        #endregion
    }
}
