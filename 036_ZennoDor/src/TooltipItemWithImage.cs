/// <summary>
/// Tooltip item that disposes its image before running the base disposal.
/// </summary>
internal class TooltipItemWithImage : DevExpress.Utils.ToolTipItem {
	public override void Dispose() {
		base.Image.Dispose();
		base.Dispose();
	}
	public TooltipItemWithImage() {}
}
