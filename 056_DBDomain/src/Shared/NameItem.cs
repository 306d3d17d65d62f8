namespace Shared
{
    /// <summary>
    /// An ID and a name, e.g. a group or a role in the organisation lists.
    /// </summary>
    public class NameItem : INameItem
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
