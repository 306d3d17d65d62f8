/*
 * Carries an id, name and text triple, and its obsolete-as-error parameterless constructor blocks
 * direct calls while leaving it open to reflection-based deserialization.
 */
namespace Map.Extensions.Models
{
    public class GetNodeProperty
    {
        public string id { get; set; }
        public string name { get; set; }
        public string text { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public GetNodeProperty()
        { }

        public GetNodeProperty(string id, string name, string text)
        {
            this.id = id;
            this.name = name;
            this.text = text;
        }
    }
}
