/*
 * Plain mutable icon-list carrier holding a url, a postfix, string items and a count, all
 * settable.
 */
namespace Map.Extensions.Models
{
    public sealed class ApiIconsModel
    {
        public string url { get; set; }
        public string postfix { get; set; }
        public string[] items { get; set;}
        public int count { get; set; }
    }
}
