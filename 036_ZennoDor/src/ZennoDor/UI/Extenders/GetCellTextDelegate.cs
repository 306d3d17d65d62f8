using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Extenders
{
    /// <summary>
    /// The text of a cell as GridViewExtenders.GetSelectedRowsAsText copies it (instead of the cell's display text).
    /// </summary>
    public delegate string GetCellTextDelegate(GridView view, GridColumn column, int rowHandle);
}
