/*
 * Tooltip item that releases its image before the base tooltip's own disposal.
 */
using DevExpress.Utils;

internal class RightToolTipItem : ToolTipItem
{
    public override void Dispose()
    {
        base.Image.Dispose();
        base.Dispose();
    }
}
