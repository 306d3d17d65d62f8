namespace ServerProtocol
{
    /// <summary>
    /// The names of the registry properties of a vehicle that the server and the reports share: its alias
    /// and its telephone number. Their texts are in no file: each holds the placeholder made from its name,
    /// as the string readers do.
    /// </summary>
    public static class RegPropNames
    {
        public static readonly string abl = "s" + nameof(abl);
        public static readonly string tel = "s" + nameof(tel);
    }
}
