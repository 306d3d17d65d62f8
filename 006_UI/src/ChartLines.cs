using System.Drawing;
using DevExpress.XtraCharts;

/// <summary>
/// The line of the selected position on the X axis (the diagram controller sets it where a date is chosen or
/// centred, titled with its date) and its colours.
/// </summary>
static class ChartLineHelper
{
    private const string LineName = "SelectedPosition";

    static internal void SetConstantLine(SwiftPlotDiagram diagram, object axisValue, string text, Font font)
    {
        ConstantLine line = diagram.AxisX.ConstantLines.GetConstantLineByName(LineName);
        if (line == null)
        {
            line = new ConstantLine(LineName);
            line.Title.Alignment = ConstantLineTitleAlignment.Far;
            diagram.AxisX.ConstantLines.Add(line);
        }
        line.AxisValue = axisValue;
        line.Title.Text = text;
        line.Title.Font = font;
        line.Title.Visible = true;
        line.Visible = true;
    }

    static internal void ApplyColorScheme(SwiftPlotDiagram diagram, ChartColorScheme colors)
    {
        ConstantLine line = diagram.AxisX.ConstantLines.GetConstantLineByName(LineName);
        if (line == null)
            return;
        line.Color = colors.SelectionColor;
        line.Title.TextColor = colors.TextColor;
    }
}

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
