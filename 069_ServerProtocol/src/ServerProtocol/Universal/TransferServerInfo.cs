using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Names a transfer server by its id.
    /// </summary>
    public class TransferServerId : ITransferServerId
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }

    /// <summary>
    /// A transfer server as the server lists it: its id and settings.
    /// </summary>
    public class TransferServerInfo : TransferServerSettings, ITransferServerId
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
