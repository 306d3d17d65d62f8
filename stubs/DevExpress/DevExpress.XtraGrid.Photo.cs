// Stand-in for DevExpress (DevExpress is not served by NuGet here): what 012's photo loader tab asks of the grid and
// its editors: the grid view's customization form bounds (kept) and its mouse wheel (raised when the grid's control
// gets it), a check editor's enabled state (kept), a custom summary's row. Only the members the code calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			(MainView as DevExpress.XtraGrid.Views.Grid.GridView)?.RaiseMouseWheel(e);
			base.OnMouseWheel(e);
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public Rectangle CustomizationFormBounds { get; set; }

		public event MouseEventHandler MouseWheel;

		internal void RaiseMouseWheel(MouseEventArgs e) => MouseWheel?.Invoke(this, e);
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemCheckEdit
	{
		public bool Enabled { get; set; } = true;
	}
}

namespace DevExpress.Data
{
	public partial class CustomSummaryEventArgs
	{
		/// <summary>The row the summary is taken over (its item).</summary>
		public object Row => Item;
	}
}
