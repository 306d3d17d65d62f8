/*
 * Builds a read-only set of chart colors from the current DevExpress skin, taking text and
 * selection from the common skin and row colors from the grid row element. An axis color, when
 * passed, replaces TextColor through getInverted, while OriginalTextColor keeps the skin value.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.Extenders;

/// <summary>
/// Цвета для графика под скин программы
/// </summary>
internal sealed class ChartColorScheme
{
    internal readonly Color TextColor;
    internal readonly Color OriginalTextColor;
    internal readonly Color RowForeColor;
    internal readonly Color SelectionColor;
    internal readonly Color HoverColor;
    internal readonly bool IsDarkBackground;
    internal readonly int MixRatio = 40;
    internal ChartColorScheme(ISkinProvider provider, Color myAxes = default)
    {
        Skin skin = CommonSkins.GetSkin(provider);
        TextColor = skin.Colors[CommonColors.WindowText];
        Color selection = skin.Colors[CommonColors.HighlightText];
        Skin texts = GridSkins.GetSkin(provider);
        RowForeColor = texts[GridSkins.SkinGridRow].Color.ForeColor;
        Color uncheckedColor = texts[GridSkins.SkinGridRow].Color.BackColor;
        // Only a white grid-row foreground keeps the grid skin's row colors; any other value swaps
        // both foreground and background for the common window pair.
        if (RowForeColor != Color.White)
        {
            RowForeColor = skin.Colors[CommonColors.WindowText];
            uncheckedColor = skin.Colors[CommonColors.Window];
        }
        OriginalTextColor = TextColor;
        if (!myAxes.IsEmpty)
            TextColor = myAxes.getInverted();
        // The background counts as dark when its brightness is below the middle of the range.
        IsDarkBackground = uncheckedColor.GetBrightness() < 0.5f;
        SelectionColor = selection.mixedColor(Color.DeepSkyBlue, MixRatio);
        HoverColor = RowForeColor.mixedColor(Color.DeepSkyBlue, MixRatio);
    }
}
