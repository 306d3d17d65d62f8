/*
 * Groups a FastReport Border, its BorderLines and an enabled flag as public fields.
 */
using System.Drawing.Drawing2D;
using FastReport;
internal class BorderSpec
{
	public Border Border;
	public BorderLines Lines;
	public bool Enabled;
	public BorderSpec(Border border, BorderLines lines, bool enabled)
	{
		Border = border;
		Lines = lines;
		Enabled = enabled;
	}
}
