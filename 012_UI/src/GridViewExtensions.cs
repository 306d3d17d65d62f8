/*
 * Translates a mouse point on a DevExpress grid or explorer view into a row handle and then into
 * the bound data row, giving null when no item is hit.
 */
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;

internal static class GridViewExtensions
{
    public static object? GetGridRowAtPoint(this GridView grid, Point point)
    {
        var rowHandle = grid.GetGridRowHandle(point);
        return rowHandle == null ? null : GetRowByHandle(grid, rowHandle.Value);
    }

    public static object? GetExplorerRowAtPoint(this WinExplorerView grid, Point point)
    {
        var rowHandle = grid.GetExplorerRowHandle(point);
        return rowHandle == null ? null : GetRowByHandle(grid, rowHandle.Value);
    }
    
    public static int? GetGridRowHandle(this GridView grid, Point point)
    {
        var hit = grid.CalcHitInfo(point);

        // Group rows are excluded so only data rows give a handle.
        if ((hit.InRow || hit.InRowCell) && !hit.InGroupRow)
            return hit.RowHandle;

        return null;
    }
    
    public static int? GetExplorerRowHandle(this WinExplorerView grid, Point point)
    {
        var hit = grid.CalcHitInfo(point);

        if (hit.InItem)
            return hit.RowHandle;
        return null;
    }

    /// <summary>
    /// Shared by both view kinds through the data controller.
    /// </summary>
    public static object? GetRowByHandle(this BaseView grid, int rowHandle) => grid.DataController.GetRow(rowHandle);
}
