// Stand-in for FastReport (not served by NuGet here): the report object model the reports module
// (030) builds and fills. A Report holds its pages with their bands and objects, its styles, its
// parameters and the data registered with it; Prepare lays that data out as plain text (each
// enabled data source: its name, its columns and each row's values), which SavePrepared and the
// exports write. It renders, prints and designs nothing. Only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FastReport.Data;
using FastReport.Format;
using FastReport.Preview;
using FastReport.Utils;

namespace FastReport
{
	/// <summary>A report object: it has a name and child objects.</summary>
	public class Base : Component
	{
		private Base parent;

		public string Name { get; set; } = string.Empty;

		public Base Parent
		{
			get => parent;
			set
			{
				if (parent == value)
					return;
				parent?.ChildItems.Remove(this);
				parent = value;
				parent?.ChildItems.Add(this);
			}
		}

		internal List<Base> ChildItems { get; } = new List<Base>();

		public ObjectCollection ChildObjects => new ObjectCollection(ChildItems);

		/// <summary>The report this object is in.</summary>
		public Report Report
		{
			get
			{
				for (Base item = this; item != null; item = item.parent)
					if (item is Report report)
						return report;
				return null;
			}
		}

		/// <summary>This object's children and all theirs.</summary>
		public ObjectCollection AllObjects
		{
			get
			{
				var all = new List<Base>();
				void Add(Base item)
				{
					foreach (var child in item.ChildItems)
					{
						all.Add(child);
						Add(child);
					}
				}
				Add(this);
				return new ObjectCollection(all);
			}
		}

		public virtual void AddChild(Base child) => child.Parent = this;

		public void Clear()
		{
			foreach (var child in ChildItems.ToArray())
				child.Parent = null;
		}
	}

	public class ObjectCollection : IEnumerable<Base>
	{
		private readonly List<Base> items;

		internal ObjectCollection(List<Base> items)
		{
			this.items = items;
		}

		public int Count => items.Count;

		public Base this[int index] => items[index];

		public void Add(Base item) => items.Add(item);

		public IEnumerator<Base> GetEnumerator() => items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>A visible object: its place and size (in pixels, see Units).</summary>
	public class ComponentBase : Base
	{
		public float Left { get; set; }
		public float Top { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public bool Visible { get; set; } = true;
		public System.Windows.Forms.DockStyle Dock { get; set; }

		public RectangleF Bounds
		{
			get => new RectangleF(Left, Top, Width, Height);
			set
			{
				Left = value.Left;
				Top = value.Top;
				Width = value.Width;
				Height = value.Height;
			}
		}

		/// <summary>The child objects that are report components.</summary>
		public ObjectCollection Objects => new ObjectCollection(ChildItems);
	}

	/// <summary>A component with a border, a fill and a style (by name).</summary>
	public class ReportComponentBase : ComponentBase
	{
		public Border Border { get; set; } = new Border();
		public FillBase Fill { get; set; } = new SolidFill();
		public string Style { get; set; } = string.Empty;
		public string EvenStyle { get; set; } = string.Empty;
		public bool CanGrow { get; set; }
		public bool CanShrink { get; set; }
		public bool GrowToBottom { get; set; }

		/// <summary>Takes the style's border and fill (and, for text, its font and colour).</summary>
		public virtual void ApplyStyle(Style style)
		{
			if (style == null)
				return;
			if (style.ApplyBorder)
				Border = style.Border.Clone();
			if (style.ApplyFill)
				Fill = style.Fill.Clone();
		}

		/// <summary>Nothing is painted.</summary>
		public virtual void Draw(FRPaintEventArgs e)
		{
		}
	}

	public enum HorzAlign { Left, Center, Right, Justify }

	public enum VertAlign { Top, Center, Bottom }

	public class TextObjectBase : ReportComponentBase
	{
		public string Text { get; set; } = string.Empty;

		/// <summary>The formats of the expressions in Text, in order; Format is the first.</summary>
		public FormatCollection Formats { get; } = new FormatCollection();

		public FormatBase Format
		{
			get => Formats.Count == 0 ? new GeneralFormat() : Formats[0];
			set
			{
				if (Formats.Count == 0)
					Formats.Add(value);
				else
					Formats[0] = value;
			}
		}

		public string NullValue { get; set; } = string.Empty;
	}

	public class TextObject : TextObjectBase
	{
		public Font Font { get; set; } = new Font("Arial", 10);
		public HorzAlign HorzAlign { get; set; }
		public VertAlign VertAlign { get; set; }
		public bool WordWrap { get; set; } = true;
		public bool AutoWidth { get; set; }
		public FillBase TextFill { get; set; } = new SolidFill(Color.Black);

		public Color TextColor
		{
			get => (TextFill as SolidFill)?.Color ?? Color.Black;
			set => TextFill = new SolidFill(value);
		}

		public override void ApplyStyle(Style style)
		{
			base.ApplyStyle(style);
			if (style == null)
				return;
			if (style.ApplyFont)
				Font = style.Font;
			if (style.ApplyTextFill)
				TextFill = style.TextFill.Clone();
		}
	}

	public class PictureObject : ReportComponentBase
	{
		public Image Image { get; set; }
		public System.Windows.Forms.PictureBoxSizeMode SizeMode { get; set; }

		/// <summary>The data column ("source.column") the image is taken from.</summary>
		public string DataColumn { get; set; } = string.Empty;
	}

	/// <summary>A band: a strip of the page that holds objects.</summary>
	public class BandBase : ReportComponentBase
	{
		public PrintOn PrintOn { get; set; } = PrintOn.FirstPage | PrintOn.LastPage | PrintOn.OddPages | PrintOn.EvenPages | PrintOn.RepeatedBand | PrintOn.SinglePage;
		public string OutlineExpression { get; set; } = string.Empty;
		public ChildBand Child { get; set; }
		public bool StartNewPage { get; set; }
		public bool RepeatOnEveryPage { get; set; }
	}

	/// <summary>On which pages a band is printed.</summary>
	[Flags]
	public enum PrintOn { None = 0, FirstPage = 1, LastPage = 2, OddPages = 4, EvenPages = 8, RepeatedBand = 16, SinglePage = 32 }

	public class ChildBand : BandBase
	{
	}

	public class ReportTitleBand : BandBase
	{
	}

	public class PageHeaderBand : BandBase
	{
	}

	public class PageFooterBand : BandBase
	{
	}

	public enum SortOrder { None, Ascending, Descending }

	/// <summary>A band printed once for each row of its data source.</summary>
	public class DataBand : BandBase
	{
		public DataSourceBase DataSource { get; set; }
		public string Filter { get; set; } = string.Empty;
		public bool KeepChild { get; set; }
	}

	/// <summary>A band printed when the value of its condition changes; Data is the band it groups.</summary>
	public class GroupHeaderBand : BandBase
	{
		private DataBand data;
		private GroupFooterBand groupFooter;

		public string Condition { get; set; } = string.Empty;
		public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
		public bool KeepWithData { get; set; }

		public DataBand Data
		{
			get => data;
			set
			{
				data = value;
				if (value != null)
					value.Parent = this;
			}
		}

		public GroupFooterBand GroupFooter
		{
			get => groupFooter;
			set
			{
				groupFooter = value;
				if (value != null)
					value.Parent = this;
			}
		}
	}

	public class GroupFooterBand : BandBase
	{
	}

	public class BandCollection : IEnumerable<BandBase>
	{
		private readonly ReportPage page;

		internal BandCollection(ReportPage page)
		{
			this.page = page;
		}

		public void Add(BandBase band) => band.Parent = page;

		/// <summary>Removes the page's bands other than its title, header and footer.</summary>
		public void Clear()
		{
			foreach (var band in this.ToArray())
				if (band != page.ReportTitle && band != page.PageHeader && band != page.PageFooter)
					band.Parent = null;
		}

		public IEnumerator<BandBase> GetEnumerator() => page.ChildItems.OfType<BandBase>().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>A page (sizes in millimetres) with its title, header and footer bands and the others in Bands.</summary>
	public class ReportPage : ComponentBase
	{
		private ReportTitleBand reportTitle;
		private PageHeaderBand pageHeader;
		private PageFooterBand pageFooter;

		public ReportPage()
		{
			Bands = new BandCollection(this);
		}

		public bool Landscape { get; set; }
		public bool PrintOnPreviousPage { get; set; }
		public float PaperWidth { get; set; } = 210;
		public float PaperHeight { get; set; } = 297;
		public float LeftMargin { get; set; } = 10;
		public float RightMargin { get; set; } = 10;
		public float TopMargin { get; set; } = 10;
		public float BottomMargin { get; set; } = 10;
		public BandCollection Bands { get; }

		public ReportTitleBand ReportTitle
		{
			get => reportTitle;
			set { reportTitle = value; if (value != null) value.Parent = this; }
		}

		public PageHeaderBand PageHeader
		{
			get => pageHeader;
			set { pageHeader = value; if (value != null) value.Parent = this; }
		}

		public PageFooterBand PageFooter
		{
			get => pageFooter;
			set { pageFooter = value; if (value != null) value.Parent = this; }
		}
	}

	public class PageCollection : IEnumerable<Base>
	{
		private readonly Report report;

		internal PageCollection(Report report)
		{
			this.report = report;
		}

		public int Count => report.ChildItems.Count(p => p is ReportPage || p is Dialog.DialogPage);

		public Base this[int index] => this.ElementAt(index);

		public void Add(Base page) => page.Parent = report;

		public IEnumerator<Base> GetEnumerator() => report.ChildItems.Where(p => p is ReportPage || p is Dialog.DialogPage).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class ReportInfo
	{
		public string Name { get; set; } = string.Empty;
	}

	/// <summary>A named value of a report.</summary>

	public class ParameterCollection : IEnumerable<Parameter>
	{
		private readonly List<Parameter> items = new List<Parameter>();

		public int Count => items.Count;

		public Parameter this[int index] => items[index];

		public Parameter FindByName(string name) => items.FirstOrDefault(p => p.Name == name);

		public void Add(Parameter parameter) => items.Add(parameter);

		public IEnumerator<Parameter> GetEnumerator() => items.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>The results of Prepare: one entry per report page prepared, and the report's data as text.</summary>
	public class PreparedPages
	{
		internal PreparedPages(int count, string text)
		{
			Count = count;
			Text = text;
		}

		public int Count { get; }

		internal string Text { get; }
	}

	/// <summary>
	/// A report: its pages, styles, parameters and the data registered with it (Dictionary). Load
	/// reads a report file's parameters; Prepare marks it prepared; nothing is rendered.
	/// </summary>
	public class Report : Base, ISupportInitialize
	{
		public Report()
		{
			Pages = new PageCollection(this);
		}

		public PageCollection Pages { get; }
		public StyleCollection Styles { get; } = new StyleCollection();
		public ParameterCollection Parameters { get; } = new ParameterCollection();
		public Dictionary Dictionary { get; } = new Dictionary();

		/// <summary>The designer editing the report: none, as reports are not designed here.</summary>
		public FastReport.Design.Designer Designer => null;
		public ReportInfo ReportInfo { get; set; } = new ReportInfo();
		/// <summary>Whether prepared pages are cached in a file (the stand-in keeps them in memory either way).</summary>
		public bool UseFileCache { get; set; }
		public string[] ReferencedAssemblies { get; set; } = new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Data.dll", "System.Xml.dll" };
		public bool ConvertNulls { get; set; } = true;
		public Language ScriptLanguage { get; set; }
		public bool AutoFillDataSet { get; set; } = true;
		public bool NeedRefresh { get; set; }
		public string ReportResourceString { get; set; }
		public string FileName { get; set; }
		public PreviewControl Preview { get; set; }
		public PreparedPages PreparedPages { get; private set; }
		public bool Aborted { get; private set; }
		public bool IsRunning { get; private set; }
		public bool HasDialogs => ChildItems.OfType<Dialog.DialogPage>().Any();

		/// <summary>Removes the pages, styles, parameters and data.</summary>
		public new void Clear()
		{
			base.Clear();
			Styles.Clear();
			Dictionary.ClearRegisteredData();
			PreparedPages = null;
		}

		/// <summary>Registers a list (or other object) as the data source of the given name.</summary>
		public void RegisterData(object data, string name)
		{
			var existing = Dictionary.DataSources.FindByAlias(name);
			if (existing != null)
				Dictionary.DataSources.Remove(existing);
			Dictionary.DataSources.Add(new BusinessObjectDataSource(name, data));
		}

		public Parameter GetParameter(string name) => Parameters.FindByName(name);

		/// <summary>The data source registered under the alias, or null.</summary>
		public DataSourceBase GetDataSource(string alias) => Dictionary.DataSources.FindByAlias(alias);

		public object GetParameterValue(string name) => GetParameter(name)?.Value;

		/// <summary>Sets the parameter's value, adding the parameter when the report has none of that name.</summary>
		public void SetParameterValue(string name, object value)
		{
			var parameter = GetParameter(name);
			if (parameter == null)
			{
				parameter = new Parameter(name);
				Parameters.Add(parameter);
			}
			parameter.Value = value;
			if (value != null)
				parameter.DataType = value.GetType();
		}

		public Base FindObject(string name) => AllObjects.FirstOrDefault(o => o.Name == name);

		/// <summary>Applies each object's named style to it.</summary>
		public void ApplyStyles()
		{
			foreach (var component in AllObjects.OfType<ReportComponentBase>())
			{
				int index = Styles.IndexOf(component.Style);
				if (index >= 0)
					component.ApplyStyle(Styles[index]);
			}
		}

		/// <summary>Reads a report file (.frx XML): its name and parameters.</summary>
		public void Load(string fileName)
		{
			using (var stream = File.OpenRead(fileName))
				Load(stream);
			FileName = fileName;
		}

		public void Load(Stream stream)
		{
			document = XDocument.Load(stream);
			var root = document.Root;
			if (root == null)
				return;
			ReportInfo.Name = (string)root.Attribute("ReportInfo.Name") ?? ReportInfo.Name;
			foreach (var element in root.Descendants("Parameter"))
			{
				string name = (string)element.Attribute("Name");
				if (!string.IsNullOrEmpty(name) && GetParameter(name) == null)
					Parameters.Add(new Parameter(name) { Expression = (string)element.Attribute("Expression") ?? string.Empty });
			}
		}

		/// <summary>Prepares the report: one prepared page per report page, holding the report's name and the rows of
		/// its enabled data sources as text (a line of tab-separated values per row, under the source's name and
		/// columns); nothing is drawn.</summary>
		public bool Prepare() => Prepare(false);

		public bool Prepare(bool append)
		{
			IsRunning = true;
			Aborted = false;
			var text = new System.Text.StringBuilder().AppendLine(ReportInfo.Name);
			foreach (var source in Dictionary.DataSources.Cast<DataSourceBase>().Where(s => s.Enabled))
			{
				text.AppendLine().AppendLine(source.Alias);
				PropertyDescriptorCollection columns = null;
				for (source.Init(); source.HasMoreRows; source.Next())
				{
					var row = source.CurrentRow;
					if (columns == null)
						text.AppendLine(string.Join("\t", (columns = TypeDescriptor.GetProperties(row)).Cast<PropertyDescriptor>().Select(c => c.Name)));
					text.AppendLine(string.Join("\t", columns.Cast<PropertyDescriptor>().Select(c => Convert.ToString(c.GetValue(row), System.Globalization.CultureInfo.InvariantCulture))));
				}
			}
			PreparedPages = new PreparedPages(ChildItems.OfType<ReportPage>().Count(), text.ToString());
			IsRunning = false;
			return true;
		}

		public bool Prepare(bool withoutCloseAndClearSource = false, bool append = false) => Prepare(append);

		public void Abort()
		{
			Aborted = true;
			IsRunning = false;
		}

		/// <summary>Shows the prepared report in its preview control, if it has one.</summary>
		public void ShowPrepared() => Preview?.ShowReport(this);

		/// <summary>Nothing is designed; reports whether the report was changed (never).</summary>
		public bool Design(bool modal) => false;

		/// <summary>Calls a method of the report's script (no script runs here).</summary>
		public object InvokeEvent(string name, object param) => null;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private XDocument document;

		public object Tag { get; set; }

		/// <summary>Reads a report from the text of its file.</summary>
		/// <summary>A report read from its text (LoadFromString).</summary>
		public static Report FromString(string text) { var report = new Report(); report.LoadFromString(text); return report; }

		public void LoadFromString(string text)
		{
			using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)))
				Load(stream);
		}

		/// <summary>Writes the report file back: the document read, with the name and parameters as they are now.</summary>
		public void Save(string fileName)
		{
			var doc = document ?? new XDocument(new XElement("Report"));
			var root = doc.Root;
			root.SetAttributeValue("ReportInfo.Name", ReportInfo.Name);
			var dictionary = root.Element("Dictionary");
			if (dictionary == null)
				root.Add(dictionary = new XElement("Dictionary"));
			foreach (var parameter in Parameters)
			{
				var element = root.Descendants("Parameter").FirstOrDefault(e => (string)e.Attribute("Name") == parameter.Name);
				if (element == null)
					dictionary.Add(element = new XElement("Parameter", new XAttribute("Name", parameter.Name)));
				if (parameter.DataType != null)
					element.SetAttributeValue("DataType", parameter.DataType.FullName);
				if (!string.IsNullOrEmpty(parameter.Expression))
					element.SetAttributeValue("Expression", parameter.Expression);
			}
			doc.Save(fileName);
			document = doc;
			FileName = fileName;
		}

		/// <summary>Writes the prepared report: its name, its number of pages and its data as text.</summary>
		public void SavePrepared(string fileName)
		{
			new XDocument(new XElement("preparedreport",
				new XAttribute("name", ReportInfo.Name ?? string.Empty),
				new XAttribute("pages", PreparedPages?.Count ?? 0),
				PreparedPages?.Text ?? string.Empty)).Save(fileName);
		}

		public void ShowPrepared(bool modal) => ShowPrepared();

		/// <summary>Exports the prepared report to a file through the export given.</summary>
		public void Export(FastReport.Export.ExportBase export, string fileName) => export.Export(this, fileName);
		public void Export(FastReport.Export.ExportBase export, Stream stream) => export.Export(this, stream);
	}

	/// <summary>Settings of running reports: whether progress is shown, where images are looked for.</summary>
	public class ReportSettings
	{
		public bool ShowProgress { get; set; } = true;
		public string ImageLocationRoot { get; set; }
	}

	/// <summary>The settings shared by the reports of the program (kept).</summary>
	public class EnvironmentSettings : Component
	{
		public ReportSettings ReportSettings { get; set; } = new ReportSettings();
		public PreviewSettings PreviewSettings { get; set; } = new PreviewSettings();
		public Design.DesignerSettings DesignerSettings { get; set; } = new Design.DesignerSettings();
		public Export.Email.EmailSettings EmailSettings { get; set; } = new Export.Email.EmailSettings();
		public UIStyle UIStyle { get; set; }

		/// <summary>Raised with a message as reports are worked on (this stand-in raises none).</summary>
		public event ProgressEventHandler Progress;

		public event EventHandler StartProgress;
		public event EventHandler FinishProgress;
	}

	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

	public class ProgressEventArgs : EventArgs
	{
		public ProgressEventArgs(string message)
		{
			Message = message;
		}

		public string Message { get; }
	}

	public enum Language { CSharp, Vb }

	public enum LineStyle { Solid, Dash, Dot, DashDot, DashDotDot, Double }

	[Flags]
	public enum BorderLines { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }

	public class Border
	{
		public BorderLines Lines { get; set; }
		public Color Color { get; set; } = Color.Black;
		public float Width { get; set; } = 1;
		public LineStyle Style { get; set; }

		public Border Clone() => (Border)MemberwiseClone();

		/// <summary>Draws the border's lines around rect in its colour and width.</summary>
		public void Draw(FRPaintEventArgs e, RectangleF rect)
		{
			using (var pen = new Pen(Color, Width))
			{
				if ((Lines & BorderLines.Left) != 0) e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom);
				if ((Lines & BorderLines.Right) != 0) e.Graphics.DrawLine(pen, rect.Right, rect.Top, rect.Right, rect.Bottom);
				if ((Lines & BorderLines.Top) != 0) e.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
				if ((Lines & BorderLines.Bottom) != 0) e.Graphics.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
			}
		}
	}

	public abstract class FillBase
	{
		public abstract FillBase Clone();

		/// <summary>The brush that paints the fill over rect (FastReport.Fills.cs holds the other kinds).</summary>
		public virtual Brush CreateBrush(RectangleF rect) => new SolidBrush(Color.Transparent);
	}

	public class SolidFill : FillBase
	{
		public SolidFill()
		{
			Color = Color.Transparent;
		}

		public SolidFill(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override FillBase Clone() => new SolidFill(Color);

		public override Brush CreateBrush(RectangleF rect) => new SolidBrush(Color);
	}

	/// <summary>A named set of border, fill, font and text colour.</summary>
	public class Style
	{
		public string Name { get; set; } = string.Empty;
		public Border Border { get; set; } = new Border();
		public FillBase Fill { get; set; } = new SolidFill();
		public FillBase TextFill { get; set; } = new SolidFill(Color.Black);
		public Font Font { get; set; } = new Font("Arial", 10);
		public bool ApplyBorder { get; set; } = true;
		public bool ApplyFill { get; set; } = true;
		public bool ApplyFont { get; set; } = true;
		public bool ApplyTextFill { get; set; } = true;

		public Style Clone() => new Style
		{
			Name = Name,
			Border = Border.Clone(),
			Fill = Fill.Clone(),
			TextFill = TextFill.Clone(),
			Font = Font,
			ApplyBorder = ApplyBorder,
			ApplyFill = ApplyFill,
			ApplyFont = ApplyFont,
			ApplyTextFill = ApplyTextFill,
		};
	}

	/// <summary>Styles in order, found by name; saved as XML.</summary>
	public class StyleCollection : CollectionBase
	{
		public Style this[int index] => (Style)List[index];

		public void Add(Style style) => List.Add(style);

		public void AddRange(Style[] styles)
		{
			foreach (var style in styles)
				List.Add(style);
		}

		public void Remove(Style style) => List.Remove(style);

		public int IndexOf(string name)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].Name == name)
					return i;
			return -1;
		}

		public StyleCollection Clone()
		{
			var copy = new StyleCollection();
			foreach (Style style in List)
				copy.Add(style.Clone());
			return copy;
		}

		public void Save(Stream stream)
		{
			var converter = new FontConverter();
			new XDocument(new XElement("Styles", List.Cast<Style>().Select(s => new XElement("Style",
				new XAttribute("Name", s.Name),
				new XAttribute("Fill.Color", ColorTranslator.ToHtml((s.Fill as SolidFill)?.Color ?? Color.Transparent) + "/" + ((s.Fill as SolidFill)?.Color.A ?? 0)),
				new XAttribute("TextFill.Color", ColorTranslator.ToHtml((s.TextFill as SolidFill)?.Color ?? Color.Black) + "/" + ((s.TextFill as SolidFill)?.Color.A ?? 255)),
				new XAttribute("Font", converter.ConvertToInvariantString(s.Font)),
				new XAttribute("Border.Lines", s.Border.Lines),
				new XAttribute("Border.Color", ColorTranslator.ToHtml(s.Border.Color)),
				new XAttribute("Border.Width", s.Border.Width.ToString(System.Globalization.CultureInfo.InvariantCulture)),
				new XAttribute("ApplyBorder", s.ApplyBorder),
				new XAttribute("ApplyFill", s.ApplyFill),
				new XAttribute("ApplyFont", s.ApplyFont),
				new XAttribute("ApplyTextFill", s.ApplyTextFill))))).Save(stream);
		}

		public void Load(Stream stream)
		{
			Clear();
			var converter = new FontConverter();
			Color ReadColor(string text)
			{
				string[] parts = text.Split('/');
				Color color = ColorTranslator.FromHtml(parts[0]);
				return parts.Length > 1 ? Color.FromArgb(int.Parse(parts[1]), color) : color;
			}
			foreach (var element in XDocument.Load(stream).Root.Elements("Style"))
				Add(new Style
				{
					Name = (string)element.Attribute("Name"),
					Fill = new SolidFill(ReadColor((string)element.Attribute("Fill.Color"))),
					TextFill = new SolidFill(ReadColor((string)element.Attribute("TextFill.Color"))),
					Font = (Font)converter.ConvertFromInvariantString((string)element.Attribute("Font")),
					Border = new Border
					{
						Lines = (BorderLines)Enum.Parse(typeof(BorderLines), (string)element.Attribute("Border.Lines")),
						Color = ColorTranslator.FromHtml((string)element.Attribute("Border.Color")),
						Width = float.Parse((string)element.Attribute("Border.Width"), System.Globalization.CultureInfo.InvariantCulture),
					},
					ApplyBorder = (bool)element.Attribute("ApplyBorder"),
					ApplyFill = (bool)element.Attribute("ApplyFill"),
					ApplyFont = (bool)element.Attribute("ApplyFont"),
					ApplyTextFill = (bool)element.Attribute("ApplyTextFill"),
				});
		}
	}

	/// <summary>The arguments of Draw.</summary>
	public class FRPaintEventArgs
	{
		public FRPaintEventArgs(Graphics graphics, float scaleX, float scaleY, GraphicCache cache)
		{
			Graphics = graphics;
			ScaleX = scaleX;
			ScaleY = scaleY;
			Cache = cache;
		}

		public Graphics Graphics { get; }
		public float ScaleX { get; }
		public float ScaleY { get; }
		public GraphicCache Cache { get; }
	}
}

namespace FastReport.Utils
{
	/// <summary>Report units in pixels (96 dpi).</summary>
	public static class Units
	{
		public const float Millimeters = 3.78f;
		public const float Centimeters = 37.8f;
		public const float Inches = 96f;
	}

	public enum UIStyle { VisualStudio2005, Office2003, Office2007Blue, Office2007Silver, Office2007Black, VistaGlass }

	/// <summary>Writes an object's properties by name (the values a report file keeps for it).</summary>
	public class FRWriter
	{
		internal Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

		/// <summary>The object of the same type with default values; properties equal to its own need not be written.</summary>
		public object DiffObject { get; set; }

		public void WriteStr(string name, string value) => Values[name] = value;

		/// <summary>Writes a reference to another report object by its name.</summary>
		public void WriteRef(string name, Base value) => Values[name] = value?.Name;
	}

	/// <summary>Reads back the properties an FRWriter wrote.</summary>
	public class FRReader
	{
		private readonly Dictionary<string, string> values;

		internal FRReader(Dictionary<string, string> values)
		{
			this.values = values ?? new Dictionary<string, string>();
		}

		/// <summary>The value written under the name, or empty when none was.</summary>
		public string ReadStr(string name) => values.TryGetValue(name, out var value) ? value : string.Empty;

		internal bool HasProperty(string name) => values.ContainsKey(name);
	}

	/// <summary>The functions (and their categories) the report expressions can call.</summary>
	public static partial class RegisteredObjects
	{
		private static readonly Dictionary<string, string> categories = new Dictionary<string, string>();
		private static readonly List<KeyValuePair<string, System.Reflection.MethodInfo>> functions = new List<KeyValuePair<string, System.Reflection.MethodInfo>>();

		/// <summary>Adds a category of functions with its text.</summary>
		public static void AddFunctionCategory(string category, string text)
		{
			lock (categories)
				categories[category] = text;
		}

		/// <summary>Adds a function to a category (once).</summary>
		public static void AddFunction(System.Reflection.MethodInfo function, string category)
		{
			lock (functions)
				if (!functions.Any(f => f.Key == category && f.Value == function))
					functions.Add(new KeyValuePair<string, System.Reflection.MethodInfo>(category, function));
		}
	}

	/// <summary>Pens and brushes kept while drawing.</summary>
	public class GraphicCache : IDisposable
	{
		public void Dispose()
		{
		}
	}
}

namespace FastReport.Format
{
	public abstract class FormatBase
	{
	}

	public class GeneralFormat : FormatBase
	{
	}

	public class FormatCollection : System.Collections.ObjectModel.Collection<FormatBase>
	{
	}

	/// <summary>A .NET format string, e.g. "N2".</summary>
	public class CustomFormat : FormatBase
	{
		public string Format { get; set; } = "G";
	}
}

namespace FastReport.Data
{
	public class Parameter : Base
	{
		public Parameter()
		{
		}

		public Parameter(string name)
		{
			Name = name;
		}

		public object Value { get; set; }
		public Type DataType { get; set; }
		public string Expression { get; set; } = string.Empty;
	}

	/// <summary>A column of a data source (a data source is a column too): its name, its value type and its own columns.</summary>
	public class Column : Base
	{
		public Type DataType { get; set; } = typeof(object);

		public List<Column> Columns { get; } = new List<Column>();
	}

	/// <summary>A data source of the report, known by its alias; Init reads its rows, First/Next walk them.</summary>
	public abstract class DataSourceBase : Column
	{
		private IList rows = new object[0];
		private int current;

		public string Alias { get; set; } = string.Empty;
		public bool Enabled { get; set; } = true;

		/// <summary>The source's rows.</summary>
		protected virtual IList LoadRows() => new object[0];

		/// <summary>Reads the rows; a source with no columns yet takes the first row's properties as its columns.</summary>
		public void Init()
		{
			rows = LoadRows() ?? new object[0];
			current = 0;
			if (Columns.Count == 0 && rows.Count > 0 && rows[0] != null)
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(rows[0]))
					Columns.Add(new Column { Name = property.Name, DataType = property.PropertyType });
		}

		public void First() => current = 0;

		public void Next() => current++;

		public bool HasMoreRows => current < rows.Count;

		public object CurrentRow => HasMoreRows ? rows[current] : null;

		public int RowCount => rows.Count;

		/// <summary>The index of the current row; setting it moves the cursor.</summary>
		public int CurrentRowNo
		{
			get => current;
			set => current = value;
		}
	}

	/// <summary>An object (usually a list) registered with the report.</summary>
	public class BusinessObjectDataSource : DataSourceBase
	{
		public BusinessObjectDataSource(string name, object reference)
		{
			Name = name;
			Alias = name;
			Reference = reference;
		}

		public object Reference { get; }

		/// <summary>The items of the registered object (the object itself when it is no list).</summary>
		protected override IList LoadRows()
		{
			if (Reference is IList list)
				return list;
			if (Reference is IEnumerable items && !(Reference is string))
				return items.Cast<object>().ToList();
			return Reference == null ? new object[0] : new[] { Reference };
		}
	}

	public class DataSourceCollection : IEnumerable
	{
		private readonly List<DataSourceBase> items = new List<DataSourceBase>();

		public int Count => items.Count;

		public DataSourceBase this[int index] => items[index];

		public void Add(DataSourceBase source) => items.Add(source);

		public void Remove(DataSourceBase source) => items.Remove(source);

		public void Clear() => items.Clear();

		public DataSourceBase FindByAlias(string alias) => items.FirstOrDefault(s => s.Alias == alias);

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>The report's data: the sources registered with it.</summary>
	public class Dictionary
	{
		public DataSourceCollection DataSources { get; } = new DataSourceCollection();

		public void ClearRegisteredData() => DataSources.Clear();
	}
}

namespace FastReport.Dialog
{
	/// <summary>A dialog page of a report.</summary>
	public class DialogPage : Base
	{
		public bool Visible { get; set; } = true;

		private ButtonControl acceptButton;
		private ButtonControl cancelButton;

		public DialogPage()
		{
			Controls = new DialogComponentCollection(Form.Controls);
		}

		/// <summary>The form the page is shown in.</summary>
		public System.Windows.Forms.Form Form { get; } = new System.Windows.Forms.Form();

		public DialogComponentCollection Controls { get; }

		public int Width { get => Form.Width; set => Form.Width = value; }
		public int Height { get => Form.Height; set => Form.Height = value; }
		public string Text { get => Form.Text; set => Form.Text = value; }

		/// <summary>The script method run when the page loads.</summary>
		public string LoadEvent { get; set; } = string.Empty;

		public ButtonControl AcceptButton
		{
			get => acceptButton;
			set { acceptButton = value; Form.AcceptButton = value?.Button; }
		}

		public ButtonControl CancelButton
		{
			get => cancelButton;
			set { cancelButton = value; Form.CancelButton = value?.Button; }
		}
	}

	/// <summary>A control on a dialog page; each ...Event names the script method run for the event.</summary>
	public class DialogControl : ComponentBase
	{
		public string ClickEvent { get; set; } = string.Empty;
		public string DoubleClickEvent { get; set; } = string.Empty;
		public string EnterEvent { get; set; } = string.Empty;
		public string KeyDownEvent { get; set; } = string.Empty;
		public string KeyPressEvent { get; set; } = string.Empty;
		public string KeyUpEvent { get; set; } = string.Empty;
		public string LeaveEvent { get; set; } = string.Empty;
		public string MouseDownEvent { get; set; } = string.Empty;
		public string MouseEnterEvent { get; set; } = string.Empty;
		public string MouseLeaveEvent { get; set; } = string.Empty;
		public string MouseMoveEvent { get; set; } = string.Empty;
		public string MouseUpEvent { get; set; } = string.Empty;
		public string PaintEvent { get; set; } = string.Empty;
		public string ResizeEvent { get; set; } = string.Empty;
		public string TextChangedEvent { get; set; } = string.Empty;

		private System.Windows.Forms.Control control = new System.Windows.Forms.Control();

		/// <summary>The WinForms control that shows this one.</summary>
		public System.Windows.Forms.Control Control
		{
			get => control;
			protected set => control = value;
		}

		public System.Drawing.Point Location { get => Control.Location; set => Control.Location = value; }
		public System.Drawing.Size Size { get => Control.Size; set => Control.Size = value; }
		public string Text { get => Control.Text; set => Control.Text = value; }

		public event EventHandler Click
		{
			add => Control.Click += value;
			remove => Control.Click -= value;
		}

		/// <summary>Sets the control up from the object's properties (when its data or layout is set).</summary>
		public virtual void InitializeControl()
		{
		}

		/// <summary>Writes the control's name, place, size and text.</summary>
		public virtual void Serialize(FRWriter writer)
		{
			writer.WriteStr("Name", Name);
			writer.WriteStr("Location", Location.X + "," + Location.Y);
			writer.WriteStr("Size", Size.Width + "," + Size.Height);
			writer.WriteStr("Text", Text);
		}

		/// <summary>Reads back what Serialize wrote.</summary>
		public virtual void Deserialize(FRReader reader)
		{
			if (reader.HasProperty("Name"))
				Name = reader.ReadStr("Name");
			if (TryPair(reader.ReadStr("Location"), out int x, out int y))
				Location = new System.Drawing.Point(x, y);
			if (TryPair(reader.ReadStr("Size"), out int w, out int h))
				Size = new System.Drawing.Size(w, h);
			if (reader.HasProperty("Text"))
				Text = reader.ReadStr("Text");
		}

		private static bool TryPair(string text, out int a, out int b)
		{
			a = b = 0;
			var parts = text.Split(',');
			return parts.Length == 2 && int.TryParse(parts[0], out a) && int.TryParse(parts[1], out b);
		}
	}

	public class CheckBoxControl : DialogControl
	{
		public string CheckedChangedEvent { get; set; } = string.Empty;
	}

	public class RadioButtonControl : DialogControl
	{
		public string CheckedChangedEvent { get; set; } = string.Empty;
	}

	public class ListBoxBaseControl : DialogControl
	{
		public string SelectedIndexChangedEvent { get; set; } = string.Empty;
	}

	public class CheckedListBoxControl : ListBoxBaseControl
	{
		public string ItemCheckEvent { get; set; } = string.Empty;

		public CheckedListBoxControl()
		{
			Control = CheckedListBox;
		}

		public System.Windows.Forms.CheckedListBox CheckedListBox { get; } = new System.Windows.Forms.CheckedListBox();

		public bool CheckOnClick { get => CheckedListBox.CheckOnClick; set => CheckedListBox.CheckOnClick = value; }
		public bool Sorted { get => CheckedListBox.Sorted; set => CheckedListBox.Sorted = value; }

		/// <summary>The data column the items come from (no data is loaded by the stand-in, so DataLoaded is not raised).</summary>
		public string DataColumn { get; set; } = string.Empty;
		public bool AutoFill { get; set; }
		public bool AutoFilter { get; set; }

		public event EventHandler DataLoaded;
	}

	public class TreeViewControl : DialogControl
	{
		public string AfterSelectEvent { get; set; } = string.Empty;
	}

	public class ComboBoxControl : DialogControl
	{
		public string SelectedIndexChangedEvent { get; set; } = string.Empty;
	}

	public class DateTimePickerControl : DialogControl
	{
		public string ValueChangedEvent { get; set; } = string.Empty;
	}
}

namespace FastReport
{
	[Flags]
	public enum PreviewButtons { None = 0, Print = 1, Open = 2, Save = 4, Email = 8, Find = 16, Zoom = 32, Outline = 64, PageSetup = 128, Edit = 256, Watermark = 512, Navigator = 1024, Close = 2048, All = 4095 }

	/// <summary>How the preview window would look (kept).</summary>
	public class PreviewSettings
	{
		public PreviewButtons Buttons { get; set; } = PreviewButtons.All;
		public Icon Icon { get; set; }
		public string SaveInitialDirectory { get; set; }
		public bool ShowInTaskbar { get; set; }
		public string Text { get; set; }
		public PreviewClouds Clouds { get; set; }
		public PreviewExports Exports { get; set; } = PreviewExports.All;
	}
}

namespace FastReport
{
	[Flags]
	public enum PreviewClouds { None = 0, All = -1 }

	[Flags]
	public enum PreviewExports { None = 0, All = -1 }

	public enum PageRange { All, Current, PageNumbers }
}

namespace FastReport.Preview
{


	/// <summary>The preview of a prepared report: a panel that shows the report's name; no pages are drawn.</summary>
	public class PreviewControl : System.Windows.Forms.Panel
	{
		public PreviewButtons Buttons { get; set; } = PreviewButtons.All;
		public bool OutlineVisible { get; set; }
		public bool StatusbarVisible { get; set; } = true;
		public bool ToolbarVisible { get; set; } = true;
		public Point PageOffset { get; set; }
		public string SaveInitialDirectory { get; set; }
		public UIStyle UIStyle { get; set; }

		/// <summary>The report shown, or null.</summary>
		public Report Report { get; private set; }

		internal void ShowReport(Report report)
		{
			Report = report;
			Text = report.ReportInfo.Name;
		}

		public void Clear()
		{
			Report = null;
			Text = string.Empty;
		}

		public void ZoomPageWidth()
		{
		}
	}
}

namespace FastReport.Export.Image { internal class ExportNamespace { } }
namespace FastReport.Export.Html { internal class ExportNamespace { } }
namespace FastReport.Export.OoXML { internal class ExportNamespace { } }
namespace FastReport.Export.Svg { internal class ExportNamespace { } }
namespace FastReport.Export.Email
{
	/// <summary>The sender's mail settings for e-mailing a report (kept; nothing is sent).</summary>
	public class EmailSettings
	{
		public string Address { get; set; }
		public string Host { get; set; }
		public string MessageTemplate { get; set; }
		public string Name { get; set; }
		public string Password { get; set; }
		public string UserName { get; set; }
	}
}
namespace FastReport.Design
{
	public class DesignerRestrictions
	{
	}

	/// <summary>How the designer window would look (kept; there is no designer).</summary>
	public class DesignerSettings
	{
		public object ApplicationConnection { get; set; }
		public Font DefaultFont { get; set; }
		public Icon Icon { get; set; }
		public DesignerRestrictions Restrictions { get; set; } = new DesignerRestrictions();
		public bool ShowInTaskbar { get; set; }
		public string Text { get; set; }
		public bool EmbeddedPreview { get; set; } = true;
	}
}
namespace FastReport.Engine { internal class EngineNamespace { } }

namespace FastReport.Dialog
{
	public class ButtonControl : DialogControl
	{
		public ButtonControl()
		{
			Control = Button;
		}

		public System.Windows.Forms.Button Button { get; } = new System.Windows.Forms.Button();

		public System.Windows.Forms.DialogResult DialogResult { get => Button.DialogResult; set => Button.DialogResult = value; }
	}

	/// <summary>A control that holds others.</summary>
	public class ParentControl : DialogControl
	{
		public ParentControl()
		{
			Control = new System.Windows.Forms.Panel();
			Controls = new DialogComponentCollection(Control.Controls);
		}

		public DialogComponentCollection Controls { get; }
	}

	/// <summary>The controls of a dialog page or parent control; each added one is shown in its owner's WinForms control.</summary>
	public class DialogComponentCollection : System.Collections.ObjectModel.Collection<DialogControl>
	{
		private readonly System.Windows.Forms.Control.ControlCollection shown;

		internal DialogComponentCollection(System.Windows.Forms.Control.ControlCollection shown)
		{
			this.shown = shown;
		}

		protected override void InsertItem(int index, DialogControl item)
		{
			base.InsertItem(index, item);
			shown.Add(item.Control);
		}
	}
}

namespace FastReport.Export
{

	/// <summary>An export of a prepared report to files: the stand-in writes the prepared report's text (its name and
	/// data; the name alone when it was not prepared) into the file, or into each page's file.</summary>
	public abstract class ExportBase
	{
		public bool AllowOpenAfter { get; set; }
		public bool ShowProgress { get; set; } = true;
		public PageRange PageRange { get; set; }
		public bool HasMultipleFiles { get; set; }
		// the settings an export is given (kept, not applied: the stand-in writes text)
		public bool OpenAfterExport { get; set; }
		public Report Parent { get; set; }
		public string Name { get; set; }
		public string Creator { get; set; }
		public int JpegQuality { get; set; }
		public bool Wysiwyg { get; set; }
		public bool PageBreaks { get; set; }

		internal void Export(Report report, Stream stream)
		{
			var bytes = System.Text.Encoding.UTF8.GetBytes(report.PreparedPages?.Text ?? report.ReportInfo.Name ?? string.Empty);
			stream.Write(bytes, 0, bytes.Length);
		}

		internal void Export(Report report, string fileName)
		{
			int pages = Math.Max(report.PreparedPages?.Count ?? 0, 1);
			string text = report.PreparedPages?.Text ?? report.ReportInfo.Name ?? string.Empty;
			if (!HasMultipleFiles)
			{
				File.WriteAllText(fileName, text);
				return;
			}
			string name = Path.Combine(Path.GetDirectoryName(fileName) ?? string.Empty, Path.GetFileNameWithoutExtension(fileName));
			for (int i = 1; i <= pages; i++)
				File.WriteAllText(name + "." + i + Path.GetExtension(fileName), text);
		}
	}
}

namespace FastReport.Export.Pdf
{
	public class PDFExport : ExportBase
	{
		public enum PdfStandard { None, PdfA_2a, PdfA_3b, PdfX_3, PdfX_4 }
		public bool AllowCopy { get; set; }
		public bool AllowModify { get; set; }
		public bool AllowPrint { get; set; }
		public string Author { get; set; }
		public bool FitWindow { get; set; }
		public PdfStandard PdfCompliance { get; set; }
		public bool EmbeddingFonts { get; set; }
		public bool InteractiveForms { get; set; }
	}
}

namespace FastReport.Export.Html
{
	public enum HTMLExportFormat { HTML, MessageHTML }
	public enum HtmlSizeUnits { Pixel, Percent }
	public enum ImageFormat { Bmp, Png, Jpeg, Gif, Tiff, Metafile }

	public class HTMLExport : ExportBase
	{
		public bool SinglePage { get; set; }
		public bool Navigator { get; set; }
		public bool Pictures { get; set; }
		public bool Print { get; set; }
		public HTMLExportFormat Format { get; set; }
		public bool Layers { get; set; }
		public bool SubFolder { get; set; }
		public bool SaveStreams { get; set; }
		public ImageFormat ImageFormat { get; set; }
		public HtmlSizeUnits WidthUnits { get; set; }
		public bool EmbedPictures { get; set; }
		// the files and streams an export made beside its page (none: the stand-in writes one file)
		public System.Collections.Generic.List<string> GeneratedFiles { get; } = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<Stream> GeneratedStreams { get; } = new System.Collections.Generic.List<Stream>();
	}
}

namespace FastReport.Export.Xml
{
	public class XMLExport : ExportBase
	{
	}
}

namespace FastReport.Export.OoXML
{
	public class Excel2007Export : ExportBase
	{
	}

	public class Word2007Export : ExportBase
	{
	}
}

namespace FastReport.Export.Image
{
	public class ImageExport : ExportBase
	{
	}
}

namespace FastReport.Design
{
	/// <summary>The report designer (reports are not designed here; no designer is made).</summary>
	public class Designer : System.Windows.Forms.UserControl
	{
		public bool Modified { get; private set; }

		public void SetModified() => Modified = true;
	}
}

namespace FastReport.Export.Odf
{
	public class ODSExport : ExportBase
	{
	}

	public class ODTExport : ExportBase
	{
	}
}

namespace FastReport.Export.RichText
{
	public enum RTFImageFormat { Metafile, Jpeg, Png }

	public class RTFExport : ExportBase
	{
		public RTFImageFormat ImageFormat { get; set; }
	}
}
