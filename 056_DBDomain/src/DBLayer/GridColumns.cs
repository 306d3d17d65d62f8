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

    /// <summary>A grid column's name and width.</summary>
    public class GridColumnItem
    {
        public string Name { get; set; }
        public int Width { get; set; }
    }
}
