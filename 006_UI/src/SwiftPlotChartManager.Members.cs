using System.Collections.Generic;
using System.Drawing;

// The diagram controller's calls of the swift plot manager that no file holds, and the tip placed left of the cursor.
internal partial class SwiftPlotChartManager
{
    /// <summary>Forgets every graph with its regions, axes and panes (the controller has removed them from the chart).</summary>
    internal void ClearSeries()
    {
        Graphs.Clear();
        Regions.Clear();
        secondaryAxesY.Clear();
        contolPanes.Clear();
    }

    /// <summary>The graphs' axes (X, the primary Y and the secondary ones) show grid lines or not.</summary>
    internal void SetGridLinesVisible(bool visible)
    {
        if (_diagram == null)
            return;
        _diagram.AxisX.GridLines.Visible = visible;
        _diagram.AxisY.GridLines.Visible = visible;
        foreach (var axis in secondaryAxesY)
            axis.GridLines.Visible = visible;
    }

    /// <summary>
    /// Draws the tip left of the cursor, its lines running from its bottom right corner to each marker, as TryRenderFirst
    /// does on the right; fails (drawing nothing) when the box would pass the left edge.
    /// </summary>
    private static bool TryRenderSecond(Graphics g, int px, int tipPosition, string strText, IEnumerable<int> py, int width, out RectangleF tipRect)
    {
        var textSize = g.MeasureString(strText, LocationDrawerTextFont);
        var textureX = px - TipDistance - TipMargin - textSize.Width;
        var rect = GetTipPosition(tipPosition, textSize, textureX);
        tipRect = rect;
        if (textureX - TipPadding < 0)
            return false;

        RenderFooter(g, rect, strText);
        foreach (var point in py)
            g.DrawLine(locatorTipMainPen, rect.Right, rect.Bottom, px - LineOffset, point);
        return true;
    }
}
