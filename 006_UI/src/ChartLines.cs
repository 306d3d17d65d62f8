using DevExpress.XtraCharts;

/// <summary>The line of the selection's end on the X axis (Ctrl and a click or the end set by code), untitled.</summary>
static class ZeroLineHelper
{
    private const string LineName = "SelectedEnd";

    static internal void SetAxisValue(SwiftPlotDiagram diagram, object axisValue)
    {
        ConstantLine line = diagram.AxisX.ConstantLines.GetConstantLineByName(LineName);
        if (line == null)
        {
            line = new ConstantLine(LineName);
            line.Title.Visible = false;
            line.LineStyle.DashStyle = DashStyle.Dash;
            diagram.AxisX.ConstantLines.Add(line);
        }
        line.AxisValue = axisValue;
        line.Visible = true;
    }
}

namespace IxdeLin.UI
{
    // The diagram controller's colouring of the position line (in no file).
    internal static partial class ChartLineHelper
    {
        /// <summary>The position line in the selection colour, its title in the text colour.</summary>
        internal static void ApplyColorScheme(SwiftPlotDiagram chartDiagram, ChartColorScheme colors)
        {
            ConstantLine line = chartDiagram.AxisX.ConstantLines.GetConstantLineByName(position);
            if (line == null)
                return;
            line.Color = colors.SelectionColor;
            line.Title.TextColor = colors.TextColor;
        }
    }
}
