namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// This is one grid row. The property names must match the column FieldNames ("Name",
    /// "FormatInFilesMode", "FormatInPeriodMode", "Show"), or the cells stay empty.
    /// </summary>
    public sealed class SourceParamsSource
    {
        public SourceParamsSource(string Name, string FormatInFilesMode, string FormatInPeriodMode, bool Show)
        {
            this.Name = Name;
            this.FormatInFilesMode = FormatInFilesMode;
            this.FormatInPeriodMode = FormatInPeriodMode;
            this.Show = Show;
        }

        public string Name { get; set; }
        public string FormatInFilesMode { get; set; }
        public string FormatInPeriodMode { get; set; }
        public bool Show { get; set; }
    }
}
