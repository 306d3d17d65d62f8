/*
 * Device-addressed request carrying its command strings under the JSON key commands.
 */
namespace ServerProtocol.Universal
{
    public interface IDeviceCommandRequest : Version5.IDeviceId
    {
        [Newtonsoft.Json.JsonProperty("commands")]
        string[] Commands { get; }
    }
}
