/*
 * Read-only command query id, serialized as query_id.
 */
namespace ServerProtocol.Universal
{
    public interface IDeviceCommandQuery
    {
        [Newtonsoft.Json.JsonProperty("query_id")]
        int Id { get; }
    }
}
