// Stand-in for DevExpress.Utils (DevExpress is not served by NuGet here): plain types and an image
// collection holding its images and keys; only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }

	public enum HorzAlignment { Default, Near, Center, Far }

	public enum VertAlignment { Default, Top, Center, Bottom }

	public enum Locations { Default, Left, Top, Right, Bottom }

	public enum FormatType { None, Numeric, DateTime, Custom }

	/// <summary>How a value is shown: FormatString applied as string.Format's format for the value's type.</summary>
	public class FormatInfo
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
	public class AppearanceObject
	{
		public Font Font { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
	}

	public class AppearanceOptions
	{
		public bool UseFont { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseTextOptions { get; set; }
	}

	/// <summary>The images of an ImageCollection with their keys, in order.</summary>
	public class Images : IEnumerable<Image>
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

		public void Add(Image image, string key = null)
		{
			images.Add(image);
			Keys.Add(key ?? string.Empty);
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
	public class GraphicsCache
	{
		public GraphicsCache(System.Drawing.Graphics graphics)
		{
			Graphics = graphics;
		}

		public System.Drawing.Graphics Graphics { get; }
	}
}

namespace DevExpress.Utils.Menu
{
	/// <summary>What shows the context menus of a control (a bar manager).</summary>
	public interface IDXMenuManager
	{
	}

	/// <summary>A context menu's items (shown as a ContextMenuStrip).</summary>
	public class DXPopupMenu : System.Windows.Forms.ContextMenuStrip
	{
	}
}

namespace DevExpress.Utils
{
	/// <summary>Shows hints (tool tips) at a place on the screen, on the active form.</summary>
	public class ToolTipController : System.ComponentModel.Component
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
	}
}

namespace DevExpress.Utils.Svg
{
	/// <summary>An SVG image: its source text, kept as read; nothing is drawn.</summary>
	public class SvgImage
	{
		public SvgImage(System.IO.Stream stream)
		{
			using (var reader = new System.IO.StreamReader(stream))
				Source = reader.ReadToEnd();
		}

		public string Source { get; }

		public static SvgImage FromStream(System.IO.Stream stream) => new SvgImage(stream);
	}
}

namespace DevExpress.Utils
{
	/// <summary>SVG images by name, in the order added.</summary>
	public class SvgImageCollection : System.ComponentModel.Component
	{
		private readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>> images = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>>();

		public SvgImageCollection()
		{
		}

		public SvgImageCollection(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public void Add(string name, DevExpress.Utils.Svg.SvgImage image) => images.Add(new System.Collections.Generic.KeyValuePair<string, DevExpress.Utils.Svg.SvgImage>(name, image));

		public int Count => images.Count;

		public DevExpress.Utils.Svg.SvgImage this[int index] => images[index].Value;

		public DevExpress.Utils.Svg.SvgImage this[string name] => images.Find(i => i.Key == name).Value;
	}
}
