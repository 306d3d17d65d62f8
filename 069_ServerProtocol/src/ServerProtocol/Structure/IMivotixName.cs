/*
 * Object name, serialized under the JSON key object_name.
 */
namespace ServerProtocol.Structure
{
    public interface IMivotixName
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "object_name")]
        string Name { get; set; }
    }
}
