/*
 * Provides a DevExpress progress-bar editor that paints progress as a row of separate cells, each
 * colored by its level. The repository item holds the segment list, the double-sided flag and the
 * value range. Registration ties the editor name to the control, the item and the painter. The
 * painter reads these settings from the view info's item and fills cells either from the left edge
 * or outward from a center line. It then draws the text on top.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace ZennoDor.Modules.ValuesIndicator
{
	/// <summary>
	/// Each segment colors Count consecutive cells; the brush uses alpha 128, so the fill is half
	/// transparent.
	/// </summary>
	public struct LeveledProgressBarSegment
	{
		public Brush Brush;

		public int Count;

		public LeveledProgressBarSegment(Color color, int count)
		{
			Count = count;
			this.Brush = new SolidBrush(Color.FromArgb(128, color));
		}
	}

	[UserRepositoryItem("Register")]
	public class RepositoryItemLeveledProgressBar : RepositoryItemProgressBar
	{
		internal const string EditorName = "LeveledProgressBar";

		private bool _DoubleSided;

		/// <summary>
		/// The defaults give nine cells in three levels of three: green, yellow, red.
		/// </summary>
		private LeveledProgressBarSegment[] _Segments = {
			new LeveledProgressBarSegment(Color.FromArgb(0, 255, 0), 3),
			new LeveledProgressBarSegment(Color.FromArgb(255, 255, 0), 3),
			new LeveledProgressBarSegment(Color.FromArgb(255, 0, 0), 3)
		};

		/// <summary>
		/// Min and Max are read only by the double-sided drawing.
		/// </summary>
		private int _Min = -10;

		private int _Max = 10;

		/// <summary>
		/// Registration runs when this type is first used, so the editor name resolves before an
		/// item is built.
		/// </summary>
		static RepositoryItemLeveledProgressBar()
		{
			RegisterCustomEdit();
		}

		public RepositoryItemLeveledProgressBar()
		{
		}

		public LeveledProgressBarSegment[] Segments
		{
			get { return _Segments; }
			set
			{
				// A null value is ignored, so the painter always has an array to sum and search.
				if (value != null)
				{
					_Segments = value;
				}
			}
		}

		[DefaultValue(false)]
		public bool DoubleSided
		{
			get { return _DoubleSided; }
			set { _DoubleSided = value; }
		}

		[DefaultValue(-10)]
		public int Min
		{
			get { return _Min; }
			set { _Min = value; }
		}

		[DefaultValue(10)]
		public int Max
		{
			get { return _Max; }
			set { _Max = value; }
		}

		/// <summary>
		/// Registers the custom editor
		/// </summary>
		public static void RegisterCustomEdit()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(LeveledProgressBar), typeof(RepositoryItemLeveledProgressBar), typeof(ProgressBarViewInfo), new LeveledProgressBarPainter(), true, null, typeof(DevExpress.Accessibility.ProgressBarAccessible)));
		}

		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			RepositoryItemLeveledProgressBar source = item as RepositoryItemLeveledProgressBar;
			if (source == null)
				return;
			// This copies the array reference, so both items then share one segment array.
			this.Segments = source.Segments;
			this.DoubleSided = source.DoubleSided;
			this.Min = source.Min;
			this.Max = source.Max;
		}

		public override string EditorTypeName { get { return EditorName; } }
	}

	public class LeveledProgressBar : ProgressBar
	{
		static LeveledProgressBar()
		{
			RepositoryItemLeveledProgressBar.RegisterCustomEdit();
		}

		public LeveledProgressBar()
		{
		}

		public override string EditorTypeName
		{
			get { return RepositoryItemLeveledProgressBar.EditorName; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLeveledProgressBar Properties
		{
			get { return base.Properties as RepositoryItemLeveledProgressBar; }
		}
	}

	public class LeveledProgressBarPainter : ProgressBarPainter
	{
		const float BORDER_WIDTH = 1;

		public LeveledProgressBarPainter()
		{
		}

		protected override void DrawContent(ControlGraphicsInfoArgs info)
		{
			var vi = (ProgressBarBaseViewInfo)info.ViewInfo;
			var r = (RepositoryItemLeveledProgressBar)vi.Item;

			var segments = r.Segments;
			var total = segments.Sum(v => v.Count);

			var b = vi.ClientRectangle;
			// The bar is inset one pixel at top and bottom, and one pixel at the left unless the
			// client area already sits more than one pixel in from the bounds.
			Rectangle progressRectangle;
			// Left, Top, Width, Height
			if (vi.ClientRectangle.Left - vi.Bounds.Left > 1)
				progressRectangle = new Rectangle(b.Left, b.Top + 1, b.Width, b.Height - 2);
			else
				progressRectangle = new Rectangle(b.Left + 1, b.Top + 1, b.Width - 1, b.Height - 2);


			info.ViewInfo.UpdatePaintAppearance();

			if (r.DoubleSided)
				DrawVerticalBar(info, progressRectangle, total, r, Convert.ToSingle(vi.Position));
			else
				DrawHorizontalBar((DevExpress.Utils.Drawing.GraphicsInfoArgs)info, progressRectangle, total, r, Convert.ToSingle(vi.Position));
				

			// The text is drawn after the cells so that it stays on top of them.
			this.DrawContent(info, TextOrientation.Horizontal);
		}

		private static void DrawHorizontalBar(DevExpress.Utils.Drawing.GraphicsInfoArgs a, Rectangle r, int total, RepositoryItemLeveledProgressBar p, float pos)
		{
			// Each cell leaves a one-pixel gap. With a width of 100 and 9 cells, w is 91/9 ≈ 10.11
			// and step is 11.11.
			var w = (r.Width - total * 1f) / total;

			var width = r.Width * pos;
			float x = r.Left;


			int i = 0;
			const float delta = 1f;
			var step = w + delta;
			// At pos 0.5 the filled width is 50. That gives four full cells and a fifth cut to
			// about 5.56, at levels 0 to 4.
			while (width > 0)
			{
				var bw = width > w ? w : width;
				a.Cache.FillRectangle(GetBrushForLevel(i, p.Segments), x, r.Top, bw, r.Height);
				x += step;
				width -= step;

				i++;
			}
		}

		private static void DrawVerticalBar(DevExpress.Utils.Drawing.GraphicsInfoArgs a, Rectangle r, int total, RepositoryItemLeveledProgressBar p, float pos)
		{
			var min = p.Min;
			var max = p.Max;
			var range = max - min;
			if (range <= 0)
				return;

			var middle = r.Width / 2;
			var x = r.Left + middle - 0.5f;
			// The position is mapped into Min..Max. With -10..10 and pos 0.25, h is -5.
			var h = min + range * pos;
			var height = h < 0 ? x - r.Left : r.Right - x;

			var w = (height - total * 1f - 1f) / total;

			var lineColor = CommonSkins.GetSkin(p.LookAndFeel).Colors.GetColor(CommonColors.Window) == Color.Black ? Color.LightGray : Color.Gray;

			// The larger magnitude of Min and Max fills the whole half. With h -5 and m 10, y
			// covers half of that side.
			var m = max > -min ? max : -min;
			var y = Math.Abs(h) * height / m;
			var pen = new Pen(lineColor, 1f);
			a.Graphics.DrawLine(pen, x, r.Top - 1, x, r.Top + r.Height);

			// Cells start one pixel off the center line, on the side of h's sign.
			if (h > 0)
				x++;
			else
				x--;

			int j = 0;
			while (y > 0)
			{
				var bw = y > w ? w : y;
				var delta = bw + 1f;

				// For negative values x moves left before each fill, so cells grow leftward from
				// the center.
				if (h < 0)
					x -= delta;
				a.Cache.FillRectangle(GetBrushForLevel(j, p.Segments), x, r.Top, bw, r.Height);
				if (h > 0)
					x += delta;
				y -= delta;

				j++;
			}
		}

		/// <summary>
		/// Levels index the cumulative counts. With 3,3,3, levels 0–2, 3–5 and 6–8 use the three
		/// brushes, and anything past 8 is gray.
		/// </summary>
		private static Brush GetBrushForLevel(int level, LeveledProgressBarSegment[] segments)
		{
			int c = 0;
			for (int i = 0; i < segments.Length; i++)
			{
				var s = segments[i];
				if (level < (s.Count + c))
					return s.Brush;
				c += s.Count;
			}

			return Brushes.Gray;
		}
	}
}
