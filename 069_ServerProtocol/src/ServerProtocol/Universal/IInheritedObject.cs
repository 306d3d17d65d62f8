/*
 * Link to the parent object, which Newtonsoft.Json ignores, so it is never serialized.
 */
namespace ServerProtocol.Universal
{
    public interface IInheritedObject
    {
        [Newtonsoft.Json.JsonIgnore]
        Structure.IMivotixObject Parent { get; }
    }
}
