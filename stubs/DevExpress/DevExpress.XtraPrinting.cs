// Stand-in for DevExpress.XtraPrinting (DevExpress is not served by NuGet here): a link builds its
// page by raising its area events on a BrickGraphics that records the text it is given, and exports
// that text; PDF and XLSX have no writer here. Only the members the code calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
	[Flags]
	public enum BorderSide { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }

	public enum PageInfo { None, Number, NumberOfTotal, RomLowNumber, RomHiNumber, DateTime, UserName, Total }

	public enum BrickAlignment { None, Near, Center, Far }

	public class BrickStringFormat
	{
		public BrickStringFormat(StringAlignment alignment)
		{
			Alignment = alignment;
		}

		public StringAlignment Alignment { get; }
	}

	public abstract class Brick
	{
		public RectangleF Rect { get; set; }
		public Color ForeColor { get; set; }
		public BorderSide Sides { get; set; }
		public Font Font { get; set; }
		public abstract string Text { get; }
	}

	public class TextBrick : Brick
	{
		private readonly string text;

		public TextBrick(string text)
		{
			this.text = text ?? string.Empty;
		}

		public override string Text => text;
		public HorzAlignment HorzAlignment { get; set; }
	}

	public class PageInfoBrick : Brick
	{
		public PageInfoBrick(PageInfo pageInfo, string format)
		{
			PageInfo = pageInfo;
			Format = format;
		}

		public PageInfo PageInfo { get; }
		public string Format { get; }
		public BrickAlignment Alignment { get; set; }
		public bool AutoWidth { get; set; }

		/// <summary>The text for the one page the stand-in makes.</summary>
		public override string Text
		{
			get
			{
				switch (PageInfo)
				{
					case PageInfo.DateTime:
						return string.IsNullOrEmpty(Format) ? DateTime.Now.ToString() : string.Format(Format, DateTime.Now);
					case PageInfo.Number:
						return string.IsNullOrEmpty(Format) ? "1" : string.Format(Format, 1);
					case PageInfo.NumberOfTotal:
						return string.IsNullOrEmpty(Format) ? "1 / 1" : string.Format(Format, 1, 1);
					case PageInfo.UserName:
						return Environment.UserName;
					default:
						return string.Empty;
				}
			}
		}
	}

	/// <summary>Records the bricks drawn on it.</summary>
	public class BrickGraphics
	{
		public List<Brick> Bricks { get; } = new List<Brick>();
		public BrickStringFormat StringFormat { get; set; } = new BrickStringFormat(StringAlignment.Near);
		public Font Font { get; set; } = Control.DefaultFont;
		public Color BackColor { get; set; } = Color.Transparent;
		public SizeF ClientPageSize { get; set; } = new SizeF(650, 900);

		public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
		{
			var brick = new TextBrick(text) { ForeColor = foreColor, Rect = rect, Sides = sides, Font = Font };
			Bricks.Add(brick);
			return brick;
		}

		public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides)
		{
			var brick = new PageInfoBrick(pageInfo, format) { ForeColor = foreColor, Rect = rect, Sides = sides, Font = Font };
			Bricks.Add(brick);
			return brick;
		}
	}

	public class CreateAreaEventArgs : EventArgs
	{
		public CreateAreaEventArgs(BrickGraphics graph)
		{
			Graph = graph;
		}

		public BrickGraphics Graph { get; }
	}

	public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

	public class ImageExportOptions
	{
		public ImageExportOptions(ImageFormat format)
		{
			Format = format;
		}

		public ImageFormat Format { get; set; }
	}

	public class PrintingSystem : Component
	{
		public PrintingDocument Document { get; } = new PrintingDocument();
		public ExportOptions ExportOptions { get; } = new ExportOptions();
		public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
	}

	/// <summary>The document a printing system makes (its fitting settings are kept).</summary>
	public class PrintingDocument
	{
		public int AutoFitToPagesWidth { get; set; }
	}

	/// <summary>Settings saved to and read back from a stream as lines of name=value.</summary>
	public abstract class StreamedSettings
	{
		protected abstract IEnumerable<KeyValuePair<string, string>> Values();

		protected abstract void Apply(string name, string value);

		public void SaveToStream(Stream stream)
		{
			var writer = new StreamWriter(stream, Encoding.UTF8);
			foreach (var pair in Values())
				writer.WriteLine(pair.Key + "=" + pair.Value);
			writer.Flush();
		}

		public void RestoreFromStream(Stream stream)
		{
			var reader = new StreamReader(stream, Encoding.UTF8);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					Apply(line.Substring(0, eq), line.Substring(eq + 1));
			}
		}
	}

	/// <summary>The options of the exports (the stand-in's exports have none to set, so nothing is saved).</summary>
	public class ExportOptions : StreamedSettings
	{
		protected override IEnumerable<KeyValuePair<string, string>> Values() => Enumerable.Empty<KeyValuePair<string, string>>();

		protected override void Apply(string name, string value)
		{
		}
	}

	/// <summary>The page settings: orientation, paper and margins.</summary>
	public class XtraPageSettings : StreamedSettings
	{
		public bool Landscape { get; set; }
		public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.A4;
		public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);

		protected override IEnumerable<KeyValuePair<string, string>> Values()
		{
			yield return new KeyValuePair<string, string>("Landscape", Landscape.ToString());
			yield return new KeyValuePair<string, string>("PaperKind", PaperKind.ToString());
			yield return new KeyValuePair<string, string>("Margins", string.Join(",", Margins.Left, Margins.Right, Margins.Top, Margins.Bottom));
		}

		protected override void Apply(string name, string value)
		{
			switch (name)
			{
				case "Landscape":
					Landscape = bool.Parse(value);
					break;
				case "PaperKind":
					PaperKind = (System.Drawing.Printing.PaperKind)Enum.Parse(typeof(System.Drawing.Printing.PaperKind), value);
					break;
				case "Margins":
					var m = value.Split(',').Select(int.Parse).ToArray();
					Margins = new System.Drawing.Printing.Margins(m[0], m[1], m[2], m[3]);
					break;
			}
		}
	}

	/// <summary>The page settings of a printed document.</summary>
	public class LinkBase : Component
	{
		public bool Landscape { get; set; }
		public System.Drawing.Printing.PaperKind PaperKind { get; set; }
		public System.Drawing.Printing.Margins Margins { get; set; }
	}

	public class PrintableComponentLink : LinkBase
	{
		public PrintableComponentLink()
		{
		}

		public PrintableComponentLink(PrintingSystem printingSystem)
		{
			PrintingSystem = printingSystem;
		}

		public PrintingSystem PrintingSystem { get; set; }
		public IComponent Component { get; set; }

		public event CreateAreaEventHandler CreateMarginalHeaderArea;
		public event CreateAreaEventHandler CreateReportHeaderArea;
		public event CreateAreaEventHandler CreateDetailArea;
		public event CreateAreaEventHandler CreateMarginalFooterArea;

		/// <summary>The bricks of the page, header first and footer last.</summary>
		public List<Brick> CreateDocument()
		{
			var graph = new BrickGraphics();
			CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(graph));
			CreateReportHeaderArea?.Invoke(this, new CreateAreaEventArgs(graph));
			CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(graph));
			CreateMarginalFooterArea?.Invoke(this, new CreateAreaEventArgs(graph));
			return graph.Bricks;
		}

		private IEnumerable<string> Lines() => CreateDocument().Select(b => b.Text);

		public void ExportToCsv(string path) =>
			File.WriteAllLines(path, Lines().Select(t => "\"" + t.Replace("\"", "\"\"") + "\""), Encoding.UTF8);

		public void ExportToHtml(string path) => File.WriteAllText(path, Html(), Encoding.UTF8);

		public void ExportToMht(string path) =>
			File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n" + Html(), Encoding.UTF8);

		public void ExportToRtf(string path)
		{
			var rtf = new StringBuilder(@"{\rtf1\ansi ");
			foreach (string line in Lines())
			{
				foreach (char c in line)
					rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString());
				rtf.Append(@"\par ");
			}
			File.WriteAllText(path, rtf.Append('}').ToString(), Encoding.ASCII);
		}

		public void ExportToImage(string path, ImageExportOptions options)
		{
			var bricks = CreateDocument();
			var graph = new BrickGraphics();
			using (var bitmap = new Bitmap((int)graph.ClientPageSize.Width, (int)graph.ClientPageSize.Height))
			{
				using (var g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					float y = 0;
					foreach (var brick in bricks)
					{
						var font = brick.Font ?? graph.Font;
						var rect = brick.Rect.Width > 0 ? brick.Rect : new RectangleF(0, y, bitmap.Width, font.Height);
						using (var brush = new SolidBrush(brick.ForeColor))
							g.DrawString(brick.Text, font, brush, rect);
						y = Math.Max(y, rect.Bottom);
					}
				}
				bitmap.Save(path, options?.Format ?? ImageFormat.Png);
			}
		}

		public void ExportToPdf(string path) => throw new NotSupportedException("The DevExpress stand-in has no PDF writer.");

		public void ExportToXlsx(string path) => throw new NotSupportedException("The DevExpress stand-in has no XLSX writer.");

		/// <summary>Shows the page's text in a dialog.</summary>
		public void ShowPreviewDialog(IWin32Window owner)
		{
			using (var form = new Form { Text = "Preview", Width = 700, Height = 500 })
			{
				form.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Lines = Lines().ToArray() });
				form.ShowDialog(owner);
			}
		}

		private string Html() =>
			"<html><head><meta charset=\"utf-8\"></head><body>\n" +
			string.Concat(Lines().Select(t => "<div>" + WebUtility.HtmlEncode(t) + "</div>\n")) +
			"</body></html>\n";
	}
}
