// Stand-in for DevExpress.XtraRichEdit (DevExpress is not served by NuGet here): the rich edit
// control is a WinForms RichTextBox and its document edits the box's text and character formats by
// position. An image is kept as an object-replacement character at its position (the box shows no
// picture); images and hyperlinks keep their ranges as text is inserted or deleted before them.
// Only the members the code calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
	/// <summary>A rich text editor on a RichTextBox; Document edits its content.</summary>
	public class RichEditControl : Control
	{
		public RichEditControl()
		{
			Box = new RichTextBox { Dock = DockStyle.Fill, DetectUrls = false };
			Box.MouseUp += (sender, e) => { if (e.Button == MouseButtons.Right) ShowPopupMenu(e.Location); };
			Box.MouseClick += OnBoxMouseClick;
			Controls.Add(Box);
			Document = new Document(Box);
		}

		internal RichTextBox Box { get; }

		public Document Document { get; }

		public string RtfText
		{
			get => Box.Rtf;
			set => Box.Rtf = value;
		}

		public override string Text
		{
			get => Box.Text;
			set => Box.Text = value;
		}

		public bool ReadOnly
		{
			get => Box.ReadOnly;
			set => Box.ReadOnly = value;
		}

		public void ScrollToCaret() => Box.ScrollToCaret();

		/// <summary>Raised on a right click with the context menu (Copy), which is then shown unless emptied.</summary>
		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public RichEditViewType ActiveViewType { get; set; } = RichEditViewType.PrintLayout;

		public RichEditAppearance Appearance { get; } = new RichEditAppearance();

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get => Box.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default;
			set => Box.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
		}

		public DocumentLayoutUnit LayoutUnit { get; set; }

		private RichEditControlOptions options;
		/// <summary>The scroll bars' visibility sets the box's scroll bars; the rest is kept.</summary>
		public RichEditControlOptions Options => options ??= new RichEditControlOptions(Box);

		public bool ShowCaretInReadOnly { get; set; } = true;

		public bool EnableToolTips { get; set; }

		public RichEditViews Views { get; } = new RichEditViews();

		/// <summary>Raised on a click on a hyperlink's text (Control: the Ctrl key was down).</summary>
		public event HyperlinkClickEventHandler HyperlinkClick;

		private void OnBoxMouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			int index = Box.GetCharIndexFromPosition(e.Location);
			var link = Document.Hyperlinks.FirstOrDefault(l => index >= l.Range.StartIndex && index < l.Range.StartIndex + l.Range.Length);
			if (link != null)
				HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs(link, (ModifierKeys & Keys.Control) == Keys.Control));
		}

		protected internal void ShowPopupMenu(System.Drawing.Point location)
		{
			var menu = new DevExpress.Utils.Menu.DXSubMenuItem();
			menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Copy", (sender, e) => Box.Copy()));
			PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
			if (menu.Items.Count > 0)
				menu.DropDown.Show(Box, location);
		}

		/// <summary>The text as HTML: setting it shows its text (tags dropped, line breaks and entities kept); getting it gives the text as HTML.</summary>
		public string HtmlText
		{
			get => "<html><body>" + System.Net.WebUtility.HtmlEncode(Box.Text).Replace("\n", "<br>") + "</body></html>";
			set
			{
				var text = System.Text.RegularExpressions.Regex.Replace(value ?? string.Empty, @"<\s*(br|/p|/div)\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", string.Empty);
				Box.Text = System.Net.WebUtility.HtmlDecode(text).Trim('\r', '\n');
			}
		}
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXSubMenuItem menu)
		{
			Menu = menu;
		}

		public DevExpress.Utils.Menu.DXSubMenuItem Menu { get; }
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public enum RichEditViewType { Simple, Draft, PrintLayout }

	public class HyperlinkClickEventArgs : EventArgs
	{
		public HyperlinkClickEventArgs(DevExpress.XtraRichEdit.API.Native.Hyperlink hyperlink, bool control)
		{
			Hyperlink = hyperlink;
			Control = control;
		}

		public DevExpress.XtraRichEdit.API.Native.Hyperlink Hyperlink { get; }
		public bool Control { get; }
		public bool Handled { get; set; }
	}

	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

	public class SimpleView
	{
		public Padding Padding { get; set; }
	}

	public class RichEditViews
	{
		public SimpleView SimpleView { get; } = new SimpleView();
	}

	public class CopyPasteOptions
	{
		public bool MaintainDocumentSectionSettings { get; set; } = true;
	}

	public class FieldOptions
	{
		public bool UseCurrentCultureDateTimeFormat { get; set; } = true;
	}

	public class MailMergeOptions
	{
		public bool KeepLastParagraph { get; set; } = true;
	}

	public enum DocumentLayoutUnit { Document, Twip, Pixel }

	public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

	public enum RichEditRulerVisibility { Auto, Visible, Hidden }

	public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }

	public class RichEditAppearance
	{
		public DevExpress.Utils.AppearanceObject Text { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public class RichEditBehaviorOptions
	{
		public float MaxZoomFactor { get; set; } = 5f;
		public float MinZoomFactor { get; set; } = 0.09f;
		public DocumentCapability Zooming { get; set; }

		public DocumentCapability Drop { get; set; }
	}

	public class RichEditRulerOptions
	{
		public RichEditRulerVisibility Visibility { get; set; }
	}

	public class RichEditScrollbarOptions
	{
		private readonly System.Action changed;

		internal RichEditScrollbarOptions(System.Action changed)
		{
			this.changed = changed;
		}

		private RichEditScrollbarVisibility visibility;
		public RichEditScrollbarVisibility Visibility
		{
			get => visibility;
			set { visibility = value; changed(); }
		}
	}

	public class RichEditControlOptions
	{
		internal RichEditControlOptions(RichTextBox box)
		{
			void Apply()
			{
				var h = HorizontalScrollbar?.Visibility != RichEditScrollbarVisibility.Hidden;
				var v = VerticalScrollbar?.Visibility != RichEditScrollbarVisibility.Hidden;
				box.ScrollBars = h && v ? RichTextBoxScrollBars.Both : h ? RichTextBoxScrollBars.Horizontal
					: v ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
			}
			HorizontalScrollbar = new RichEditScrollbarOptions(Apply);
			VerticalScrollbar = new RichEditScrollbarOptions(Apply);
		}

		public RichEditBehaviorOptions Behavior { get; } = new RichEditBehaviorOptions();
		public RichEditRulerOptions HorizontalRuler { get; } = new RichEditRulerOptions();
		public RichEditRulerOptions VerticalRuler { get; } = new RichEditRulerOptions();
		public RichEditScrollbarOptions HorizontalScrollbar { get; }
		public RichEditScrollbarOptions VerticalScrollbar { get; }
		public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();
		public FieldOptions Fields { get; } = new FieldOptions();
		public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
	}
}

namespace DevExpress.Utils.Commands
{
	/// <summary>An action on a control, run by Execute.</summary>
	public abstract class Command
	{
		public abstract void Execute();
	}
}

namespace DevExpress.XtraRichEdit.Commands
{
	/// <summary>Moves the caret to the end of its line (the next line break or the end of the text).</summary>
	public class EndOfLineCommand : DevExpress.Utils.Commands.Command
	{
		private readonly RichEditControl control;

		public EndOfLineCommand(RichEditControl control)
		{
			this.control = control;
		}

		public override void Execute()
		{
			var doc = control.Document;
			string text = doc.Text;
			int pos = Math.Min(doc.CaretPosition.ToInt(), text.Length);
			if (pos < text.Length && text[pos] == '\n')
				pos++;
			int end = text.IndexOf('\n', pos);
			doc.CaretPosition = doc.CreatePosition(end < 0 ? text.Length : end);
		}
	}
}

namespace DevExpress.XtraRichEdit.API.Native
{
	/// <summary>A place in a document, as a character index.</summary>
	public class DocumentPosition
	{
		private readonly int position;

		internal DocumentPosition(int position)
		{
			this.position = position;
		}

		public int ToInt() => position;
	}

	/// <summary>A run of a document's characters.</summary>
	public class DocumentRange
	{
		internal DocumentRange(int start, int length)
		{
			StartIndex = start;
			Length = length;
		}

		internal int StartIndex { get; set; }
		public int Length { get; internal set; }
		public DocumentPosition Start => new DocumentPosition(StartIndex);
		public DocumentPosition End => new DocumentPosition(StartIndex + Length);
	}

	/// <summary>The character format of a range, applied by EndUpdateCharacters; null leaves a format as it is.</summary>
	public class CharacterProperties
	{
		internal CharacterProperties(DocumentRange range)
		{
			Range = range;
		}

		internal DocumentRange Range { get; }
		public bool? Bold { get; set; }
		public bool? Italic { get; set; }
		public Color? ForeColor { get; set; }
		public float? FontSize { get; set; }
	}

	public class DocumentImage
	{
		internal DocumentImage(DocumentRange range, Image image)
		{
			Range = range;
			Image = image;
		}

		public DocumentRange Range { get; }
		public Image Image { get; }
		public string Uri { get; set; }
	}

	public class DocumentImageCollection
	{
		private readonly Document document;

		internal DocumentImageCollection(Document document)
		{
			this.document = document;
		}

		internal List<DocumentImage> Items { get; } = new List<DocumentImage>();

		/// <summary>Puts the image in at the position (as one character).</summary>
		public DocumentImage Insert(DocumentPosition position, Image image)
		{
			var range = document.InsertText(position, Document.ImageCharacter.ToString());
			var item = new DocumentImage(range, image);
			Items.Add(item);
			return item;
		}

		/// <summary>The images within the range, in order.</summary>
		public ReadOnlyCollection<DocumentImage> Get(DocumentRange range)
		{
			return Items.Where(i => i.Range.StartIndex >= range.StartIndex && i.Range.StartIndex < range.StartIndex + range.Length)
				.OrderBy(i => i.Range.StartIndex).ToList().AsReadOnly();
		}
	}

	public class Hyperlink
	{
		internal Hyperlink(DocumentRange range)
		{
			Range = range;
		}

		public DocumentRange Range { get; }
		public string NavigateUri { get; set; }
	}

	public class HyperlinkCollection : Collection<Hyperlink>
	{
		public Hyperlink Create(DocumentRange range)
		{
			var link = new Hyperlink(range);
			Add(link);
			return link;
		}
	}

	/// <summary>The content of a rich edit control.</summary>
	public class Document
	{
		internal const char ImageCharacter = '\uFFFC';
		private readonly RichTextBox box;
		private int updates;

		internal Document(RichTextBox box)
		{
			this.box = box;
			Images = new DocumentImageCollection(this);
		}

		internal string Text => box.Text;

		public DocumentImageCollection Images { get; }
		public HyperlinkCollection Hyperlinks { get; } = new HyperlinkCollection();
		public DocumentRange Range => new DocumentRange(0, box.TextLength);

		public string RtfText
		{
			get => box.Rtf;
			set => box.Rtf = value;
		}

		public DocumentPosition CaretPosition
		{
			get => new DocumentPosition(box.SelectionStart);
			set
			{
				box.SelectionStart = value.ToInt();
				box.SelectionLength = 0;
			}
		}

		internal DocumentPosition CreatePosition(int position) => new DocumentPosition(position);

		public DocumentRange CreateRange(int start, int length) => new DocumentRange(Math.Max(0, start), length);

		public string GetText(DocumentRange range)
		{
			int start = Math.Min(range.StartIndex, box.TextLength);
			return box.Text.Substring(start, Math.Min(range.Length, box.TextLength - start));
		}

		public DocumentRange AppendText(string text) => InsertText(new DocumentPosition(box.TextLength), text);

		/// <summary>Puts the text in at the position; images and links at or after it move along.</summary>
		public DocumentRange InsertText(DocumentPosition position, string text)
		{
			text = (text ?? string.Empty).Replace("\r\n", "\n");
			int at = Math.Min(position.ToInt(), box.TextLength);
			box.Select(at, 0);
			box.SelectedText = text;
			Shift(at, text.Length);
			return new DocumentRange(at, text.Length);
		}

		/// <summary>Takes out the range's characters with the images and links in it.</summary>
		public void Delete(DocumentRange range)
		{
			int start = range.StartIndex, length = range.Length;
			box.Select(start, length);
			box.SelectedText = string.Empty;
			Images.Items.RemoveAll(i => i.Range.StartIndex >= start && i.Range.StartIndex < start + length);
			foreach (var link in Hyperlinks.Where(l => l.Range.StartIndex >= start && l.Range.StartIndex < start + length).ToList())
				Hyperlinks.Remove(link);
			Shift(start + length, -length);
		}

		private void Shift(int from, int by)
		{
			foreach (var image in Images.Items.Where(i => i.Range.StartIndex >= from))
				image.Range.StartIndex += by;
			foreach (var link in Hyperlinks.Where(l => l.Range.StartIndex >= from))
				link.Range.StartIndex += by;
		}

		public CharacterProperties BeginUpdateCharacters(DocumentRange range) => new CharacterProperties(range);

		/// <summary>Applies the format to the range's characters.</summary>
		public void EndUpdateCharacters(CharacterProperties properties)
		{
			var range = properties.Range;
			box.Select(range.StartIndex, range.Length);
			var font = box.SelectionFont ?? box.Font;
			var style = font.Style;
			if (properties.Bold.HasValue)
				style = properties.Bold.Value ? style | FontStyle.Bold : style & ~FontStyle.Bold;
			if (properties.Italic.HasValue)
				style = properties.Italic.Value ? style | FontStyle.Italic : style & ~FontStyle.Italic;
			box.SelectionFont = new Font(font.FontFamily, properties.FontSize ?? font.Size, style);
			if (properties.ForeColor.HasValue)
				box.SelectionColor = properties.ForeColor.Value;
			box.Select(range.StartIndex + range.Length, 0);
		}

		public void BeginUpdate()
		{
			if (updates++ == 0)
				box.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updates > 0 && --updates == 0)
				box.ResumeLayout();
		}
	}
}
