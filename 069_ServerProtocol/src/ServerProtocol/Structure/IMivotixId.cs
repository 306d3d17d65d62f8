/*
 * Integer identifier that Newtonsoft.Json maps to the JSON key object_id.
 */
namespace ServerProtocol.Structure
{
    public interface IMivotixId
    {
        [Newtonsoft.Json.JsonProperty("object_id")]
        int Id { get; set; }
    }
}
