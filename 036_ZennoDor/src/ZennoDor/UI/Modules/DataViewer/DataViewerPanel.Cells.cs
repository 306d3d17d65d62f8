using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using FileItem = ZennoDor.Modules.DataViewer.FileItem;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel
    {
        /// <summary>A file whose data period (first to last entry) holds the trips selector's current time.</summary>
        private sealed class DateRangeFilter
        {
            public DateTime Threshold;

            public bool IsInRange(FileItem file) =>
                file != null && file.firstDT.HasValue && file.lastDT.HasValue && file.firstDT.Value <= Threshold && Threshold <= file.lastDT.Value;
        }

        /// <summary>
        /// The tests the panel hands to its searches: a parameter that has a place in the table; the entries' time (the first
        /// date-and-time parameter of the table, which the hints show beside a value).
        /// </summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public bool HasRowIndex(DevPrmInfo prm) => prm != null && prm.row != ValueRow.none;

            public bool IsFirstGroup(DevPrmsGroupInfo group) => group is DevPrmInfo prm && prm.returnType == ReturnType.DateAndTime;

            public bool IsSecondGroup(DevPrmsGroupInfo group) => IsFirstGroup(group);
        }

        /// <summary>A fixed band's setting and the test that finds its band (the band's tag holds the parameter's or group's name).</summary>
        private sealed class FixedPrmHolder
        {
            public ZennoDor.Modules.DataViewer.FixedPrm Prm;

            public bool MatchesGroup(GridBand band) => band.Tag as string == Prm.PrmOrGroupName;
        }

        /// <summary>The parameter's value at a row of the value arrays.</summary>
        private object GetVal(DevPrmInfo prm, int row) => CachedArrays[prm.creationIndex].GetValue(row);

        /// <summary>
        /// A parameter cell of the table (the view's rows are row numbers of the value arrays, a column's tag its parameter):
        /// its text by the parameter's format; when it is drawn, a row whose colouring parameter holds a value is filled with
        /// the current colour, and a value not updated in the row's entry is drawn with the not-updated pen.
        /// </summary>
        private string DrawParameterCell(object sender, RowCellCustomDrawEventArgs e, Array[] arrays, DevPrmInfo colorPrm, bool[] drawn, Size imageSize, IDisposable key)
        {
            if (arrays == null || !(e.Column?.Tag is DevPrmInfo prm) || prm.creationIndex < 0 || prm.creationIndex >= arrays.Length)
                return e.DisplayText;
            int row = sender is ColumnView view && view.GetRow(e.RowHandle) is int index ? index : e.RowHandle;
            Array values = arrays[prm.creationIndex];
            if (values == null || row < 0 || row >= values.Length)
                return string.Empty;
            string text = Shell.GetFormatters().ToCustomString(values.GetValue(row), prm.format);
            Graphics g = e.Graphics;
            if (g == null)
                return text;

            if (colorPrm != null && colorPrm.creationIndex >= 0 && colorPrm.creationIndex < arrays.Length && arrays[colorPrm.creationIndex] != null
                && IsValueNonDefault(colorPrm, arrays[colorPrm.creationIndex], null, row, out _))
                using (var brush = new SolidBrush(CurrentColor))
                    g.FillRectangle(brush, e.Bounds);
            bool updated = !(prm.creationIndex + 1 < arrays.Length && arrays[prm.creationIndex + 1] is ValueUpdateType[] updates && row < updates.Length
                && updates[row] == ValueUpdateType.NoValueUpdate);
            Color foreColor = updated ? e.Appearance.ForeColor : NotUpdatedPen?.Color ?? e.Appearance.ForeColor;
            TextRenderer.DrawText(g, text, e.Appearance.Font ?? SystemFonts.DefaultFont, e.Bounds, foreColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (e.Column.AppearanceCell.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Far
                    ? TextFormatFlags.Right : e.Column.AppearanceCell.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
            if (drawn != null && prm.creationIndex < drawn.Length)
                drawn[prm.creationIndex] = true;
            e.DisplayText = text;
            e.Handled = true;
            return text;
        }
    }
}
