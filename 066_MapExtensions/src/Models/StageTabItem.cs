namespace Map.Extensions.Models
{
    /// <summary>
    /// Tab name and the pelrimex it groups.
    /// </summary>
    public class StageTabItem
    {
        public string name { get; set; }
        public string[] pelrimex{ get; set; }
    }
}
