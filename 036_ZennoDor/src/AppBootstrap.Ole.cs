using System.Drawing;

internal static partial class AppBootstrap
{
    // the styles of the geofences that the OLE server's clients add (AutoGRAPHAutomation): a checkpoint's line and fill,
    // and a trash point's line (its fill is the checkpoint's colour, a quarter opaque)
    internal static Color CheckPointColor = Color.Blue;
    internal static Color CheckPointFillColor = Color.FromArgb(64, Color.Blue);
    internal static Color TrashPointLineColor = Color.Red;
}
