using System.Drawing;

// The swift plot manager's paint names this and no file holds it.
internal sealed partial class RegionBuilder
{
    /// <summary>Draws the status bars of the series' segments: each with its icon (markers) and its description (labels).</summary>
    internal void Paint(Graphics g, Font font, bool showMarkers, bool showLabels)
    {
        foreach (SwitchStatusBar region in regions)
            region.Paint(g, font, showMarkers, showLabels);
    }
}
