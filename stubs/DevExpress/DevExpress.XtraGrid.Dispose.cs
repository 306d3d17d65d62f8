// Stand-in for DevExpress.XtraGrid (see DevExpress.XtraGrid.cs): a grid being disposed reports no row count change
// (the WinForms grid clears its rows as it is disposed; a view's handler then read a data source already gone and
// the program ended, seen leaving the options window's data handler page).
namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		protected override void Dispose(bool disposing)
		{
			syncingColumns = true;
			base.Dispose(disposing);
		}
	}
}
