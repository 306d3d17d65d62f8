// Stand-in for FastColoredTextBox (FastColoredTextBoxNS), not served by NuGet here: a user control that
// holds one multiline WinForms text box; it keeps its settings and text, with no highlighting or painting;
// places and ranges of the text, and a completion menu that offers the items fitting the word at the caret.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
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

		/// <summary>The hint shown by OnToolTip.</summary>
		public ToolTip ToolTip { get; set; } = new ToolTip();

		/// <summary>The whole text as a range.</summary>
		public Range Range => new Range(this, new Place(0, 0), PlaceOf(box.TextLength));

		private Place PlaceOf(int index)
		{
			int line = box.GetLineFromCharIndex(index);
			return new Place(index - box.GetFirstCharIndexFromLine(line), line);
		}

		internal int IndexOf(Place place)
		{
			if (place.iLine < 0)
				return -1;
			int first = box.GetFirstCharIndexFromLine(Math.Min(place.iLine, Math.Max(0, box.Lines.Length - 1)));
			return Math.Max(0, Math.Min(box.TextLength, (first < 0 ? 0 : first) + place.iChar));
		}

		/// <summary>The place (line and character) nearest to a point of the box.</summary>
		public Place PointToPlace(Point point) => PlaceOf(box.GetCharIndexFromPosition(point));

		/// <summary>The point where a place's character stands.</summary>
		public Point PlaceToPoint(Place place)
		{
			int index = IndexOf(place);
			return index < 0 ? Point.Empty : box.GetPositionFromCharIndex(index);
		}

		/// <summary>Shows the hint of the word under the mouse (nothing by default).</summary>
		protected virtual void OnToolTip()
		{
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			OnToolTip();
		}
	}

	/// <summary>A place of the text: a character of a line.</summary>
	public struct Place
	{
		public int iChar;
		public int iLine;

		public Place(int iChar, int iLine)
		{
			this.iChar = iChar;
			this.iLine = iLine;
		}
	}

	/// <summary>A part of the text between two places.</summary>
	public class Range
	{
		private readonly FastColoredTextBox tb;

		public Range(FastColoredTextBox tb, Place start, Place end)
		{
			this.tb = tb;
			Start = start;
			End = end;
		}

		public Place Start { get; }
		public Place End { get; }

		public string Text
		{
			get
			{
				int a = tb.IndexOf(Start), b = tb.IndexOf(End);
				if (a < 0 || b < 0)
					return string.Empty;
				return tb.Text.Substring(Math.Min(a, b), Math.Abs(b - a));
			}
		}

		/// <summary>The range around this one's start that the pattern matches (the text there), or an empty range.</summary>
		public Range GetFragment(string allowedSymbolsPattern)
		{
			int at = tb.IndexOf(Start);
			string text = tb.Text;
			foreach (Match match in Regex.Matches(text, allowedSymbolsPattern))
				if (match.Index <= at && at <= match.Index + match.Length)
					return new Range(tb, ToPlace(match.Index), ToPlace(match.Index + match.Length));
			return new Range(tb, Start, Start);
		}

		private Place ToPlace(int index)
		{
			string text = tb.Text.Substring(0, Math.Min(index, tb.Text.Length));
			int line = text.Count(c => c == '\n');
			int lineStart = text.LastIndexOf('\n') + 1;
			return new Place(index - lineStart, line);
		}

		/// <summary>Gives the matches of the pattern a style (kept; the box highlights nothing).</summary>
		public void SetStyle(Style style, string regexPattern, RegexOptions options)
		{
		}

		/// <summary>Takes the styles off the range (none are shown).</summary>
		public void ClearStyle(params Style[] styles)
		{
		}
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(Range changedRange)
		{
			ChangedRange = changedRange;
		}

		public Range ChangedRange { get; }
	}

	/// <summary>The hint asked for the word at a place.</summary>
	public class ToolTipNeededEventArgs : EventArgs
	{
		public ToolTipNeededEventArgs(Place place, string hoveredWord)
		{
			Place = place;
			HoveredWord = hoveredWord;
		}

		public Place Place { get; }
		public string HoveredWord { get; }
		public string ToolTipText { get; set; }
		public string ToolTipTitle { get; set; }
		public ToolTipIcon ToolTipIcon { get; set; }
	}

	public enum CompareResult { Hidden, Visible, VisibleAndSelected }

	/// <summary>A completion: its text, whether it fits what was typed, and the text it puts in.</summary>
	public class AutocompleteItem
	{
		public AutocompleteItem()
		{
		}

		public AutocompleteItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		/// <summary>Visible when the item's text starts with the typed fragment (case ignored).</summary>
		public virtual CompareResult Compare(string fragmentText) =>
			Text != null && Text.StartsWith(fragmentText ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) ? CompareResult.Visible : CompareResult.Hidden;

		public virtual string GetTextForReplace() => Text;

		public override string ToString() => Text;
	}

	/// <summary>A completion that puts in a snippet (its ^ marks the caret, which is dropped here).</summary>
	public class SnippetAutocompleteItem : AutocompleteItem
	{
		public SnippetAutocompleteItem(string snippet) : base(snippet.Replace("\r", ""))
		{
		}

		public override string GetTextForReplace() => Text.Replace("^", string.Empty);
	}

	/// <summary>The completions a menu offers.</summary>
	public class AutocompleteListView
	{
		internal List<AutocompleteItem> Items { get; } = new List<AutocompleteItem>();

		public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
		{
			Items.Clear();
			Items.AddRange(items);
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

	/// <summary>The drop-down list of completions of a text box: shows the items that fit the word before the caret; a click puts one in.</summary>
	public class AutocompleteMenu : ToolStripDropDown
	{
		private readonly FastColoredTextBox textBox;

		public AutocompleteMenu(FastColoredTextBox tb)
		{
			textBox = tb;
		}

		public new AutocompleteListView Items { get; } = new AutocompleteListView();

		public Color SelectedColor { get; set; }

		/// <summary>The characters of the word the items are fitted to (a regex of one character).</summary>
		public string SearchPattern { get; set; } = @"[\w\.]";

		/// <summary>Whether the Tab key takes the selected item.</summary>
		public bool AllowTabKey { get; set; }

		/// <summary>Shows the items fitting the word before the caret (all of them when forced and none fits).</summary>
		public void Show(bool forced)
		{
			var box = textBox.Controls.OfType<TextBox>().FirstOrDefault();
			if (box == null)
				return;
			int caret = box.SelectionStart;
			int start = caret;
			while (start > 0 && System.Text.RegularExpressions.Regex.IsMatch(box.Text[start - 1].ToString(), SearchPattern))
				start--;
			string fragment = box.Text.Substring(start, caret - start);
			var fitting = Items.Items.Where(i => i.Compare(fragment) != CompareResult.Hidden).ToList();
			if (fitting.Count == 0 && forced)
				fitting = Items.Items.ToList();
			base.Items.Clear();
			foreach (var item in fitting)
			{
				var entry = new ToolStripMenuItem(item.Text);
				entry.Click += (s, e) =>
				{
					box.Select(start, caret - start);
					box.SelectedText = item.GetTextForReplace();
				};
				base.Items.Add(entry);
			}
			if (base.Items.Count > 0)
				Show(box, box.GetPositionFromCharIndex(Math.Max(0, caret - 1)) + new Size(0, textBox.CharHeight > 0 ? textBox.CharHeight : box.Font.Height));
		}
	}
}
