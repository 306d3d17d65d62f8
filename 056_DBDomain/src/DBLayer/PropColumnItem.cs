namespace DBLayer
{
    /// <summary>
    /// One property column of the vehicle list: the property's name, and the caption, alignment and width the user gave it.
    /// </summary>
    public class PropColumnItem : INameWidthColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public GarraTix.HAlignment Align { get; set; }
        public int Width { get; set; }

        /// <summary>
        /// The default list: one column of the named property.
        /// </summary>
        public static PropColumnItem[] Default(string name) => new[] { new PropColumnItem { Name = name } };
    }
}
