/*
 * Loads the stages viewer's data from the shell's viewer provider, rebuilds the filter's parameter
 * list and the banded grid's columns, and focuses the stage row that matches a given time.
 * LoadViewerData is the entry point. It copies the data arrays into control fields, recreates the
 * address search object, applies the tab parameters, resets the stage position unless it is kept,
 * and then calls BuildLookUpItems and UpdateColumnsState in that order. FocusRowByTime reads the
 * stage array bound to the grid and calls FindStageIndex, whose binary search expects stages
 * sorted by time and by file id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.StagesViewer;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

#pragma warning disable 1591

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// Экран Данные.
    /// </summary>
	public partial class StagesViewerControl : UserControl
	{
	    /// <summary>
	    /// Поиск индекса стадии по идентификатору файла (двоичный поиск).
	    /// </summary>
	    /// <param name="stages">Стадии.</param>
	    /// <param name="fileId">Идентификатор файла.</param>
	    /// <param name="time">Время.</param>
	    /// <param name="position">Направление поиска.</param>
	    /// <returns>Индекс стадии или -1.</returns>
	    private int FindStageIndex(StatusStage[] stages, int fileId, DateTime time, PositionType position)
	    {
	        // An empty array gives -1, so callers must check the result before indexing.
	        if (stages.Length == 0)
	            return -1;
	        // A time before the first stage gives -1. A time after the last stage's end gives the
	        // last index whatever the fileId.
	        if (time < stages[0].startDateTime)
	            return -1;
	        if (time > stages[stages.Length - 1].endDateTime)
	            return stages.Length - 1;

	        int low = 0;
	        int high = stages.Length - 1;
	        if (position == PositionType.Start)
	        {
	            // This finds the first stage whose endFileID is at least fileId. Example with
	            // endFileIDs 3, 7, 12 and fileId 8: middle=1, and since 8>7, low becomes 2, so the
	            // result is 2. A fileId above every endFileID ends on the last index.
	            while (low < high)
	            {
	                int middle = (low + high) >> 1;
	                if (fileId > stages[middle].endFileID)
	                    low = middle + 1;
	                else
	                    high = middle;
	            }
	        }
	        else if (position == PositionType.End)
	        {
	            while (low < high)
	            {
	                // Rounding middle up makes low=middle always advance, so the loop ends.
	                // Example with startFileIDs 0, 4, 9 and fileId 5: middle=1 sets low=1, then
	                // middle=2 fails 5>=9 and sets high=1, so the result is 1. The result is the
	                // last stage starting at or before fileId, or 0 if none does.
	                int middle = (low + high + 1) >> 1;
	                if (fileId >= stages[middle].startFileID)
	                    low = middle;
	                else
	                    high = middle - 1;
	            }
	        }
	        // Any other position value skips both loops and returns 0. Beyond the bounds checks,
	        // time does not affect the result.
	        return low;
	    }

	    /// <summary>
	    /// Освобождение объекта поиска адресов.
	    /// </summary>
	    internal void DisposeAgaObject()
	    {
	        // Nulling the field after Dispose makes repeated calls, such as one per load, do
	        // nothing.
	        if (aga2Object == null)
	            return;
	        aga2Object.Dispose();
	        aga2Object = null;
	    }

	    /// <summary>
	    /// Загрузка данных экрана.
	    /// </summary>
	    /// <param name="shell">Оболочка.</param>
	    /// <param name="tabParams">Параметры вкладки стадий.</param>
	    /// <param name="position">Начальная позиция.</param>
	    /// <param name="keepPosition">Сохранить текущую позицию.</param>
	    /// <param name="forceLayout">Перестроить разметку колонок.</param>
	    internal void LoadViewerData(IZennoDor shell, ParamTabStages tabParams, PositionType position, bool keepPosition, bool forceLayout)
	    {
	        DataArrays dataArrays = new DataArrays();
	        ((IViewerProvider)shell.Viewer).GetDataArrays(dataArrays);
	        computeInfo = dataArrays.computeInfo;
	        filePelriMex = dataArrays.fileID;
	        stageDates = dataArrays.udt;
	        Filtrations = dataArrays.llf;
	        Coordinates = dataArrays.crds;
	        statusesByName = dataArrays.valArrays;

	        // The previous object is always released. A new one is made only when searchAddrTrip
	        // is set, so otherwise the field stays null.
	        DisposeAgaObject();
	        if (dataArrays.searchAddrTrip)
	            aga2Object = shell.CreateAga2Obj(false);

	        // A null tabParams keeps the previous filter and mask mode, but the selector's
	        // visibility is still recomputed from them.
	        if (tabParams != null)
	        {
	            LoadStageNodes(tabParams, dataArrays.tabularPrmsGroupInfoArray);
	            parametersFilter = tabParams.filter;
	            isMaskMode = tabParams.IsMask;
	        }
	        UpdateFilterVisibility();

	        // With keepPosition, stagePosition is left unchanged and position is only passed on to
	        // the column and grid refresh.
	        if (!keepPosition)
	        {
	            if (position == PositionType.Start)
	                stagePosition.SetToStart();
	            else
	                stagePosition.SetToEnd();
	        }

	        BuildLookUpItems(dataArrays);
	        UpdateColumnsState(dataArrays.tripPrmsGroupInfoArray, keepPosition, position, forceLayout);
	    }

	    /// <summary>
	    /// Заполнение списка параметров для фильтра.
	    /// </summary>
	    /// <param name="dataArrays">Массивы данных.</param>
	    private void BuildLookUpItems(DataArrays dataArrays)
	    {
	        // The list is rebuilt from scratch on every load.
	        lookUpItems.Clear();

	        void AddLookUpItem(DevPrmInfo info)
	        {
	            // Averaged values take their effective type from arithmReturnTypes, indexed by the
	            // original return type, and the support check uses that mapped type.
	            ReturnType returnType = info.addValueType == AddValueType.Average
	                ? DevPrmInfo.arithmReturnTypes[(int)info.returnType]
	                : info.returnType;
	            if (!IsValueSupported(returnType, info.type))
	                return;

	            // The caption is the parameter name plus the suffix indexed by addValueType. When
	            // a unit exists, a resource string and the unit follow. Otherwise TimeSpan values
	            // get a different fixed resource suffix.
	            string caption = info.param + arr_columnNameAdd[(int)info.addValueType];
	            if (!string.IsNullOrWhiteSpace(info.unit))
	                caption = caption + ResourceStrings.Decrypt("", 57909) + info.unit;
	            else if (returnType == ReturnType.TimeSpan)
	                caption += ResourceStrings.Decrypt("", 63714);
	            lookUpItems.Add(new LookUpEditItem(info, caption));
	        }

	        if (dataArrays.tripPrmsGroupInfoArray != null)
	        {
	            foreach (DevPrmsGroupInfo group in dataArrays.tripPrmsGroupInfoArray)
	            {
	                // A group entry may itself be a single parameter. Otherwise its inner
	                // parameters are flattened one level.
	                if (group is DevPrmInfo info)
	                {
	                    AddLookUpItem(info);
	                }
	                else
	                {
	                    foreach (DevPrmInfo groupInfo in group.devPrmInfoArray)
	                        AddLookUpItem(groupInfo);
	                }
	            }
	        }

	        // The drop-down height is capped at 15 rows, so 4 items show 4 rows and 40 items show
	        // 15.
	        lookUpEditRepository.DropDownRows = lookUpItems.Count > 15 ? 15 : lookUpItems.Count;

	        // The earlier selection is restored when a matching item still exists. If none
	        // matches, the editor gets null.
	        LookUpEditItem selectedItem = lookUpItems.FirstOrDefault(MatchesSelectedGroupAndValueType);
	        filterLookUpItem.EditValue = selectedItem;
	        boolFilterEditItem.EditValue = FilterBoolLookUp.FirstOrDefault(MatchesSelectedValue);
	    }

	    /// <summary>
	    /// Проверка, поддерживается ли тип значения фильтром.
	    /// </summary>
	    /// <param name="returnType">Тип возвращаемого значения.</param>
	    /// <param name="parameterType">Тип параметра.</param>
	    private static bool IsValueSupported(ReturnType returnType, DeviceParameterType parameterType)
	    {
	        // Bool, numeric and TimeSpan values are always accepted. DateTime, String, Enum and
	        // Object are accepted only for calculated parameters, and every other type is
	        // rejected.
	        switch (returnType)
	        {
	            case ReturnType.Bool:
	            case ReturnType.Int:
	            case ReturnType.Double:
	            case ReturnType.Float:
	            case ReturnType.Long:
	            case ReturnType.TimeSpan:
	                return true;
	            case ReturnType.DateTime:
	            case ReturnType.String:
	            case ReturnType.Enum:
	            case ReturnType.Object:
	                return parameterType == DeviceParameterType.Calculated;
	            default:
	                return false;
	        }
	    }

	    /// <summary>
	    /// Обновление видимости выбора узла дерева.
	    /// </summary>
	    private void UpdateFilterVisibility()
	    {
	        // The selector is hidden only when the filter is All and mask mode is off.
	        TreeSelector.Visibility = parametersFilter == ParametersFilter.All && !isMaskMode
	            ? BarItemVisibility.Never
	            : BarItemVisibility.Always;
	    }

	    /// <summary>
	    /// Обновление состояния колонок сетки.
	    /// </summary>
	    /// <param name="groups">Группы параметров.</param>
	    /// <param name="keepPosition">Сохранить текущую позицию.</param>
	    /// <param name="position">Начальная позиция.</param>
	    /// <param name="forceLayout">Перестроить разметку колонок.</param>
	    private void UpdateColumnsState(DevPrmsGroupInfo[] groups, bool keepPosition, PositionType position, bool forceLayout)
	    {
	        // Moving and resizing are disabled only when ColumnsItem is checked and CustomizeItem
	        // is not.
	        bool allowCustomization = !ColumnsItem.Checked || CustomizeItem.Checked;
	        bandedGridView.OptionsCustomization.AllowColumnMoving = bandedGridView.OptionsCustomization.AllowColumnResizing = allowCustomization;
	        bandedGridView.OptionsCustomization.AllowBandMoving = allowCustomization;

	        // The hasChanges flag is consumed once. After a pending change, the current fixedBands
	        // are kept. Otherwise they are reloaded for the current group or device and the
	        // selected node name, which is empty when no node is selected.
	        if (hasChanges)
	        {
	            hasChanges = false;
	        }
	        else
	        {
	            SwitchTreeListNode node = (SwitchTreeListNode)TreeSelector.EditValue;
	            string nodeName = node != null ? node.name : string.Empty;
	            fixedBands = GetFixedColumns(CurrentGroupOrDeviceId, nodeName);
	        }

	        // The focused row is read before the grid is unbound, then passed to FillStagesGrid.
	        int focusedRowHandle = bandedGridView.FocusedRowHandle;
	        gridControl.DataSource = null;
	        // CachedSize is passed by reference, so the layout step can update the stored size.
	        ApplyBandLayout(gridControl, bandCount, columnCount, groupSummaryCount, ColumnsItem.Checked, forceLayout, groups, ref CachedSize);
	        FillStagesGrid(keepPosition, position, focusedRowHandle, lastSearchText, addValueType);

	        // The column editor is refreshed only when it is open and this control's tab page is
	        // the selected one.
	        if (columnsEditForm != null && columnsEditForm.Visible && Parent is XtraTabPage
	            && Parent.Parent is XtraTabControl tabControl && tabControl.SelectedTabPage == Parent)
	        {
	            DevPrmTreeListNode[] nodes = ZennoDor.GetDeviceDataHandlersDevPrmTreeListNodes(CurrentGroupOrDeviceId, DevPrmsType.Trip, ImagesSize.Small);
	            columnsEditForm.ChangeColumns(bandedGridView, nodes, DeviceGroups, true);
	        }
	    }

	    /// <summary>
	    /// Фокусировка строки стадии по времени.
	    /// </summary>
	    /// <param name="fileId">Идентификатор файла (отрицательный - определить по времени).</param>
	    /// <param name="time">Время.</param>
	    /// <param name="checkSync">Учитывать синхронизацию с проигрывателем.</param>
	    internal void FocusRowByTime(int fileId, DateTime time, bool checkSync)
	    {
	        // With checkSync, the call does nothing unless syncing with the player is enabled.
	        if (checkSync && !syncWithPlayerItem.Checked)
	            return;

	        StatusStage[] stages = gridControl.DataSource as StatusStage[];
	        if (stages == null)
	            return;

	        // A negative fileId is resolved through stageDates and the parallel file id array. The
	        // call stops if no date index is found.
	        if (fileId < 0)
	        {
	            int dateIndex = OtherExtenders.getIndexByDateTime(stageDates, time, PositionType.End);
	            if (dateIndex < 0)
	                return;
	            fileId = filePelriMex[dateIndex];
	        }

	        int stageIndex = FindStageIndex(stages, fileId, time, PositionType.End);
	        int rowHandle = bandedGridView.GetRowHandle(stageIndex);
	        // The call stops when no valid row maps to the stage index.
	        if (rowHandle < 0)
	            return;

	        // If time falls after the found stage ends and the next stage starts closer, the next
	        // row is chosen. Example: a stage ends at 10:00, the next starts at 10:20, and time is
	        // 10:15. afterEnd is 15 minutes and the gap is 5 minutes, so the next row is taken.
	        TimeSpan afterEnd = time - stages[stageIndex].endDateTime;
	        if (afterEnd > TimeSpan.Zero && stageIndex < stages.Length - 1
	            && stages[stageIndex + 1].startDateTime - time < afterEnd)
	        {
	            rowHandle = bandedGridView.GetRowHandle(stageIndex + 1);
	        }

	        // Selection is cleared and reset only when focus actually moves.
	        if (bandedGridView.FocusedRowHandle != rowHandle)
	        {
	            bandedGridView.ClearSelection();
	            bandedGridView.FocusedRowHandle = rowHandle;
	            bandedGridView.SelectRow(rowHandle);
	            bandedGridView.MakeRowVisible(rowHandle);
	        }

	        // The position is recorded even when focus did not change, using the resolved fileId.
	        stagePosition.Set(fileId, time);
	        SyncPositionToFocusedRow();
	    }
	}
}
