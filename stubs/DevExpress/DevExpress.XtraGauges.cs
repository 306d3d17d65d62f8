// Stand-in for DevExpress.XtraGauges (DevExpress is not served by NuGet here): the gauge control is a
// plain WinForms control that holds its gauges (circular, linear, digital, state indicator) with their
// scales, ranges, labels and indicators, keeps their values and saves/restores them (layout: the model;
// style: the colour scheme and text brushes) as XML. It paints plainly what it holds (a dial with a needle, a bar, a text)
// with the value as text. Only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace DevExpress.XtraGauges.Core.Base
{
	/// <summary>A list its owner fills; readers index and enumerate it.</summary>
	public class BaseReadOnlyList<T> : IEnumerable<T>
	{
		internal readonly List<T> Items = new List<T>();

		public T this[int index] => Items[index];
		public int Count => Items.Count;

		public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>A list of a gauge's elements that callers add to and remove from.</summary>
	public class GaugeElementCollection<T> : Collection<T>
	{
		internal DevExpress.XtraGauges.Win.Base.GaugeBase Gauge;

		// a scale redraws its gauge's control when its value changes
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (item is DevExpress.XtraGauges.Core.Model.ScaleComponentBase scale)
				scale.Gauge = Gauge;
		}
	}

	public struct PointF2D
	{
		public PointF2D(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }
		public float Y { get; set; }
	}
}

namespace DevExpress.XtraGauges.Core.Drawing
{
	public abstract class BrushObject
	{
		internal abstract Color Color { get; }
	}

	public class SolidBrushObject : BrushObject
	{
		public SolidBrushObject(Color color)
		{
			Color = color;
		}

		internal override Color Color { get; }
	}

	public class TextSpacing
	{
		public TextSpacing(int left, int top, int right, int bottom)
		{
			Left = left; Top = top; Right = right; Bottom = bottom;
		}

		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
	}

	/// <summary>How a gauge element's text looks.</summary>
	public class BaseTextAppearance
	{
		public BrushObject TextBrush { get; set; } = new SolidBrushObject(Color.Black);
		public Font Font { get; set; } = Control.DefaultFont;
		public TextSpacing Spacing { get; set; } = new TextSpacing(0, 0, 0, 0);
	}
}

namespace DevExpress.XtraGauges.Core.Model
{
	public interface IRange
	{
		float StartValue { get; set; }
		float EndValue { get; set; }
	}

	/// <summary>A coloured band of a scale between two values.</summary>
	public class ScaleRange : IRange
	{
		public float StartValue { get; set; }
		public float EndValue { get; set; }
	}

	/// <summary>A scale of a circular or linear gauge: its range, value, ticks and bands.</summary>
	public abstract class ScaleComponentBase
	{
		private float value;
		internal DevExpress.XtraGauges.Win.Base.GaugeBase Gauge;

		public string Name { get; set; }
		public float MinValue { get; set; }
		public float MaxValue { get; set; } = 100;

		/// <summary>Kept within MinValue..MaxValue.</summary>
		public float Value
		{
			get => value;
			set
			{
				this.value = Math.Max(MinValue, Math.Min(MaxValue, value));
				Gauge?.Owner?.Invalidate();
			}
		}

		public int MajorTickCount { get; set; } = 11;
		public int MinorTickCount { get; set; } = 4;
		public BaseReadOnlyList<IRange> Ranges { get; } = new BaseReadOnlyList<IRange>();
		public BaseTextAppearance AppearanceTickmarkText { get; } = new BaseTextAppearance();

		internal void AddRange(float start, float end) => Ranges.Items.Add(new ScaleRange { StartValue = start, EndValue = end });
	}
}

namespace DevExpress.XtraGauges.Core.Styles
{
	/// <summary>The colour a gauge control's elements take when they use the colour scheme.</summary>
	public class ColorScheme
	{
		public Color Color { get; set; } = Color.Empty;
	}
}

namespace DevExpress.XtraGauges.Core
{
	/// <summary>Picks a style for a gauge: the stand-in offers the colour scheme's colour, from a colour dialog.</summary>
	public static class StyleChooser
	{
		public static bool Show(DevExpress.XtraGauges.Base.IGauge gauge)
		{
			if (!(gauge?.Owner is DevExpress.XtraGauges.Win.GaugeControl owner))
				return false;
			using (var dialog = new ColorDialog { Color = owner.ColorScheme.Color })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				owner.ColorScheme.Color = dialog.Color;
				return true;
			}
		}
	}
}

namespace DevExpress.XtraGauges.Base
{
	/// <summary>A gauge of a gauge control.</summary>
	public interface IGauge
	{
		string Name { get; set; }
		GaugeControlBase Owner { get; }
		void AddGaugeElement(LabelComponent label);
	}
}

namespace DevExpress.XtraGauges.Win.Base
{
	/// <summary>A text of a gauge at a position.</summary>
	public class LabelComponent
	{
		public LabelComponent()
		{
		}

		public LabelComponent(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
		public string Text { get; set; }
		public bool UseColorScheme { get; set; }
		public PointF2D Position { get; set; } = new PointF2D(125, 125);
		public BaseTextAppearance AppearanceText { get; } = new BaseTextAppearance();
	}

	/// <summary>A picture on a gauge.</summary>
	public class ImageIndicatorComponent
	{
		public string Name { get; set; }
		public Image Image { get; set; }
	}

	/// <summary>The base of the gauge controls: a plain control with a border style and a colour scheme.</summary>
	public abstract class GaugeControlBase : Control
	{
		// The dashboard lays its gauges on its own background (BackColor = Transparent).
		protected GaugeControlBase() => SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
		public DevExpress.XtraGauges.Core.Styles.ColorScheme ColorScheme { get; } = new DevExpress.XtraGauges.Core.Styles.ColorScheme();
	}

	/// <summary>The common part of the gauges: its name, owner and labels.</summary>
	public abstract class GaugeBase : DevExpress.XtraGauges.Base.IGauge
	{
		public string Name { get; set; }
		public GaugeControlBase Owner { get; internal set; }
		public GaugeElementCollection<LabelComponent> Labels { get; } = new GaugeElementCollection<LabelComponent>();

		public void AddGaugeElement(LabelComponent label) => Labels.Add(label);
	}
}

namespace DevExpress.XtraGauges.Win.Gauges.Circular
{
	/// <summary>A circular scale (the code casts its scale components to it for their ranges).</summary>
	public class ArcScale : DevExpress.XtraGauges.Core.Model.ScaleComponentBase
	{
	}

	public class ArcScaleComponent : ArcScale
	{
		public ArcScaleComponent()
		{
		}

		public ArcScaleComponent(string name)
		{
			Name = name;
		}
	}

	public class CircularGauge : GaugeBase
	{
		public CircularGauge() => Scales.Gauge = this;

		public GaugeElementCollection<ArcScaleComponent> Scales { get; } = new GaugeElementCollection<ArcScaleComponent>();
		public GaugeElementCollection<ImageIndicatorComponent> Images { get; } = new GaugeElementCollection<ImageIndicatorComponent>();

		/// <summary>Adds a scale 0..100 with three equal bands.</summary>
		public void AddDefaultElements()
		{
			var scale = new ArcScaleComponent("scale1");
			scale.AddRange(0, 100 / 3f);
			scale.AddRange(100 / 3f, 200 / 3f);
			scale.AddRange(200 / 3f, 100);
			Scales.Add(scale);
		}
	}
}

namespace DevExpress.XtraGauges.Win.Gauges.Linear
{
	/// <summary>A linear scale (the code casts its scale components to it for their ranges).</summary>
	public class LinearScale : DevExpress.XtraGauges.Core.Model.ScaleComponentBase
	{
	}

	public class LinearScaleComponent : LinearScale
	{
		public LinearScaleComponent()
		{
		}

		public LinearScaleComponent(string name)
		{
			Name = name;
		}
	}

	public class LinearGauge : GaugeBase
	{
		public LinearGauge() => Scales.Gauge = this;

		public GaugeElementCollection<LinearScaleComponent> Scales { get; } = new GaugeElementCollection<LinearScaleComponent>();
	}
}

namespace DevExpress.XtraGauges.Win.Gauges.Digital
{
	public enum DigitalGaugeDisplayMode { SevenSegment, FourteenSegment, Matrix5x8, Matrix8x14 }

	public class DigitalGauge : GaugeBase
	{
		private string text = string.Empty;

		public string Text
		{
			get => text;
			set
			{
				text = value;
				Owner?.Invalidate();
			}
		}
		public DigitalGaugeDisplayMode DisplayMode { get; set; }
		public int DigitCount { get; set; } = 5;
	}
}

namespace DevExpress.XtraGauges.Win.Gauges.State
{
	/// <summary>An indicator that shows one of its states.</summary>
	public class StateIndicatorComponent
	{
		public string Name { get; set; }
		public int StateIndex { get; set; }
	}

	public class StateIndicatorGauge : GaugeBase
	{
		public GaugeElementCollection<StateIndicatorComponent> Indicators { get; } = new GaugeElementCollection<StateIndicatorComponent>();
	}
}

namespace DevExpress.XtraGauges.Win
{
	/// <summary>The gauges of a control; an added gauge belongs to the control.</summary>
	public class GaugeCollection : Collection<DevExpress.XtraGauges.Base.IGauge>
	{
		private readonly GaugeControl owner;

		internal GaugeCollection(GaugeControl owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, DevExpress.XtraGauges.Base.IGauge item)
		{
			base.InsertItem(index, item);
			if (item is GaugeBase gauge)
				gauge.Owner = owner;
			owner.Invalidate();
		}
	}

	/// <summary>A control that holds gauges; its layout (the gauges and their elements and values) and its style
	/// (colour scheme and text colours) are saved and restored as XML.</summary>
	public class GaugeControl : GaugeControlBase
	{
		public GaugeControl()
		{
			Gauges = new GaugeCollection(this);
		}

		public GaugeCollection Gauges { get; }

		// a new gauge control has a size to show its gauge in (a layout item takes its height)
		protected override Size DefaultSize => new Size(250, 250);

		/// <summary>The plainest picture of each gauge, one below the other: a circular one a dial with its needle, a linear one
		/// a filled bar, each with its value (a digital one its text, a state indicator its state) as text below.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Gauges.Count == 0 || Width < 8 || Height < 8)
				return;
			Color color = ColorScheme.Color.IsEmpty || ColorScheme.Color.A == 0 ? ForeColor : ColorScheme.Color;
			int height = Height / Gauges.Count;
			using (var pen = new Pen(color, 2))
			using (var brush = new SolidBrush(color))
				for (int i = 0; i < Gauges.Count; i++)
				{
					var box = new Rectangle(0, i * height, Width, height);
					var scale = Gauges[i] is CircularGauge c && c.Scales.Count > 0 ? c.Scales[0]
						: Gauges[i] is LinearGauge l && l.Scales.Count > 0 ? (ScaleComponentBase)l.Scales[0] : null;
					float share = scale == null || scale.MaxValue <= scale.MinValue ? 0 : (scale.Value - scale.MinValue) / (scale.MaxValue - scale.MinValue);
					int size = Math.Max(4, Math.Min(box.Width, box.Height - Font.Height) - 8);
					if (Gauges[i] is CircularGauge)
					{
						var dial = new Rectangle(box.X + (box.Width - size) / 2, box.Y + 4, size, size);
						e.Graphics.DrawArc(pen, dial, 135, 270);
						double angle = (135 + 270 * share) * Math.PI / 180;
						var centre = new PointF(dial.X + size / 2f, dial.Y + size / 2f);
						e.Graphics.DrawLine(pen, centre, new PointF(centre.X + (float)Math.Cos(angle) * size * 0.4f, centre.Y + (float)Math.Sin(angle) * size * 0.4f));
					}
					else if (Gauges[i] is LinearGauge)
					{
						var bar = new Rectangle(box.X + 4, box.Y + 4, box.Width - 8, Math.Min(20, size));
						e.Graphics.DrawRectangle(pen, bar);
						e.Graphics.FillRectangle(brush, bar.X, bar.Y, bar.Width * share, bar.Height);
					}
					string text = scale != null ? scale.Value.ToString("0.##", CultureInfo.CurrentCulture)
						: Gauges[i] is DigitalGauge d ? d.Text : Gauges[i] is StateIndicatorGauge s && s.Indicators.Count > 0 ? "State " + s.Indicators[0].StateIndex : string.Empty;
					TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(box.X, box.Bottom - Font.Height - 4, box.Width, Font.Height + 4), color,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
				}
		}

		public CircularGauge AddCircularGauge()
		{
			var gauge = new CircularGauge { Name = "circularGauge" + (Gauges.Count + 1) };
			Gauges.Add(gauge);
			return gauge;
		}

		public void SaveLayoutToStream(Stream stream) => new XElement("Gauges", Gauges.Select(SaveGauge)).Save(stream);

		/// <summary>Replaces the gauges by those saved.</summary>
		public void RestoreLayoutFromStream(Stream stream)
		{
			var root = XElement.Load(stream);
			Gauges.Clear();
			foreach (var element in root.Elements())
				Gauges.Add(LoadGauge(element));
		}

		public void SaveStyleToStream(Stream stream)
		{
			new XElement("Style", new XAttribute("Color", ColorScheme.Color.ToArgb()),
				Texts().Select(t => new XElement("Text", new XAttribute("Color", (t.TextBrush as SolidBrushObject)?.Color.ToArgb() ?? 0)))).Save(stream);
		}

		/// <summary>Applies saved text colours to the texts in the same order.</summary>
		public void RestoreStyleFromStream(Stream stream)
		{
			var root = XElement.Load(stream);
			ColorScheme.Color = Color.FromArgb((int)root.Attribute("Color"));
			var colors = root.Elements("Text").Select(e => Color.FromArgb((int)e.Attribute("Color"))).ToList();
			var texts = Texts().ToList();
			for (int i = 0; i < texts.Count && i < colors.Count; i++)
				texts[i].TextBrush = new SolidBrushObject(colors[i]);
		}

		private IEnumerable<BaseTextAppearance> Texts()
		{
			foreach (var gauge in Gauges.OfType<GaugeBase>())
			{
				foreach (var scale in Scales(gauge))
					yield return scale.AppearanceTickmarkText;
				foreach (var label in gauge.Labels)
					yield return label.AppearanceText;
			}
		}

		private static IEnumerable<ScaleComponentBase> Scales(GaugeBase gauge) =>
			gauge is CircularGauge c ? c.Scales.Cast<ScaleComponentBase>()
			: gauge is LinearGauge l ? l.Scales.Cast<ScaleComponentBase>() : Enumerable.Empty<ScaleComponentBase>();

		private static string F(float value) => value.ToString("R", CultureInfo.InvariantCulture);

		private static float F(XElement e, string name) => float.Parse((string)e.Attribute(name), CultureInfo.InvariantCulture);

		private static XElement SaveGauge(DevExpress.XtraGauges.Base.IGauge iGauge)
		{
			var gauge = (GaugeBase)iGauge;
			var e = new XElement(gauge.GetType().Name, new XAttribute("Name", gauge.Name ?? string.Empty));
			foreach (var scale in Scales(gauge))
				e.Add(new XElement("Scale", new XAttribute("Name", scale.Name ?? string.Empty),
					new XAttribute("Min", F(scale.MinValue)), new XAttribute("Max", F(scale.MaxValue)), new XAttribute("Value", F(scale.Value)),
					new XAttribute("Major", scale.MajorTickCount), new XAttribute("Minor", scale.MinorTickCount),
					scale.Ranges.Select(r => new XElement("Range", new XAttribute("Start", F(r.StartValue)), new XAttribute("End", F(r.EndValue))))));
			foreach (var label in gauge.Labels)
				e.Add(new XElement("Label", new XAttribute("Name", label.Name ?? string.Empty), new XAttribute("Text", label.Text ?? string.Empty),
					new XAttribute("X", F(label.Position.X)), new XAttribute("Y", F(label.Position.Y)), new XAttribute("UseColorScheme", label.UseColorScheme)));
			switch (gauge)
			{
				case CircularGauge circular:
					foreach (var image in circular.Images)
						e.Add(new XElement("Image", new XAttribute("Name", image.Name ?? string.Empty)));
					break;
				case DigitalGauge digital:
					e.Add(new XAttribute("Text", digital.Text ?? string.Empty), new XAttribute("DisplayMode", digital.DisplayMode), new XAttribute("DigitCount", digital.DigitCount));
					break;
				case StateIndicatorGauge state:
					foreach (var indicator in state.Indicators)
						e.Add(new XElement("Indicator", new XAttribute("Name", indicator.Name ?? string.Empty), new XAttribute("State", indicator.StateIndex)));
					break;
			}
			return e;
		}

		private static GaugeBase LoadGauge(XElement e)
		{
			GaugeBase gauge;
			switch (e.Name.LocalName)
			{
				case nameof(CircularGauge):
					var circular = new CircularGauge();
					foreach (var s in e.Elements("Scale"))
						circular.Scales.Add(LoadScale(new ArcScaleComponent(), s));
					foreach (var i in e.Elements("Image"))
						circular.Images.Add(new ImageIndicatorComponent { Name = (string)i.Attribute("Name") });
					gauge = circular;
					break;
				case nameof(LinearGauge):
					var linear = new LinearGauge();
					foreach (var s in e.Elements("Scale"))
						linear.Scales.Add(LoadScale(new LinearScaleComponent(), s));
					gauge = linear;
					break;
				case nameof(DigitalGauge):
					gauge = new DigitalGauge
					{
						Text = (string)e.Attribute("Text"),
						DisplayMode = (DigitalGaugeDisplayMode)Enum.Parse(typeof(DigitalGaugeDisplayMode), (string)e.Attribute("DisplayMode")),
						DigitCount = (int)e.Attribute("DigitCount")
					};
					break;
				case nameof(StateIndicatorGauge):
					var state = new StateIndicatorGauge();
					foreach (var i in e.Elements("Indicator"))
						state.Indicators.Add(new StateIndicatorComponent { Name = (string)i.Attribute("Name"), StateIndex = (int)i.Attribute("State") });
					gauge = state;
					break;
				default:
					throw new InvalidDataException("Unknown gauge " + e.Name.LocalName);
			}
			gauge.Name = (string)e.Attribute("Name");
			foreach (var l in e.Elements("Label"))
				gauge.Labels.Add(new LabelComponent((string)l.Attribute("Name"))
				{
					Text = (string)l.Attribute("Text"),
					Position = new PointF2D(F(l, "X"), F(l, "Y")),
					UseColorScheme = (bool)l.Attribute("UseColorScheme")
				});
			return gauge;
		}

		private static T LoadScale<T>(T scale, XElement e) where T : ScaleComponentBase
		{
			scale.Name = (string)e.Attribute("Name");
			scale.MinValue = F(e, "Min");
			scale.MaxValue = F(e, "Max");
			scale.Value = F(e, "Value");
			scale.MajorTickCount = (int)e.Attribute("Major");
			scale.MinorTickCount = (int)e.Attribute("Minor");
			foreach (var r in e.Elements("Range"))
				scale.AddRange(F(r, "Start"), F(r, "End"));
			return scale;
		}
	}
}

namespace DevExpress.XtraGauges.Presets.PresetManager
{
	/// <summary>A ready gauge layout (as the gauge control saves it).</summary>
	public class GaugePreset
	{
		public string Name { get; set; }
		public byte[] LayoutInfo { get; set; }
	}

	/// <summary>Lets the user pick a preset gauge: the stand-in offers a circular, a linear and a digital gauge.</summary>
	public class PresetManagerForm : Form
	{
		private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };
		private readonly List<GaugePreset> presets = new List<GaugePreset>();

		public PresetManagerForm(DevExpress.XtraGauges.Win.GaugeControl gauge)
		{
			Text = "Presets";
			AddPreset("Circular", g => g.AddCircularGauge().AddDefaultElements());
			AddPreset("Linear", g =>
			{
				var scale = new LinearScaleComponent("scale1");
				g.Gauges.Add(new LinearGauge { Name = "linearGauge1", Scales = { scale } });
			});
			AddPreset("Digital", g => g.Gauges.Add(new DigitalGauge { Name = "digitalGauge1" }));
			list.DataSource = presets.Select(p => p.Name).ToList();
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(list);
			Controls.Add(ok);
			AcceptButton = ok;
		}

		private void AddPreset(string name, Action<DevExpress.XtraGauges.Win.GaugeControl> build)
		{
			using (var control = new DevExpress.XtraGauges.Win.GaugeControl())
			using (var stream = new MemoryStream())
			{
				build(control);
				control.SaveLayoutToStream(stream);
				presets.Add(new GaugePreset { Name = name, LayoutInfo = stream.ToArray() });
			}
		}

		public GaugePreset TargetPreset => list.SelectedIndex >= 0 ? presets[list.SelectedIndex] : presets[0];
	}
}

namespace DevExpress.Utils.Serializing
{
	/// <summary>A control whose layout can be read back from a stream it was saved to.</summary>
	public interface ISupportXtraSerializer
	{
		void RestoreLayoutFromStream(Stream stream);
	}

	/// <summary>Restores an object from a stream: a gauge control from its saved layout.</summary>
	public class BinaryXtraSerializer
	{
		public void DeserializeObject(object obj, Stream stream, string appName)
		{
			if (obj is DevExpress.XtraGauges.Win.GaugeControl gauge)
				gauge.RestoreLayoutFromStream(stream);
			else
				throw new NotSupportedException("Only gauge layouts are read here");
		}
	}
}
