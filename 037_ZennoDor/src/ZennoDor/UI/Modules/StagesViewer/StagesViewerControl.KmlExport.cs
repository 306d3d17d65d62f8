/*
 * Handles the stage grid's interactions. It keeps the shared stagePosition in step with the
 * focused row and copies selected rows to the clipboard. It also exports selected stages as KML
 * geofence points or polylines under a GS group node, and shows status descriptions with child
 * counts on group rows. Its last job is switching a column-customization mode that shows
 * columnsEditForm and wires its events. Rows come from bandedGridView as StatusStage objects, and
 * names, colours and captions are looked up in stageData. The displayFailed flag persists across
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.UI.GS;
using GarraTix.UI.GS.Models;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using KML;
using Color = System.Drawing.Color;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void SyncPositionToFocusedRow()
        {
            // Returns unless the grid is bound to a StatusStage array, because that array is
            // indexed directly further down.
            if (!(bandedGridView.DataSource is StatusStage[] stages))
                return;
            int rowHandle = bandedGridView.FocusedRowHandle;
            // A negative handle is used only if the view reports it valid; the row is then cast to
            // StatusStage and the position is set from its Status alone.
            if (rowHandle < 0)
            {
                if (!bandedGridView.IsValidRowHandle(rowHandle))
                    return;
                var stage = (StatusStage)bandedGridView.GetRow(rowHandle);
                stagePosition.Set(stage.Status);
                return;
            }
            // Converts the view handle to an index into the stages array, since sorting or
            // grouping makes handles differ from array positions.
            int rowIndex = bandedGridView.GetDataSourceRowIndex(rowHandle);
            if (rowIndex < 0)
                return;
            // The stage covers the half-open range [startFileID, endFileID), so the position only
            // jumps to the stage start when it lies outside it. With start 10 and end 20, FileId
            // 15 stays, while FileId 20 moves to 10.
            if (stages[rowIndex].startFileID > stagePosition.FileId || stagePosition.FileId >= stages[rowIndex].endFileID)
                stagePosition.Set(stages[rowIndex].startFileID, stages[rowIndex].startDateTime);
        }
        
        private void CopySelectedRows(object sender, ItemClickEventArgs e)
        {
            // The helper returns a tuple of the row count and the joined text; nothing is copied
            // and no popup is shown when the count is zero.
            var rows = bandedGridView.GetSelectedRowsAsText(GetCellDisplayText);
            if (rows.Item1 == 0)
                return;
            Clipboard.SetText(rows.Item2);
            AppBootstrap.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, rows.Item1) + Environment.NewLine + "", PopupType.Info, null);
        }

        private void ExportSelectedToKml(object sender, ItemClickEventArgs e)
        {
            var item = e.Item;

            // Polyline export reads samples from Coordinates, so it cannot run without them; point
            // export needs only each stage's own coordinate.
            if (item == PolylineButton && Coordinates == null)
                return;

            // New geofences go under the current GS group. If a geofence is current, its parent
            // group is used so the new items become its siblings. If no node is found, the first
            // node returned for Guid.Empty is used.
            var currentId = ((IViewerProvider)ZennoDor.Viewer).GetCurrentGSGroupOrGeoFence();
            var parentNode = ZennoDor.GetElementNodeInfo(ElementType.GS, currentId);
            if (parentNode != null)
            {
                if (parentNode.Type == GroupNodeType.GeoFence)
                    parentNode = parentNode.Parent;
            }
            else
            {
                parentNode = ZennoDor.GetElementNodes(ElementType.GS, Guid.Empty, true)[0];
            }

            var nodes = new List<GroupOrElementInfo>();
            _ = gridControl.DataSource;
            // The defaults of 10 and 5 apply when the bar editors hold no decimal; decimal values
            // are truncated by the int cast.
            int radius = 10;
            if (RadiusItem.EditValue is decimal radiusValue)
                radius = (int)radiusValue;
            int exterior = 5;
            if (ExteriorItem.EditValue is decimal exteriorValue)
                exterior = (int)exteriorValue;
            var selectedRows = bandedGridView.GetSelectedRows();

            foreach (var i in selectedRows)
            {
                object? gridRow = bandedGridView.GetRow(i);
                if (gridRow is not StatusStage row)
                    continue;

                // Stages without a coordinate cannot be placed on a map and are skipped.
                if (row.coordinates == GarraTix.Coordinates.Empty)
                    continue;

                string name = string.Empty;
                // The name stays empty and the colour transparent when no status info matches, so
                // the item still gets a suffix-only name.
                Color color = Color.Transparent;

                int stNum = row.Status;
                int stAbsIndex = row.absIndex;
                // Positive statuses are 1-based into onStatusesInfo and gradientStartColors. For
                // example, Status 2 and index 3 give the second description followed by "_stage3".
                if (stNum > 0)
                {
                    if (stageData.onStatusesInfo != null && stNum <= stageData.onStatusesInfo.Length)
                    {
                        name = stageData.onStatusesInfo[stNum - 1].description;
                        color = gradientStartColors[stNum - 1];
                    }

                    name += string.Format("_stage{0}", row.index);
                }
                else
                {
                    // The off-state description and the first end colour are used only when
                    // hideOffState is set; otherwise just the suffix below forms the name.
                    if (hideOffState)
                    {
                        var offStatuses = stageData.offStatusInfo;
                        if (offStatuses != null)
                        {
                            name = offStatuses[0].description;
                            color = gradientEndColors[0];
                        }
                    }

                    // The suffix describes the stage's place among stagesInfoArray. With length 5
                    // and index 2, absIndex 2 gives "_stage2...3" and absIndex 4 gives
                    // "_stage2...end". absIndex 0 gives "_stage...3", or "_inSchema" when the
                    // array holds a single stage.
                    switch (stAbsIndex)
                    {
                        case 0:
                            name += (stAbsIndex == stageData.stagesInfoArray.Length - 1)
                                ? "_inSchema"
                                : string.Format("_stage...{0}", row.index + 1);
                            break;
                        case var _ when stAbsIndex == stageData.stagesInfoArray.Length - 1:
                            name += string.Format("_stage{0}...end", row.index);
                            break;
                        default:
                            name += string.Format("_stage{0}...{1}", row.index, row.index + 1);
                            break;
                    }
                }

                // The node is registered before its KML object is attached, and is collected for
                // the final SetElementNodes call only when an object was built.
                var node = new ElementNode(GroupNodeType.GeoFence, name, parentNode);
                ZennoDor.AddMissingSettingsElement(node);
                if (item == PointButton)
                {
                    // The fill is the status colour at alpha 128 over a full-colour outline of
                    // width 1; the point carries the chosen radius.
                    var style = new KMLStyle(Color.FromArgb(128, color), color, 1);
                    KMLBaseObject point = new KMLPoint(style, node.GUID, node.Name,
                        row.coordinates.latitude, row.coordinates.longitude)
                    {
                        Radius = radius
                    };
                    ZennoDor.SetKMLObject(node, point, style, ElementType.NotDefined);

                    nodes.Add(node);
                }
                else if (item == PolylineButton)
                {
                    var points = new List<KMLSinglePoint>();
                    // The starting value lies outside the valid latitude range, so the first real
                    // sample is never treated as a duplicate.
                    var prevCoordinates = new GarraTix.Coordinates(-777, -777, 0);
                    for (int j = row.startPos; j <= row.endPos; j++)
                    {
                        // Both endpoints are always kept. Interior samples are dropped unless
                        // their filtration is PassAll, and consecutive samples equal in 2D are
                        // collapsed.
                        if (row.startPos < j && j < row.endPos && Filtrations[j] != CrdFiltration.PassAll)
                            continue;

                        var crd = Coordinates[j];
                        if (crd.Equals2D(prevCoordinates))
                            continue;

                        points.Add(new KMLSinglePoint(crd.latitude, crd.longitude, 0.0));
                        prevCoordinates = crd;
                    }

                    // A line needs at least two distinct points, so a shorter result adds no
                    // polyline and this node is not handed to SetElementNodes.
                    if (points.Count <= 1)
                        continue;

                    // Polylines use the same half-transparent fill scheme with a line width of 4
                    // and the chosen exterior value.
                    var style = new KMLStyle(Color.FromArgb(128, color), color, 4.0);
                    KMLBaseObject polyline = new KMLPolyline(node.GUID, node.Name, style, points)
                        {Exterior = exterior};
                    ZennoDor.SetKMLObject(node, polyline, style, ElementType.NotDefined);
                    nodes.Add(node);
                }
            }

            // Set geofences
            if (nodes.Any())
                ZennoDor.SetElementNodes(ElementType.GS, nodes.ToArray());
        }

        /// <summary>
        /// Only group rows are rewritten, and the group value is cast to an int status. After the
        /// first exception, displayFailed stays set and every later group row shows str_Error
        /// without retrying.
        /// </summary>
        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            string? description = null;
            if (!e.IsForGroupRow)
                return;

            var cView = (GridView) sender;
            if (!displayFailed)
            {
                try
                {
                    int val = (int) e.Value;
                    if (val > 0)
                    {
                        if (stageData.onStatusesInfo != null && val <= stageData.onStatusesInfo.Length)
                            description = stageData.onStatusesInfo[val - 1].description;
                    }
                    else if (hideOffState && stageData.offStatusInfo != null)
                    {
                        description = stageData.offStatusInfo[0].description;
                    }

                    // Shows the description with the child count, for example "Moving (4)", or
                    // just "4" when there is no description.
                    e.DisplayText = string.IsNullOrEmpty(description)
                        ? string.Format("{0}", cView.GetChildRowCount(e.GroupRowHandle))
                        : string.Format("{0} ({1})", description, cView.GetChildRowCount(e.GroupRowHandle));
                } 
                catch
                {
                    displayFailed = true;
                    e.DisplayText = str_Error;
                }
            }
            else
            {
                e.DisplayText = str_Error;
            }
        }

        private void OnToggleCustomization(object sender, ItemClickEventArgs e)
        {
            bool isChecked = CustomizeItem.Checked;

            if (isChecked)
            {
                // A red band panel marks customization mode, and LayoutChanged makes the grid
                // repaint with it.
                bandedGridView.Appearance.BandPanel.BackColor = Color.Red;
                bandedGridView.LayoutChanged();

                // The column group is forced on through its own click handler, then disabled so it
                // cannot be turned off while editing.
                ColumnsItem.Checked = true;
                OnGroupItemClick(ColumnsItem, null);
                ColumnsItem.Enabled = false;

                // The chained assignment turns all five band and column moving and resizing
                // options on together; the off branch turns the same five off.
                bandedGridView.OptionsCustomization.AllowBandMoving =
                    bandedGridView.OptionsCustomization.AllowChangeBandParent =
                        bandedGridView.OptionsCustomization.AllowChangeColumnParent =
                            bandedGridView.OptionsCustomization.AllowColumnMoving =
                                bandedGridView.OptionsCustomization.AllowColumnResizing = true;

                bandedGridView.OptionsView.ShowColumnHeaders = true;

                DevPrmTreeListNode[] deviceData = ZennoDor.GetDeviceDataHandlersDevPrmTreeListNodes(CurrentGroupOrDeviceId,
                    DevPrmsType.ObjectSensorsStages, ImagesSize.size16x16);
                // Presets come from the first stored StagesViewer settings entry; with none
                // stored, an empty list is edited.
                IAutoGRAPHSettings[] list =
                    ZennoDor.GetMySettings(SettingsType.StagesViewer, ElementType.Device, Guid.Empty, InheritType.Inherit);
                Presets = list.Length > 0
                    ? ((ModComSettings) list[0]).bandsPresetsList
                    : new List<PresetItem>();

                columnsEditForm.SetPresets(Presets);
                columnsEditForm.ChangeColumns(bandedGridView, deviceData, DeviceGroups, true);
                // Handlers are attached each time the mode turns on; the off branch calls
                // ClearEditFormEvents before hiding the form.
                columnsEditForm.VisibleChanged += OnColumnsEditFormVisibleChanged;
                columnsEditForm.OnChangePresets += OnColumnsPresetChanged;
                columnsEditForm.OnSave += OnApplyPresets;
                columnsEditForm.OnHighlight += HighlightColumn;
                columnsEditForm.OnChangeColumn += ReloadBands;
                columnsEditForm.OnNewPreset += CreatePreset;
                columnsEditForm.OnRenamePreset += UpdatePresetDescription;
                columnsEditForm.OnLoadPreset += LoadPreset;
                columnsEditForm.OnDeletePreset += DeletePreset;
                // The handler is detached while the form is placed and shown, so any change to
                // CustomizeItem.Checked in that span does not re-enter this method.
                CustomizeItem.CheckedChanged -= OnToggleCustomization;

                // The Tag flag marks the first showing. Only then is the form put at the mouse
                // position; later it keeps its last location, which is still corrected to fit this
                // control's screen.
                if (!(columnsEditForm.Tag is bool))
                {
                    columnsEditForm.Left = MousePosition.X;
                    columnsEditForm.Top = MousePosition.Y;
                    columnsEditForm.Tag = true;
                }

                columnsEditForm.Bounds = GraphicsExtenders.getCorrectedBounds(columnsEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
                columnsEditForm.Show();

                CustomizeItem.CheckedChanged += OnToggleCustomization;
            }
            else
            {
                ClearEditFormEvents();

                this.ColumnsItem.Enabled = true;
                // The handler is detached again around Hide, so a Checked change made while the
                // form closes does not re-enter this method.
                this.CustomizeItem.CheckedChanged -= this.OnToggleCustomization;

                columnsEditForm.Hide();

                this.CustomizeItem.CheckedChanged += this.OnToggleCustomization;

                this.bandedGridView.OptionsCustomization.AllowBandMoving =
                    this.bandedGridView.OptionsCustomization.AllowChangeBandParent =
                        this.bandedGridView.OptionsCustomization.AllowChangeColumnParent =
                            this.bandedGridView.OptionsCustomization.AllowColumnMoving =
                                this.bandedGridView.OptionsCustomization.AllowColumnResizing = false;

                this.bandedGridView.OptionsView.ShowColumnHeaders = false;
            }
        }
    }
}
