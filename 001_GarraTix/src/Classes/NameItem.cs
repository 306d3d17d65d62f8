namespace GarraTix.Classes
{
    /// <summary>
    /// An ID and a name, e.g. a lookup entry, a group or a role in the organisation lists.
    /// </summary>
    public class NameItem
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public NameItem(int id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
