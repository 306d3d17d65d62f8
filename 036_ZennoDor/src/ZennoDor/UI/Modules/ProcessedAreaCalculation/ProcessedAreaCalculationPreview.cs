using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.ProcessedAreaCalculation;

namespace ZennoDor.UI.Modules.ProcessedAreaCalculation
{
	/// <summary>
	/// The preview of the implement's trace on the processed-area sheet: the track runs left to right through the middle,
	/// each working unit is the strip it covers (its width, at its offset from the track; a positive offset lies above),
	/// filled with its track colour (the sheet's trace colour when it has none); the focused unit is outlined.
	/// The picture is kept and drawn again on each paint.
	/// </summary>
	public class ProcessedAreaCalculationPreview : Panel
	{
		private Bitmap picture;

		public ProcessedAreaCalculationPreview()
		{
			DoubleBuffered = true;
		}

		public void DrawTrace(GarraTix.UI.IZennoDor shell, List<UnitHelper> units, int focusedIndex, uint traceColor)
		{
			int width = Math.Max(1, ClientSize.Width), height = Math.Max(1, ClientSize.Height);
			var newPicture = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(newPicture))
			{
				g.Clear(BackColor);
				float middle = height / 2f;
				double reach = units.Where(u => u.Width > 0d).Select(u => Math.Abs(u.Offset) + u.Width / 2d).DefaultIfEmpty(0d).Max();
				float scale = reach > 0d ? (float)(height * 0.45 / reach) : 0f;
				for (int i = 0; i < units.Count; i++)
				{
					UnitHelper unit = units[i];
					if (unit.Width <= 0d)
						continue;
					float top = middle - (float)((unit.Offset + unit.Width / 2d) * scale);
					var strip = new RectangleF(0f, top, width, (float)(unit.Width * scale));
					Color fill = unit.TrackColor.A != 0 ? unit.GetColor() : Color.FromArgb(unchecked((int)traceColor));
					using (var brush = new SolidBrush(fill))
						g.FillRectangle(brush, strip);
					if (i == focusedIndex)
						g.DrawRectangle(Pens.Black, strip.X, strip.Y, strip.Width - 1f, strip.Height);
				}
				g.DrawLine(Pens.Gray, 0f, middle, width, middle);
			}
			picture?.Dispose();
			picture = newPicture;
			Invalidate();
		}

		/// <summary>Draws the kept picture again in the given part of the preview.</summary>
		public void Repaint(Rectangle clip)
		{
			if (picture == null)
				return;
			using (Graphics g = CreateGraphics())
				g.DrawImage(picture, clip, clip, GraphicsUnit.Pixel);
		}

		public Bitmap Picture => picture;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				picture?.Dispose();
			base.Dispose(disposing);
		}
	}
}
