namespace Shared
{
    /// <summary>
    /// A string key and a name, e.g. a map's id and its display name.
    /// </summary>
    public class NameItemString
    {
        public string ID { get; set; }
        public string Name { get; set; }

        public NameItemString() { }

        public NameItemString(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
