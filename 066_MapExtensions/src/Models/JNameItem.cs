namespace Map.Extensions.Models
{
    /// <summary>
    /// An id and a name as the browser posts them (a group or an organisation picked in a form).
    /// </summary>
    public class JNameItem : GarraTix.Classes.NameItem
    {
        public JNameItem(int id, string name) : base(id, name) { }
    }
}
