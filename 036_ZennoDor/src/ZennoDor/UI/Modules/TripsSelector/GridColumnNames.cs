namespace AutoGRAPH.Classes.ClassesHelpers
{
    /// <summary>
    /// Field names of the columns that the grids of the settings sheets share.
    /// </summary>
    public static class GridColumnNames
    {
        /// <summary>The unbound column whose button editor moves the focused row up or down (buttons 1 and 2).</summary>
        public const string RowTemplate = "RowTemplate";
    }
}
