// Stand-in for DevExpress.Utils (DevExpress is not served by NuGet here): plain types and an image
// collection holding its images and keys; only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using System.Data;
using DevExpress.XtraEditors.Popup;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }

	public enum HorzAlignment { Default, Near, Center, Far }

	public enum VertAlignment { Default, Top, Center, Bottom }

	public enum Locations { Default, Left, Top, Right, Bottom }

	public enum FormatType { None, Numeric, DateTime, Custom }

	/// <summary>How a value is shown: FormatString applied as string.Format's format for the value's type.</summary>
	public partial class FormatInfo
	{
		public string FormatString { get; set; } = string.Empty;
		public FormatType FormatType { get; set; }
	}

	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

	public enum WordWrap { Default, NoWrap, Wrap }

	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	public class TextOptions
	{
		public Trimming Trimming { get; set; }
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
	}

	/// <summary>Font and colours kept for an element; nothing paints with them.</summary>
	public partial class AppearanceObject
	{
		private Font font;

		/// <summary>The font set on the element, else the default font (as DevExpress answers: never null).</summary>
		public Font Font { get => font ?? DefaultFont; set => font = value; }

		/// <summary>Whether a font was set on this appearance (the grid and layout apply only those).</summary>
		internal bool HasFont => font != null;
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();

		/// <summary>The font set on the element, or the default font when none is.</summary>
		public Font GetFont() => Font ?? SystemFonts.DefaultFont;

		public Color BorderColor { get; set; }
		public Image Image { get; set; }
		public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;

		/// <summary>The font every appearance starts from.</summary>
		public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;

		/// <summary>A brush of the fore colour.</summary>
		public Brush GetForeBrush(DevExpress.Utils.Drawing.GraphicsCache cache) => new SolidBrush(ForeColor);

		/// <summary>Takes the other appearance's font, colours and options.</summary>
		public void Assign(AppearanceObject source)
		{
			if (source == null)
				return;
			font = source.font;
			ForeColor = source.ForeColor;
			BackColor = source.BackColor;
			BackColor2 = source.BackColor2;
			BorderColor = source.BorderColor;
			Image = source.Image;
			Options.UseFont = source.Options.UseFont;
			Options.UseForeColor = source.Options.UseForeColor;
			Options.UseBackColor = source.Options.UseBackColor;
			Options.UseTextOptions = source.Options.UseTextOptions;
		}

		/// <summary>The font style added to the font (kept).</summary>
		public FontStyle FontStyleDelta { get; set; }

		public static AppearanceObject EmptyAppearance { get; } = new AppearanceObject();

		public Color GetForeColor() => ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor;

		public Color GetBackColor() => BackColor.IsEmpty ? SystemColors.Control : BackColor;

		public Brush GetBackBrush(DevExpress.Utils.Drawing.GraphicsCache cache) => new SolidBrush(GetBackColor());

		public StringFormat GetStringFormat() => new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center };

		/// <summary>Fills the bounds with the back colour.</summary>
		public void DrawBackground(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds)
		{
			using (var brush = GetBackBrush(cache))
				cache.Graphics.FillRectangle(brush, bounds);
		}

		/// <summary>Draws the text in the bounds with the font and fore colour.</summary>
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
		{
			using (var brush = new SolidBrush(GetForeColor()))
			using (var format = GetStringFormat())
				cache.Graphics.DrawString(text ?? string.Empty, GetFont(), brush, bounds, format);
		}
	}

	public class AppearanceOptions
	{
		public bool UseFont { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseTextOptions { get; set; }

		public bool UseImage { get; set; }
		public bool UseImageAlign { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseImageIndex { get; set; }
		public bool UseImageList { get; set; }
	}

	/// <summary>The images of an ImageCollection with their keys, in order.</summary>
	public partial class Images : IEnumerable<Image>
	{
		private readonly List<Image> images = new List<Image>();

		public List<string> Keys { get; } = new List<string>();

		public int Count => images.Count;

		public Image this[int index] => images[index];

		/// <summary>The image stored under the key, or null when none is.</summary>
		public Image this[string key]
		{
			get
			{
				int index = Keys.IndexOf(key);
				return index < 0 ? null : images[index];
			}
		}

		public int Add(Image image, string key = null)
		{
			images.Add(image);
			Keys.Add(key ?? string.Empty);
			return images.Count - 1;
		}

		/// <summary>Puts the image in at the index (at the end when past it).</summary>
		public void Insert(int index, Image image, string key = null)
		{
			index = Math.Max(0, Math.Min(index, images.Count));
			images.Insert(index, image);
			Keys.Insert(index, key ?? string.Empty);
		}

		public void SetKeyName(int index, string name)
		{
			if (index >= 0 && index < Keys.Count)
				Keys[index] = name;
		}

		public void Clear()
		{
			images.Clear();
			Keys.Clear();
		}

		public IEnumerator<Image> GetEnumerator() => images.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => images.GetEnumerator();
	}

	/// <summary>The images and keys that a designer stores for an ImageCollection.</summary>
	[Serializable]
	public class ImageCollectionStreamer
	{
		public List<Image> Images { get; } = new List<Image>();
		public List<string> Keys { get; } = new List<string>();
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		public ImageCollection()
		{
		}

		public ImageCollection(IContainer container)
		{
			container?.Add(this);
		}

		public Size ImageSize { get; set; } = new Size(16, 16);

		public Images Images { get; } = new Images();

		/// <summary>Setting it loads the streamed images and keys in place of the present ones.</summary>
		public ImageCollectionStreamer ImageStream
		{
			get
			{
				var streamer = new ImageCollectionStreamer();
				for (int i = 0; i < Images.Count; i++)
				{
					streamer.Images.Add(Images[i]);
					streamer.Keys.Add(Images.Keys[i]);
				}
				return streamer;
			}
			set
			{
				Images.Clear();
				if (value == null)
					return;
				for (int i = 0; i < value.Images.Count; i++)
					Images.Add(value.Images[i], i < value.Keys.Count ? value.Keys[i] : null);
			}
		}

		public void AddImage(Image image) => Images.Add(image);

		/// <summary>Puts the image in at the index under the key (the resource type it came from is not needed).</summary>
		public void InsertImage(Image image, string key, Type resourceType, int index) => Images.Insert(index, image, key);

		public void AddImage(Image image, string key) => Images.Add(image, key);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public Color TransparentColor { get; set; } = Color.Transparent;

		/// <summary>Puts a gallery image in at the index under the name (the gallery path is not kept).</summary>
		public void InsertGalleryImage(string name, string galleryPath, Image image, int index) => Images.Insert(index, image, name);

		public void Clear() => Images.Clear();
	}
}

namespace DevExpress.Utils
{
	/// <summary>Mouse event data of the DevExpress controls.</summary>
	public partial class DXMouseEventArgs : System.Windows.Forms.MouseEventArgs
	{
		public DXMouseEventArgs(System.Windows.Forms.MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta)
		{
		}

		/// <summary>Set by a handler that has dealt with the press: the control does no more with it.</summary>
		public bool Handled { get; set; }
	}
}

namespace DevExpress.Utils.Design
{
	/// <summary>A palette of colours for vector images.</summary>
	public interface ISvgPaletteProvider
	{
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum ObjectState { Normal, Hot, Pressed, Disabled, Selected }

	/// <summary>The graphics an element is painted on.</summary>
	public partial class GraphicsCache : IDisposable
	{
		public GraphicsCache(System.Drawing.Graphics graphics)
		{
			Graphics = graphics;
		}

		public System.Drawing.Graphics Graphics { get; }

		public void FillRectangle(Brush brush, float x, float y, float width, float height) => Graphics.FillRectangle(brush, x, y, width, height);
		public void FillRectangle(Brush brush, Rectangle r) => Graphics.FillRectangle(brush, r);
		public void Dispose() { }

		/// <summary>The font in the given style.</summary>
		public Font GetFont(Font font, FontStyle style) => new Font(font ?? SystemFonts.DefaultFont, style);

		public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
		{
			get => Graphics.SmoothingMode;
			set => Graphics.SmoothingMode = value;
		}

		public void DrawImage(Image image, Rectangle bounds) => Graphics.DrawImage(image, bounds);
		public void DrawImage(Image image, Point point) => Graphics.DrawImage(image, point);
		public void DrawImage(Image image, int x, int y) => Graphics.DrawImage(image, x, y);
		public void DrawLine(Pen pen, Point a, Point b) => Graphics.DrawLine(pen, a, b);
		public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) => Graphics.DrawString(text, font, brush, bounds, format);
		public void DrawString(string text, Font font, Brush brush, RectangleF bounds) => Graphics.DrawString(text, font, brush, bounds);
		public void FillPath(Brush brush, System.Drawing.Drawing2D.GraphicsPath path) => Graphics.FillPath(brush, path);
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum TextOrientation { Default, Horizontal, VerticalUpwards, VerticalDownwards }

	/// <summary>What an element is drawn on: the graphics and the bounds.</summary>
	public class GraphicsInfoArgs
	{
		public GraphicsInfoArgs(GraphicsCache cache, System.Drawing.Rectangle bounds)
		{
			Cache = cache;
			Bounds = bounds;
		}

		public GraphicsCache Cache { get; }
		public System.Drawing.Graphics Graphics => Cache?.Graphics;
		public System.Drawing.Rectangle Bounds { get; set; }
	}
}

namespace DevExpress.Utils.Menu
{
	/// <summary>What shows the context menus of a control (a bar manager).</summary>
	public interface IDXMenuManager
	{
	}

	/// <summary>A context menu's items (shown as a ContextMenuStrip).</summary>
	public partial class DXPopupMenu : System.Windows.Forms.ContextMenuStrip
	{
		public DXPopupMenu()
		{
			Items = new DXMenuItemCollection(base.Items);
		}

		public new DXMenuItemCollection Items { get; }
	}

	/// <summary>A context menu item: the caption, and the handler its click runs.</summary>
	public class DXMenuItem : System.Windows.Forms.ToolStripMenuItem
	{
		public DXMenuItem()
		{
		}

		public DXMenuItem(string caption) : base(caption)
		{
		}

		public DXMenuItem(string caption, System.EventHandler click) : base(caption)
		{
			if (click != null)
				Click += click;
		}

		/// <summary>A separator goes before the item when it is added after others.</summary>
		public bool BeginGroup { get; set; }
	}

	/// <summary>A menu item with a submenu of its Items.</summary>
	public partial class DXSubMenuItem : DXMenuItem
	{
		public DXSubMenuItem()
		{
			Items = new DXMenuItemCollection(DropDownItems);
		}

		public DXSubMenuItem(string caption) : base(caption)
		{
			Items = new DXMenuItemCollection(DropDownItems);
		}

		public DXMenuItemCollection Items { get; }
	}

	/// <summary>The menu items of a menu or submenu, kept in the WinForms items they show as.</summary>
	public partial class DXMenuItemCollection : System.Collections.Generic.IEnumerable<DXMenuItem>
	{
		private readonly System.Windows.Forms.ToolStripItemCollection items;

		internal DXMenuItemCollection(System.Windows.Forms.ToolStripItemCollection items)
		{
			this.items = items;
		}

		public int Count => System.Linq.Enumerable.Count(this);

		public DXMenuItem this[int index] => System.Linq.Enumerable.ElementAtOrDefault(this, index);

		public void Add(DXMenuItem item)
		{
			if (item.BeginGroup && items.Count > 0)
				items.Add(new System.Windows.Forms.ToolStripSeparator());
			items.Add(item);
		}

		public void Remove(DXMenuItem item) => items.Remove(item);

		public void Clear() => items.Clear();

		public System.Collections.Generic.IEnumerator<DXMenuItem> GetEnumerator()
			=> System.Linq.Enumerable.OfType<DXMenuItem>(items).GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

// For the event log window (036 EventLogForm): a command item of a context menu, a popup menu seen as the submenu it is
// in the suite (its items are the menu's), and an item put in at a place.
namespace DevExpress.Utils.Menu
{
	public class CommandMenuItem : DXMenuItem
	{
		public CommandMenuItem(string caption) : base(caption)
		{
		}
	}

	public partial class DXSubMenuItem
	{
		private DXSubMenuItem(DXMenuItemCollection items)
		{
			Items = items;
		}

		public static explicit operator DXSubMenuItem(DXPopupMenu menu) => new DXSubMenuItem(menu.Items);
	}

	public partial class DXMenuItemCollection
	{
		/// <summary>Puts the item in before the index-th menu item (at the end when there are fewer).</summary>
		public void Insert(int index, DXMenuItem item)
		{
			int at = index < Count ? items.IndexOf(this[index]) : items.Count;
			items.Insert(at, item);
		}
	}
}

namespace DevExpress.Utils
{
	/// <summary>Shows hints (tool tips) at a place on the screen, on the active form.</summary>
	public partial class ToolTipController : System.ComponentModel.Component
	{
		private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		private System.Windows.Forms.Form owner;

		public ToolTipController()
		{
		}

		public ToolTipController(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public void ShowHint(string toolTip, string title, System.Drawing.Point screenPoint)
		{
			owner = System.Windows.Forms.Form.ActiveForm;
			if (owner == null)
				return;
			tip.ToolTipTitle = title ?? string.Empty;
			tip.Show(toolTip ?? string.Empty, owner, owner.PointToClient(screenPoint));
		}

		public void ShowHint(string toolTip, System.Drawing.Point screenPoint) => ShowHint(toolTip, null, screenPoint);

		/// <summary>Shows the hint at the mouse.</summary>
		public void ShowHint(string toolTip) => ShowHint(toolTip, null, System.Windows.Forms.Control.MousePosition);

		public DevExpress.Utils.DefaultBoolean CloseOnClick { get; set; }
		public object ImageList { get; set; }
		public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }

		public void HideHint()
		{
			if (owner != null)
				tip.Hide(owner);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tip.Dispose();
			base.Dispose(disposing);
		}

		public ToolTipType ToolTipType { get; set; }
		public bool AllowHtmlText { get; set; }

		/// <summary>Raised to ask what tool tip the control under the mouse shows.</summary>
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

		public int AutoPopDelay { get; set; } = 5000;
		public bool Rounded { get; set; }
		public bool ShowBeak { get; set; }

		/// <summary>The object whose tool tip shows now: none (hints are shown directly).</summary>
		public object ActiveObject => null;
	}
}

namespace DevExpress.Utils.Win
{
	/// <summary>An editor with a drop-down window.</summary>
	public interface IPopupControl
	{
		System.Windows.Forms.Control PopupWindow { get; }
	}
}

namespace DevExpress.Utils.Layout
{
	public enum TablePanelEntityStyle { AutoSize, Absolute, Relative }

	public class TablePanelColumn
	{
		public TablePanelColumn(TablePanelEntityStyle style, float width)
		{
			Style = style;
			Width = width;
		}

		public TablePanelEntityStyle Style { get; set; }
		public float Width { get; set; }
	}

	public class TablePanelRow
	{
		public TablePanelRow(TablePanelEntityStyle style, float height)
		{
			Style = style;
			Height = height;
		}

		public TablePanelEntityStyle Style { get; set; }
		public float Height { get; set; }
	}

	/// <summary>A panel that places its controls in the cells of its columns and rows.</summary>
	public class TablePanel : System.Windows.Forms.TableLayoutPanel, System.ComponentModel.ISupportInitialize
	{
		public TablePanel()
		{
			Columns = new TablePanelCollection<TablePanelColumn>(Show);
			Rows = new TablePanelCollection<TablePanelRow>(Show);
		}

		public new TablePanelCollection<TablePanelColumn> Columns { get; }

		public new TablePanelCollection<TablePanelRow> Rows { get; }

		public void SetColumn(System.Windows.Forms.Control control, int column) => base.SetColumn(control, column);

		public void SetRow(System.Windows.Forms.Control control, int row) => base.SetRow(control, row);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private void Show()
		{
			ColumnStyles.Clear();
			foreach (var column in Columns)
				ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(Style(column.Style), column.Width));
			ColumnCount = Columns.Count;
			RowStyles.Clear();
			foreach (var row in Rows)
				RowStyles.Add(new System.Windows.Forms.RowStyle(Style(row.Style), row.Height));
			RowCount = Rows.Count;
		}

		private static System.Windows.Forms.SizeType Style(TablePanelEntityStyle style)
			=> style == TablePanelEntityStyle.Absolute ? System.Windows.Forms.SizeType.Absolute
				: style == TablePanelEntityStyle.Relative ? System.Windows.Forms.SizeType.Percent : System.Windows.Forms.SizeType.AutoSize;
	}

	/// <summary>The columns or rows of a table panel; the panel shows each change.</summary>
	public class TablePanelCollection<T> : System.Collections.ObjectModel.Collection<T>
	{
		private readonly System.Action changed;

		internal TablePanelCollection(System.Action changed)
		{
			this.changed = changed;
		}

		public void AddRange(T[] items)
		{
			foreach (var item in items)
				Items.Add(item);
			changed();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			changed();
		}
	}
}

namespace DevExpress.Utils.Svg
{
	/// <summary>An SVG picture kept as the bytes of its document; it is not drawn.</summary>
	public class SvgImage
	{
		public SvgImage(byte[] data)
		{
			Data = data;
		}

		public byte[] Data { get; }

		public static SvgImage FromStream(System.IO.Stream stream)
		{
			var copy = new System.IO.MemoryStream();
			stream.CopyTo(copy);
			return new SvgImage(copy.ToArray());
		}

		/// <summary>Reads the image from a stream (how a resource file entry makes one).</summary>
		public SvgImage(System.IO.Stream stream) : this(FromStream(stream).Data)
		{
		}

		/// <summary>The picture as a raster image where one is asked for (a module's bar button): blank, as SVG is not drawn here.</summary>
		public static implicit operator System.Drawing.Image(SvgImage image) => image == null ? null : new System.Drawing.Bitmap(32, 32);
	}
}

namespace DevExpress.Utils
{
	/// <summary>An appearance the designer stores with an editor button (kept).</summary>
	public class SerializableAppearanceObject : AppearanceObject
	{
	}

	/// <summary>A key combination of a command.</summary>
	public class KeyShortcut
	{
		public KeyShortcut(System.Windows.Forms.Keys key)
		{
			Key = key;
		}

		/// <summary>No shortcut (an editor button's default).</summary>
		public static readonly KeyShortcut Empty = new KeyShortcut(System.Windows.Forms.Keys.None);

		public System.Windows.Forms.Keys Key { get; }
	}
}

namespace DevExpress.Utils
{
	/// <summary>A hint made of items (their texts shown one under another).</summary>
	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

		/// <summary>Fills the tip from the set-up arguments: title, contents and footer as items.</summary>
		public void Setup(SuperToolTipSetupArgs args)
		{
			Items.Clear();
			foreach (var item in new[] { args.Title, args.Contents, args.Footer })
				if (!string.IsNullOrEmpty(item.Text) || item.Image != null)
					Items.Add(item);
		}
	}

	/// <summary>A line between the items of a super tip.</summary>
	public class ToolTipSeparatorItem : ToolTipItem
	{
	}

	public class ToolTipItemCollection : System.Collections.Generic.List<ToolTipItem>
	{
		/// <summary>Adds an item with the text.</summary>
		public ToolTipItem Add(string text)
		{
			var item = new ToolTipItem { Text = text };
			Add(item);
			return item;
		}
	}

	public class ToolTipItem
	{
		public string Text { get; set; }

		public Image Image { get; set; }
		public Font Font { get; set; }

		/// <summary>The space between the image and the text (kept).</summary>
		public int ImageToTextDistance { get; set; }

		/// <summary>Releases the item (a subclass releases what it holds, such as its image).</summary>
		public virtual void Dispose() { }
	}

	public enum ToolTipAnchor { Default, Object, Cursor }

	public enum ToolTipType { Default, Standard, SuperTip, Flyout }

	/// <summary>A click on a link of a label.</summary>
	public class HyperlinkClickEventArgs : EventArgs
	{
		public string Text { get; set; }
		public string Link { get; set; }
	}

	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

	/// <summary>Which parts of a control's layout are saved and restored.</summary>
	public class OptionsLayoutBase
	{
		/// <summary>The whole layout.</summary>
		public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
	}

	public enum GroupElementLocation { Default, BeforeText, AfterText }

	/// <summary>The title, contents and footer a super tip is set up from.</summary>
	public class SuperToolTipSetupArgs
	{
		public ToolTipItem Title { get; } = new ToolTipItem();
		public ToolTipItem Contents { get; } = new ToolTipItem();
		public ToolTipItem Footer { get; } = new ToolTipItem();
		public bool ShowFooterSeparator { get; set; }
	}

	/// <summary>The tool tip of an object: its text, or a super tip.</summary>
	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text)
		{
			Object = obj;
			Text = text;
		}

		public object Object { get; set; }
		public string Text { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipType ToolTipType { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(System.Windows.Forms.Control selectedControl, Point controlMousePosition)
		{
			SelectedControl = selectedControl;
			ControlMousePosition = controlMousePosition;
		}

		public System.Windows.Forms.Control SelectedControl { get; }
		public Point ControlMousePosition { get; }
		public ToolTipControlInfo Info { get; set; }
	}

	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	/// <summary>A component that gives its controls the default tool tip controller.</summary>
	public class DefaultToolTipController : System.ComponentModel.Component
	{
		public DefaultToolTipController()
		{
		}

		public DefaultToolTipController(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public ToolTipController DefaultController { get; } = new ToolTipController();

		private readonly Dictionary<System.Windows.Forms.Control, DefaultBoolean> allowHtmlText = new Dictionary<System.Windows.Forms.Control, DefaultBoolean>();

		/// <summary>Whether a control's tool tip shows HTML (kept per control).</summary>
		public void SetAllowHtmlText(System.Windows.Forms.Control control, DefaultBoolean value) => allowHtmlText[control] = value;
	}
}

namespace DevExpress.Utils.Controls
{
	/// <summary>A control that tells a layout its size limits and when they change.</summary>
	public interface IXtraResizableControl
	{
		event EventHandler Changed;
		bool IsCaptionVisible { get; }
		Size MinSize { get; }
		Size MaxSize { get; }
	}
}

namespace DevExpress.Utils.Design
{
	/// <summary>Marks a property whose nested properties a designer's smart tag lists (kept for designers).</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
	public class SmartTagSearchNestedPropertiesAttribute : Attribute
	{
	}
}

namespace DevExpress.Utils
{
	/// <summary>SVG images by name, in the order added.</summary>
	public partial class SvgImageCollection : Component, ISupportInitialize
	{
		private readonly List<KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>> images = new List<KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>>();

		public SvgImageCollection()
		{
		}

		public SvgImageCollection(IContainer container) : this()
		{
			container?.Add(this);
		}

		public Size ImageSize { get; set; } = new Size(16, 16);

		public int Count => images.Count;

		public DevExpress.Utils.Svg.SvgImage this[int index] => images[index].Value;

		public DevExpress.Utils.Svg.SvgImage this[string name] => System.Linq.Enumerable.FirstOrDefault(images, i => i.Key == name).Value;

		public void Add(string name, DevExpress.Utils.Svg.SvgImage image) => images.Add(new KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>(name, image));

		/// <summary>Adds an image of the suite's own image library by its path (blank here, as the library's pictures are).</summary>
		public void Add(string name, string imageUri) => images.Add(new KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>(name, new DevExpress.Utils.Svg.SvgImage(new byte[0])));

		/// <summary>The named image as a picture of ImageSize; SVG is not drawn here, so the picture is blank (null for a name not held).</summary>
		public Image GetImage(string name, DevExpress.Utils.Design.ISvgPaletteProvider palette) => this[name] == null ? null : new Bitmap(ImageSize.Width, ImageSize.Height);

		public void Clear() => images.Clear();

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

namespace DevExpress.Utils.Localization
{
	/// <summary>Gives the text of each string id of a part of the suite.</summary>
	public abstract class XtraLocalizer<T> where T : struct
	{
		public abstract string GetLocalizedString(T id);
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>Draws the text in the bounds with the font and fore colour, laid out by the given format.</summary>
		public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
		{
			using (var brush = new SolidBrush(GetForeColor()))
				cache.Graphics.DrawString(text ?? string.Empty, GetFont(), brush, bounds, format);
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	public partial class GraphicsCache
	{
		/// <summary>The painter of focus frames (019's routing keys grid draws its focused cell with it).</summary>
		public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum Office2003Color { Window, Text, Border, Header }

	/// <summary>The Office 2003 colour table: the system colours of each slot.</summary>
	public class Office2003Colors
	{
		public static Office2003Colors Default { get; } = new Office2003Colors();

		public Color this[Office2003Color color] => color switch
		{
			Office2003Color.Text => SystemColors.ControlText,
			Office2003Color.Border => SystemColors.ControlDark,
			Office2003Color.Header => SystemColors.Control,
			_ => SystemColors.Window,
		};
	}
}

namespace DevExpress.Utils.Paint
{
	/// <summary>Draws focus frames as WinForms does.</summary>
	public class XPaint
	{
		public void DrawFocusRectangle(Graphics graphics, Rectangle bounds, Color foreColor, Color backColor) =>
			ControlPaint.DrawFocusRectangle(graphics, bounds, foreColor, backColor);
	}
}

namespace DevExpress.Utils
{
	/// <summary>A natural-order string comparer: runs of digits compare by their number ("Car2" before "Car10"), the rest
	/// without case; a null string sorts first.</summary>
	public class NaturalStringComparer : System.Collections.Generic.IComparer<string>
	{
		public int Compare(string x, string y)
		{
			if (x == null || y == null)
				return x == null ? (y == null ? 0 : -1) : 1;
			int i = 0, j = 0;
			while (i < x.Length && j < y.Length)
			{
				if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
				{
					int si = i, sj = j;
					while (i < x.Length && char.IsDigit(x[i])) i++;
					while (j < y.Length && char.IsDigit(y[j])) j++;
					string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
					int c = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
					if (c != 0)
						return c;
				}
				else
				{
					int c = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
					if (c != 0)
						return c;
					i++;
					j++;
				}
			}
			return (x.Length - i).CompareTo(y.Length - j);
		}
	}
}

namespace DevExpress.Utils
{
	public enum ContextItemPanel { Center, Bottom }
	public enum ContextItemPosition { Center, Far }
	public enum ContextItemVisibility { Auto, Visible }
	public enum AnchorAlignment { Default, Bottom }

	/// <summary>A button shown over an item of a view (kept; the stand-in draws none).</summary>
	public class ContextItem
	{
		public string Name { get; set; }
		public Guid Id { get; set; }
		public object Tag { get; set; }
		public ContextItemVisibility Visibility { get; set; }
		public ContextItemAlignmentOptions AlignmentOptions { get; } = new ContextItemAlignmentOptions();
	}

	public class ContextButton : ContextItem
	{
		public string Caption { get; set; }
		public System.Windows.Forms.Padding Padding { get; set; }
		public bool ShowToolTips { get; set; } = true;
		public ContextItemImageOptionsCollection ImageOptionsCollection { get; } = new ContextItemImageOptionsCollection();
	}

	public class ContextItemAlignmentOptions
	{
		public ContextItemPanel Panel { get; set; }
		public ContextItemPosition Position { get; set; }
	}

	public class ContextItemImageOptionsCollection
	{
		public ContextItemImageOptions ItemNormal { get; } = new ContextItemImageOptions();
	}

	public class ContextItemImageOptions
	{
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
	}

	public class ContextItemCollection : System.Collections.ObjectModel.Collection<ContextItem>
	{
	}

	/// <summary>A click on a context button: the button and the item (e.g. a tile) it was shown over.</summary>
	public class ContextItemClickEventArgs : EventArgs
	{
		public ContextItemClickEventArgs(ContextItem item, object dataItem)
		{
			Item = item;
			DataItem = dataItem;
		}

		public ContextItem Item { get; }
		public object DataItem { get; }
	}

	public delegate void ContextItemClickEventHandler(object sender, ContextItemClickEventArgs e);
}

// For the event log window (037's EventLogControl): the tooltip controller's close-on-click and location (kept), a
// grid row's visibility (whether the grid shows it now), mouse arguments taken from any event, and a hit on a data row.
namespace DevExpress.Utils
{
	public enum ToolTipLocation { Default, Fixed, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

	public partial class ToolTipController
	{
		public ToolTipLocation ToolTipLocation { get; set; }
	}

	public partial class DXMouseEventArgs
	{
		/// <summary>The event's own mouse arguments, or the mouse's place over the control now.</summary>
		public static DXMouseEventArgs GetMouseArgs(Control control, EventArgs e)
		{
			if (e is DXMouseEventArgs dx)
				return dx;
			if (e is MouseEventArgs m)
				return new DXMouseEventArgs(m.Button, m.Clicks, m.X, m.Y, m.Delta);
			var point = control.PointToClient(Control.MousePosition);
			return new DXMouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0);
		}
	}
}

namespace DevExpress.Utils
{
	public partial class DXMouseEventArgs
	{
		/// <summary>The event's own arguments when they are DevExpress', else the same values in new ones.</summary>
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		public Brush GetBackBrush(GraphicsCache cache, Rectangle bounds) => GetBackBrush(cache);
	}
}

namespace DevExpress.Utils
{
	/// <summary>The tool tip about to show: its text and the bounds of the object it is for.</summary>
	public partial class ToolTipControllerShowEventArgs : EventArgs
	{
		public string ToolTip { get; set; }
		public string Title { get; set; }
		public Rectangle ObjectBounds { get; set; }
		public object SelectedObject { get; set; }
		public SuperToolTip SuperTip { get; set; }
	}
}

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>A pen of the fore colour (the system text colour when none is set).</summary>
		public System.Drawing.Pen GetForePen(DevExpress.Utils.Drawing.GraphicsCache cache) => new System.Drawing.Pen(GetForeColor());
	}
}

namespace DevExpress.Utils
{
	/// <summary>The default colours of an element: its text and its background.</summary>
	public class AppearanceDefault
	{
		public AppearanceDefault(Color foreColor, Color backColor)
		{
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public Color ForeColor { get; set; }

		public Color BackColor { get; set; }
	}
}

namespace DevExpress.Utils
{
	public partial class ToolTipController
	{
		public void ShowHint(string toolTip, ToolTipLocation location, System.Drawing.Point screenPoint) => ShowHint(toolTip, null, screenPoint);
	}
}

namespace DevExpress.Utils
{
	public partial class ToolTipController
	{
		/// <summary>The look of the hints: their font.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
}

namespace DevExpress.Utils
{
	public enum BeakPanelBeakLocation { Default, Top, Bottom, Left, Right }

	public class FlyoutPanelBeakOptions
	{
		public BeakPanelBeakLocation BeakLocation { get; set; }
		public double Opacity { get; set; } = 1d;
	}

	public class FlyoutPanelButtonOptions
	{
		public int ButtonPanelHeight { get; set; }
	}

	/// <summary>The fly-out panel: a hidden panel on its owner control, shown at a point by ShowBeakForm (no beak drawn).</summary>
	public class FlyoutPanel : System.Windows.Forms.Panel, System.ComponentModel.ISupportInitialize
	{
		public FlyoutPanel() { Visible = false; }
		// The designer brackets the panel's set-up (019's map panel); the stand-in applies each value at once.
		public void BeginInit() { }
		public void EndInit() { }
		public FlyoutPanelBeakOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakOptions();
		public FlyoutPanelButtonOptions OptionsButtonPanel { get; } = new FlyoutPanelButtonOptions();
		public System.Windows.Forms.Control OwnerControl { get; set; }

		public void ShowBeakForm(System.Drawing.Point screenPoint)
		{
			System.Windows.Forms.Control owner = OwnerControl ?? Parent;
			if (owner != null)
			{
				if (Parent == null) owner.Controls.Add(this);
				Location = Parent.PointToClient(screenPoint);
			}
			Visible = true;
			BringToFront();
		}

		public void HideBeakForm() { Visible = false; }
	}

	public class FlyoutPanelControl : XtraEditors.PanelControl
	{
		public FlyoutPanel FlyoutPanel { get; set; }
	}
}

namespace DevExpress.Utils
{
	public partial class FormatInfo
	{
		/// <summary>The value as its format shows it (FormatString as string.Format's format), or its plain text.</summary>
		public string GetDisplayText(object value) =>
			string.IsNullOrEmpty(FormatString) ? System.Convert.ToString(value)
			: FormatString.Contains("{") ? string.Format(FormatString, value)
			: string.Format("{0:" + FormatString + "}", value);
	}
}

namespace DevExpress.Utils.DPI
{
	/// <summary>Whether the process follows each monitor's DPI: not here (WinForms under Mono has one DPI).</summary>
	public class DpiAwarenessHelper
	{
		public static DpiAwarenessHelper Default { get; } = new DpiAwarenessHelper();

		public bool IsPerMonitor() => false;
	}

	public class DpiUtilities
	{
		public static DpiUtilities Default { get; } = new DpiUtilities();

		/// <summary>Makes the control's window handle (at the one DPI there is).</summary>
		public void ForceCreateHandle(Control control)
		{
			if (!control.IsHandleCreated)
				control.CreateControl();
		}
	}
}

namespace DevExpress.Utils.Behaviors
{
	/// <summary>The manager of a form's attached behaviours; none are attached here, so it keeps nothing.</summary>
	public class BehaviorManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		public BehaviorManager()
		{
		}

		public BehaviorManager(System.ComponentModel.IContainer container) => container?.Add(this);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

// the map module (019)
namespace DevExpress.Utils
{
	public enum ToolTipStyle { Default, Windows7, WindowsXP }

	public enum ToolTipIconSize { Small, Large }

	/// <summary>The icon a tool tip shows (DevExpress keeps it in DevExpress.Utils; moved here from XtraEditors).</summary>
	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

	public partial class ToolTipControllerShowEventArgs
	{
		public ToolTipControllerShowEventArgs()
		{
		}

		public ToolTipControllerShowEventArgs(object selectedControl, object selectedObject, string toolTip, string title, ToolTipLocation toolTipLocation,
			bool showBeak, bool rounded, int roundRadius, ToolTipStyle toolTipStyle, ToolTipIconType iconType,
			ToolTipIconSize iconSize, Image image, int imageIndex, AppearanceObject appearance, AppearanceObject appearanceTitle)
		{
			SelectedObject = selectedObject;
			ToolTip = toolTip;
			Title = title;
			ToolTipLocation = toolTipLocation;
			ShowBeak = showBeak;
		}

		public ToolTipLocation ToolTipLocation { get; set; }
		public bool ShowBeak { get; set; }
	}

	public partial class ToolTipController
	{
		/// <summary>Shows the tool tip the arguments describe at the screen point.</summary>
		public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint) => ShowHint(args.ToolTip, args.Title, screenPoint);

		/// <summary>Shows the tool tip with its title at the mouse.</summary>
		public void ShowHint(string toolTip, string title) => ShowHint(toolTip, title, System.Windows.Forms.Control.MousePosition);
	}
}
