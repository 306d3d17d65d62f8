/*
 * Rebuilds the stage grid for the trip node chosen in NodeEditItem. It loads that node's stage
 * data from the shell's viewer provider and looks up the parameter info that matches the requested
 * name and add-value type. It then rebuilds the status images shared by imageComboEditor and
 * menuImages, and ranks the on statuses into rowIndices. Next it filters the stage rows by the
 * selected filter parameter and the ShowOffStatus switch, binds the result, and picks a row to
 * focus. Last it sizes the columns and calls UpdateStagePosition. OnFocusedRowChanged is detached
 * while the grid changes and attached again at the end.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using ZennoDor.UI.Modules.TripsSelector;

using GarraTix;
using ZennoDor.Modules.StagesViewer;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.ModuleProviders;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;


namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// isStagesListUpdated picks the focus rule: true restores the saved stagePosition (helped
        /// by secondaryPosition), false jumps to the first or last row by position. name and
        /// addValueType choose which parameter info becomes devParamInfo.
        /// </summary>
        private void ReloadStageGrid(bool isStagesListUpdated, GarraTix.PositionType position, int secondaryPosition, string name, GarraTix.AddValueType addValueType)
        {
            // imageSync holds the same image as image; it is the lock object while that image is
            // cloned.
            Image image = null, imageSync = null;
            // -1 is never a valid row handle, so MakeRowVisible below is skipped unless a row was
            // actually focused.
            int indexOfTargetStage = -1;

            // Both are cleared first so values from an earlier reload don't survive when there is
            // no stage data or no stages.
            this.devParamInfo = null;
            this.selectionFlags = null;

            // Detached so the focus and selection changes made below don't fire the handler
            // mid-rebuild; it is attached again only after the row is made visible.
            bandedGridView.FocusedRowChanged -= OnFocusedRowChanged;
            try
            {
                // Paired with EndUpdate in the finally block, so the view leaves update mode on
                // every path.
                bandedGridView.BeginUpdate();
                // Reset to Empty and passed by ref to updateImageSize. If it stays Empty, no
                // images are loaded, the value column is hidden and its width falls back to the
                // minimum.
                this.gridSize = System.Drawing.Size.Empty;
                SwitchTreeListNode node = (SwitchTreeListNode)NodeEditItem.EditValue;
                // With no node selected, stageData is null and the grid ends up with a null data
                // source.
                this.stageData = node != null ? ((IViewerProvider)((IZennoDor)Shell).Viewer).GetCurrentTripStages(node.name) : null;
                ImageComboBoxItemCollection imageComboItems = imageComboEditor.Items;
                // EndUpdate sits outside the stageData block below, so it balances this call
                // whether or not data exists.
                imageComboItems.BeginUpdate();
                imageComboItems.Clear();
                menuImages.Clear();
                // The null-conditional reads leave all three arrays null when stageData is null,
                // which the later checks depend on.
                GarraTix.DevSwitchPrmStatusInfo[] onStatusInfos = this.stageData?.onStatusesInfo;
                GarraTix.DevSwitchPrmStatusInfo[] offStatusInfos = this.stageData?.offStatusInfo;
                StatusStage[] targetStatusesArray = this.stageData?.stagesInfoArray;

                if (this.stageData != null)
                {
                    if (this.stageData.stage != null && this.stageData.stage.Length != 0)
                    {
                        // One flag per entry of the stage column array.
                        this.selectionFlags = new bool[this.stageData.stage.Length];
                        // Each group entry is either a DevPrmInfo itself or a group holding
                        // devPrmInfoArray. The search stops at the first match with statuses; a
                        // match without statuses is skipped and the search goes on.
                        DevPrmsGroupInfo[] groups = this.groupInfos;
                        if (groups != null)
                        {
                            foreach (DevPrmsGroupInfo group in groups)
                            {
                                DevPrmInfo item = group as DevPrmInfo;
                                if (item != null)
                                {
                                    if (item.name == name && item.addValueType == addValueType)
                                    {
                                        if (item.hasStatuses == true)
                                        {
                                            this.devParamInfo = item;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (DevPrmInfo prmInfo in group.devPrmInfoArray)
                                    {
                                        if (prmInfo.name == name && prmInfo.addValueType == addValueType)
                                        {
                                            if (prmInfo.hasStatuses == true)
                                            {
                                                this.devParamInfo = prmInfo;
                                                break;
                                            }
                                        }
                                    }
                                    // The inner break leaves only the loop over prmInfo; this
                                    // check ends the outer loop once a match is found.
                                    if (this.devParamInfo != null)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // On-status image sizes always count toward gridSize; off-status sizes count
                    // only while off statuses are shown.
                    if (onStatusInfos != null)
                    {
                        DevSwitchPrmStatusInfoExtenders.updateImageSize(onStatusInfos, ref this.gridSize);
                    }
                    if (this.ShowOffStatus == true)
                    {
                        if (offStatusInfos != null && offStatusInfos.Length != 0)
                        {
                            DevSwitchPrmStatusInfoExtenders.updateImageSize(offStatusInfos, ref this.gridSize);
                        }
                    }
                    if (this.gridSize != System.Drawing.Size.Empty)
                    {
                        this.menuImages.ImageSize = this.gridSize;
                        if (onStatusInfos != null)
                        {
                            // n is the 1-based status value and i its index. Only statuses with
                            // exactly one small image get an item. Each item's image index is
                            // imageComboItems.Count, which tracks menuImages because both grow
                            // together. Example: statuses 0 and 2 qualify and 1 does not, giving
                            // values 1 and 3 with image indices 0 and 1.
                            for (int i = 0, n = 1; i < onStatusInfos.Length; i++, n++)
                            {
                                Image[] smallImages = (onStatusInfos[i] as GarraTix.DevSwitchPrmStatusInfo)?.smallImages;
                                if (smallImages != null && smallImages.Length == 1)
                                {
                                    imageComboItems.Add(new ImageComboBoxItem(string.Empty, n, imageComboItems.Count));
                                    imageSync = image = smallImages[0];
                                    // Locks the source image while cloning it; menuImages receives
                                    // the clone, not the source image.
                                    lock (imageSync)
                                    {
                                        this.menuImages.AddImage((Image)image.Clone());
                                    }
                                }
                            }
                        }
                        if (this.ShowOffStatus == true)
                        {
                            if (offStatusInfos != null && offStatusInfos.Length != 0)
                            {
                                // Only the first off-status entry is used, and its item takes
                                // value 0, below every on-status value.
                                Image[] smallImages = (offStatusInfos[0] as GarraTix.DevSwitchPrmStatusInfo)?.smallImages;
                                if (smallImages != null && smallImages.Length == 1)
                                {
                                    imageComboItems.Add(new ImageComboBoxItem(string.Empty, 0, imageComboItems.Count));
                                    imageSync = image = smallImages[0];
                                    lock (imageSync)
                                    {
                                        this.menuImages.AddImage((Image)image.Clone());
                                    }
                                }
                            }
                        }
                    }
                }

                imageComboItems.EndUpdate();
                ComputeStatusColors(bandedGridView);
                if (targetStatusesArray != null && onStatusInfos != null)
                {
                    // Sorts a copy so onStatusInfos keeps its order. Array.Sort(keys, items) moves
                    // the 1-based original positions with their statuses, using the element type's
                    // default comparer.
                    GarraTix.DevSwitchPrmStatusInfo[] sortedStatusArray = onStatusInfos.ToArray();
                    int[] mapOfRefreshImageOrder = new int[sortedStatusArray.Length];
                    for (int i = 0; i < mapOfRefreshImageOrder.Length; i++)
                    {
                        mapOfRefreshImageOrder[i] = i + 1;
                    }
                    Array.Sort(sortedStatusArray, mapOfRefreshImageOrder);
                    // rowIndices maps a 1-based status value to its 1-based rank in sorted order;
                    // slot 0 is left at 0. Example: if sorting gives original order 3,1,2, then
                    // rowIndices[3]=1, rowIndices[1]=2, rowIndices[2]=3.
                    this.rowIndices = new int[sortedStatusArray.Length + 1];
                    for (int i = 0; i < mapOfRefreshImageOrder.Length; i++)
                    {
                        this.rowIndices[mapOfRefreshImageOrder[i]] = i + 1;
                    }
                }
                else
                {
                    // No stage rows or no on statuses means there is no ranking.
                    this.rowIndices = null;
                }

                // The selected filter parameter comes from boolLookUpValues; its Value carries the
                // DevPrmInfo used for filtering.
                LookUpEditItem selectedItem = this.boolLookUpValues.FirstOrDefault(IsSelectedGroupWithAddValueType);

                DevPrmInfo currentTargetPrmInfo = (selectedItem?.Value) as DevPrmInfo;
                // The previous filter parameter name, kept to detect a change of parameter.
                string targetStatusName = this.filterParameter;
                if (currentTargetPrmInfo != null)
                {
                    this.filterParameter = currentTargetPrmInfo.name;
                    this.filterAddValueType = currentTargetPrmInfo.addValueType;
                    this.filterMode = currentTargetPrmInfo.returnType;
                }
                // When the parameter changes, the driver filter value is cleared so a choice made
                // for the old parameter isn't applied to the new one. With no selected parameter
                // the name is unchanged and nothing is cleared.
                if (targetStatusName != this.filterParameter)
                {
                    this.driverFilterItem.EditValue = null;
                }
                // The returned kind picks one of the three filtering branches below.
                SlotKind statusCalculatingAlgorithm = ConfigureFilters(currentTargetPrmInfo, targetStatusesArray);
                if (targetStatusesArray != null)
                {
                    // array stays null when no value filter applies. The loops then only drop
                    // off-status rows, if those are hidden.
                    Array array = null;
                    ReturnType returnType = default(ReturnType);
                    ArrayGetter arrayGetter = null;

                    // Tested on the unfiltered rows: the show-off-state button appears only if
                    // some row has Status 0.
                    this.showOffStateItem.Visibility = targetStatusesArray.Any((x) => x.Status == 0) ? BarItemVisibility.Always : BarItemVisibility.Never;
                    if (this.stageData.offStatusInfo != null && this.stageData.offStatusInfo.Any() == true)
                    {
                        // The caption takes the description of the first off-status entry.
                        this.showOffStateItem.Caption = string.Format(Res.str_offStatusNamePatternHead, this.str_showOffState, this.stageData.offStatusInfo[0].description);
                    }
                    switch (statusCalculatingAlgorithm)
                    {
                        case SlotKind.Guid:
                            {
                                // If the checked items aren't a List<object>, guids is null and no
                                // guid filter is applied.
                                var guids = this.filterListEditor.GetCheckedItems() as List<object>;
                                HashSet<Guid> hashSet = null;
                                if (this.filterCheckItem.Checked == true && guids != null)
                                {
                                    // The guid filter needs a Guid or Quadro return type and a
                                    // nonnegative creationIndex, which picks the stage column read
                                    // below.
                                    if ((currentTargetPrmInfo.returnType == ReturnType.Guid || currentTargetPrmInfo.returnType == ReturnType.Quadro)
                                        && (currentTargetPrmInfo != null) && (currentTargetPrmInfo.creationIndex >= 0))
                                    {
                                        if (this.stageData.stage != null)
                                        {
                                            array = this.stageData.stage[currentTargetPrmInfo.creationIndex];
                                            hashSet = new HashSet<Guid>(guids.Count);
                                            returnType = currentTargetPrmInfo.returnType;
                                            // The getter comes from ArrayOperations.get, indexed
                                            // by return type; it reads the element at absIndex
                                            // from the untyped column array.
                                            arrayGetter = ArrayOperations.get[(int)returnType];
                                            foreach (var selectedItem1 in guids)
                                            {
                                                hashSet.Add((Guid)selectedItem1);
                                            }
                                        }
                                    }
                                }
                                // With no active filter and off statuses shown, the loop is
                                // skipped and the rows are bound unchanged.
                                if (array != null || this.ShowOffStatus == false)
                                {
                                    var tripsLength = targetStatusesArray.Length;
                                    var offStatusTrips = new List<StatusStage>(tripsLength);
                                    for (int i = 0; i < tripsLength; i++)
                                    {
                                        var currentTrip = targetStatusesArray[i];
                                        // Rows with Status 0 are dropped while off statuses are
                                        // hidden, before any value test.
                                        if (this.ShowOffStatus == false && currentTrip.Status == 0) continue;
                                        if (array != null)
                                        {
                                            var guidObject = arrayGetter(array, currentTrip.absIndex);
                                            switch (returnType)
                                            {
                                                case ReturnType.Guid:
                                                    {
                                                        if (hashSet.Contains((Guid)guidObject) == false)
                                                        {
                                                            continue;
                                                        }
                                                        break;
                                                    }
                                                case ReturnType.Quadro:
                                                    {
                                                        // A quadro row is kept if any one of its four guids
                                                        // is checked.
                                                        Quadro<Guid> quadro = (Quadro<Guid>)guidObject;
                                                        if (hashSet.Contains(quadro.q1) == false && hashSet.Contains(quadro.q2) == false
                                                            && hashSet.Contains(quadro.q3) == false && hashSet.Contains(quadro.q4) == false)
                                                        {
                                                            continue;
                                                        }
                                                        break;
                                                    }
                                            }
                                        }
                                        offStatusTrips.Add(currentTrip);
                                    }
                                    // A new array is made only when rows were removed; otherwise
                                    // the original array is bound.
                                    if (tripsLength > offStatusTrips.Count)
                                    {
                                        targetStatusesArray = offStatusTrips.ToArray();
                                    }
                                }
                                break;
                            }
                        case SlotKind.Quadro:
                            {
                                var quadros = this.filterCheckedComboEditor.GetCheckedItems() as List<object>;
                                HashSet<int> hashSet = null;
                                if (this.filterCheckItem.Checked == true && quadros != null)
                                {
                                    if ((currentTargetPrmInfo != null) && (currentTargetPrmInfo.creationIndex >= 0))
                                    {
                                        if (this.stageData.stage != null)
                                        {
                                            // The quadro filter reads the column at creationIndex
                                            // + 5 with getter 2, and compares its values as int
                                            // against the checked items.
                                            array = this.stageData.stage[currentTargetPrmInfo.creationIndex + 5];
                                            arrayGetter = ArrayOperations.get[2];
                                            hashSet = new HashSet<int>(quadros.Count);
                                            foreach (int controllerQuadro in quadros)
                                            {
                                                hashSet.Add(controllerQuadro);
                                            }
                                        }
                                    }
                                }
                                if (array != null || this.ShowOffStatus == false)
                                {
                                    var tripsLength = targetStatusesArray.Length;
                                    var offStatusTrips = new List<StatusStage>(tripsLength);
                                    for (int i = 0; i < tripsLength; i++)
                                    {
                                        var currentTrip = targetStatusesArray[i];
                                        if (this.ShowOffStatus == false && currentTrip.Status == 0) continue;
                                        if (array != null)
                                        {
                                            var intObject = (int)arrayGetter(array, currentTrip.absIndex);
                                            if (hashSet.Contains(intObject) == false)
                                            {
                                                continue;
                                            }
                                        }
                                        offStatusTrips.Add(currentTrip);
                                    }
                                    if (tripsLength > offStatusTrips.Count)
                                    {
                                        targetStatusesArray = offStatusTrips.ToArray();
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                // Active only when the filter box is checked and either boolean
                                // mode is on or at least one bound is set.
                                if (this.filterCheckItem.Checked == true && (this.filterMode == ReturnType.Bool || this.filterMinValue.HasValue || this.filterMaxValue.HasValue))
                                {
                                    if ((currentTargetPrmInfo != null) && (currentTargetPrmInfo.creationIndex >= 0))
                                    {
                                        if (this.stageData.stage != null)
                                        {
                                            array = this.stageData.stage[currentTargetPrmInfo.creationIndex];
                                            // Arithm parameters take their value type from
                                            // arithmReturnTypes, indexed by the raw return type;
                                            // other parameters use the return type directly.
                                            returnType = currentTargetPrmInfo.addValueType == AddValueType.Arithm ? DevPrmInfo.arithmReturnTypes[(int)currentTargetPrmInfo.returnType] : currentTargetPrmInfo.returnType;
                                            arrayGetter = ArrayOperations.get[(int)returnType];
                                        }
                                    }
                                }
                                if (array != null || this.ShowOffStatus == false)
                                {
                                    var tripsLength = targetStatusesArray.Length;
                                    var offStatusTrips = new List<StatusStage>(tripsLength);
                                    for (int i = 0; i < tripsLength; i++)
                                    {
                                        var currentTrip = targetStatusesArray[i];
                                        if (this.ShowOffStatus == false && currentTrip.Status == 0) continue;
                                        if (array != null)
                                        {
                                            var objValue = arrayGetter(array, currentTrip.absIndex);
                                            double value = 0.0;
                                            switch (returnType)
                                            {
                                                case ReturnType.Double:
                                                    {
                                                        value = (double)(objValue);
                                                        break;
                                                    }
                                                case ReturnType.TimeSpan:
                                                    {
                                                        var timeSpan = (TimeSpan)(objValue);
                                                        value = timeSpan.TotalSeconds;
                                                        break;
                                                    }
                                                case ReturnType.Guid:
                                                    {
                                                        value = ((Guid)objValue) == Guid.Empty ? 0.0 : 1.0;
                                                        break;
                                                    }
                                                case ReturnType.Quadro:
                                                    {
                                                        value = ((Quadro<Guid>)objValue) == Quadro<Guid>.Empty ? 0.0 : 1.0;
                                                        break;
                                                    }
                                                case ReturnType.String:
                                                    {
                                                        value = String.IsNullOrEmpty((string)objValue) ? 0.0 : 1.0;
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        value = Convert.ToDouble(objValue);
                                                        break;
                                                    }
                                            }
                                            if (this.filterMode == ReturnType.Bool)
                                            {
                                                // Boolean mode keeps only rows equal to the selected
                                                // value; with no value selected, every row passes.
                                                if (this.selectedNumericValue.HasValue && this.selectedNumericValue != value)
                                                {
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                // Both bounds are inclusive and either may be
                                                // missing. Example: min 10 and max 20 keep 10 and 20
                                                // but drop 9.5 and 20.5.
                                                if (this.filterMinValue != null)
                                                {
                                                    var minvalue = (double)this.filterMinValue;
                                                    if (value < minvalue)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                if (this.filterMaxValue != null)
                                                {
                                                    var maxvalue = (double)this.filterMaxValue;
                                                    if (value > maxvalue)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        offStatusTrips.Add(currentTrip);
                                    }
                                    if (tripsLength > offStatusTrips.Count)
                                    {
                                        targetStatusesArray = offStatusTrips.ToArray();
                                    }
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // With no stage rows there is nothing to toggle, so the button is hidden.
                    this.showOffStateItem.Visibility = BarItemVisibility.Never;
                }

                // Binds the filtered array, or the unchanged one; null empties the grid.
                gridControl.DataSource = targetStatusesArray;
                if (this.expandGroupsItem.Checked == true)
                {
                    bandedGridView.ExpandAllGroups();
                }
                else
                {
                    bandedGridView.CollapseAllGroups();
                }
                if (targetStatusesArray != null)
                {
                    // int.MinValue is the grid's invalid row handle, meaning no row to focus.
                    int targetRowHandle = int.MinValue;
                    if (isStagesListUpdated == true)
                    {
                        if (this.stagePosition.FileId >= 0)
                        {
                            // Finds the saved stage by file id and time in the rows just bound,
                            // then turns that data index into a row handle, since grouping or
                            // sorting may reorder rows.
                            int candidateIndex = this.FindStageIndex(targetStatusesArray, this.stagePosition.FileId, this.stagePosition.DateTime, PositionType.Exact);
                            targetRowHandle = this.bandedGridView.GetRowHandle(candidateIndex);
                            // When ungrouped, secondaryPosition wins if it is a valid index before
                            // the found row and the saved time is not after that row's end.
                            // Example: found row 7, secondaryPosition 4, saved time before row 4
                            // ends, so row 4 is focused.
                            if ((this.GroupStages == false) && (0 <= secondaryPosition && secondaryPosition < targetRowHandle) && (this.stagePosition.DateTime <= targetStatusesArray[secondaryPosition].endDateTime))
                            {
                                targetRowHandle = secondaryPosition;
                            }
                        }
                        else if (this.GroupStages == true && this.stagePosition.StatusId >= 0)
                        {
                            // With grouping on and no saved file, the row is found by the saved
                            // status id instead.
                            targetRowHandle = this.FindRowIndex(this.stagePosition.StatusId);
                        }
                    }
                    else if (this.GroupStages == false)
                    {
                        if (targetStatusesArray.Length != 0)
                        {
                            // Without a list update and without grouping, Start focuses the first
                            // row and any other position focuses the last.
                            targetRowHandle = position == PositionType.Start ? 0 : targetStatusesArray.Length - 1;
                        }
                    }

                    if (this.bandedGridView.IsValidRowHandle(targetRowHandle))
                    {
                        indexOfTargetStage = targetRowHandle;

                        // Clearing first leaves the target as the only selected row.
                        this.bandedGridView.ClearSelection();
                        this.bandedGridView.FocusedRowHandle = indexOfTargetStage;
                        this.bandedGridView.SelectRow(indexOfTargetStage);
                    }
                }
            }
            finally
            {
                // Runs even when the rebuild throws, so the view always leaves update mode.
                bandedGridView.EndUpdate();
            }

            // The image width plus 4, but never below 23. Example: width 16 gives 23, width 32
            // gives 36, Empty gives 23.
            int witdh = Math.Max(gridSize.Width > 0 ? gridSize.Width + 4 : 0, 23);
            ValueColumn.Width = witdh;
            // Images are shown only in ungrouped mode and only when some status image set a size.
            ValueColumn.Visible = (this.GroupStages == false) && gridSize.Width > 0;
            // The name column takes whatever width the value column leaves.
            NameColumn.Width = availableWidth - (ValueColumn.Visible ? witdh : 0);
            firstBand.Width = availableWidth;

            // Done after EndUpdate so scrolling uses the finished layout.
            if (bandedGridView.IsValidRowHandle(indexOfTargetStage))
            {
                bandedGridView.MakeRowVisible(indexOfTargetStage);
            }
            bandedGridView.FocusedRowChanged += OnFocusedRowChanged;

            // Runs once per reload after focus is settled, whether or not a row was chosen.
            UpdateStagePosition();
        }

    }
}
