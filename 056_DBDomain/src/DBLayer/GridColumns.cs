namespace DBLayer
{
    /// <summary>
    /// Column layout of the grids, stored as JSON.
    /// </summary>
    public class GridColumns
    {
    }
}
