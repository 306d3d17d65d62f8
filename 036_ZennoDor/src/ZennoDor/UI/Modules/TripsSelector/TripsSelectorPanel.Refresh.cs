/*
 * Rebuilds the trip selector panel from a fresh set of trip data. RefreshPanel sets the toolbar
 * and the tree/grid switch from the grouping flag and shows a message overlay for filter or
 * area-calculation states. It then picks the starting file id and times from the position mode and
 * rebuilds the grid through LayoutTripsGrid, RefreshTrips and RefreshColumns. SyncSelectedTrip
 * later reads the sharedTrips array that the layout step produced, moving focus to the trip that
 * holds a file id or time. UpdateHighlight tints the area editor, and ReleaseSubscription disposes
 * the held subscription.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// The order of steps matters: the sharer comparison reads this.sharers before
        /// LayoutTripsGrid overwrites it, and the focused row is captured before the data source is
        /// cleared.
        /// </summary>
        internal void RefreshPanel(IZennoDor asObj, bool areaFilterEnabled, bool areaGroupingEnabled, AreaCalcResult acResult, DevPrmsGroupInfo[] dpInfos, DataArrays dArrays, SortedDictionary<string, DevSwitchPrmStatusInfo[]> opSwitchLSts, DevSwitchPrmStatusInfo[] tsSwitchLSts, AddressDisplayPriority adsDisPrior, bool savePosiTime, Guid selRepID, SharerInfo[] sharerInfos, Array[] tripSlcLst1Info, Array tripSlcLst2Info, SharedTripInfo[] sharedTripInfos, Array tripSlcLst3Info, string[,] userDefSets, ImplementInfo[] allImepInfos, ImplementInfo[] useImpInfos, string[] grtInfos, bool keepPosition, ModIndSettings.Position pstPosiType, bool isFocSelRow, bool selectRow = true)
        {
            this.AreaFilterEnabled = areaFilterEnabled;
            this.AreaGroupingEnabled = areaGroupingEnabled;
            this.areaResult = acResult;
            // With area grouping on, the area, select, group and banded toggles are hidden and
            // only the option editor shows; with grouping off, the reverse set is visible.
            if (areaGroupingEnabled)
            {
                this.AreaEditItem.Visibility = BarItemVisibility.Never;
                this.OptionEditItem.Visibility = BarItemVisibility.Always;
                this.AreaToggleItem.Visibility = BarItemVisibility.Never;
                this.SelectToggleItem.Visibility = BarItemVisibility.Never;
                this.GroupToggleItem.Visibility = BarItemVisibility.Never;
                this.BandedModeItem.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.AreaEditItem.Visibility = BarItemVisibility.Always;
                this.OptionEditItem.Visibility = BarItemVisibility.Never;
                this.AreaToggleItem.Visibility = BarItemVisibility.Always;
                this.SelectToggleItem.Visibility = BarItemVisibility.Always;
                this.GroupToggleItem.Visibility = BarItemVisibility.Always;
                this.BandedModeItem.Visibility = BarItemVisibility.Always;
            }
            // Exactly one of the tree list and the grid is visible at a time, chosen by the
            // grouping flag.
            this.SourceTreeList.Visible = areaGroupingEnabled;
            this.gridControl.Visible = !areaGroupingEnabled;
            // When the area filter is enabled, the overlay shows this message and acResult is not
            // consulted for the overlay at all.
            if (areaFilterEnabled)
            {
                this.LoadingPanel.Description = this.str_OutOfMemory;
                this.LoadingPanel.Visible = true;
                this.LoadingPanel.BringToFront();
            }
            else
            {
                // Each "not selected" result leaves the overlay on top with a prompt; any other
                // result hides it and clears its description.
                switch (acResult)
                {
                    case AreaCalcResult.GFAddressNotSelected:
                        this.LoadingPanel.Description = this.str_LinkGFSelector;
                        this.LoadingPanel.Visible = true;
                        this.LoadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.GFAreaNotSeleted:
                        this.LoadingPanel.Description = this.str_ChooseGeoFences;
                        this.LoadingPanel.Visible = true;
                        this.LoadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.OptionNotSeleted:
                        this.LoadingPanel.Description = this.str_SetOption;
                        this.LoadingPanel.Visible = true;
                        this.LoadingPanel.BringToFront();
                        break;
                    case AreaCalcResult.ImplementsNotSelected:
                        this.LoadingPanel.Description = this.str_SetImplement;
                        this.LoadingPanel.Visible = true;
                        this.LoadingPanel.BringToFront();
                        break;
                    default:
                        this.LoadingPanel.Visible = false;
                        this.LoadingPanel.Description = null;
                        break;
                }
            }
            BandedGridOptionsCustomization optionsCustomization = this.bandedGridView.OptionsCustomization;
            BandedGridOptionsCustomization optionsCustomization2 = this.bandedGridView.OptionsCustomization;
            BandedGridOptionsCustomization optionsCustomization3 = this.bandedGridView.OptionsCustomization;
            // Column resizing, column moving and band moving are turned off only when grouping is
            // checked and banded mode is not. For example, Group checked with Banded unchecked
            // gives false, and every other combination gives true.
            bool allowCustomization = !this.GroupToggleItem.Checked || this.BandedModeItem.Checked;
            optionsCustomization3.AllowColumnResizing = allowCustomization;
            optionsCustomization2.AllowColumnMoving = allowCustomization;
            optionsCustomization.AllowBandMoving = allowCustomization;
            // flag6 is true when the caller forces focus on the selected row, the selected sharer
            // id changed, or the incoming sharers differ from the ones cached by the previous
            // layout. It is also passed on to LayoutTripsGrid.
            bool flag5 = this.SelectedSharerId != selRepID;
            bool flag6 = isFocSelRow || flag5 || !IsSameSharers(sharerInfos, this.sharers);
            if (flag6)
            {
                this.UpdateHighlight(false);
            }
            this.SelectedSharerId = selRepID;
            // SkipNextReload is a one-shot flag: it suppresses one recomputation of fixedBands and
            // is cleared right away, so the next refresh recomputes as usual.
            if (!this.SkipNextReload)
            {
                this.fixedBands = this.GetFixedBands(selRepID);
            }
            else
            {
                this.SkipNextReload = false;
            }
            // With keepPosition true, FirstFileId, SelectedEndTime and ReferenceTime keep their
            // previous values and pstPosiType is passed on unchanged.
            if (!keepPosition)
            {
                switch (pstPosiType)
                {
                    // Start points at the first trip's start file and start time. With no trips,
                    // it falls back to file 0 and DateTime.MinValue.
                    case ModIndSettings.Position.Start:
                        if (sharedTripInfos != null && sharedTripInfos.Length > 0)
                        {
                            this.FirstFileId = sharedTripInfos.First().startFileID;
                            this.SelectedEndTime = (this.ReferenceTime = sharedTripInfos.First().timeSpan.startDateTime);
                        }
                        else
                        {
                            this.FirstFileId = 0;
                            this.SelectedEndTime = (this.ReferenceTime = DateTime.MinValue);
                        }
                        break;
                    // End points at the start of the last trip. With no trips, it falls back to
                    // the maximum file id and time so that the position lands at the far end.
                    case ModIndSettings.Position.End:
                        if (sharedTripInfos != null && sharedTripInfos.Length > 0)
                        {
                            this.FirstFileId = sharedTripInfos.Last().startFileID;
                            this.SelectedEndTime = (this.ReferenceTime = sharedTripInfos.Last().timeSpan.startDateTime);
                        }
                        else
                        {
                            this.FirstFileId = Int32.MaxValue;
                            this.SelectedEndTime = (this.ReferenceTime = DateTime.MaxValue);
                        }
                        break;
                    // Both selects through the end of the last trip: the file id and end time come
                    // from its end, while the reference time is its start.
                    case ModIndSettings.Position.Both:
                        if (sharedTripInfos != null && sharedTripInfos.Length > 0)
                        {
                            this.FirstFileId = sharedTripInfos.Last().endFileID;
                            this.SelectedEndTime = sharedTripInfos.Last().timeSpan.endDateTime;
                            this.ReferenceTime = sharedTripInfos.Last().timeSpan.startDateTime;
                        }
                        else
                        {
                            this.FirstFileId = Int32.MaxValue;
                            this.SelectedEndTime = (this.ReferenceTime = DateTime.MaxValue);
                        }
                        break;
                    // Dynamic resolves to Both or Start and overwrites pstPosiType, so
                    // RefreshTrips receives the resolved mode rather than Dynamic.
                    case ModIndSettings.Position.Dynamic:
                        if (sharedTripInfos != null && sharedTripInfos.Length > 0)
                        {
                            // The end time is taken from the last entry of dArrays.tripsInfo, not
                            // from sharedTripInfos. Its kind is forced to Unspecified so that
                            // ConvertTimeToUtc will accept it together with an explicit time zone.
                            DateTime dateTime = new DateTime(dArrays.tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
                            // A local time that falls in a daylight-saving gap does not exist, and
                            // ConvertTimeToUtc throws on it. The time is therefore moved to one
                            // second before that hour: 02:30 inside a gap becomes 01:59:59.
                            if (dArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(dateTime))
                            {
                                DateTime adjusted = dateTime.Date;
                                adjusted = adjusted.AddHours(dateTime.Hour);
                                dateTime = adjusted.AddSeconds(-1.0);
                            }
                            dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, dArrays.computeInfo.initInfo.timeZoneInfo);
                            // If the last trip ended within the past hour, the mode becomes Both.
                            // For example, an end 30 minutes ago gives Both, while an end 2 hours
                            // ago falls back to Start.
                            if (DateTime.UtcNow.AddHours(-1.0) < dateTime)
                            {
                                pstPosiType = ModIndSettings.Position.Both;
                                this.FirstFileId = sharedTripInfos.Last().endFileID;
                                this.SelectedEndTime = sharedTripInfos.Last().timeSpan.endDateTime;
                                // As in the plain Both case, the reference time is the start of
                                // the last trip.
                                this.ReferenceTime = sharedTripInfos.Last().timeSpan.startDateTime;
                            }
                            else
                            {
                                pstPosiType = ModIndSettings.Position.Start;
                                this.FirstFileId = sharedTripInfos.First().startFileID;
                                this.SelectedEndTime = (this.ReferenceTime = sharedTripInfos.First().timeSpan.startDateTime);
                            }
                        }
                        else
                        {
                            this.FirstFileId = Int32.MaxValue;
                            this.SelectedEndTime = (this.ReferenceTime = DateTime.MaxValue);
                        }
                        break;
                    default:
                        break;
                }
            }
            // The handler is detached while the data source is cleared, so clearing the rows does
            // not raise OnFocusedRowChanged. The prior focused handle is kept and handed to
            // RefreshTrips.
            int focusedRowHandle = this.bandedGridView.FocusedRowHandle;
            this.bandedGridView.FocusedRowChanged -= this.OnFocusedRowChanged;
            this.gridControl.DataSource = null;
            this.bandedGridView.FocusedRowChanged += this.OnFocusedRowChanged;
            // Rebuilds the grid and refreshes the panel's cached arrays, sharers, sharedTrips and
            // flags through out parameters. PanelSize is passed by ref and may be adjusted.
            this.LayoutTripsGrid(asObj, this.gridControl, this.RangeStart, this.RangeEnd, this.GroupToggleItem.Checked, flag6, dpInfos, dArrays, opSwitchLSts, tsSwitchLSts, adsDisPrior, savePosiTime, sharerInfos, tripSlcLst1Info, tripSlcLst2Info, sharedTripInfos, tripSlcLst3Info, userDefSets, allImepInfos, useImpInfos, grtInfos, out this.dataArrays, out this.switchStatusByName, out this.defaultStatuses, out this.AddressPriority, out this.IsFiltered, out this.sharers, out this.sourceArrays, out this.ArrayBuffer, out this.sharedTrips, out this.TripArray, out this.GridValues, out this.Implements, out this.FilteredImplements, out this.FileNames, out this.DeviceParameter, this.FilterText, this.AddValueMode, out this.FlagArray, ref this.PanelSize);
            this.RefreshTrips(keepPosition, pstPosiType, this.FirstFileId, this.SelectedEndTime, selectRow, focusedRowHandle);
            this.RefreshColumns();
        }

        /// <summary>
        /// Does nothing unless the area toggle is checked. If every area item is checked, the
        /// editor background is cleared. If any item is unchecked, the skin's window color is mixed
        /// with red, which happens only when reset is requested or no tint is set yet.
        /// </summary>
        private void UpdateHighlight(bool reset = false)
        {
            CheckedListBoxItemCollection items = this.AreaCheckList.Items;
            if (!this.AreaToggleItem.Checked)
            {
                return;
            }
            bool hasUnchecked = false;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].CheckState == CheckState.Unchecked)
                {
                    hasUnchecked = true;
                    break;
                }
            }
            AppearanceObject appearance = this.AreaPopupEdit.Appearance;
            if (!hasUnchecked)
            {
                if (reset || appearance.BackColor != Color.Empty)
                {
                    appearance.BackColor = Color.Empty;
                }
                return;
            }
            // An existing tint is kept unless reset is requested, which avoids recomputing the
            // skin color on every refresh.
            if (!reset && appearance.BackColor != Color.Empty)
            {
                return;
            }
            Color backColor = CommonSkins.GetSkin(this.gridControl.LookAndFeel).Colors[CommonColors.Window];
            Color firstColor = Color.Red;
            appearance.BackColor = ColorExtenders.mixedColor(backColor, firstColor, 80);
        }

        /// <summary>
        /// A negative refFileId means the target is located by time. The index nearest to refTime
        /// in refTimes is mapped to a file id through colFilePelrimex, which is indexed in parallel
        /// with refTimes. The method returns early when no trips are loaded or no match is found.
        /// </summary>
        internal void SyncSelectedTrip(int refFileId, DateTime refTime, int[] colFilePelrimex, DateTime[] refTimes, bool isTreeViewShown, bool isCanAutoScroll)
        {
            SharedTripInfo[] array = this.sharedTrips;
            if (array == null)
            {
                return;
            }
            if (refFileId < 0)
            {
                int dateTimeIndex = refTimes.getIndexByDateTime(refTime, PositionType.Nearest);
                if (dateTimeIndex < 0)
                {
                    return;
                }
                refFileId = colFilePelrimex[dateTimeIndex];
            }
            int focusedRowHandle = this.bandedGridView.FocusedRowHandle;
            // Row handles are used directly as indexes into sharedTrips. If the grid is shown and
            // the focused trip already spans the file id, the row is only scrolled into view. For
            // example, focus on files 10–15 with refFileId 12 keeps the focus where it is.
            if (!isTreeViewShown && focusedRowHandle >= 0 && this.sharedTrips[focusedRowHandle].startFileID <= refFileId && refFileId <= this.sharedTrips[focusedRowHandle].endFileID)
            {
                this.bandedGridView.MakeRowVisible(focusedRowHandle);
                this.FirstFileId = refFileId;
                this.SelectedEndTime = refTime;
                return;
            }
            // Otherwise the trip nearest to the file id is located. A negative result leaves focus
            // and position unchanged.
            int rowHandleByFileId = FindTripIndexByFileId(this.sharedTrips, refFileId, PositionType.Nearest);
            if (rowHandleByFileId < 0)
            {
                return;
            }
            int previousRowHandle = this.bandedGridView.FocusedRowHandle;
            // Focus is moved with the handler detached, so OnFocusedRowChanged does not react to
            // this programmatic change. The handler is reattached before sources are invalidated.
            this.bandedGridView.FocusedRowChanged -= this.OnFocusedRowChanged;
            this.bandedGridView.ClearSelection();
            this.bandedGridView.FocusedRowHandle = rowHandleByFileId;
            this.bandedGridView.SelectRow(rowHandleByFileId);
            this.FirstFileId = refFileId;
            this.SelectedEndTime = refTime;
            this.bandedGridView.FocusedRowChanged += this.OnFocusedRowChanged;
            // The first argument is true only when the focused row actually changed.
            this.InvalidateSources(previousRowHandle != this.bandedGridView.FocusedRowHandle, isCanAutoScroll, false, true, true);
        }

        /// <summary>
        /// Disposes the subscription and clears the field, so a second call does nothing.
        /// </summary>
        internal void ReleaseSubscription()
        {
            IDisposable disposable = this.Subscription;
            if (disposable != null)
            {
                this.Subscription.Dispose();
                this.Subscription = null;
            }
        }
    }
}
