/*
 * Immutable record of an image's id, URL, name and count, whose values are set once by the
 * constructor and exposed read-only.
 */
namespace Map.Extensions.Models
{
    public class JMainImage
    {
        public string id { get; }
        public string imageUrl { get; }
        public string name { get; }
        public int count { get; }
        public JMainImage(string id, string imageUrl, string name, int count)
        {
            this.id = id;
            this.imageUrl = imageUrl;
            this.name = name;
            this.count = count;
        }
    }
}
