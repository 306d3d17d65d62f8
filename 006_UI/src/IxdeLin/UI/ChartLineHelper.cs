using DevExpress.XtraCharts;
using System.Drawing;
using System.Windows.Forms;

namespace IxdeLin.UI
{
    internal static partial class ChartLineHelper
    {
        /// <summary>
        /// The constant's value equals its own name, so it is both the lookup key and the name of
        /// the created line; changing it orphans lines already added under the old name.
        /// </summary>
        private const string position = nameof(position);
        #region Methods

        /// <summary>
        /// Does the work of isolating the constant line(ConstantLine), setting its value(AxisValue), setting the title text (Text),
        /// and setting the font value(Font).  It does NOT define the range or bounds.
        /// </summary>
        /// <param name="chartDiagram">The diagram holding the constant line.</param>
        /// <param name="axisValue">The value for the positioned constant line.</param>
        /// <param name="text">Text to be displayed when the vertical line/Constant line appears in a chart.</param>
        /// <param name="font">Font for the Text to be displayed.</param>
        internal static void SetConstantLine(SwiftPlotDiagram chartDiagram, object axisValue, string text, Font font)
        {
            var constantLine = GetProcessedConstantLine(chartDiagram);

            constantLine.AxisValue = axisValue;

            constantLine.Title.Text = text;
            constantLine.Title.Font = font;
        }

        private static ConstantLine GetProcessedConstantLine(SwiftPlotDiagram chartDiagram)
        {
            // At most one marker per diagram: lookup by name reuses the existing line, so repeated
            // calls move it instead of stacking new lines.
            var constantLine = chartDiagram.AxisX.ConstantLines.GetConstantLineByName(position);

            if (constantLine is not null)
            {
                return constantLine;
            }

            // Style is applied only on first creation; a reused line keeps whatever style it
            // currently has.
            constantLine = new ConstantLine(position)
            {
                LineStyle = { Thickness = 2, DashStyle = DashStyle.Dot },
                Title = { Visible = true, Alignment = ConstantLineTitleAlignment.Far }
            };

            chartDiagram.AxisX.ConstantLines.Add(constantLine);
            return constantLine;
        }
        #endregion
    }
}
