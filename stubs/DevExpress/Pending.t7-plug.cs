// Stand-in for DevExpress (not served by NuGet here), added for the plug-in modules (023's journal grid): a split
// container's collapsed panel (the panel the CollapsePanel names is hidden while Collapsed), and a hint shown at a
// place whatever location is asked (the stand-in's hints stand where they are shown).
namespace DevExpress.XtraEditors
{
	public enum SplitCollapsePanel { None, Panel1, Panel2 }

	public partial class SplitContainerControl
	{
		private bool collapsed;
		private SplitCollapsePanel collapsePanel;

		public SplitCollapsePanel CollapsePanel
		{
			get => collapsePanel;
			set
			{
				collapsePanel = value;
				Collapsed = collapsed;
			}
		}

		public bool Collapsed
		{
			get => collapsed;
			set
			{
				collapsed = value;
				split.Panel1Collapsed = value && collapsePanel == SplitCollapsePanel.Panel1;
				split.Panel2Collapsed = value && collapsePanel == SplitCollapsePanel.Panel2;
			}
		}
	}
}

namespace DevExpress.Utils
{
	public partial class ToolTipController
	{
		public void ShowHint(string toolTip, ToolTipLocation location, System.Drawing.Point screenPoint) => ShowHint(toolTip, null, screenPoint);
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemTreeListLookUpEdit
	{
		/// <summary>Whether the list drops down on a read-only editor (kept).</summary>
		public DevExpress.Utils.DefaultBoolean AllowDropDownWhenReadOnly { get; set; }
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeListOptionsBehavior
	{
		/// <summary>Whether columns are made for the data's service fields (kept: the stand-in makes none).</summary>
		public bool PopulateServiceColumns { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		/// <summary>The value being edited: the focused cell's (the stand-in edits in the cell itself).</summary>
		public object EditingValue => FocusedValue;

		/// <summary>Asks the editor a cell is edited with (the stand-in edits with the one CustomRowCellEdit gives).</summary>
		public event DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler CustomRowCellEditForEditing;
	}
}

// For 006's chart managers and diagram controller: the swift plot series view (its axis and pane), a series made for a view, its legend text, an
// axis' tick marks, alignment and the panes it shows in, a pane's size mode and pixel size, and label overlap options
// (all kept; nothing is drawn).
namespace DevExpress.XtraCharts
{
	public enum ViewType { Line, SwiftPlot }

	public enum AxisAlignment { Near, Far, Zero }

	public enum PaneSizeMode { UseWeight, UseSizeInPixels }

	public class ResolveOverlappingOptions
	{
		public bool AllowHide { get; set; } = true;
		public bool AllowRotate { get; set; } = true;
		public bool AllowStagger { get; set; } = true;
	}

	public class Tickmarks
	{
		public bool Visible { get; set; } = true;
		public bool MinorVisible { get; set; } = true;
	}

	public class SwiftPlotSeriesView : SeriesViewBase
	{
		public SwiftPlotDiagramAxisYBase AxisY { get; set; }
		public XYDiagramPaneBase Pane { get; set; }
		public LineStyle LineStyle { get; } = new LineStyle();
		public bool Antialiasing { get; set; }
	}

	public partial class Series
	{
		public Series(string name, ViewType viewType) : this(name)
		{
			if (viewType == ViewType.SwiftPlot)
				View = new SwiftPlotSeriesView();
		}

		public string LegendText { get; set; }
		public ScaleType ValueScaleType { get; set; }

		public void Dispose() => Points.Clear();
	}

	public abstract partial class Axis2D
	{
		private readonly System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool> paneVisibility = new System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool>();

		public Tickmarks Tickmarks { get; } = new Tickmarks();
		public AxisAlignment Alignment { get; set; }
		public System.Drawing.Color Color { get; set; }
		public StripCollection Strips { get; } = new StripCollection();

		/// <summary>Whether the axis shows in a pane (in every pane until set).</summary>
		public bool GetVisibilityInPane(XYDiagramPaneBase pane) => pane == null || !paneVisibility.TryGetValue(pane, out var visible) || visible;

		public void SetVisibilityInPane(bool visible, XYDiagramPaneBase pane)
		{
			if (pane != null)
				paneVisibility[pane] = visible;
		}
	}

	public partial class XYDiagramPane
	{
		public PaneSizeMode SizeMode { get; set; }
		public int SizeInPixels { get; set; }
	}
}

namespace DevExpress.XtraCharts
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Linq;

	public enum FillMode { Empty, Solid, Gradient, Hatch }

	public class FillOptionsBase
	{
	}

	public class SolidFillOptions : FillOptionsBase
	{
	}

	public class HatchFillOptions : FillOptionsBase
	{
		public System.Drawing.Drawing2D.HatchStyle HatchStyle { get; set; }
		public Color Color2 { get; set; }
	}

	/// <summary>How an area is filled: its mode and the options of that mode (kept).</summary>
	public class RectangleFillStyle
	{
		private FillMode fillMode;

		public FillMode FillMode
		{
			get => fillMode;
			set
			{
				fillMode = value;
				Options = value == FillMode.Hatch ? new HatchFillOptions() : value == FillMode.Solid ? new SolidFillOptions() : new FillOptionsBase();
			}
		}

		public FillOptionsBase Options { get; private set; } = new FillOptionsBase();
	}

	/// <summary>A band of an axis between two values.</summary>
	public class Strip
	{
		public Strip(string name, object minValue, object maxValue)
		{
			Name = name;
			MinLimit = minValue;
			MaxLimit = maxValue;
		}

		public string Name { get; set; }
		public object MinLimit { get; set; }
		public object MaxLimit { get; set; }
		public Color Color { get; set; }
		public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
	}

	public class StripCollection : Collection<Strip>
	{
	}

	public partial class SeriesPoint
	{
		/// <summary>A point with one value of any kind (a date is kept as its ticks, as DateTimeValues reads it).</summary>
		public SeriesPoint(object argument, object value) : this(argument, value is DateTime d ? d.Ticks : Convert.ToDouble(value))
		{
		}
	}

	public partial class ConstantLine
	{
		public ConstantLine(string name, object axisValue) : this(name)
		{
			AxisValue = axisValue;
		}
	}

	public partial class AxisLabel
	{
		public Color TextColor { get; set; }
	}

	public partial class AxisTitle
	{
		public Color TextColor { get; set; }
		public DevExpress.Utils.DefaultBoolean EnableAntialiasing { get; set; }
	}

	public partial class GridLines
	{
		public Color Color { get; set; }
	}

	public partial class ScrollingOptions
	{
		public bool UseTouchDevice { get; set; } = true;
		public bool UseKeyboard { get; set; } = true;
		public bool UseScrollBars { get; set; } = true;
	}

	public partial class NumericScaleOptions
	{
		public double GridOffset { get; set; }
	}

	public partial class DateTimeScaleOptions
	{
		public double GridSpacing { get; set; } = 1;
		public double GridOffset { get; set; }
	}

	public partial class Range
	{
		/// <summary>Whether the range follows the data (kept).</summary>
		public bool Auto { get; set; } = true;
	}

	public partial class SeriesCollection
	{
		/// <summary>Lets the series go (the stand-in's series hold nothing to free).</summary>
		public void Dispose() => Clear();
	}

	public class ScrollBarOptions
	{
		public bool XAxisScrollBarVisible { get; set; } = true;
		public bool YAxisScrollBarVisible { get; set; }
	}

	public partial class XYDiagramPaneBase
	{
		public ScrollBarOptions ScrollBarOptions { get; } = new ScrollBarOptions();
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
	}

	public class SwiftPlotDiagramSecondaryAxisX : SwiftPlotDiagramAxisX
	{
	}

	public class SwiftPlotDiagramSecondaryAxisXCollection : Collection<SwiftPlotDiagramSecondaryAxisX>
	{
	}

	public partial class SwiftPlotDiagram
	{
		public SwiftPlotDiagramSecondaryAxisXCollection SecondaryAxesX { get; } = new SwiftPlotDiagramSecondaryAxisXCollection();
		/// <summary>The pixels between panes (kept).</summary>
		public int PaneDistance { get; set; } = 10;

		public List<Axis2D> GetAllAxesX() => new Axis2D[] { AxisX }.Concat(SecondaryAxesX).ToList();
		public XYDiagramPane FindPaneByName(string name) => Panes.GetPaneByName(name);
		public SwiftPlotDiagramAxisYBase FindAxisYByName(string name) => AxisY.Name == name ? AxisY : SecondaryAxesY.GetAxisByName(name);
	}

	/// <summary>A crosshair label of a series (the stand-in draws no crosshair; its elements are kept).</summary>
	public partial class CrosshairElement
	{
		public bool Visible { get; set; } = true;
	}

	public class CrosshairGroupHeaderElement
	{
		public bool Visible { get; set; } = true;
	}

	public class CrosshairElementGroup
	{
		public CrosshairGroupHeaderElement HeaderElement { get; } = new CrosshairGroupHeaderElement();
		public List<CrosshairElement> CrosshairElements { get; } = new List<CrosshairElement>();
	}

	public partial class CustomDrawCrosshairEventArgs
	{
		public List<CrosshairElementGroup> CrosshairElementGroups { get; } = new List<CrosshairElementGroup>();
	}

	public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);

	public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);

	/// <summary>A colour of the chart's palette.</summary>
	public class PaletteEntry
	{
		public PaletteEntry(Color color)
		{
			Color = color;
		}

		public Color Color { get; }
	}

	public partial class ChartControl
	{
		private static readonly Color[] paletteColors = { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };

		/// <summary>The hints shown over the chart.</summary>
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; } = new DevExpress.Utils.ToolTipController();

		public Series GetSeriesByName(string name) => Series.FirstOrDefault(s => s.Name == name);

		/// <summary>The first colours of the palette (one set whatever PaletteName is).</summary>
		public PaletteEntry[] GetPaletteEntries(int count) => Enumerable.Range(0, count).Select(i => new PaletteEntry(paletteColors[i % paletteColors.Length])).ToArray();

		/// <summary>Asked before the crosshair is drawn (never: the stand-in draws none).</summary>
		public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

		/// <summary>Raised when the diagram is scrolled (the stand-in scrolls by code: never raised).</summary>
		public new event ChartScrollEventHandler Scroll;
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

// For 006's charts panel: a check item's pressed state, the bar manager's active edit link (its editor posts as it
// changes), a chart's layout, border and cache options (kept), and a tree node added from one data object.
namespace DevExpress.XtraBars
{
	public partial class BarCheckItem
	{
		public override bool Down { get => Checked; set => Checked = value; }
	}

	public partial class BarItemLink
	{
		/// <summary>Passes the editor's value on (the stand-in's bar editors set their value as they change).</summary>
		public void PostEditor()
		{
		}
	}
}

namespace DevExpress.XtraCharts
{
	public class BorderOptions
	{
		public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
	}

	public partial class ChartControl
	{
		public bool AutoLayout { get; set; } = true;
		public BorderOptions BorderOptions { get; } = new BorderOptions();
		public bool CacheToMemory { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public partial class TreeListNodes
	{
		/// <summary>Adds a node from one data object (its values, when it is an array of them); a node is added as it is.</summary>
		public TreeListNode Add(object nodeData)
		{
			if (nodeData is TreeListNode node)
			{
				base.Add(node);
				return node;
			}
			return Add(nodeData as object[] ?? new[] { nodeData });
		}
	}
}

// For 011's loading settings form: a checked list's hot tracking and item height (kept), a time span editor's day and
// second/millisecond limits (kept), and the popup container's BeforePopup (raised before its popup opens).
namespace DevExpress.XtraEditors
{
	public partial class CheckedListBoxControl
	{
		public bool HotTrackItems { get; set; }
		public bool ItemAutoHeight { get; set; }
	}

	public partial class PopupContainerEdit
	{
		public event System.EventHandler BeforePopup;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemTimeSpanEdit
	{
		public bool AllowEditDays { get; set; } = true;
		public int MaxSeconds { get; set; }
		public int MaxMilliseconds { get; set; }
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
	public class FlyoutPanel : System.Windows.Forms.Panel
	{
		public FlyoutPanel() { Visible = false; }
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
