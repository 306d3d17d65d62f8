namespace DBLayer
{
    /// <summary>
    /// One property column of the vehicle list: the property's name.
    /// </summary>
    public class PropColumnItem
    {
        public string Name { get; set; }

        /// <summary>
        /// The default list: one column of the named property.
        /// </summary>
        public static PropColumnItem[] Default(string name) => new[] { new PropColumnItem { Name = name } };
    }
}
