// Stand-in for FastColoredTextBox (FastColoredTextBoxNS), not served by NuGet here: a user control that
// holds one multiline WinForms text box; it keeps its settings and text, with no highlighting or painting.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
	public enum Language
	{
		Custom,
		CSharp,
		VB,
		HTML,
		XML,
		SQL,
		PHP,
		JS,
		Lua,
		JSON
	}

	/// <summary>A text editor: Text, WordWrap and colours pass to the inner box.</summary>
	public class FastColoredTextBox : UserControl, ISupportInitialize
	{
		private readonly TextBox box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

		public FastColoredTextBox()
		{
			Controls.Add(box);
			box.TextChanged += (s, e) => OnTextChanged(e);
		}

		[Browsable(true)]
		public override string Text
		{
			get => box.Text;
			set => box.Text = value;
		}

		public bool WordWrap
		{
			get => box.WordWrap;
			set => box.WordWrap = value;
		}

		public override Color BackColor
		{
			get => box.BackColor;
			set => base.BackColor = box.BackColor = value;
		}

		public override Color ForeColor
		{
			get => box.ForeColor;
			set => base.ForeColor = box.ForeColor = value;
		}

		public Brush BackBrush { get; set; }
		public int CharHeight { get; set; }
		public int CharWidth { get; set; }
		public string CommentPrefix { get; set; }
		public Color DisabledColor { get; set; }
		public bool IsReplaceMode { get; set; }
		public Language Language { get; set; }
		public char LeftBracket { get; set; }
		public char RightBracket { get; set; }
		public Padding Paddings { get; set; }
		public Color SelectionColor { get; set; }
		public Color CaretColor { get; set; }
		public bool ShowLineNumbers { get; set; }
		public int Zoom { get; set; } = 100;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>How a range of text is drawn; the stand-in highlights nothing, so a style is only kept.</summary>
	public abstract class Style : System.IDisposable
	{
		public virtual void Dispose()
		{
		}
	}

	/// <summary>Text drawn with a fore and back brush and a font style (kept).</summary>
	public class TextStyle : Style
	{
		public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
		{
			ForeBrush = foreBrush;
			BackgroundBrush = backgroundBrush;
			FontStyle = fontStyle;
		}

		public Brush ForeBrush { get; set; }
		public Brush BackgroundBrush { get; set; }
		public FontStyle FontStyle { get; set; }
	}

	/// <summary>The drop-down list of completions of a text box.</summary>
	public class AutocompleteMenu : ToolStripDropDown
	{
		private readonly FastColoredTextBox textBox;

		public AutocompleteMenu(FastColoredTextBox tb)
		{
			textBox = tb;
		}
	}
}
