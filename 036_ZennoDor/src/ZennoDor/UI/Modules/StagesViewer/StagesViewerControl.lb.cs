/*
 * Partial class of a WinForms user control that lists status stages in a DevExpress banded grid
 * and handles its events. A 200 ms one-shot timer coalesces refresh requests into one column
 * refresh, and footer menu items set the grid's group footer mode. Moving the grid focus moves the
 * shared stagePosition, and popup tree lists close on a node click or Return. Selected rows can be
 * copied to the clipboard, or the focused stage's time span can be sent to other modules as a
 * report request. Selected stages can also be exported as KML points or polylines into a geofence
 * group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using KML;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Debounces refreshes: the first call creates and starts the timer, and later calls
        /// restart its countdown. A burst of calls therefore gives one refresh 200 ms after the
        /// last call.
        /// </summary>
        private void InitRefreshTimer()
        {
            if (refreshTimer == null)
            {
                refreshTimer = new Timer();
                refreshTimer.Interval = 200;
                refreshTimer.Tick += OnRefreshTimerTick;
                refreshTimer.Start();
            }
            else
            {
                // Stop followed by Start resets the elapsed time, so the full 200 ms counts again
                // from this call.
                refreshTimer.Stop();
                refreshTimer.Start();
            }
        }

        /// <summary>
        /// Does nothing when no timer exists. The handler is unhooked before Dispose, and the field
        /// is cleared so the next InitRefreshTimer builds a new timer.
        /// </summary>
        internal void DisposeRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
                refreshTimer.Tick -= OnRefreshTimerTick;
                refreshTimer.Dispose();
                refreshTimer = null;
            }
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // Disposing the timer before the refresh makes it fire only once per InitRefreshTimer
            // burst.
            this.DisposeRefreshTimer();
            RefreshColumns(groupInfos, true, default(PositionType), true);
        }

        /// <summary>
        /// The first checked item is applied, in the order hidden, summary, always. If none is
        /// checked, the current footer mode stays as it is.
        /// </summary>
        private void OnGroupFooterItemClick(object sender, ItemClickEventArgs e)
        {
            if (footerHiddenItem.Checked)
            {
                bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            }
            else if (footerSummaryItem.Checked)
            {
                bandedGridView.OptionsView.GroupFooterShowMode =
                    GroupFooterShowMode.VisibleIfExpanded;
            }
            else if (footerAlwaysItem.Checked)
            {
                bandedGridView.OptionsView.GroupFooterShowMode =
                    GroupFooterShowMode.VisibleAlways;
            }
        }

        private void OnTreeListMouseUp(object sender, MouseEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            // The popup closes only when the release ends a press on a node. Other clicks inside
            // the tree list leave it open.
            if (treeList.State == TreeListState.NodePressed)
            {
                ((PopupContainerControl)treeList.Parent).OwnerEdit.ClosePopup();
            }
        }

        private void OnTreeListKeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            Keys keys = Keys.Return;
            // Every key other than Return passes through untouched.
            if (keyCode != keys)
            {
                return;
            }
            TreeList treeList = (TreeList)sender;
            ((PopupContainerControl)treeList.Parent).OwnerEdit.ClosePopup();
            // Marking the key handled stops Return from being processed any further after the
            // popup has closed.
            e.Handled = true;
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.UpdateStagePosition();
        }

        /// <summary>
        /// Requires the grid's data source to be a StatusStage array and returns otherwise.
        /// </summary>
        private void UpdateStagePosition()
        {
            if (!(bandedGridView.DataSource is StatusStage[] array))
            {
                return;
            }
            int focusedRowHandle = bandedGridView.FocusedRowHandle;
            // Non-negative handles are data rows and are mapped back to their index in the source
            // array.
            if (focusedRowHandle >= 0)
            {
                int dataSourceRowIndex = bandedGridView.GetDataSourceRowIndex(focusedRowHandle);
                if (dataSourceRowIndex < 0)
                {
                    return;
                }
                // The position moves to the stage start only when its FileId lies outside the
                // half-open range [startFileID, endFileID). For a stage spanning 10 to 20, FileId
                // 15 stays put, while FileId 20 is reset to 10.
                if (array[dataSourceRowIndex].startFileID > stagePosition.FileId
                    || stagePosition.FileId >= array[dataSourceRowIndex].endFileID)
                {
                    stagePosition.Set(array[dataSourceRowIndex].startFileID, array[dataSourceRowIndex].startDateTime);
                }
            }
            else if (bandedGridView.IsValidRowHandle(focusedRowHandle))
            {
                // Negative handles that are still valid belong to group rows, so the position is
                // set from the row's Status alone.
                StatusStage statusStage = (StatusStage)bandedGridView.GetRow(focusedRowHandle);
                stagePosition.Set(statusStage.Status);
            }
        }

        private void OnCopySelectedRowsClick(object sender, ItemClickEventArgs e)
        {
            // Item1 holds the row count and Item2 the text. GetCustomCellText supplies each cell's
            // text.
            Tuple<int, string> selectedRowsAsText =
                bandedGridView.GetSelectedRowsAsText(new GetCellTextDelegate(GetCustomCellText));
            // With nothing selected, the clipboard is left alone and no popup appears.
            if (selectedRowsAsText.Item1 == 0)
            {
                return;
            }
            Clipboard.SetText(selectedRowsAsText.Item2);
            AppBootstrap.MainWindow.ShowPopup(str_Info,
                string.Format(str_CopiedRows, selectedRowsAsText.Item1) + Environment.NewLine
                + global::ResourceStrings.DecryptString("", 61974),
                PopupType.Info, null);
        }

        private void RunReportForSelectedStages(object sender, ItemClickEventArgs e)
        {
            ReportRequest request = new ReportRequest();
            request.Owner = this;
            // Returns without sending anything when there is no stage array, the focused row is
            // not a data row, or its source index is negative.
            StatusStage[] stages = gridControl.DataSource as StatusStage[];
            if (stages == null)
            {
                return;
            }
            GridView focusedView = (GridView)gridControl.FocusedView;
            if (!focusedView.IsDataRow(focusedView.FocusedRowHandle))
            {
                return;
            }
            int dataSourceRowIndex = bandedGridView.GetDataSourceRowIndex(focusedView.FocusedRowHandle);
            if (dataSourceRowIndex < 0)
            {
                return;
            }
            DateTime startDateTime = stages[dataSourceRowIndex].startDateTime;
            DateTime endDateTime = stages[dataSourceRowIndex].endDateTime;
            // Stage times are treated as UTC. They are converted to the time zone from
            // initComputeInfo when one exists and are left unconverted otherwise.
            TimeZoneInfo timeZoneInfo =
                ((initComputeInfo == null) ? null : initComputeInfo.initInfo.timeZoneInfo);

            if (timeZoneInfo != null)
            {
                startDateTime = TimeZoneInfo.ConvertTimeFromUtc(startDateTime, timeZoneInfo);
                endDateTime = TimeZoneInfo.ConvertTimeFromUtc(endDateTime, timeZoneInfo);
            }
            request.Span = new ReportTimeSpan(startDateTime, endDateTime);
            // The span goes to every module matching the time-span predicate first. The device is
            // then set on every module matching the device predicate.
            Guid[] modulesGuidArray = Shell.GetModulesGuidArray(PredicateCache.Instance.IsTimeSpanSelector);
            for (int i = 0; i < modulesGuidArray.Length; i++)
            {
                Shell.ExecuteByAnotherProvider(request.SetTimeSpan2, modulesGuidArray[i]);
            }
            modulesGuidArray = Shell.GetModulesGuidArray(PredicateCache.Instance.IsDeviceSelector);
            for (int i = 0; i < modulesGuidArray.Length; i++)
            {
                Shell.ExecuteByAnotherProvider(request.SetCurrentDevice, modulesGuidArray[i]);
            }
        }

        private void ExportSelectedStagesToKml(object sender, ItemClickEventArgs e)
        {
            // Polylines are built from the coordinates track, so with no track the polyline button
            // does nothing.
            if (e.Item == polylineButton && coordinates == null)
            {
                return;
            }
            // The target group is the geofence group or element currently open in the viewer,
            // using the parent when an element is selected. When nothing is found, the first
            // geofence node is used.
            Guid editNodeGuid = ((IViewerProvider)Shell.Viewer).GetCurrentGSGroupOrGeoFence();
            GroupOrElementInfo groupOrElementInfo = Shell.GetElementNodeInfo(ElementType.GeoFence, editNodeGuid);
            if (groupOrElementInfo is null)
            {
                groupOrElementInfo =
                    Shell.GetElementNodes(ElementType.GeoFence, default(Guid), true)[0];
            }
            else if (groupOrElementInfo.Type == GroupNodeType.Element)
            {
                groupOrElementInfo = groupOrElementInfo.Parent;
            }
            List<GroupOrElementInfo> list = new List<GroupOrElementInfo>();

            // The defaults of 10 and 5 apply when the edit values are not decimals.
            // decimal.ToInt32 truncates toward zero, so 12.7 becomes 12.
            int radius = 10;
            if (circleRadiusEditItem.EditValue is decimal)
            {
                radius = decimal.ToInt32((decimal)circleRadiusEditItem.EditValue);
            }
            int deviation = 5;
            if (polylineDeviationEditItem.EditValue is decimal)
            {
                deviation = decimal.ToInt32((decimal)polylineDeviationEditItem.EditValue);
            }
            int[] selectedRows = bandedGridView.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int rowHandle = selectedRows[i];
                // Rows that are not StatusStage objects, and stages with empty coordinates,
                // produce no element.
                if (!(bandedGridView.GetRow(rowHandle) is StatusStage statusStage))
                {
                    continue;
                }
                if (statusStage.coordinates == Coordinates.Empty)
                {
                    continue;
                }
                string text = "";
                Color tooltipColor = Color.Transparent;
                int num = statusStage.Status;
                int absoluteIndex = statusStage.absIndex;
                // A positive Status is a 1-based index into onStatusesInfo and onStatusColors, so
                // Status 2 reads entry 1. Out of range, the text stays empty and the color stays
                // transparent, but the index suffix is still appended.
                if (num > 0)
                {
                    if (stageData.onStatusesInfo != null
                        && num <= stageData.onStatusesInfo.Length)
                    {
                        text = stageData.onStatusesInfo[num - 1].description;
                        tooltipColor = onStatusColors[num - 1];
                    }

                    text += string.Format(global::ResourceStrings.DecryptString("", 57392), statusStage.index);
                }
                else
                {
                    // The off-status description and color come from entry 0, and only when
                    // ShowOffStatus is set.
                    if (ShowOffStatus && stageData.offStatusInfo != null)
                    {
                        text = stageData.offStatusInfo[0].description;
                        tooltipColor = offStatusColors[0];
                    }

                    // The suffix depends on where the stage lies in stagesInfoArray. A stage that
                    // is both first and last gets one string, a first stage gets index+1, a last
                    // stage gets index, and a middle stage gets both index and index+1.
                    if (absoluteIndex == 0)
                    {
                        text += ((absoluteIndex == stageData.stagesInfoArray.Length - 1)
                                        ? global::ResourceStrings.DecryptString("", 58063)
                                        : string.Format(global::ResourceStrings.DecryptString("", 63563),
                                            statusStage.index + 1));
                    }
                    else if (absoluteIndex == stageData.stagesInfoArray.Length - 1)
                    {
                        text += string.Format(global::ResourceStrings.DecryptString("", 58505), statusStage.index);
                    }
                    else
                    {
                        text += string.Format(global::ResourceStrings.DecryptString("", 58823),
                                    statusStage.index,
                                    statusStage.index + 1);
                    }
                }

                // Each exported stage gets its own element node under the chosen group, registered
                // before a KML object is attached to it.
                ElementNode point2 = new ElementNode(GroupNodeType.Element, text, groupOrElementInfo);
                Shell.AddMissingSettingsElement(point2);
                if (e.Item == pointButton)
                {
                    // The fill is the status color at alpha 128, the outline is the full color,
                    // and the width is 1. The circle radius comes from the edit item.
                    KMLStyle style2 = new KMLStyle(Color.FromArgb(128, tooltipColor), tooltipColor, 1.0);
                    KMLPoint point = new KMLPoint(style2, point2.GUID, point2.Name, statusStage.coordinates.latitude,
                                  statusStage.coordinates.longitude) { Radius = radius };
                    Shell.SetKMLObject(point2, point, style2, default(ElementType));
                    list.Add(point2);
                }
                else if (e.Item == polylineButton)
                {
                    CrdFiltration[] array = filtrations;
                    List<KMLSinglePoint> list2 = new List<KMLSinglePoint>();
                    // No real point equals this starting value in 2D, so the first kept point is
                    // always added. After that, consecutive points with the same latitude and
                    // longitude are dropped.
                    Coordinates other = new Coordinates(-777.0, -777.0, 0.0);
                    // The range startPos..endPos is inclusive. Both endpoints are always kept,
                    // while interior points are kept only when marked Filtered. For 3..6, points 3
                    // and 6 are always taken, and points 4 and 5 only if Filtered.
                    for (int j = statusStage.startPos; j <= statusStage.endPos; j++)
                    {
                        if (statusStage.startPos >= j
                            || j >= statusStage.endPos || array[j] == CrdFiltration.Filtered)
                        {
                            Coordinates coordinates2 = coordinates[j];
                            if (!coordinates2.Equals2D(other))
                            {
                                list2.Add(new KMLSinglePoint(coordinates2.latitude, coordinates2.longitude,
                                    0.0));
                                other = coordinates2;
                            }
                        }
                    }

                    // A polyline needs at least two distinct points. Otherwise no KML object is
                    // set and the node is left out of the list.
                    if (list2.Count > 1)
                    {
                        KMLStyle style = new KMLStyle(Color.FromArgb(128, tooltipColor), tooltipColor,
                            4.0);
                        KMLPolyline polyline = new KMLPolyline(point2.GUID, point2.Name, style, list2)
                        {
                            Exterior = deviation
                        };
                        Shell.SetKMLObject(point2, polyline, style, default(ElementType));
                        list.Add(point2);
                    }
                }
            }

            // All new nodes are handed over in a single SetElementNodes call, which is skipped
            // when none were produced.
            if (list.Any())
            {
                Shell.SetElementNodes(ElementType.GeoFence, list.ToArray());
            }
        }
    }
}
