// Stand-in for DevExpress.XtraEditors.Drawing (DevExpress is not served by NuGet here): editor painters.
// The stand-in's editors are WinForms boxes that paint themselves, so a painter draws only when the code
// asks it to (a check box, or a progress bar's content). Only the members the code calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
	/// <summary>What a painter draws on: the view info, the graphics and the bounds.</summary>
	public class ControlGraphicsInfoArgs : GraphicsInfoArgs
	{
		public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache, bounds)
		{
			ViewInfo = viewInfo;
		}

		public BaseEditViewInfo ViewInfo { get; }
	}

	/// <summary>An editor button and where it stands.</summary>
	public class EditorButtonObjectInfoArgs
	{
		public EditorButtonObjectInfoArgs(DevExpress.XtraEditors.Controls.EditorButton button, Rectangle bounds)
		{
			Button = button;
			Bounds = bounds;
		}

		public DevExpress.XtraEditors.Controls.EditorButton Button { get; }
		public Rectangle Bounds { get; }
	}

	public class BaseControlPainter
	{
		/// <summary>Draws the control: its content.</summary>
		public virtual void Draw(ControlGraphicsInfoArgs info)
		{
			DrawContent(info);
		}

		protected virtual void DrawContent(ControlGraphicsInfoArgs info)
		{
		}
	}

	public class BaseEditPainter : BaseControlPainter
	{
	}

	public class TextEditPainter : BaseEditPainter
	{
	}

	public class ButtonEditPainter : TextEditPainter
	{
	}

	/// <summary>Draws a check box, checked as the view info's value says.</summary>
	public class CheckEditPainter : BaseEditPainter
	{
		protected override void DrawContent(ControlGraphicsInfoArgs info)
		{
			var state = info.ViewInfo.EditValue is bool b && b ? ButtonState.Checked : ButtonState.Normal;
			var r = info.Bounds;
			int size = System.Math.Min(13, System.Math.Min(r.Width, r.Height));
			ControlPaint.DrawCheckBox(info.Graphics, r.Left + (r.Width - size) / 2, r.Top + (r.Height - size) / 2, size, size, state | ButtonState.Flat);
		}
	}

	public class BaseButtonPainter : BaseControlPainter
	{
	}

	/// <summary>Draws a progress bar's text; custom painters draw the bar itself.</summary>
	public partial class ProgressBarPainter : BaseEditPainter
	{
		protected void DrawContent(ControlGraphicsInfoArgs info, TextOrientation orientation)
		{
		}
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
