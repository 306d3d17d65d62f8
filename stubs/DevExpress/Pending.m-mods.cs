// Stand-in for DevExpress (not served by NuGet here), added by m-mods for 036's built-in modules: the print preview
// namespace (imported only); a progress bar's view info as its custom painters read it (the bar's bounds, its
// position as a percent, the paint appearance taken at the start of painting) and the painter's text drawing.
namespace DevExpress.XtraPrinting.Preview
{
	/// <summary>The print preview form (named by the code's usings only).</summary>
	public class PrintPreviewFormEx : System.Windows.Forms.Form
	{
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public partial class BaseEditViewInfo
	{
		/// <summary>Takes the appearance to paint with; the stand-in's painters draw straight on the args' graphics.</summary>
		public void BeginPaint() => UpdatePaintAppearance();

		public void EndPaint()
		{
		}
	}

	/// <summary>How far a progress bar is filled: its position within the range, from 0 to 1.</summary>
	public class ProgressInfo
	{
		public ProgressInfo(float percent)
		{
			Percent = percent;
		}

		public float Percent { get; }
	}

	public partial class ProgressBarBaseViewInfo
	{
		/// <summary>Where the bar is drawn: the client rectangle.</summary>
		public System.Drawing.Rectangle ProgressBounds => ClientRectangle;

		public ProgressInfo ProgressInfo => new ProgressInfo(Position);
	}
}

namespace DevExpress.XtraEditors.Drawing
{
	public partial class ProgressBarPainter
	{
		/// <summary>Draws the bar's text (the same as the content's text drawing).</summary>
		protected void DrawString(ControlGraphicsInfoArgs info, DevExpress.Utils.Drawing.TextOrientation orientation) => DrawContent(info, orientation);
	}
}
