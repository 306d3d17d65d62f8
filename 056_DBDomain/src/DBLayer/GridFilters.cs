namespace DBLayer
{
    /// <summary>
    /// The grid filters of a car (the Cars' GridFilters column, stored as JSON): one filter a stage.
    /// </summary>
    public class GridFilters
    {
        public GridFilter[] Items { get; set; } = new GridFilter[0];
    }

    /// <summary>The filter of one stage's grid.</summary>
    public class GridFilter
    {
        public string Stage { get; set; }
    }
}
