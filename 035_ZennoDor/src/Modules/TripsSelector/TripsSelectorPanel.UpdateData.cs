/*
 * Loads trip data into the panel and keeps the focused trip in step with a remembered file id and
 * time. UpdateData sets toolbar visibility and the message label from the mode and calculation
 * result, and sets the position fields ywt, ywu and yww from the requested position. It then
 * clears the grid source and passes every input to zbe, which fills the panel's fields through out
 * parameters, and finally calls RestoreFocusedTrip. RestoreFocusedTrip binds the grid, finds the
 * row with the binary searches in FindTripIndex and reports through zbk. FocusTrip later refocuses
 * from a file id or time against the same ywh array, and these searches assume ywh is ordered by
 * file id and time.
 */
namespace ZennoDor.Modules.TripsSelector
{
    using GarraTix;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraWaitForm;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Rebinds the grid and focuses the row for the given file id and time, treating each row
        /// handle as an index into ywh. With keepPosition it searches by file id and then by time.
        /// Without it, it takes the first or last row according to position. The insideTrip and
        /// notFound flags it works out are handed to zbk at the end.
        /// </summary>
        private void RestoreFocusedTrip(bool keepPosition, ModIndSettings.Position position, int fileId, DateTime time, bool notify, int previousRowHandle)
        {
            // notFound stays true unless a kept position lands inside a trip that also agrees with
            // ywu, so the non-keepPosition path always reports it as true.
            int focusedRow = -1;
            bool insideTrip = false;
            bool notFound = true;
            this.zan.Clear();
            this.zbe(this.ywk);
            this.zbe(this.ywl);
            // The focus handler is detached so that the programmatic focus changes below do not
            // raise it; it is reattached only after the row has been scrolled into view.
            this.yxz.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.zbe);
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the view is not
                // left locked if binding or searching throws.
                this.yxz.BeginUpdate();
                if (this.ywi != null)
                {
                    this.yyf.DataSource = this.ywi;
                }
                else if (this.ywf != null)
                {
                    // Without ywi, the rows are plain indexes sized by the first array in ywf. For
                    // example, a length of 3 binds {0, 1, 2}.
                    int count = this.ywf.First<Array>().Length;
                    int[] rows = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        rows[i] = i;
                    }
                    this.yyf.DataSource = rows;
                }
                else
                {
                    this.yyf.DataSource = null;
                }
                // The data is refreshed before focusing, so the row handles set below refer to the
                // new rows.
                this.yxz.RefreshData();
                if (this.ywh != null)
                {
                    int tripIndex = -1;
                    if (keepPosition)
                    {
                        // Previous picks the last trip whose startFileID is at or below fileId.
                        // With starts {0, 10, 20} and fileId 15 the search gives 1.
                        tripIndex = this.FindTripIndex(this.ywh, fileId, PositionType.Previous);
                        if (tripIndex >= 0)
                        {
                            SharedTripInfo trip = this.ywh[tripIndex];
                            // When the previously focused row is the trip just before the found
                            // one and the two trips share a boundary time, the earlier row is
                            // kept, so a file sitting on that boundary does not make the focus
                            // jump forward.
                            if ((previousRowHandle >= 0) && (previousRowHandle == (tripIndex - 1)))
                            {
                                SharedTripInfo previousTrip = this.ywh[previousRowHandle];
                                if (previousTrip.timeSpan.endDateTime == trip.timeSpan.startDateTime)
                                {
                                    tripIndex = previousRowHandle;
                                    trip = previousTrip;
                                }
                            }
                            if ((trip.timeSpan.startDateTime <= time) && (time <= trip.timeSpan.endDateTime))
                            {
                                insideTrip = true;
                            }
                            else
                            {
                                // The file-id search returned a valid index, so ywh is non-empty
                                // and the time search cannot return -1 here. It picks the last
                                // trip starting at or before time.
                                tripIndex = this.FindTripIndex(this.ywh, time, PositionType.Previous);
                                trip = this.ywh[tripIndex];
                                if ((trip.timeSpan.startDateTime <= time) && (time <= trip.timeSpan.endDateTime))
                                {
                                    insideTrip = true;
                                }
                            }
                            // Even inside a trip, the match is dropped when ywu lies outside that
                            // trip's span, or when ywu equals ywv and ywv is after the trip start.
                            // Only a surviving match clears notFound.
                            if (insideTrip && ((this.ywu > trip.timeSpan.endDateTime) || (this.ywu < trip.timeSpan.startDateTime) || ((this.ywu == this.ywv) && (this.ywv > trip.timeSpan.startDateTime))))
                            {
                                insideTrip = false;
                            }
                            else
                            {
                                notFound = false;
                            }
                        }
                    }
                    else if (this.ywh.Length != 0)
                    {
                        // Without a kept position, First selects row 0, and every other position
                        // value selects the last row.
                        tripIndex = (position == ModIndSettings.Position.First) ? 0 : (this.ywh.Length - 1);
                    }
                    if (tripIndex >= 0)
                    {
                        focusedRow = tripIndex;
                        // The selection is cleared first, so only the newly focused row remains
                        // selected.
                        this.yxz.ClearSelection();
                        this.yxz.FocusedRowHandle = focusedRow;
                        this.yxz.SelectRow(focusedRow);
                    }
                }
            }
            finally
            {
                this.yxz.EndUpdate();
            }
            // The area grid is bound after the main view's update ends. ByArea shows ywk, ByDevice
            // shows ywl and any other grouping clears it, while a non-AreaGrouping edit value
            // leaves it untouched.
            if (this.zao.EditValue is AreaGrouping)
            {
                switch ((AreaGrouping) this.zao.EditValue)
                {
                    case AreaGrouping.ByArea:
                    {
                        this.zad.DataSource = this.ywk;
                        break;
                    }
                    case AreaGrouping.ByDevice:
                    {
                        this.zad.DataSource = this.ywl;
                        break;
                    }
                    default:
                    {
                        this.zad.DataSource = null;
                        break;
                    }
                }
            }
            if (focusedRow >= 0)
            {
                // Scrolling happens after EndUpdate, so the row is brought into view against the
                // finished layout.
                this.yxz.MakeRowVisible(focusedRow);
            }
            this.yxz.FocusedRowChanged += new FocusedRowChangedEventHandler(this.zbe);
            // zbk receives notify, false, insideTrip, keepPosition and notFound in this order, and
            // FocusTrip passes its own values in the same slots.
            this.zbk(notify, false, insideTrip, keepPosition, notFound);
        }

        /// <summary>
        /// Binary search over trips ordered by file id. Next returns the first trip whose endFileID
        /// is at or above fileId, and Previous returns the last trip whose startFileID is at or
        /// below it. An empty array gives -1.
        /// </summary>
        private int FindTripIndex(SharedTripInfo[] trips, int fileId, PositionType positionType)
        {
            if (trips.Length == 0)
            {
                return -1;
            }
            int low = 0;
            int high = trips.Length - 1;
            switch (positionType)
            {
                case PositionType.Next:
                {
                    while (low < high)
                    {
                        // Next rounds the midpoint down and moves high onto it. With endFileIDs
                        // {9, 19, 29} and fileId 15, middle 1 gives high 1 and middle 0 gives low
                        // 1, so the result is 1.
                        int middle = (low + high) >> 1;
                        if (fileId <= trips[middle].endFileID)
                        {
                            high = middle;
                        }
                        else
                        {
                            low = middle + 1;
                        }
                    }
                    break;
                }
                case PositionType.Previous:
                {
                    while (low < high)
                    {
                        // Previous rounds the midpoint up because low moves onto middle. Rounding
                        // down would leave low unchanged on a two-element range and the loop would
                        // never end.
                        int middle = ((low + high) + 1) >> 1;
                        if (fileId < trips[middle].startFileID)
                        {
                            high = middle - 1;
                        }
                        else
                        {
                            low = middle;
                        }
                    }
                    break;
                }
            }
            // For a non-empty array the result is clamped rather than -1. A fileId below every
            // start still gives 0, and one past every end gives the last index.
            return low;
        }

        /// <summary>
        /// Same two searches as the file-id overload, but compared against each trip's time span.
        /// With start times 08:00, 12:00 and 16:00, Previous for 13:00 returns 1.
        /// </summary>
        private int FindTripIndex(SharedTripInfo[] trips, DateTime time, PositionType positionType)
        {
            if (trips.Length == 0)
            {
                return -1;
            }
            int index = 0;
            int high = trips.Length - 1;
            switch (positionType)
            {
                case PositionType.Next:
                {
                    while (index < high)
                    {
                        int middle = (index + high) >> 1;
                        if (time <= trips[middle].timeSpan.endDateTime)
                        {
                            high = middle;
                        }
                        else
                        {
                            index = middle + 1;
                        }
                    }
                    break;
                }
                case PositionType.Previous:
                {
                    while (index < high)
                    {
                        int middle = ((index + high) + 1) >> 1;
                        if (time < trips[middle].timeSpan.startDateTime)
                        {
                            high = middle - 1;
                        }
                        else
                        {
                            index = middle;
                        }
                    }
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Stores the mode and result flags, sets up the toolbar and message label, and picks the
        /// remembered position. It then rebuilds all derived data through zbe and restores the
        /// focused trip. The focused row handle is read before the source is cleared, so it can be
        /// passed on.
        /// </summary>
        internal void UpdateData(IZennoDor shell, bool outOfMemory, bool areaMode, AreaCalcResult areaResult, DevPrmsGroupInfo[] prmsGroups, DataArrays dataArrays, SortedDictionary<string, DevSwitchPrmStatusInfo[]> switchStatuses, DevSwitchPrmStatusInfo[] firstStatuses, DevSwitchPrmStatusInfo[] secondStatuses, AddressDisplayPriority addressPriority, bool addressFlag, Guid splittersId, SharerInfo[] sharers, Array[] arrays, Array array, SharedTripInfo[] trips, Array rowsArray, string[,] table, ImplementInfo[] areaImplements, ImplementInfo[] deviceImplements, string[] names, bool keepPosition, ModIndSettings.Position position, bool reset, bool notify = true)
        {
            // Only the Auto position sets this value. It holds the last trip end, moved out of a
            // skipped local time and converted to UTC.
            DateTime lastEndTime = default(DateTime);
            this.yvt = outOfMemory;
            this.yvu = areaMode;
            this.yvv = areaResult;
            // Area mode shows zao and the area grid and hides the other bar items and the trip
            // grid. Otherwise the visibility is reversed.
            if (areaMode)
            {
                this.yzq.Visibility = BarItemVisibility.Never;
                this.zao.Visibility = BarItemVisibility.Always;
                this.yyc.Visibility = BarItemVisibility.Never;
                this.yzo.Visibility = BarItemVisibility.Never;
                this.yyx.Visibility = BarItemVisibility.Never;
                this.yza.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.yzq.Visibility = BarItemVisibility.Always;
                this.zao.Visibility = BarItemVisibility.Never;
                this.yyc.Visibility = BarItemVisibility.Always;
                this.yzo.Visibility = BarItemVisibility.Always;
                this.yyx.Visibility = BarItemVisibility.Always;
                this.yza.Visibility = BarItemVisibility.Always;
            }
            this.zad.Visible = areaMode;
            this.yyf.Visible = !areaMode;
            // The out-of-memory message takes precedence over any area calculation message.
            if (outOfMemory)
            {
                this.yzp.Caption = this.str_OutOfMemory;
                this.yzp.Visible = true;
                this.yzp.BringToFront();
            }
            else
            {
                switch (areaResult)
                {
                    case AreaCalcResult.NoGFSelector:
                    {
                        this.yzp.Caption = this.str_LinkGFSelector;
                        this.yzp.Visible = true;
                        this.yzp.BringToFront();
                        break;
                    }
                    case AreaCalcResult.NoGeoFences:
                    {
                        this.yzp.Caption = this.str_ChooseGeoFences;
                        this.yzp.Visible = true;
                        this.yzp.BringToFront();
                        break;
                    }
                    case AreaCalcResult.NoOption:
                    {
                        this.yzp.Caption = this.str_SetOption;
                        this.yzp.Visible = true;
                        this.yzp.BringToFront();
                        break;
                    }
                    case AreaCalcResult.NoImplements:
                    {
                        this.yzp.Caption = this.str_SetImplement;
                        this.yzp.Visible = true;
                        this.yzp.BringToFront();
                        break;
                    }
                    // For any other result the label is hidden and its caption is cleared.
                    default:
                    {
                        this.yzp.Visible = false;
                        this.yzp.Caption = null;
                        break;
                    }
                }
            }
            BandedGridOptionsCustomization customization = this.yxz.OptionsCustomization;
            BandedGridOptionsCustomization customization2 = this.yxz.OptionsCustomization;
            BandedGridOptionsCustomization customization3 = this.yxz.OptionsCustomization;
            // Columns and bands can be moved when yyx is unchecked or yza is checked.
            bool allowMoving = !this.yyx.Checked || this.yza.Checked;
            customization3.AllowColumnMoving = allowMoving;
            customization2.AllowBandMoving = allowMoving;
            customization.AllowChangeColumnParent = allowMoving;
            bool splittersChanged = this.ywd != splittersId;
            // A reload is needed when reset is requested, when the splitter id changed or when the
            // sharers differ from those stored in ywe. Only then is the filter colour recomputed,
            // without force.
            bool reload = (reset || splittersChanged) || !this.SharersEqual(sharers, this.ywe);
            if (reload)
            {
                this.UpdateFilterColor(false);
            }
            this.ywd = splittersId;
            // yxp acts as a one-shot flag. When it is set, the cfnl call is skipped once and the
            // flag is cleared.
            if (!this.yxp)
            {
                this.yvn = this.cfnl(splittersId);
            }
            else
            {
                this.yxp = false;
            }
            // With keepPosition the earlier ywt, ywu and yww are kept. Otherwise they are reset
            // from the first or last trip.
            if (!keepPosition)
            {
                switch (position)
                {
                    case ModIndSettings.Position.First:
                    {
                        if ((trips != null) && (trips.Length != 0))
                        {
                            this.ywt = trips.First<SharedTripInfo>().startFileID;
                            this.ywu = this.yww = trips.First<SharedTripInfo>().timeSpan.startDateTime;
                        }
                        else
                        {
                            this.ywt = 0;
                            this.ywu = this.yww = DateTime.MinValue;
                        }
                        break;
                    }
                    case ModIndSettings.Position.Last:
                    {
                        if ((trips != null) && (trips.Length != 0))
                        {
                            this.ywt = trips.Last<SharedTripInfo>().startFileID;
                            this.ywu = this.yww = trips.Last<SharedTripInfo>().timeSpan.startDateTime;
                        }
                        else
                        {
                            // With no trips, Last uses int.MaxValue and DateTime.MaxValue as the
                            // position.
                            this.ywt = int.MaxValue;
                            this.ywu = this.yww = DateTime.MaxValue;
                        }
                        break;
                    }
                    case ModIndSettings.Position.LastEntry:
                    {
                        if ((trips != null) && (trips.Length != 0))
                        {
                            // LastEntry points at the end of the last trip, with yww set to its
                            // end time, while ywu still holds that trip's start.
                            this.ywt = trips.Last<SharedTripInfo>().endFileID;
                            this.yww = trips.Last<SharedTripInfo>().timeSpan.endDateTime;
                            this.ywu = trips.Last<SharedTripInfo>().timeSpan.startDateTime;
                        }
                        else
                        {
                            this.ywt = int.MaxValue;
                            this.ywu = this.yww = DateTime.MaxValue;
                        }
                        break;
                    }
                    case ModIndSettings.Position.Auto:
                    {
                        if ((trips != null) && (trips.Length != 0))
                        {
                            TimeZoneInfo timeZone = dataArrays.computeInfo.initInfo.timeZoneInfo;
                            // The last end time is read as a local time in the computation's time
                            // zone, so it can be checked against that zone's rules before
                            // conversion.
                            lastEndTime = new DateTime(dataArrays.tripsInfo.Last<TripDateRecordInfo>().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);
                            // A time that falls in a skipped hour cannot be converted. It is moved
                            // to one minute before that hour, so 02:30 becomes 01:59.
                            if (timeZone.IsInvalidTime(lastEndTime))
                            {
                                DateTime hourStart = lastEndTime.Date;
                                hourStart = hourStart.AddHours(lastEndTime.Hour);
                                lastEndTime = hourStart.AddMinutes(-1.0);
                            }
                            lastEndTime = TimeZoneInfo.ConvertTimeToUtc(lastEndTime, timeZone);
                            DateTime utcNow = DateTime.UtcNow;
                            // If the data ended less than an hour before now, Auto behaves like
                            // LastEntry. Otherwise it behaves like First, and position is
                            // rewritten so that RestoreFocusedTrip sees the chosen value.
                            if (utcNow.AddHours(-1.0) < lastEndTime)
                            {
                                position = ModIndSettings.Position.LastEntry;
                                this.ywt = trips.Last<SharedTripInfo>().endFileID;
                                this.yww = trips.Last<SharedTripInfo>().timeSpan.endDateTime;
                                this.ywu = trips.Last<SharedTripInfo>().timeSpan.startDateTime;
                            }
                            else
                            {
                                position = ModIndSettings.Position.First;
                                this.ywt = trips.First<SharedTripInfo>().startFileID;
                                this.ywu = this.yww = trips.First<SharedTripInfo>().timeSpan.startDateTime;
                            }
                        }
                        else
                        {
                            this.ywt = int.MaxValue;
                            this.ywu = this.yww = DateTime.MaxValue;
                        }
                        break;
                    }
                }
            }
            int focusedRowHandle = this.yxz.FocusedRowHandle;
            // The handler is detached while the source is cleared, so emptying the grid does not
            // fire a focus change.
            this.yxz.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.zbe);
            this.yyf.DataSource = null;
            this.yxz.FocusedRowChanged += new FocusedRowChangedEventHandler(this.zbe);
            // zbe rebuilds the trip, row and implement data and returns it through out parameters,
            // including ywh, ywi, ywf, ywk and ywl, which RestoreFocusedTrip reads next.
            this.zbe(shell, this.yyf, this.ywq, this.ywr, this.yyx.Checked, reload, prmsGroups, dataArrays, switchStatuses, firstStatuses, secondStatuses, addressPriority, addressFlag, sharers, arrays, array, trips, rowsArray, table, areaImplements, deviceImplements, names, out this.yvw, out this.yvy, out this.yvz, out this.ywa, out this.ywb, out this.ywc, out this.ywe, out this.ywf, out this.ywg, out this.ywh, out this.ywi, out this.ywj, out this.ywk, out this.ywl, out this.ywm, out this.ywn, this.yxj, this.yxk, out this.ywo, ref this.yws);
            // ywt and yww are either the values just set above or the values kept from earlier
            // focus changes.
            this.RestoreFocusedTrip(keepPosition, position, this.ywt, this.yww, notify, focusedRowHandle);
            this.zbm();
        }

        /// <summary>
        /// Two arrays are equal when they are the same reference, including both null, or when they
        /// have equal length and object.Equals holds for each pair at the same index.
        /// </summary>
        private bool SharersEqual(SharerInfo[] first, SharerInfo[] second)
        {
            if (first == second)
            {
                return true;
            }
            if ((first == null) || (second == null))
            {
                return false;
            }
            if (first.Length != second.Length)
            {
                return false;
            }
            return !first.Where<SharerInfo>((sharer, index) => !object.Equals(sharer, second[index])).Any<SharerInfo>();
        }

        /// <summary>
        /// Linear scan of yzv's items that skips any item that is not a TripSplitters, and returns
        /// -1 when no item has the given id.
        /// </summary>
        private int FindSplittersIndex(Guid splittersId)
        {
            for (int i = 0; i < this.yzv.ItemCount; i++)
            {
                TripSplitters splitters = this.yzv.Items[i] as TripSplitters;
                if (splitters != null)
                {
                    if (splitters.Id == splittersId)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Tints yzr's background while any item in yzw is unchecked, and does nothing while yyc is
        /// unchecked. Without force, the colour is written only when the tinted state actually
        /// changes.
        /// </summary>
        private void UpdateFilterColor(bool force = false)
        {
            if (!this.yyc.Checked)
            {
                return;
            }
            bool anyUnchecked = false;
            CheckedListBoxItemCollection items = this.yzw.Items;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].CheckState == CheckState.Unchecked)
                {
                    anyUnchecked = true;
                    break;
                }
            }
            AppearanceObject appearance = this.yzr.Appearance;
            if (anyUnchecked)
            {
                // Without force, an existing non-empty colour is left unchanged.
                if (!force && (appearance.BackColor != Color.Empty))
                {
                    return;
                }
                Color backColor = CommonSkins.GetSkin(this.yyf.LookAndFeel).Colors.GetColor(CommonColors.Window);
                // The tint blends the skin's window colour with the system highlight colour.
                appearance.BackColor = ColorHelper.Blend(backColor, SystemColors.Highlight, 80);
                return;
            }
            if (!force && (appearance.BackColor == Color.Empty))
            {
                return;
            }
            // When every item is checked, the background is set back to Color.Empty, so the
            // default appearance applies.
            appearance.BackColor = Color.Empty;
        }

        /// <summary>
        /// Focuses the trip holding fileId. A negative fileId means it is looked up from time in
        /// the parallel times/filePelrimex arrays, and nothing happens when time is before them all.
        /// Without force, if the focused row already holds the file, the row is only scrolled into
        /// view.
        /// </summary>
        internal void FocusTrip(int fileId, DateTime time, int[] filePelrimex, DateTime[] times, bool force, bool notify)
        {
            if (this.ywh != null)
            {
                if (fileId < 0)
                {
                    int index = ArrayHelper.BinarySearch(times, time, PositionType.Previous);
                    if (index < 0)
                    {
                        return;
                    }
                    fileId = filePelrimex[index];
                }
                int focusedRow = this.yxz.FocusedRowHandle;
                // Fast path: without force, when the focused row's trip already spans fileId, the
                // row is only scrolled into view and the remembered position is updated.
                if (((!force && (focusedRow >= 0)) && (this.ywh[focusedRow].startFileID <= fileId)) && (fileId <= this.ywh[focusedRow].endFileID))
                {
                    this.yxz.MakeRowVisible(focusedRow);
                    this.ywt = fileId;
                    this.yww = time;
                    return;
                }
                // The Previous search returns 0 for a file id before every trip, so in that case
                // the first trip is focused.
                int tripIndex = this.FindTripIndex(this.ywh, fileId, PositionType.Previous);
                if (tripIndex >= 0)
                {
                    int previousRow = this.yxz.FocusedRowHandle;
                    // The handler is detached while focus moves, and zbk is told whether the row
                    // actually changed.
                    this.yxz.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.zbe);
                    this.yxz.ClearSelection();
                    this.yxz.FocusedRowHandle = tripIndex;
                    this.yxz.SelectRow(tripIndex);
                    this.ywt = fileId;
                    this.yww = time;
                    this.yxz.FocusedRowChanged += new FocusedRowChangedEventHandler(this.zbe);
                    this.zbk(previousRow != this.yxz.FocusedRowHandle, notify, false, true, true);
                }
            }
        }

        /// <summary>
        /// The subscription is disposed at most once, because clearing the field makes repeated
        /// calls do nothing.
        /// </summary>
        internal void ReleaseSubscription()
        {
            if (this.yvx != null)
            {
                this.yvx.Dispose();
                this.yvx = null;
            }
        }
    }
}
