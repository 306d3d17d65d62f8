// Stand-in for FastReport (not served by NuGet here): the fill kinds and the designer's dialog base, tab control,
// colour box, localized texts (Res/MyRes give the text's own id: FastReport's language files are not here) and
// number conversions, as 031's fill dialog and editor controls use them. The brushes are the plain GDI+ ones.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace FastReport
{
	public enum PathGradientStyle { Elliptic, Rectangular }

	public class LinearGradientFill : FillBase
	{
		public Color StartColor { get; set; } = Color.Black;
		public Color EndColor { get; set; } = Color.White;
		public int Angle { get; set; }
		public float Focus { get; set; } = 1;
		public float Contrast { get; set; } = 1;

		public override FillBase Clone() => (FillBase)MemberwiseClone();

		public override Brush CreateBrush(RectangleF rect)
		{
			var brush = new LinearGradientBrush(rect, StartColor, EndColor, Angle);
			brush.SetSigmaBellShape(Focus, Contrast);
			return brush;
		}
	}

	public class PathGradientFill : FillBase
	{
		public Color CenterColor { get; set; } = Color.Black;
		public Color EdgeColor { get; set; } = Color.White;
		public PathGradientStyle Style { get; set; }

		public override FillBase Clone() => (FillBase)MemberwiseClone();

		public override Brush CreateBrush(RectangleF rect)
		{
			using (var path = new GraphicsPath())
			{
				if (Style == PathGradientStyle.Elliptic) path.AddEllipse(rect);
				else path.AddRectangle(rect);
				return new PathGradientBrush(path) { CenterColor = CenterColor, SurroundColors = new[] { EdgeColor } };
			}
		}
	}

	public class HatchFill : FillBase
	{
		public Color ForeColor { get; set; } = Color.Black;
		public Color BackColor { get; set; } = Color.White;
		public HatchStyle Style { get; set; }

		public override FillBase Clone() => (FillBase)MemberwiseClone();

		public override Brush CreateBrush(RectangleF rect) => new HatchBrush(Style, ForeColor, BackColor);
	}

	/// <summary>A glass look: the colour, lightened toward its top by Blend, with a hatch over it when Hatch is set.</summary>
	public class GlassFill : FillBase
	{
		public Color Color { get; set; } = Color.White;
		public float Blend { get; set; } = 0.2f;
		public bool Hatch { get; set; } = true;

		public override FillBase Clone() => (FillBase)MemberwiseClone();

		public override Brush CreateBrush(RectangleF rect)
		{
			Color light = Color.FromArgb(Color.A, Color.R + (int)((255 - Color.R) * Blend), Color.G + (int)((255 - Color.G) * Blend), Color.B + (int)((255 - Color.B) * Blend));
			if (Hatch)
				return new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color.FromArgb(40, Color.White), Color);
			return new LinearGradientBrush(rect, light, Color, LinearGradientMode.Vertical);
		}

		public void Draw(FRPaintEventArgs e, RectangleF rect)
		{
			using (Brush brush = CreateBrush(rect))
				e.Graphics.FillRectangle(brush, rect);
		}
	}
}

namespace FastReport.Utils
{
	/// <summary>FastReport's localized texts: the language files are not here, so a text is its own id.</summary>
	public static class Res
	{
		public static string Get(string id) => id;
	}

	public class MyRes
	{
		private readonly string category;

		public MyRes(string category) { this.category = category; }

		public string Get(string id) => Res.Get(string.IsNullOrEmpty(id) ? category : category + "," + id);
	}

	public static class Converter
	{
		/// <summary>A number as typed, with either decimal separator.</summary>
		public static float StringToFloat(string text) => float.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);

		public static float DecreasePrecision(float value, int digits) => (float)Math.Round(value, digits);
	}
}

namespace FastReport.Forms
{
	/// <summary>The designer's dialog base: OK and Cancel buttons, texts set by Localize.</summary>
	public class BaseDialogForm : Form
	{
		protected Button btnOk;
		protected Button btnCancel;

		public BaseDialogForm()
		{
			btnOk = new Button { DialogResult = DialogResult.OK, Size = new Size(75, 23) };
			btnCancel = new Button { DialogResult = DialogResult.Cancel, Size = new Size(75, 23) };
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		public virtual void Localize()
		{
			btnOk.Text = FastReport.Utils.Res.Get("Buttons,OK");
			btnCancel.Text = FastReport.Utils.Res.Get("Buttons,Cancel");
		}
	}
}

namespace FastReport.Controls
{
	/// <summary>A colour picker box: its colour, ColorSelected when the user picks one (a colour dialog).</summary>
	public class ColorComboBox : ComboBox
	{
		private Color color = Color.Transparent;

		public event EventHandler ColorSelected;

		public ColorComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			Items.Add(string.Empty);
			SelectedIndex = 0;
		}

		public Color Color
		{
			get => color;
			set { color = value; Items[0] = value.IsNamedColor ? value.Name : "#" + value.ToArgb().ToString("X8"); }
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			using (var dialog = new ColorDialog { Color = color })
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					Color = dialog.Color;
					ColorSelected?.Invoke(this, EventArgs.Empty);
				}
		}
	}

	/// <summary>A page of a PageControl.</summary>
	public class PageControlPage : Panel
	{
		public Image Image { get; set; }
	}

	/// <summary>Pages (its PageControlPage children) with one shown at a time; PageSelected when another is shown.</summary>
	public class PageControl : Panel
	{
		private int activePageIndex = -1;

		public event EventHandler PageSelected;

		public int HighlightPageIndex { get; set; } = -1;
		public int SelectorWidth { get; set; }

		public int ActivePageIndex
		{
			get => activePageIndex;
			set
			{
				int index = 0;
				foreach (Control page in Controls)
					if (page is PageControlPage)
						page.Visible = index++ == value;
				if (activePageIndex == value) return;
				activePageIndex = value;
				PageSelected?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
