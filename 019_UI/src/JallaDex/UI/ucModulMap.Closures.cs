// The panel's jobs run on the shell's thread (InvokeMethod) that no file holds, written from the panel's calls:
// the map's centre read for GetCoordinatesFromMap, the external map options GetExternalMapOptions hands out (built
// from the panel's map rows), and the follow timer's tick that redraws the view (the cars layer draws the followed
// car where it is now).
using System;
using System.Windows.Forms;
using GarraTix;
using GeoClasses;

namespace JallaDex.UI;

public partial class ucModulMap
{
    /// <summary>Reads the centre of the map shown (the -777 triple stays when no map gives one).</summary>
    private sealed class CoordinatesPicker
    {
        internal ucModulMap owner;
        internal Coordinates coordinates;

        internal void UpdateCoordinates()
        {
            PointDouble center = owner.mapViewer.MapSource.GetCenter();
            if (center != null)
                coordinates = new Coordinates(center.Longitude, center.Latitude, 0d);
        }
    }

    /// <summary>Builds the options of the maps the panel lists.</summary>
    private sealed class ExternalOptionsHolder
    {
        internal ucModulMap owner;
        internal ExternalMapOptions[] externalOptions;

        internal void LoadExternalOptions()
        {
            externalOptions = owner.BuildExternalMapOptions();
        }
    }

    /// <summary>The follow timer: each tick redraws the view.</summary>
    private sealed class RefreshTimerHandler
    {
        internal ucModulMap owner;
        internal Timer refreshTimer;

        internal void OnRefreshTimerTick(object sender, EventArgs e)
        {
            owner.mapViewer.ClearPendingSelection();
            owner.mapViewer.Invalidate();
        }
    }
}
