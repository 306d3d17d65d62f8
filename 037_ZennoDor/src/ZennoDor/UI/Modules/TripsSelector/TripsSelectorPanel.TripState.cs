/*
 * Pushes a new trip-selection state into this panel and keeps the focused trip row in step with an
 * external file/time position. ApplyTripState is the main entry point. It sets toolbar visibility
 * and the overlay message, works out whether the layout must be rebuilt, picks the starting file
 * and time from the requested position, and then runs BuildLayout, RefreshTrips and
 * RefreshEditForm in that order. SyncRowToPosition later moves focus to the trip that holds a
 * given file. Both methods unhook OnFocusedRowChanged while they change focus themselves.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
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

namespace ZennoDor.UI.Modules.TripsSelector;

public partial class TripsSelectorPanel : ModuleControl
{
    /// <summary>
    /// Runs in a fixed order: visibility and overlay, then grid customization, then the rebuild
    /// decision, then the position, then the layout rebuild. BuildLayout overwrites most of the
    /// panel's stored state through its out parameters, so the comparisons against the old values
    /// have to happen before it runs.
    /// </summary>
    internal void ApplyTripState(IZennoDor shell, bool isBusy, bool isInitialized, AreaCalcResult areaResult, DevPrmsGroupInfo[] groups, DataArrays arrays, SortedDictionary<string, DevSwitchPrmStatusInfo[]> switchStatuses, DevSwitchPrmStatusInfo[] defaultStatuses, AddressDisplayPriority addressPriority, bool isLoaded, Guid sharerId, SharerInfo[] sharers, Array[] arrayBuffers, Array arrayBuffer, SharedTripInfo[] sharedTrips, Array tripArray, string[,] gridCells, ImplementInfo[] implements, ImplementInfo[] implementSelection, string[] fileNames, bool keepPosition, ModIndSettings.Position position, bool forceRebuild, bool notify = true)
    {
        IsBusy = isBusy;
        IsInitialized = isInitialized;
        job = areaResult;
        // The initialized state shows the split tree instead of the grid. It hides the
        // grid-related toolbar items and shows only area grouping, and the else branch reverses
        // every one of these settings.
        if (isInitialized)
        {
            ChooserItem.Visibility = BarItemVisibility.Never;
            ColumnsCheckItem.Visibility = BarItemVisibility.Never;
            ShowSelectedItem.Visibility = BarItemVisibility.Never;
            ShowFilterItem.Visibility = BarItemVisibility.Never;
            areaGroupingItem.Visibility = BarItemVisibility.Always;
            EditFormCheckItem.Visibility = BarItemVisibility.Never;
        }
        else
        {
            ChooserItem.Visibility = BarItemVisibility.Always;
            ColumnsCheckItem.Visibility = BarItemVisibility.Always;
            ShowSelectedItem.Visibility = BarItemVisibility.Always;
            ShowFilterItem.Visibility = BarItemVisibility.Always;
            areaGroupingItem.Visibility = BarItemVisibility.Never;
            EditFormCheckItem.Visibility = BarItemVisibility.Always;
        }

        SplitTree.Visible = isInitialized;
        Grid.Visible = !isInitialized;
        // A busy state takes priority, so the job-result prompts below are shown only when not
        // busy.
        if (isBusy)
        {
            ProgressOverlay.Description = str_OutOfMemory;
            ProgressOverlay.Visible = true;
            ProgressOverlay.BringToFront();
        }
        else
        {
            // Each listed calculation result shows its own prompt over the panel. Any other result
            // hides the overlay and clears its text.
            switch (job)
            {
                case AreaCalcResult.LinkGFSelectorRequired:
                    ProgressOverlay.Description = str_LinkGFSelector;
                    ProgressOverlay.Visible = true;
                    ProgressOverlay.BringToFront();
                    break;
                case AreaCalcResult.GeoFencesNotSelected:
                    ProgressOverlay.Description = str_ChooseGeoFences;
                    ProgressOverlay.Visible = true;
                    ProgressOverlay.BringToFront();
                    break;
                case AreaCalcResult.ExceptionWindModSett:
                    ProgressOverlay.Description = str_SetOption;
                    ProgressOverlay.Visible = true;
                    ProgressOverlay.BringToFront();
                    break;
                case AreaCalcResult.NoDevicesAssigned:
                    ProgressOverlay.Description = str_SetImplement;
                    ProgressOverlay.Visible = true;
                    ProgressOverlay.BringToFront();
                    break;
                default:
                    ProgressOverlay.Visible = false;
                    ProgressOverlay.Description = null;
                    break;
            }
        }

        AdvBandedGridView obj = BandedView;
        BandedGridOptionsCustomization optionsCustomization = obj.OptionsCustomization;
        // Column resizing stays allowed unless the columns item is checked, in which case it needs
        // the edit-form item checked. The next line gives band and column moving the same value.
        bool arg = optionsCustomization.AllowColumnResizing = !ColumnsCheckItem.Checked || EditFormCheckItem.Checked;
        BandedGridOptionsCustomization optionsCustomization2 = obj.OptionsCustomization;
        bool allowBandMoving = optionsCustomization2.AllowColumnMoving = (optionsCustomization.AllowBandMoving = arg);
        // The sharer is compared before CurrentSharerId is overwritten below. Moving this line
        // after that assignment would make the change go undetected.
        bool flag = CurrentSharerId != sharerId;
        // A rebuild is needed when it is forced, when the sharer changed, or when jut reports a
        // difference between the new and stored sharers. Sharers is still the old value here
        // because BuildLayout replaces it later.
        bool num = forceRebuild || flag || !jut(sharers, Sharers);
        if (num)
        {
            RefreshSelectionColor();
        }

        CurrentSharerId = sharerId;
        // A pending preset change keeps the current FixedBands and is cleared once. Otherwise
        // FixedBands is reloaded for the new sharer.
        if (IsPresetChanged)
        {
            IsPresetChanged = false;
        }
        else
        {
            FixedBands = GetFixedBandsForGroup(sharerId);
        }

        if (!keepPosition)
        {
            switch (position)
            {
                // Left goes to the start of the first trip. With no trips it uses file 0 and
                // DateTime.MinValue.
                case ModIndSettings.Position.Left:
                    if (sharedTrips != null && sharedTrips.Length != 0)
                    {
                        CurrentFileId = sharedTrips.First().startFileID;
                        RangeStart = (CurrentTime = sharedTrips.First().timeSpan.startDateTime);
                    }
                    else
                    {
                        CurrentFileId = 0;
                        RangeStart = (CurrentTime = DateTime.MinValue);
                    }

                    break;
                // Right goes to the start of the last trip. With no trips it uses int.MaxValue and
                // DateTime.MaxValue.
                case ModIndSettings.Position.Right:
                    if (sharedTrips != null && sharedTrips.Length != 0)
                    {
                        CurrentFileId = sharedTrips.Last().startFileID;
                        RangeStart = (CurrentTime = sharedTrips.Last().timeSpan.startDateTime);
                    }
                    else
                    {
                        CurrentFileId = int.MaxValue;
                        RangeStart = (CurrentTime = DateTime.MaxValue);
                    }

                    break;
                // Full sets the current point to the end of the last trip and the range start to
                // that trip's start. With no trips it falls through to the MaxValue settings.
                case ModIndSettings.Position.Full:
                    if (sharedTrips != null && sharedTrips.Length != 0)
                    {
                        CurrentFileId = sharedTrips.Last().endFileID;
                        CurrentTime = sharedTrips.Last().timeSpan.endDateTime;
                        RangeStart = sharedTrips.Last().timeSpan.startDateTime;
                        break;
                    }

                    CurrentFileId = int.MaxValue;
                    RangeStart = (CurrentTime = DateTime.MaxValue);
                    break;
                case ModIndSettings.Position.Dynamically:
                    if (sharedTrips != null && sharedTrips.Length != 0)
                    {
                        // Takes the last trip's end time from arrays.tripsInfo as a wall-clock
                        // time with no kind, so it can be converted using the computation's time
                        // zone.
                        DateTime dateTime = new DateTime(arrays.tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
                        if (arrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(dateTime))
                        {
                            // A time that falls in a daylight-saving gap cannot be converted, so
                            // it is moved to one second before the whole hour. For example, 02:30
                            // becomes 01:59:59.
                            dateTime = dateTime.Date.AddHours(dateTime.Hour).AddSeconds(-1.0);
                        }

                        dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, arrays.computeInfo.initInfo.timeZoneInfo);
                        // If the last trip ended within the past hour, the position becomes Full
                        // but spans from the first trip's start. Otherwise it becomes Left. The
                        // changed position is the one passed to RefreshTrips.
                        if (DateTime.UtcNow.AddHours(-1.0) < dateTime)
                        {
                            position = ModIndSettings.Position.Full;
                            CurrentFileId = sharedTrips.Last().endFileID;
                            CurrentTime = sharedTrips.Last().timeSpan.endDateTime;
                            RangeStart = sharedTrips.First().timeSpan.startDateTime;
                        }
                        else
                        {
                            position = ModIndSettings.Position.Left;
                            CurrentFileId = sharedTrips.First().startFileID;
                            RangeStart = (CurrentTime = sharedTrips.First().timeSpan.startDateTime);
                        }

                        break;
                    }

                    CurrentFileId = int.MaxValue;
                    RangeStart = (CurrentTime = DateTime.MaxValue);
                    break;
            }
        }

        // The focused row is saved before the data source is cleared. The handler is detached
        // during the clear so the temporary focus change does not raise OnFocusedRowChanged.
        int focusedRowHandle = BandedView.FocusedRowHandle;
        BandedView.FocusedRowChanged -= OnFocusedRowChanged;
        Grid.DataSource = null;
        BandedView.FocusedRowChanged += OnFocusedRowChanged;
        BuildLayout(shell, Grid, FirstIndex, LastIndex, ColumnsCheckItem.Checked, num, groups, arrays, switchStatuses, defaultStatuses, addressPriority, isLoaded, sharers, arrayBuffers, arrayBuffer, sharedTrips, tripArray, gridCells, implements, implementSelection, fileNames, out dataArrays, out statusesByGroup, out DefaultStatuses, out AddressPriority, out IsLoaded, out Sharers, out ArrayBuffers, out ArrayBuffer, out SharedTrips, out TripArray, out GridCells, out Implements, out ImplementSelection, out FileNames, out DevParameter, CurrentLabel, AddMode, out FooterFlags, ref PanelSize);
        // Uses the CurrentFileId, CurrentTime and position chosen above, together with the row
        // that was focused before the rebuild.
        RefreshTrips(keepPosition, position, CurrentFileId, CurrentTime, notify, focusedRowHandle);
        RefreshEditForm();
    }

    /// <summary>
    /// Scans the splitter list in order and returns the index of the first TripSplitters item with
    /// a matching Id. Items of other types are skipped, and -1 means no match.
    /// </summary>
    private int FindSplitterIndex(Guid id)
    {
        for (int index = 0; index < SplitterList.ItemCount; index++)
        {
            TripSplitters splitter = SplitterList.Items[index] as TripSplitters;
            if (splitter != null && splitter.Id == id)
            {
                return index;
            }
        }

        return -1;
    }

    /// <summary>
    /// Does nothing while ShowSelectedItem is unchecked. Without force, the color is only written
    /// when it actually changes state.
    /// </summary>
    private void RefreshSelectionColor(bool force = false)
    {
        if (!ShowSelectedItem.Checked)
        {
            return;
        }

        // An empty check list counts as having nothing unchecked, so the tint is cleared.
        bool hasUnchecked = false;
        CheckedListBoxItemCollection items = ItemCheckList.Items;
        for (int index = 0; index < items.Count; index++)
        {
            if (items[index].CheckState == CheckState.Unchecked)
            {
                hasUnchecked = true;
                break;
            }
        }

        AppearanceObject appearance = ChooserEdit.Appearance;
        if (hasUnchecked)
        {
            if (!force && appearance.BackColor != Color.Empty)
            {
                return;
            }

            // The tint mixes the skin's window color with red, using the value 80 passed to
            // mixedColor. This keeps it matched to the current look and feel.
            Color window = CommonSkins.GetSkin(Grid.LookAndFeel).Colors[CommonColors.Window];
            appearance.BackColor = window.mixedColor(Color.Red, 80);
        }
        else if (force || appearance.BackColor != Color.Empty)
        {
            appearance.BackColor = Color.Empty;
        }
    }

    /// <summary>
    /// Row handles are used directly as indexes into SharedTrips, matching the order in which the
    /// grid was filled.
    /// </summary>
    internal void SyncRowToPosition(int fileId, DateTime time, int[] filePelrimex, DateTime[] times, bool forceSelect, bool notify)
    {
        SharedTripInfo[] trips = SharedTrips;
        if (trips == null)
        {
            return;
        }

        // A negative fileId means the file is found by time instead. The exact index of time in
        // times selects the file from filePelrimex at the same position, and the method stops if
        // the time is not found.
        if (fileId < 0)
        {
            int indexByDateTime = times.getIndexByDateTime(time, PositionType.Exactly);
            if (indexByDateTime < 0)
            {
                return;
            }

            fileId = filePelrimex[indexByDateTime];
        }

        int focusedRow = BandedView.FocusedRowHandle;
        // If the focused trip already covers the file and selection is not forced, the method only
        // scrolls that row into view and updates the position. No notification is sent in this
        // case.
        if (!forceSelect && focusedRow >= 0 && SharedTrips[focusedRow].startFileID <= fileId && fileId <= SharedTrips[focusedRow].endFileID)
        {
            BandedView.MakeRowVisible(focusedRow);
            CurrentFileId = fileId;
            CurrentTime = time;
            return;
        }

        // The method stops if no trip contains the file exactly.
        int tripIndex = FindTripIndexByFile(SharedTrips, fileId, PositionType.Exactly);
        if (tripIndex < 0)
        {
            return;
        }

        int previousRow = BandedView.FocusedRowHandle;
        // Focus is moved with the handler detached so that OnFocusedRowChanged does not react to a
        // change this method makes itself. NotifySourcesChanged is then told whether the focused
        // row really changed.
        BandedView.FocusedRowChanged -= OnFocusedRowChanged;
        BandedView.ClearSelection();
        BandedView.FocusedRowHandle = tripIndex;
        BandedView.SelectRow(tripIndex);
        CurrentFileId = fileId;
        CurrentTime = time;
        BandedView.FocusedRowChanged += OnFocusedRowChanged;
        NotifySourcesChanged(previousRow != BandedView.FocusedRowHandle, notify, false, true, true);
    }

    internal void ReleaseSubscription()
    {
        // The subscription is disposed and set to null, so calling this again does nothing.
        if (ChangeSubscription != null)
        {
            ChangeSubscription.Dispose();
            ChangeSubscription = null;
        }
    }
}
