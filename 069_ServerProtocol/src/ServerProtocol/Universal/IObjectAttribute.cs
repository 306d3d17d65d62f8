/*
 * Name–value string pair, serialized as attribute_name and attribute_value.
 */
namespace ServerProtocol.Universal
{
    public interface IObjectAttribute
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "attribute_name")]
        string Name { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "attribute_value")]
        string Value { get; set; }
    }
}
