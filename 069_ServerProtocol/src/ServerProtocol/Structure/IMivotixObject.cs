/*
 * Named object whose ObjectType is serialized under object_type, next to the inherited
 * object_name.
 */
namespace ServerProtocol.Structure
{
    public interface IMivotixObject : IMivotixName
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "object_type")]
        ObjectType Type { get; set; }
    }
}
