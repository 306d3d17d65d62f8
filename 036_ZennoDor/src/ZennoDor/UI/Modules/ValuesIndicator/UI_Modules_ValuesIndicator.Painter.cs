using System;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
    /// <summary>
    /// The leveled bar's cells: as many cells across the bar as the segments count, each one pixel apart and coloured by
    /// the segment its level falls in (gray past them). A double-sided bar grows from its middle line, to the right for a
    /// value above zero and to the left below it, scaled against the larger of |Min| and |Max|.
    /// </summary>
    public partial class LeveledProgressBarPainter
    {
        private static void DrawSegmented(ControlGraphicsInfoArgs info, Rectangle r, int wholeSum, RepositoryItemLeveledProgressBar item, float percent)
        {
            if (wholeSum <= 0)
                return;
            float cell = (r.Width - wholeSum * 1f) / wholeSum;
            float filled = r.Width * percent;
            float x = r.Left;
            for (int level = 0; filled > 0; level++)
            {
                float width = filled > cell ? cell : filled;
                using (var brush = new SolidBrush(LevelColor(level, item.Segments)))
                    info.Graphics.FillRectangle(brush, x, r.Top, width, r.Height);
                x += cell + BorderOffset;
                filled -= cell + BorderOffset;
            }
        }

        private static void DrawDoubleSided(ControlGraphicsInfoArgs info, Rectangle r, int wholeSum, RepositoryItemLeveledProgressBar item, float percent)
        {
            int range = item.Max - item.Min;
            if (range <= 0 || wholeSum <= 0)
                return;
            float axis = r.Left + r.Width / 2 - 0.5f;
            float value = item.Min + range * percent;
            float side = value < 0 ? axis - r.Left : r.Right - axis;
            float cell = (side - wholeSum * 1f - 1f) / wholeSum;
            float reach = Math.Abs(value) * side / Math.Max(item.Max, -item.Min);
            info.Graphics.DrawLine(Pens.Gray, axis, r.Top - 1, axis, r.Top + r.Height);
            float x = value > 0 ? axis + 1 : axis - 1;
            for (int level = 0; reach > 0; level++)
            {
                float width = reach > cell ? cell : reach;
                if (value < 0)
                    x -= width + BorderOffset;
                using (var brush = new SolidBrush(LevelColor(level, item.Segments)))
                    info.Graphics.FillRectangle(brush, x, r.Top, width, r.Height);
                if (value > 0)
                    x += width + BorderOffset;
                reach -= width + BorderOffset;
            }
        }

        private static Color LevelColor(int level, LeveledProgressBarSegment[] segments)
        {
            int passed = 0;
            foreach (var segment in segments)
            {
                if (level < passed + segment.Count)
                    return ((SolidBrush)segment.Brush).Color;
                passed += segment.Count;
            }
            return Color.Gray;
        }
    }
}
