/*
 * Builds hue-tinted images for implements, fills the trip grid and source tree, and finds trips by
 * file id or by time. RefreshTrips clears imageCollection and runs ApplyImages over both implement
 * arrays before binding the grid, so each ImageIndex points into the freshly rebuilt collection.
 * It unhooks the focused-row handler while it rebinds and selects a row, hooks it back afterwards,
 * then hands its match flags to InvalidateSources. Both search helpers are binary searches that
 * assume the trips are ordered by their start and end keys.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector {
    public partial class TripsSelectorPanel : ModuleControl {
        /// <summary>
        /// Indeterminate items count as unchecked, so states Checked, Indeterminate, Unchecked give
        /// {true, false, false}; an empty list gives null rather than an empty array.
        /// </summary>
        internal bool[] CheckedStates {
            get {
                var count = AreaCheckList.Items.Count;
                if (count == 0)
                    return null;
                var states = new bool[count];
                for (var index = 0; index < count; index++)
                    states[index] = AreaCheckList.Items[index].CheckState == System.Windows.Forms.CheckState.Checked;
                return states;
            }
        }

        /// <summary>
        /// Appends one tinted bitmap per implement that passes HasImageProps to imageCollection and
        /// stores its position in ImageIndex; implements of any other type, or whose image key is
        /// not found, keep their old ImageIndex.
        /// </summary>
        private void ApplyImages(ImplementInfo[] implements) {
            if (implements == null)
                return;
            var trackImages = (ImageCollection)null;
            var implementImages = (ImageCollection)null;
            var otherImages = (ImageCollection)null;
            // Only the first collection per element type is used; a null result leaves that type
            // without images.
            var trackModuleImages = ZennoDor.GetModuleImages(ElementType.Track);
            if (!(trackModuleImages == null))
                trackImages = trackModuleImages[0];
            var implementModuleImages = ZennoDor.GetModuleImages(ElementType.Implement);
            if (!(implementModuleImages == null))
                implementImages = implementModuleImages[0];
            var otherModuleImages = ZennoDor.GetModuleImages(ElementType.Other);
            if (!(otherModuleImages == null))
                otherImages = otherModuleImages[0];
            foreach (var implement in implements.Where(FilterDelegates.Instance.HasImageProps)) {
                ImageCollection images = null;
                var type = implement.Type;
                if (type != ElementType.Track) {
                    if (type != ElementType.Implement) {
                        if (type == ElementType.Other) {
                            images = otherImages;
                        }
                    }
                    else {
                        images = implementImages;
                    }
                }
                else {
                    images = trackImages;
                }

                if (!(images == null)) {
                    Image image = null;
                    if (images.Images.TryGetValue(implement.ImageProps.image, out image)) {
                        var sync = image;
                        // Drawing from the shared source image is serialized with any other code
                        // that locks on the same Image instance.
                        lock (sync) {
                            var bitmap = new Bitmap(image.Width, image.Height);
                            // Set before AddImage, so the index equals the slot the bitmap is
                            // about to fill: with 3 images already present it gets 3.
                            implement.ImageIndex = imageCollection.Images.Count;
                            // The collection's image size comes from the first image added after a
                            // clear.
                            if (imageCollection.Images.Count == 0)
                                imageCollection.ImageSize = image.Size;
                            var graphics = Graphics.FromImage(bitmap);
                            var attributes = new ImageAttributes();
                            // The color matrix is derived from the stored ARGB hue and applied
                            // while copying the source pixels one to one.
                            attributes.SetColorMatrix(ColorExtenders.getColorMatrix(System.Drawing.Color.FromArgb(implement.ImageProps.hue)));
                            graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                            imageCollection.AddImage(bitmap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the trip grid and tree, picks the row to focus from the file id and time (or the
        /// default position), and reports whether the time matched to InvalidateSources.
        /// </summary>
        private void RefreshTrips(bool restorePosition, ModIndSettings.Position defaultPosition, int fileId, DateTime time, bool forceInvalidate, int previousIndex) {
            var timeMatched = false;
            var resetPosition = true;
            int[] indices = null;
            var index = 0;
            var rowHandle = -1;
            // Clearing first makes indices restart at 0; Implements and then FilteredImplements
            // append consecutively, so the second array's indices follow the first's.
            imageCollection.Clear();
            ApplyImages(Implements);
            ApplyImages(FilteredImplements);
            // Keeps the focus changes made below from raising OnFocusedRowChanged; the handler is
            // attached again after the grid update finishes.
            bandedGridView.FocusedRowChanged -= this.OnFocusedRowChanged;
            try {
                bandedGridView.BeginUpdate();
                // TripArray wins; otherwise rows are the identity indices of the first source
                // array, so a length of 4 binds {0, 1, 2, 3}.
                if (TripArray != null)
                    gridControl.DataSource = TripArray;
                else {
                    if (sourceArrays != null) {
                        var count = sourceArrays.First().Length;
                        indices = new int[count];
                        for (index = 0; index < count; index++)
                            indices[index] = index;
                        gridControl.DataSource = indices;
                    }
                    else {
                        gridControl.DataSource = null;
                    }
                }

                if (copyOptionItem.Checked)
                    bandedGridView.ExpandAllGroups();
                else
                    bandedGridView.CollapseAllGroups();
                if (sharedTrips != null) {
                    var tripIndex = -1;
                    if (restorePosition) {
                        // Gives the last trip whose startFileID is not above fileId, or 0 when
                        // fileId precedes them all.
                        tripIndex = FindTripIndexByFileId(sharedTrips, fileId, PositionType.First);
                        if (tripIndex >= 0) {
                            var trip = sharedTrips[tripIndex];
                            // If the previously focused trip sits directly before and ends exactly
                            // when the found trip starts, it is kept: previous 4 ending 10:00 and
                            // found 5 starting 10:00 gives 4.
                            if (previousIndex >= 0 && previousIndex == tripIndex - 1) {
                                var previousTrip = sharedTrips[previousIndex];
                                if (previousTrip.timeSpan.endDateTime == trip.timeSpan.startDateTime) {
                                    tripIndex = previousIndex;
                                    trip = previousTrip;
                                }
                            }

                            // Inclusive at both ends; on a miss the trip is looked up by time
                            // instead, which cannot return -1 here because the array is non-empty.
                            if (trip.timeSpan.startDateTime <= time && time <= trip.timeSpan.endDateTime) {
                                timeMatched = true;
                            }
                            else {
                                tripIndex = FindTripIndexByTime(sharedTrips, time, PositionType.First);
                                trip = sharedTrips[tripIndex];
                                if (trip.timeSpan.startDateTime <= time && time <= trip.timeSpan.endDateTime)
                                    timeMatched = true;
                            }

                            // A time match only counts when ReferenceTime lies in the span (start
                            // and end inclusive) and is not sitting on ReferenceStart
                            // unless the trip also starts there. Otherwise the match is dropped,
                            // but the row is still focused.
                            if (timeMatched && !(ReferenceTime <= trip.timeSpan.endDateTime
                                    && ReferenceTime >= trip.timeSpan.startDateTime
                                    && (ReferenceTime != ReferenceStart || ReferenceStart == trip.timeSpan.startDateTime)))
                                timeMatched = false;
                            else
                                resetPosition = false;
                        }
                    }
                    else if (sharedTrips.Length != 0) {
                        // Without restoring, Single focuses the first trip and any other position
                        // focuses the last.
                        tripIndex = (defaultPosition == ModIndSettings.Position.Single) ? 0 : sharedTrips.Length - 1;
                    }

                    if (tripIndex >= 0) {
                        // The trip index is used directly as the grid row handle.
                        rowHandle = tripIndex;
                        bandedGridView.ClearSelection();
                        bandedGridView.FocusedRowHandle = rowHandle;
                        bandedGridView.SelectRow(rowHandle);
                    }
                }
            }
            finally {
                // Runs even if binding throws, so the grid is not left in update mode.
                bandedGridView.EndUpdate();
            }

            // Values that are not AreaGrouping leave the tree's DataSource unchanged.
            if (OptionEditItem.EditValue is AreaGrouping) {
                switch ((AreaGrouping)OptionEditItem.EditValue) {
                    case AreaGrouping.Equipment:
                        SourceTreeList.DataSource = Implements;
                        break;
                    case AreaGrouping.Product:
                        SourceTreeList.DataSource = FilteredImplements;
                        break;
                    default:
                        SourceTreeList.DataSource = null;
                        break;
                }
            }

            if (copyOptionItem.Checked)
                SourceTreeList.ExpandAll();
            // Scrolling happens after EndUpdate so it works on the finished layout.
            if (rowHandle >= 0)
                bandedGridView.MakeRowVisible(rowHandle);
            bandedGridView.FocusedRowChanged += this.OnFocusedRowChanged;
            InvalidateSources(forceInvalidate, false, timeMatched, restorePosition, resetPosition);
        }

        /// <summary>
        /// First rounds the middle up and returns the last index whose startFileID is at most
        /// fileId (0 if none); Last rounds down and returns the first index whose endFileID is at
        /// least fileId (the last index if none); other positions return 0. Starts {1, 5, 9} with
        /// fileId 7: middle 1 gives low 1, middle 2 gives high 1, result 1.
        /// </summary>
        private int FindTripIndexByFileId(SharedTripInfo[] trips, int fileId, PositionType position) {
            if (trips.Length == 0)
                return -1;
            var low = 0;
            var high = trips.Length - 1;
            while (low < high) {
                if (position == PositionType.Last) {
                    var middle = (low + high) >> 1;
                    if (fileId > trips[middle].endFileID)
                        low = middle + 1;
                    else
                        high = middle;
                }
                else if (position == PositionType.First) {
                    // Rounding up is needed because low = middle would otherwise never advance
                    // when high is low + 1.
                    var middle = (low + high + 1) >> 1;
                    if (fileId < trips[middle].startFileID)
                        high = middle - 1;
                    else
                        low = middle;
                }
                else
                    break;
            }

            return low;
        }

        /// <summary>
        /// Same search as by file id, comparing time against each span's start (First) or end
        /// (Last); a time before every start yields 0, and one after every end yields the last
        /// index for Last.
        /// </summary>
        private int FindTripIndexByTime(SharedTripInfo[] trips, DateTime time, PositionType position) {
            if (trips.Length == 0)
                return -1;
            var low = 0;
            var high = trips.Length - 1;
            while (low < high) {
                if (position == PositionType.Last) {
                    var middle = (low + high) >> 1;
                    if (time > trips[middle].timeSpan.endDateTime) {
                        low = middle + 1;
                    }
                    else {
                        high = middle;
                    }
                }
                else if (position == PositionType.First) {
                    var middle = (low + high + 1) >> 1;
                    if (time < trips[middle].timeSpan.startDateTime) {
                        high = middle - 1;
                    }
                    else {
                        low = middle;
                    }
                }
                else {
                    break;
                }
            }

            return low;
        }
    }
}
