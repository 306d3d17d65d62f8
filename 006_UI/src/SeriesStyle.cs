/*
 * Holds the brushes, pens, icons and text used to draw one status type. Every value is built from
 * a single base color when the object is created.
 */
using GarraTix.Extenders;
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed class SeriesStyle //开关的样式和颜色
{
    const int BAR_HEIGHT = 17;
    const int COLOR_HEIGHT = 8;
    internal readonly Brush BackgroundBrush; //主要刷子
    internal readonly Pen OutlinePen;
    internal readonly Pen ThickPen;
    internal readonly Image[] Icons; //图形数组
    internal readonly Brush HighlightBrush;
    internal readonly Pen BorderPen;
    internal readonly Color BaseColor;
    internal readonly Brush InvertedBrush;
    internal readonly string Description;

    internal SeriesStyle(Color mainColor, int colorTop,
        Image[] typeImages, bool active, string hint) //开关状态类型
    {
        BaseColor = mainColor;
        // Active series get a vertical gradient spanning COLOR_HEIGHT+1 pixels on each side of the
        // given Y. SeriesLayout passes the row center, so a center of 50 spans 41..59. Inactive
        // series get a flat, darker, translucent fill.
        BackgroundBrush = active ?
            new LinearGradientBrush(
                new Point(0, colorTop - COLOR_HEIGHT - 1),
                new Point(0, colorTop + COLOR_HEIGHT + 1),
                mainColor, mainColor.darker(0.5, null))
            : new SolidBrush(mainColor.darker(0.5, 160));
        Icons = typeImages;
        // Alpha 35 gives a faint wash of the base color.
        HighlightBrush = new SolidBrush(Color.FromArgb(35, mainColor));
        InvertedBrush = new SolidBrush(mainColor.getInverted());
        OutlinePen = new Pen(mainColor.mixedColor(Color.Black, 70));
        BorderPen = new Pen(mainColor.darker(0.6, null));
        ThickPen = new Pen(mainColor.mixedColor(Color.Black, 70), 2.5f);
        Description = hint;
    }
}
