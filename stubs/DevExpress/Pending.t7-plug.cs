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

// For 006's chart managers: the swift plot series view (its axis and pane), a series made for a view, its legend text, an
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
	}

	public partial class Series
	{
		public Series(string name, ViewType viewType) : this(name)
		{
			if (viewType == ViewType.SwiftPlot)
				View = new SwiftPlotSeriesView();
		}

		public string LegendText { get; set; }
	}

	public abstract partial class Axis2D
	{
		private readonly System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool> paneVisibility = new System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool>();

		public Tickmarks Tickmarks { get; } = new Tickmarks();
		public AxisAlignment Alignment { get; set; }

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
