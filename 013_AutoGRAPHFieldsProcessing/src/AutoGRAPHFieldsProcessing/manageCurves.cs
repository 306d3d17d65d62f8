using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix;

namespace AutoGRAPHFieldsProcessing
{
	/// <summary>
	/// Draws the preview of an implement's units along a track: each unit as a band of its working
	/// width at its offset from the track, the chosen unit stronger, and the track itself in the colour
	/// given (ARGB).
	/// </summary>
	internal sealed class manageCurves
	{
		/// <summary>The drawing needs nothing of the shell it is made for.</summary>
		internal manageCurves(IZennoDor shellProvider)
		{
		}

		internal Bitmap createFullGraphWithSpecifiedUnits(AreaPoint[] points, List<Unit> units, int width, int height, int unitIndex, uint traceColor)
		{
			if (points == null || points.Length < 2 || width <= 0 || height <= 0)
				return null;
			units = units ?? new List<Unit>();

			// Pixels per metre: from 10 down in steps of 0.5 until the widest reach of a unit from the
			// track fits in 7/30 of the image width (the rule of the area preview).
			double reach = units.Select(u => Math.Abs(u.Offset) + u.Width / 2).DefaultIfEmpty(0).Max();
			double scale = 10;
			while (scale > 0.5 && reach * scale > width / 3.0 - width / 10.0)
				scale -= 0.5;

			var bitmap = new Bitmap(width, height);
			using (var g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.Clear(Color.White);
				for (int i = 0; i < units.Count; i++)
				{
					var unit = units[i];
					var color = unit.TrackColor.IsEmpty ? Color.Gray : unit.TrackColor;
					using (var pen = new Pen(Color.FromArgb(i == unitIndex ? 200 : 90, color), Math.Max(1f, (float)(unit.Width * scale))))
						DrawOffset(g, pen, points, unit.Offset * scale);
				}
				using (var pen = new Pen(Color.FromArgb(unchecked((int)traceColor)), 2f))
					g.DrawLines(pen, points.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray());
			}
			return bitmap;
		}

		/// <summary>Draws the track moved sideways by the offset (to the right of its direction when positive).</summary>
		private static void DrawOffset(Graphics g, Pen pen, AreaPoint[] points, double offset)
		{
			for (int i = 1; i < points.Length; i++)
			{
				double dx = points[i].X - points[i - 1].X, dy = points[i].Y - points[i - 1].Y;
				double length = Math.Sqrt(dx * dx + dy * dy);
				if (length == 0)
					continue;
				float nx = (float)(-dy / length * offset), ny = (float)(dx / length * offset);
				g.DrawLine(pen, (float)points[i - 1].X + nx, (float)points[i - 1].Y + ny, (float)points[i].X + nx, (float)points[i].Y + ny);
			}
		}
	}
}
