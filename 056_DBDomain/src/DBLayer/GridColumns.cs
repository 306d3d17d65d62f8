using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Column layout of the grids, stored as JSON: the columns' widths of each stage.
    /// </summary>
    public class GridColumns
    {
        public Dictionary<string, GridColumnItem[]> Items { get; set; } = new Dictionary<string, GridColumnItem[]>();
    }

    public static class GridColumns_Extenders
    {
        /// <summary>The stored layout, or an empty one when none is stored.</summary>
        public static GridColumns OrDefault(this GridColumns columns) => columns ?? new GridColumns();
    }

    /// <summary>A grid column's name and width.</summary>
    public class GridColumnItem
    {
        public string Name { get; set; }
        public int Width { get; set; }
    }
}
