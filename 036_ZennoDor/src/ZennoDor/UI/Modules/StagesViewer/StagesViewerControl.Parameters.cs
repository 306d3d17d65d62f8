/*
 * Maps the stage grid to the data arrays fetched from the viewer and keeps the grid in step with
 * them. ApplyParameters is the entry point: it caches the viewer's arrays, rebuilds the parameter
 * tree and filter state, fills the lookup list of filterable parameters, then rebuilds the bands
 * and columns and reloads the rows. FocusStageAtDate later moves the focused row to the stage
 * nearest a file ID or time, using a binary search over the stage array bound to the grid. The
 * stage position, the filter fields and the NeedsRebuild flag are shared between these steps.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.StagesViewer;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

#endregion

namespace ZennoDor.UI.Modules.StagesViewer;

public partial class StagesViewerControl : UserControl
{
    #region Методы

    /// <summary>
    /// Walks row handles down from 0 and returns the first handle whose stage Status equals findID,
    /// or int.MinValue once a handle is no longer valid.
    /// </summary>
    private int FindRowIndex(int findID)
    {
        int result;
        const int InvalidHwnd = int.MinValue;
        var gridView = bandedGridView;
        var rowHwnd = 0;
        int hwnd;

        while (true)
        {
            if (!gridView.IsValidRowHandle(rowHwnd))
            {
                hwnd = InvalidHwnd;
                break;
            }

            var currentState = (StatusStage)gridView.GetRow(rowHwnd);

            if (currentState.Status == findID)
            {
                hwnd = rowHwnd;
                break;
            }

            rowHwnd--;
        }

        result = hwnd;

        return result;
    }

    /// <summary>
    /// Precondition: status is ordered by time and by file ID. Returns -1 when the array is empty
    /// or dateTime is before the first stage's start, and the last index when dateTime is past the
    /// last stage's end. Otherwise a binary search on file ID picks the index, so dateTime only
    /// decides the two edge cases. With any direction other than the two handled, both loops are
    /// skipped and 0 is returned.
    /// </summary>
    private int FindStageIndex(StatusStage[] status, int fileID, DateTime dateTime, PositionType direction)
    {
        Int32 n = status.Length;

        if (n == 0)
        {
            return -1;
        }

        var beginningDate = dateTime < status[0].startDateTime;

        if (beginningDate)
        {
            return -1;
        }

        var endingDate = dateTime > status[status.Length - 1].endDateTime;

        if (endingDate)
        {
            return status.Length - 1;
        }

        Int32 low = 0;
        Int32 high = status.Length - 1;

        switch (direction)
        {
            case PositionType.InPosition:

                // Lower-bound search: ends on the first stage whose endFileID is not below fileID,
                // that is, the stage that can still contain it.
                while (low < high)
                {
                    Int32 mid = (low + high) >> 1;

                    if (fileID > status[mid].endFileID)
                    {
                        low = mid + 1;
                    }
                    else
                    {
                        high = mid;
                    }
                }
                break;

            case PositionType.Start:
                // Upper-bound search: ends on the last stage whose startFileID is not above
                // fileID. The +1 rounds mid up so that low = mid always moves forward. Example
                // with starts {10,20,30} and fileID 25: mid=1 gives low=1, mid=2 gives high=1, so
                // it returns 1.
                while (low < high)
                {
                    Int32 mid = (low + high + 1) >> 1;

                    if (fileID < status[mid].startFileID)
                    {
                        high = mid - 1;
                    }
                    else
                    {
                        low = mid;
                    }
                }
                break;
        }

        return low;
    }

    internal void ReleaseAga2Object()
    {
        if (aga2Object != null)
        {
            aga2Object.Dispose();
            aga2Object = null;
        }
    }

    internal void ApplyParameters(IZennoDor prnObject2Process, ParamTabStages requestedParameters,
        PositionType FixatedPosition, bool zeroizationComputeIndex, bool goToLlfPath)
    {
        // The viewer fills this container, and its arrays are kept in fields that later searches
        // and grid reloads read.
        var result = new DataArrays();

        ((IViewerProvider)prnObject2Process.Viewer).GetDataArrays(result);
        initComputeInfo = result.computeInfo;
        filePelrimex = result.fileID;
        dates = result.udt;
        filtrations = result.llf;
        coordinates = result.crds;
        parameterStatuses = result.valArrays;

        // Any previous object is disposed before it may be replaced, so at most one is held at a
        // time. When the viewer does not request one, the field stays null.
        if (aga2Object != null)
        {
            aga2Object.Dispose();
            aga2Object = null;
        }

        if (result.searchAddrTrip)
        {
            aga2Object = prnObject2Process.CreateAga2Obj(false);
        }

        // With null parameters the tree and the filter fields keep their earlier values, but
        // visibility is still recomputed from them.
        if (requestedParameters != null)
        {
            RefreshTree(requestedParameters, result.tabularPrmsGroupInfoArray);
            filterMode2 = requestedParameters.filter;
            filterEnabledFlag = requestedParameters.IsMask;
        }

        UpdateFilterVisibility();

        // When the compute index is not zeroized, the stage position is reset: to the start for
        // InPosition and to the end for every other position type.
        if (!zeroizationComputeIndex)
        {
            if (FixatedPosition == PositionType.InPosition)
            {
                stagePosition.SetToStart();
            }
            else
            {
                stagePosition.SetToEnd();
            }
        }

        // The lookup list is built before the columns, so the filter editors already hold their
        // items when the grid reloads.
        BuildLookUpItems(result);
        RefreshColumns(result.tripPrmsGroupInfoArray, zeroizationComputeIndex, FixatedPosition, goToLlfPath);
    }

    private void BuildLookUpItems(DataArrays outerDataArraysInterface)
    {
        this.boolLookUpValues.Clear();

        if (outerDataArraysInterface.tripPrmsGroupInfoArray != null)
        {
            // An entry may be a single parameter, which is added directly, or a group, whose
            // member parameters are each added in the same way.
            for (var groupNumber = 0; groupNumber < outerDataArraysInterface.tripPrmsGroupInfoArray.Length; groupNumber++)
            {
                var currentGroup = outerDataArraysInterface.tripPrmsGroupInfoArray[groupNumber];

                if ((object)currentGroup is DevPrmInfo info)
                {
                    var devPrmInfo = info;

                    // For arithmetic add-values the shown type comes from arithmReturnTypes,
                    // indexed by the raw return type. Otherwise the raw return type is used as it
                    // is.
                    var actualType = devPrmInfo.addValueType == AddValueType.Arithmetic
                        ? DevPrmInfo.arithmReturnTypes[(int)devPrmInfo.returnType]
                        : devPrmInfo.returnType;

                    if (!IsReturnTypeAllowed(actualType, devPrmInfo.type))
                    {
                        continue;
                    }

                    // The caption is the parameter name plus the suffix for its add-value type,
                    // then ",unit" when a unit is present. Without a unit, switch-state parameters
                    // get "..." instead.
                    var name = devPrmInfo.param + this.arr_columnNameAdd[(int)devPrmInfo.addValueType];

                    switch (string.IsNullOrWhiteSpace(devPrmInfo.unit))
                    {
                        case false:
                            name = name + "," + devPrmInfo.unit;

                            break;
                        default:
                        {
                            if (actualType == ReturnType.SwitchState)
                            {
                                name += "...";
                            }

                            break;
                        }
                    }

                    this.boolLookUpValues.Add(new LookUpEditItem(devPrmInfo, name));

                    continue;
                }

                var allParametersFromGroup = currentGroup.devPrmInfoArray;

                foreach (var oneParameter in allParametersFromGroup)
                {
                    var actualType = oneParameter.addValueType == AddValueType.Arithmetic
                        ? DevPrmInfo.arithmReturnTypes[(int)oneParameter.returnType]
                        : oneParameter.returnType;

                    if (!IsReturnTypeAllowed(actualType, oneParameter.type))
                    {
                        continue;
                    }

                    var name = oneParameter.param + this.arr_columnNameAdd[(int)oneParameter.addValueType];

                    switch (string.IsNullOrWhiteSpace(oneParameter.unit))
                    {
                        case false:
                            name = name + "," + oneParameter.unit;

                            break;
                        default:
                        {
                            if (actualType == ReturnType.SwitchState)
                            {
                                name += "...";
                            }

                            break;
                        }
                    }

                    this.boolLookUpValues.Add(new LookUpEditItem(oneParameter, name));
                }
            }
        }

        // The dropdown shows at most 15 rows: 20 items give 15 rows, 7 items give 7.
        this.filterBoolEditor.DropDownRows = this.boolLookUpValues.Count > 15
            ? 15
            : this.boolLookUpValues.Count;

        // Each editor gets the first matching item, or null when nothing matches.
        var selectedItem = this.boolLookUpValues.FirstOrDefault(IsAddValueTypeOfSelectedGroup);
        this.filterBoolEditItem.EditValue = selectedItem;
        this.boolFilterItem.EditValue = this.FilterBoolLookUp.FirstOrDefault(IsSelectedNumericValue);
    }

    private static bool IsReturnTypeAllowed(ReturnType returnType,
        DeviceParameterType dvcParameterType)
    {
        // Numeric, boolean and switch-state values are always accepted. Time and clock types are
        // accepted only for Status parameters, and every other type is rejected.
        if (returnType == ReturnType.UnsignedInteger
            || returnType == ReturnType.Float
            || returnType == ReturnType.Double
            || returnType == ReturnType.SwitchState
            || returnType == ReturnType.Integer
            || returnType == ReturnType.Boolean)
        {
            return true;
        }

        if (dvcParameterType != DeviceParameterType.Status)
        {
            return false;
        }

        return returnType == ReturnType.Time
               || returnType == ReturnType.UtcDateTime
               || returnType == ReturnType.UtcTimeStampWith10FS
               || returnType == ReturnType.InternalClock;
    }

    private void UpdateFilterVisibility()
    {
        // The node editor is hidden only in ShowIfCoincide mode with the mask flag off.
        this.NodeEditItem.Visibility = this.filterMode2 == ParametersFilter.ShowIfCoincide
                                       && !this.filterEnabledFlag
            ? BarItemVisibility.Never
            : BarItemVisibility.Always;
    }

    private void RefreshColumns(DevPrmsGroupInfo[] _arr_DevPrmsGroupInfo, bool keepStationID,
        PositionType referenceSetting, bool goToLlfPath)
    {
        // Columns and bands can be moved or resized unless the edit item is checked without the
        // columns toggle.
        var allowCustomization = !this.ShowEditItem.Checked || this.ColumnsFormToggle.Checked;

        this.bandedGridView.OptionsCustomization.AllowColumnMoving =
            this.bandedGridView.OptionsCustomization.AllowColumnResizing = allowCustomization;
        this.bandedGridView.OptionsCustomization.AllowBandMoving = allowCustomization;

        // When no rebuild is pending, the fixed bands are recomputed for the current group and
        // selected node. A pending rebuild is consumed here and keeps the existing FixedBands.
        if (!this.NeedsRebuild)
        {
            var node = (SwitchTreeListNode)this.NodeEditItem.EditValue;
            var actualDeviceId = node is not null ? node.name : string.Empty;
            FixedBands = GetFixedColumnsInfo(CurrentGroupOrDevice, actualDeviceId);
        }
        else
        {
            this.NeedsRebuild = false;
        }

        // The focused handle is read before the data source is cleared, so ReloadStageGrid can
        // restore focus near the same row.
        var rowHandle = bandedGridView.FocusedRowHandle;

        this.gridControl.DataSource = null;
        this.RebuildBandsAndColumns(this.gridControl, this.bandCount, this.columnCount, this.extraIndex,
            this.ShowEditItem.Checked, goToLlfPath, _arr_DevPrmsGroupInfo, ref this.ImageSize);
        this.ReloadStageGrid(keepStationID, referenceSetting, rowHandle, this.filterCaption, this.addValueMode);

        // The columns editor is synced only when it is visible and this control sits on the
        // selected page of a tab control.
        if ((this.ColumnsEditor == null) || !this.ColumnsEditor.Visible
                                         || (this.Parent is not XtraTabPage)
                                         || (this.Parent.Parent is not XtraTabControl) || ((XtraTabControl)this.Parent.Parent).SelectedTabPage != this.Parent)
        {
            return;
        }

        var devPrmsGroupInfos =
            Shell.GetDeviceDataHandlersDevPrmTreeListNodes(this.CurrentGroupOrDevice, DevPrmsType.Trippings,
                ImagesSize.DefaultSize);

        this.ColumnsEditor.ChangeColumns(this.bandedGridView, devPrmsGroupInfos, this.groupInfos, true);
    }

    internal void FocusStageAtDate(int fileID, DateTime scanningTime, bool onlyWhenDateChecked)
    {
        TimeSpan difference;

        if (onlyWhenDateChecked && !this.dateCheckItem.Checked)
        {
            return;
        }

        // Nothing happens unless the grid is currently bound to a stage array.
        if (gridControl.DataSource is not StatusStage[] _ss)
            return;

        // A negative fileID means "derive from time": the date index at the start position gives
        // the file ID. If no index is found, the method returns.
        if (fileID < 0)
        {
            var index = dates.getIndexByDateTime(scanningTime, PositionType.Start);

            if (index < 0)
            {
                return;
            }

            fileID = this.filePelrimex[index];
        }

        var statusIndex = FindStageIndex(_ss, fileID, scanningTime,
            PositionType.Start);

        // A -1 from FindStageIndex, or a row that is not shown, yields a negative handle and stops
        // here.
        var statusHandle = bandedGridView.GetRowHandle(statusIndex);

        if (statusHandle < 0)
        {
            return;
        }

        difference = scanningTime - _ss[statusIndex].endDateTime;

        // If the time falls after the found stage ends, the next stage is chosen when its start is
        // closer. Example: the stage ends 10:00, the next starts 10:06, and the scan is at 10:04.
        // The 2-minute gap is less than 4 minutes, so the next row is focused.
        if (difference > TimeSpan.Zero && (statusIndex < _ss.Length - 1)
                                       && (_ss[statusIndex + 1].startDateTime - scanningTime < difference))
        {
            statusHandle = bandedGridView.GetRowHandle(statusIndex + 1);
        }

        // Selection is changed only when the focus actually moves. The stage position is updated
        // in either case.
        if (bandedGridView.FocusedRowHandle != statusHandle)
        {
            bandedGridView.ClearSelection();
            bandedGridView.FocusedRowHandle = statusHandle;
            bandedGridView.SelectRow(statusHandle);
            bandedGridView.MakeRowVisible(statusHandle);
        }

        this.stagePosition.Set(fileID, scanningTime);

        this.UpdateStagePosition();
    }

    #endregion
}
