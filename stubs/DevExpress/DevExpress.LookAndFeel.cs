// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (DevExpress is not served by NuGet here):
// no skins are drawn; a look-and-feel keeps its skin name and reports changes of it.
using System;
using System.Collections.Generic;
using DevExpress.Skins;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.LookAndFeel
{
	public partial class UserLookAndFeel : ISkinProvider
	{
		private string skinName = string.Empty;

		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

		/// <summary>Raises StyleChanged when the name changes.</summary>
		public string SkinName
		{
			get => skinName;
			set
			{
				if (skinName == value)
					return;
				skinName = value;
				StyleChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler StyleChanged;

		public bool UseDefaultLookAndFeel { get; set; } = true;

		public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

		/// <summary>The look and feel in effect: the default one when this one uses it.</summary>
		public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != Default ? Default : this;
	}
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	/// <summary>A component holding the application's default look and feel (UserLookAndFeel.Default).</summary>
	public class DefaultLookAndFeel : System.ComponentModel.Component
	{
		public DefaultLookAndFeel()
		{
		}

		public DefaultLookAndFeel(System.ComponentModel.IContainer container) : this()
		{
			container?.Add(this);
		}

		public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
	}
}

namespace DevExpress.LookAndFeel
{
	public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	public partial class UserLookAndFeel
	{
		/// <summary>The style in effect: the active look and feel's.</summary>
		public ActiveLookAndFeelStyle ActiveStyle => (ActiveLookAndFeelStyle)(int)ActiveLookAndFeel.Style;
	}
}

namespace DevExpress.LookAndFeel
{
	public static class LookAndFeelHelper
	{
		/// <summary>A system colour as the look-and-feel paints it: the system colour itself (the stand-in has no skins).</summary>
		public static Color GetSystemColor(UserLookAndFeel lookAndFeel, Color color) => color;
	}
}

namespace DevExpress.Skins
{
	public interface ISkinProvider
	{
		string SkinName { get; }
	}

	/// <summary>A skin by name; the stand-in holds no palettes unless given some.</summary>
	public class Skin
	{
		public Skin(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public SvgPaletteCollection SvgPalettes { get; } = new SvgPaletteCollection();

		public SkinColors Colors { get; } = new SkinColors();

		private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

		/// <summary>A part of the skin by name (made on first use, with the system colours).</summary>
		public SkinElement this[string name]
		{
			get
			{
				if (!elements.TryGetValue(name, out var element))
					elements[name] = element = new SkinElement(name);
				return element;
			}
		}
	}

	/// <summary>A skin's named colours; a name not set gives the system colour of that name, else Empty.</summary>
	public class SkinColors
	{
		private readonly Dictionary<string, System.Drawing.Color> colors = new Dictionary<string, System.Drawing.Color>();

		public System.Drawing.Color this[string name]
		{
			get
			{
				if (colors.TryGetValue(name, out var color))
					return color;
				return Enum.TryParse(name, out System.Drawing.KnownColor known) ? System.Drawing.Color.FromKnownColor(known) : System.Drawing.Color.Empty;
			}
			set => colors[name] = value;
		}

		public System.Drawing.Color GetColor(string name) => this[name];
	}

	public static class CommonColors
	{
		public const string Control = "Control";
		public const string ControlText = "ControlText";
		public const string InfoText = "InfoText";
		public const string DisabledText = "GrayText";
		public const string Window = "Window";
		public const string WindowText = "WindowText";
		public const string Highlight = "Highlight";
		public const string HighlightText = "HighlightText";
	}

	public class SvgPaletteCollection
	{
		private readonly Dictionary<ObjectState, ISvgPaletteProvider> palettes = new Dictionary<ObjectState, ISvgPaletteProvider>();

		/// <summary>Null for a state that has no palette.</summary>
		public ISvgPaletteProvider this[ObjectState state]
		{
			get => palettes.TryGetValue(state, out var palette) ? palette : null;
			set => palettes[state] = value;
		}
	}

	public static class CommonSkins
	{
		private static readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();

		/// <summary>One Skin object per skin name; null for a null provider.</summary>
		public static Skin GetSkin(ISkinProvider provider)
		{
			if (provider == null)
				return null;
			string name = provider.SkinName ?? string.Empty;
			lock (skins)
			{
				if (!skins.TryGetValue(name, out var skin))
					skins[name] = skin = new Skin(name);
				return skin;
			}
		}
	}
}

namespace DevExpress.Skins
{
	public class SkinElement
	{
		public SkinElement(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public SkinColor Color { get; } = new SkinColor();

		/// <summary>The element's image (none: skins have no images here).</summary>
		public SkinImage Image { get; } = new SkinImage();
	}

	/// <summary>A skin element's image; the stand-in's skins hold none.</summary>
	public class SkinImage
	{
		public System.Drawing.Image Image => null;

		/// <summary>The element's images (none).</summary>
		public DevExpress.Utils.ImageCollection GetImages() => new DevExpress.Utils.ImageCollection();
	}

	public class SkinColor
	{
		public System.Drawing.Color ForeColor { get; set; } = System.Drawing.SystemColors.WindowText;
		public System.Drawing.Color BackColor { get; set; } = System.Drawing.SystemColors.Window;
	}

	/// <summary>The grid's skins: the common skin of the same name.</summary>
	public static class EditorsSkins
	{
		public const string SkinCheckBox = "CheckBox";

		public static Skin GetSkin(ISkinProvider provider) => CommonSkins.GetSkin(provider);
	}

	public static class GridSkins
	{
		public const string SkinGridLine = "GridLine";

		public const string SkinGridRow = "GridRow";

		public const string OptColorGridLine = "GridLine";

		public static Skin GetSkin(ISkinProvider provider) => CommonSkins.GetSkin(provider);
	}
}
