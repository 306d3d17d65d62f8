/*
 * Holds one map marker: a point converted to intermediate coordinates at construction, plus its
 * timestamp, color and a heading taken from the run argument.
 */
using GeoClasses;
using System;
using System.Drawing;

internal class MapMarker {
    internal IntermediateCoordinates lnlt;
    internal DateTime Timestamp;
    internal Color MarkerColor;
    internal double Heading;

    internal MapMarker(double latitude, double longitude, DateTime dt, Color cursorColor, double run) {
        lnlt.SetIntermediateCoordinates(latitude, longitude);
        this.Timestamp = dt;
        this.MarkerColor = cursorColor;
        this.Heading = run;
    }
}
