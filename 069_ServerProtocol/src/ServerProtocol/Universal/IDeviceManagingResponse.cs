/*
 * Per-device response whose DeviceAccessResult is serialized under result.
 */
namespace ServerProtocol.Universal
{
    public interface IDeviceManagingResponse : Version5.IDeviceId
    {
        [Newtonsoft.Json.JsonProperty("result")]
        DeviceAccessResult Result { get; }
    }
}
