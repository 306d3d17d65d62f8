using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The helpers 035's online track sheet calls and no file holds, written from its calls (036's tracks sheet does the
    /// same in its own code and in 036's GridViewExtenders/ImageExtenders, which 035 can't reach).
    /// </summary>
    internal static class OnlineTrackSheetExtenders
    {
        /// <summary>The lookup lists the items (value, caption); its drop-down shows that many rows, 20 at most.</summary>
        internal static void SetComboBoxItems(this RepositoryItemLookUpEdit properties, LookUpEditItem[] items) => properties.DataSource = items;

        internal static void SetComboBoxHeight(this RepositoryItemLookUpEdit properties, int rows) => properties.DropDownRows = Math.Min(rows, 20);

        /// <summary>The binding source (the grid's data source) lists the rows of the list.</summary>
        internal static void BindControlEveryDataSourceChanged<T>(this BindingSource bindingSource, List<T> rows) => bindingSource.DataSource = rows;

        /// <summary>Delete takes the selected rows out of the list, then rowsChanged is called.</summary>
        internal static void GridKeyUpView<T>(this GridView view, List<T> rows, KeyEventArgs e, Action<GridView> rowsChanged)
        {
            if (rows == null || e.KeyCode != Keys.Delete)
                return;
            foreach (int handle in view.GetSelectedRows().OrderByDescending(h => h))
                view.DeleteRow(handle);
            rowsChanged?.Invoke(view);
            e.Handled = true;
        }

        /// <summary>The ellipsis button picks the focused cell's colour (ARGB) in the colour dialog; changed follows a new one.</summary>
        internal static void ColorGridFocusedCellValue(this GridView view, ButtonPredefines kind, Action<GridView> changed)
        {
            if (kind != ButtonPredefines.Ellipsis)
                return;
            using var dialog = new ColorDialog();
            if (view.FocusedValue is int argb)
                dialog.Color = Color.FromArgb(argb);
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            view.SetRowCellValue(view.FocusedRowHandle, view.FocusedColumn, dialog.Color.ToArgb());
            changed?.Invoke(view);
        }

        /// <summary>
        /// Paints the stops' colours from left to right, each at its value's place between the least and the greatest value;
        /// with fewer than two stops, the one stop's colour or the given colour (ARGB) fills the image.
        /// </summary>
        internal static void GradationColors(this Bitmap image, object color, List<ColorProps> rows)
        {
            if (image == null)
                return;
            var stops = (rows ?? new List<ColorProps>()).Where(r => r != null).OrderBy(r => r.value).ToArray();
            var area = new Rectangle(Point.Empty, image.Size);
            using var graphics = Graphics.FromImage(image);
            double least = stops.FirstOrDefault()?.value ?? 0, span = (stops.LastOrDefault()?.value ?? 0) - least;
            if (stops.Length < 2 || span <= 0)
            {
                using var fill = new SolidBrush(Color.FromArgb(stops.Length > 0 ? stops[0].color : color is int argb ? argb : 0));
                graphics.FillRectangle(fill, area);
                return;
            }
            using var brush = new LinearGradientBrush(area, Color.Black, Color.White, LinearGradientMode.Horizontal);
            brush.InterpolationColors = new ColorBlend
            {
                Colors = stops.Select(s => Color.FromArgb(s.color)).ToArray(),
                Positions = stops.Select(s => (float)((s.value - least) / span)).ToArray(),
            };
            graphics.FillRectangle(brush, area);
        }
    }
}
