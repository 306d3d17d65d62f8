// Stand-in for DevExpress (not served by NuGet here), added by u2-gsc for 036's data viewer: a submenu's GetItemData (raised
// before it opens, as its Popup), the menu or submenu a link's item is shown in (LinkedObject), and the link of a button or
// check item (BarBaseButtonItemLink, what a links collection makes for such an item).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public partial class BarSubItem
	{
		/// <summary>Raised before the submenu opens, so its handler can set its items' states.</summary>
		public event EventHandler GetItemData
		{
			add => Popup += value;
			remove => Popup -= value;
		}
	}

	public partial class BarItemLink
	{
		/// <summary>The menu the link's item is shown in (a submenu's item: the submenu item); null while it is in none.</summary>
		public object LinkedObject => Item.Owner is ToolStripDropDown dropDown && dropDown.OwnerItem != null ? dropDown.OwnerItem : (object)Item.Owner;
	}

	/// <summary>The link of a button or check item.</summary>
	public class BarBaseButtonItemLink : BarItemLink
	{
		public BarBaseButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup)
		{
		}
	}
}

// for 036's taring form: a row's errors, as a grid asks its rows for them (this grid shows none), and the chart's
// native drawing namespace the form imports
namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>A row that tells its errors, each property's and the row's.</summary>
	public interface IDXDataErrorInfo
	{
		void GetPropertyError(string propertyName, ErrorInfo info);
		void GetError(ErrorInfo info);
	}

	/// <summary>An error's text and kind (Default: none).</summary>
	public class ErrorInfo
	{
		public string ErrorText { get; set; } = string.Empty;
		public ErrorType ErrorType { get; set; } = ErrorType.Default;
	}
}

// for 036's taring form: a chart's data source (its series' points made from the source's items by their argument and
// value members), its series template and selection mode (kept), a line view's Y axis, a crosshair label's footer, the
// pane a diagram point is in, a grid's row indicator (its text), an editor's error icon, a layout item's print options
namespace DevExpress.XtraCharts
{
	public partial class ChartControl
	{
		private object dataSource;

		/// <summary>The items the series show: each series with an argument member gets a point an item (its value members' values).</summary>
		public object DataSource
		{
			get => dataSource;
			set
			{
				dataSource = value;
				foreach (Series series in Series)
				{
					if (string.IsNullOrEmpty(series.ArgumentDataMember) || string.IsNullOrEmpty(series.ValueDataMembersSerializable))
						continue;
					series.Points.Clear();
					if (!(value is System.Collections.IEnumerable items))
						continue;
					string[] valueMembers = series.ValueDataMembersSerializable.Split(';');
					foreach (object item in items)
					{
						object argument = item?.GetType().GetProperty(series.ArgumentDataMember)?.GetValue(item);
						var values = new double[valueMembers.Length];
						bool complete = argument != null;
						for (int i = 0; i < valueMembers.Length && complete; i++)
						{
							object v = item.GetType().GetProperty(valueMembers[i])?.GetValue(item);
							complete = v != null;
							if (complete)
								values[i] = System.Convert.ToDouble(v);
						}
						if (complete)
							series.Points.Add(new SeriesPoint(argument, values));
					}
				}
				Invalidate();
			}
		}

		public SeriesSelectionMode SeriesSelectionMode { get; set; }
		public Series SeriesTemplate { get; } = new Series();
	}

	public partial class LineSeriesView
	{
		/// <summary>The Y axis the view is drawn against (kept; AxisYName names it in the diagram).</summary>
		public Axis2D AxisY { get; set; } = new SecondaryAxisY();
	}

	public class CrosshairLabelElement
	{
		public string HeaderText { get; set; }
		public string FooterText { get; set; }
	}

	public partial class CrosshairElement
	{
		public CrosshairLabelElement LabelElement { get; } = new CrosshairLabelElement();
	}

	public partial class DiagramCoordinates
	{
		/// <summary>The pane the point is in (null outside the diagram).</summary>
		public XYDiagramPaneBase Pane { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>What a row indicator cell shows: whether it is a row's, and its text.</summary>
	public class IndicatorObjectInfoArgs
	{
		public bool IsRowIndicator { get; set; }
		public string DisplayText { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class RowIndicatorCustomDrawEventArgs
	{
		public new DevExpress.XtraGrid.Views.Grid.ViewInfo.IndicatorObjectInfoArgs Info { get; } = new DevExpress.XtraGrid.Views.Grid.ViewInfo.IndicatorObjectInfoArgs();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public static class ViewAppearancesIndicator
	{
		/// <summary>The row indicators' look: the header panel's, as the stand-in draws them alike.</summary>
		public static DevExpress.Utils.AppearanceObject GetIndicatorAppearance(this ViewAppearances appearances) => appearances.HeaderPanel;
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit
	{
		/// <summary>The icon an editor shows beside an error.</summary>
		public static System.Drawing.Image DefaultErrorIcon => System.Drawing.SystemIcons.Error.ToBitmap();
	}
}

namespace DevExpress.XtraLayout
{
	public class BaseLayoutItemOptionsPrint
	{
		public DevExpress.Utils.AppearanceObject AppearanceItem { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public partial class LayoutControlItem
	{
		/// <summary>How the item prints (kept; the stand-in prints a picture of the control).</summary>
		public BaseLayoutItemOptionsPrint OptionsPrint { get; } = new BaseLayoutItemOptionsPrint();
	}
}

namespace DevExpress.XtraCharts
{
	/// <summary>A chart supports a look and feel (its own; its children have none of their own to take it).</summary>
	public partial class ChartControl : DevExpress.LookAndFeel.ISupportLookAndFeel
	{
		bool DevExpress.LookAndFeel.ISupportLookAndFeel.IgnoreChildren => false;
	}
}

// the chart parts and editors the taring form's designer initializes (DevExpress's are ISupportInitialize; nothing to do
// between BeginInit and EndInit here)
namespace DevExpress.XtraCharts
{
	public partial class XYDiagram : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public abstract partial class AxisBase : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public partial class Series : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public partial class LineSeriesView : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.XtraEditors
{
	public partial class BaseEdit : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A double click on a node with children expands or collapses it (the tree's expand button).</summary>
		protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			if (GetItemAt(e.X, e.Y)?.Tag is DevExpress.XtraTreeList.Nodes.TreeListNode node && node.HasChildren)
				node.Expanded = !node.Expanded;
			base.OnMouseDoubleClick(e);
		}

		/// <summary>Right (or +) expands the focused node, Left (or -) collapses it.</summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			var node = FocusedNode;
			if (node != null && node.HasChildren)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Add)
					node.Expanded = true;
				else if (e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Subtract)
					node.Expanded = false;
			}
			base.OnKeyDown(e);
		}
	}
}
