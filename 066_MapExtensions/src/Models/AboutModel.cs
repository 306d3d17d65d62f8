/*
 * Carries a caller-supplied array of version strings, stored exactly as given.
 */
namespace Map.Extensions.Models
{
    public class AboutModel
    {
        public string[] Versions { get; set; }

        public AboutModel(string[] versions)
        {
            Versions = versions;
        }
    }
}
