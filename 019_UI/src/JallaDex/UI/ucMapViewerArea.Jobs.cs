// The map view's jobs its designer and its panel call, which no file holds: the hover hint, the copy item's object
// details come in, the internet map's extra layers and traffic shown or not, whether a layer can be edited on the
// map shown, and the report period handed to the time span selectors.
using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea
    {
        // The mouse rested (the timer started on a release): the map's hint of what lies there.
        private void OnHoverTimerTick(object sender, EventArgs e)
        {
            hoverTimer.Enabled = false;
            if (!(hoverTimer.Tag is Point point) || point.IsEmpty)
                return;
            var args = new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0);
            if (MapSource.TryGetTooltip(this, args, out string key) && !string.IsNullOrEmpty(key))
                ShowHint(null, key, titleMapSelectObject, point.X, point.Y);
        }

        // An object still loading when the copy menu opened came in: its copy item is made ready.
        private void OnBackgroundPanelChanged(ResourceLookup item)
        {
            if (item == null || !item.IsReady || !ReferenceEquals(copyDetailsItem2.Tag, item))
                return;
            copyDetailsItem2.Caption = titleCopyObjectDetails;
            copyDetailsItem2.Enabled = true;
        }

        /// <summary>The internet map's additional layers shown or not.</summary>
        internal void SetTrackVisible(bool visible)
        {
            RouteMapLayer.AutoFit = visible;
            ForceRedraw();
            Invalidate();
        }

        /// <summary>The internet map's traffic layer shown or not.</summary>
        internal void SetElevationVisible(bool visible)
        {
            RouteMapLayer.IsVisible = visible;
            ForceRedraw();
            Invalidate();
        }

        /// <summary>A layer's objects can be edited only on a map that is loaded (they are placed on it).</summary>
        internal bool IsEditingBlocked(MapOverlayBase layer) => layer == null || !MapSource.IsLoaded();

        internal bool IsEditingRestricted(MapOverlayBase layer) => IsEditingBlocked(layer);

        /// <summary>The period between the car's record and its marker, set in the time span selectors.</summary>
        private sealed class ReportRequest
        {
            internal ReportTimeSpan SelectedTimeSpan;

            internal object SetTimeSpan2(GarraTix.IZennoDor shell)
            {
                ((GarraTix.ITimeSpanSelector)shell.module).SetTimeSpan(shell, SelectedTimeSpan);
                return null;
            }
        }
    }
}
