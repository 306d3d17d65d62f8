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
