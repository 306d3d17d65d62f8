namespace DBLayer
{
    /// <summary>
    /// The maps an organisation may use, stored as JSON in the Maps column: tile map ids, vector
    /// maps and street layers.
    /// </summary>
    public class OrgMapSettings
    {
        public string[] Tiles { get; set; }
        public string[] Vectors { get; set; }
        public string[] Streets { get; set; }
    }
}
