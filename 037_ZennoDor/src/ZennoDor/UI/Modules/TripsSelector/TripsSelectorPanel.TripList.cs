/*
 * Rebuilds the trip grid and the implement tree of the trips selector panel, and picks which trip
 * row gets focus. RefreshTrips clears the shared image list and refills it through
 * RenderImplementImages. It then binds the grid either to TripArray or to row indexes over
 * ArrayBuffers, and chooses the focused row by binary searching SharedTrips by file ID or by time.
 * Last, it binds the tree according to the area grouping and passes flags describing how the row
 * was found to NotifySourcesChanged. The two search methods require SharedTrips to be sorted by
 * file IDs and by times.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using StringAlignment = System.Drawing.StringAlignment;
using GarraTix.Resources;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// For each item with ImageProps, takes the first image collection for its type, where
        /// routes and other types get none, and looks up the base image by key. It draws a
        /// hue-tinted copy into imageList and stores the new position in item.ImageIndex. Items
        /// whose image is not found keep their old ImageIndex.
        /// </summary>
        private void RenderImplementImages(ImplementInfo[]? items)
        {
            if (items is null) return;
            // The null-conditional index gives null when no collections are returned, and then
            // items of that type are skipped.
            var machines = Shell.GetModuleImages(ElementType.Machine)?[0];
            var attachments = Shell.GetModuleImages(ElementType.Attachment)?[0];
            var tanks = Shell.GetModuleImages(ElementType.Tank)?[0];
            foreach (var item in items.Where(i => i.ImageProps is not null))
            {
                ImageCollection? images;
                switch (item.Type)
                {
                    case ElementType.Machine:
                        images = machines; break;
                    case ElementType.Attachment:
                        images = attachments; break;
                    case ElementType.Tank:
                        images = tanks; break;
                    case ElementType.Route:
                        images = null; break;
                    default:
                        images = null; break;
                }
                if (images is not null)
                {
                    if (images.Images.TryGetValue(((ElementImageProps)item.ImageProps!).image, out var image))
                    {
                        // Locks the source bitmap so drawing from it does not overlap with other
                        // code that locks the same object.
                        lock (image)
                        {
                            // The first image added fixes the list's ImageSize, so later images
                            // are expected to have that size.
                            if (imageList.Images.Count == 0) imageList.ImageSize = image!.Size;
                            var newImage = new Bitmap(image!.Width, image!.Height);
                            var g = Graphics.FromImage(newImage);
                            var att = new ImageAttributes();
                            att.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(item.ImageProps!.hue)));
                            g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, att);
                            // The count is read before AddImage, so it equals the new image's
                            // position; with 3 images already in the list the item gets index 3.
                            item.ImageIndex = imageList.Images.Count;
                            imageList.AddImage(newImage);
                        }
                    }
                }
            }
        }

        private void RefreshTrips(bool scrollToTrip, ModIndSettings.Position position, int tripID, DateTime time, bool restoreSelection, int previousRowIndex)
        {
            bool byTripAndTime = false, byTripID = true;
            int rowIndex = -1;
            // Indexes are reassigned from zero in the order Implements, then ImplementSelection,
            // so the clear must come first.
            imageList.Clear();
            RenderImplementImages(Implements);
            RenderImplementImages(ImplementSelection);
            // Detached so that focus changes made here do not fire OnFocusedRowChanged; it is
            // reattached after the tree is rebound.
            BandedView.FocusedRowChanged -= OnFocusedRowChanged;
            try
            {
                BandedView.BeginUpdate();

                if (TripArray is not null)
                    Grid.DataSource = TripArray;
                else if (ArrayBuffers is not null)
                {
                    // Each grid row is an index from 0 to len-1 into the buffers, with len taken
                    // from the first buffer.
                    var len = ArrayBuffers.First().Length;
                    var indicies = new int[len];
                    for (var i = 0; i < len; i++) indicies[i] = i;
                    Grid.DataSource = indicies;
                }
                else Grid.DataSource = null;

                if (expandGroupsItem.Checked) BandedView.ExpandAllGroups(); else BandedView.CollapseAllGroups();

                if (SharedTrips is not null)
                {
                    var rvr = -1;
                    if (scrollToTrip)
                    {
                        // Show gives the last trip whose startFileID is at or below tripID.
                        rvr = FindTripIndexByFile(SharedTrips, tripID, PositionType.Show);
                        if (rvr >= 0)
                        {
                            var sti1 = SharedTrips[rvr];
                            // If the previous row directly precedes the found row and ends exactly
                            // where it starts, the earlier row is kept. For example, row 4 ending
                            // at 10:00 and row 5 starting at 10:00 give row 4.
                            if (previousRowIndex >= 0 && previousRowIndex == rvr - 1)
                            {
                                var sti2 = SharedTrips[previousRowIndex];
                                if (sti2.timeSpan.endDateTime == sti1.timeSpan.startDateTime)
                                {
                                    rvr = previousRowIndex;
                                    sti1 = sti2;
                                }
                            }
                            if (sti1.timeSpan.startDateTime <= time && time <= sti1.timeSpan.endDateTime)
                                byTripAndTime = true;
                            else
                            {
                                // The time is outside the trip found by ID, so the last trip
                                // starting at or before the time is used instead.
                                rvr = FindTripIndexByDate(SharedTrips, time, PositionType.Show);
                                sti1 = SharedTrips[rvr];
                                if (sti1.timeSpan.startDateTime <= time && time <= sti1.timeSpan.endDateTime)
                                    byTripAndTime = true;
                            }

                            // byTripAndTime is set false in the else branch, and byTripID is
                            // cleared in the if branch. Because of this, both flags are never true
                            // when passed on.
                            if (!byTripAndTime ||
                                (sti1.timeSpan.startDateTime < RangeStart && RangeStart <= sti1.timeSpan.endDateTime &&
                                 (RangeStart != LastSelectedDate || LastSelectedDate == sti1.timeSpan.startDateTime)))
                                byTripID = false;
                            else
                                byTripAndTime = false;
                        }
                    }
                    else if (SharedTrips.Length > 0)
                        rvr = position == ModIndSettings.Position.First ? 0 : SharedTrips.Length - 1;

                    if (rvr >= 0)
                    {
                        rowIndex = rvr;
                        BandedView.ClearSelection();
                        BandedView.FocusedRowHandle = rowIndex;
                        BandedView.SelectRow(rowIndex);
                    }
                }
            }
            finally
            {
                // Placed in finally so that the view's update lock is released even if binding
                // throws.
                BandedView.EndUpdate();
            }

            // A non-AreaGrouping value leaves the tree's data source unchanged.
            if (areaGroupingItem.EditValue is AreaGrouping)
                switch ((AreaGrouping)areaGroupingItem.EditValue)
                {
                    case AreaGrouping.Combined:
                        SplitTree.DataSource = Implements;
                        break;
                    case AreaGrouping.Separated:
                        SplitTree.DataSource = ImplementSelection;
                        break;
                    default:
                        SplitTree.DataSource = null;
                        break;
                }

            if (expandGroupsItem.Checked) SplitTree.ExpandAll();
            if (rowIndex >= 0)
                BandedView.MakeRowVisible(rowIndex);

            BandedView.FocusedRowChanged += OnFocusedRowChanged;

            NotifySourcesChanged(restoreSelection, false, byTripAndTime, scrollToTrip, byTripID);
        }

        /// <summary>
        /// Binary search over trips sorted by file ID, returning -1 when the array is empty. Start
        /// returns the first index whose endFileID is at least pattern, or the last index if there
        /// is none. Show returns the last index whose startFileID is at most pattern, or 0 if there
        /// is none. Any other position returns 0.
        /// </summary>
        private int FindTripIndexByFile(SharedTripInfo[] startEndFilePelrimex, int pattern, PositionType position)
        {
            if (startEndFilePelrimex.Length == 0) return -1;
            var left = 0;
            var right = startEndFilePelrimex.Length - 1;
            while (left < right)
            {
                switch (position)
                {
                    case PositionType.Start:
                        {
                            var mid = (left + right) >> 1;
                            if (startEndFilePelrimex[mid].endFileID < pattern) {
                                left = mid + 1;
                            } else {
                                right = mid;
                            }
                            break;
                        }
                    case PositionType.Show:
                        {
                            // Rounds mid up so that left = mid always makes progress. For
                            // startFileIDs [1,5,9] and pattern 6, mid 1 moves left to 1, then mid
                            // 2 moves right to 1, giving 1.
                            var mid = (left + right + 1) >> 1;
                            if (pattern < startEndFilePelrimex[mid].startFileID)
                                right = mid - 1;
                            else
                                left = mid;
                            break;
                        }
                    default:
                        return left;
                }
            }
            return left;
        }

        /// <summary>
        /// Same search as FindTripIndexByFile, using time instead of file ID. Start finds the first
        /// trip ending at or after time, and Show finds the last trip starting at or before time.
        /// </summary>
        private int FindTripIndexByDate(SharedTripInfo[] tripTimes, DateTime time, PositionType position)
        {
            if (tripTimes.Length == 0) return -1;
            var left = 0;
            var right = tripTimes.Length - 1;
            while (left < right)
            {
                switch (position)
                {
                    case PositionType.Start:
                        {
                            var mid = (left + right) >> 1;
                            if (time <= tripTimes[mid].timeSpan.endDateTime)
                                right = mid;
                            else
                                left = mid + 1;
                            break;
                        }
                    case PositionType.Show:
                        {
                            var mid = (left + right + 1) >> 1;
                            // The comparison is strict, so a trip starting exactly at time counts
                            // as at or before it.
                            if (time < tripTimes[mid].timeSpan.startDateTime)
                                right = mid - 1;
                            else
                                left = mid;
                            break;
                        }
                    default:
                        return left;
                }
            }
            return left;
        }
    }
}
