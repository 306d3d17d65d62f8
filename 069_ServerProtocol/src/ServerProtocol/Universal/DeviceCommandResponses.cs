using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// The server's answer to a command sent to a device: the query id under which the command
    /// was queued, to ask for its status later.
    /// </summary>
    public class DeviceCommandResponse : IDeviceManagingResponse
    {
        [JsonProperty("virtual_id")]
        public int SerialNumber { get; set; }

        [JsonProperty("result")]
        public DeviceAccessResult Result { get; set; }

        [JsonProperty("query_id")]
        public int QueryId { get; set; }

        [JsonProperty("commands")]
        public CommandResult[] CommandResults { get; set; }
    }

    /// <summary>
    /// Commands to send to a device.
    /// </summary>
    public class DeviceCommandRequest : IDeviceCommandRequest
    {
        public DeviceCommandRequest(int serialNumber, string[] commands)
        {
            SerialNumber = serialNumber;
            Commands = commands;
        }

        public int SerialNumber { get; }

        public string[] Commands { get; }
    }

    /// <summary>
    /// The outcome of one command of a request.
    /// </summary>
    public class CommandResult
    {
        [JsonProperty("result")]
        public DeviceCommandResult Result { get; set; }

        // in a status answer: where the command stands, and the device's reply once it is completed
        [JsonProperty("status")]
        public DeviceCommandStatus Status { get; set; }

        [JsonProperty("reply")]
        public string Reply { get; set; }

        [JsonProperty("reply_time")]
        public System.DateTime? ReplyDateTime { get; set; }
    }

    /// <summary>
    /// Asks for the status of commands queued for a device, by their query ids.
    /// </summary>
    public class DeviceCommandStatusRequest
    {
        public DeviceCommandStatusRequest(int serialNumber, int[] queryIds)
        {
            SerialNumber = serialNumber;
            DeviceCommandQueries = queryIds;
        }

        public int SerialNumber { get; }

        public IEnumerable<int> DeviceCommandQueries { get; }
    }

    /// <summary>
    /// The status of the queried commands of a device.
    /// </summary>
    public class DeviceCommandStatusResponse : IDeviceManagingResponse
    {
        [JsonProperty("virtual_id")]
        public int SerialNumber { get; set; }

        [JsonProperty("result")]
        public DeviceAccessResult Result { get; set; }

        [JsonProperty("queries")]
        public List<DeviceCommandQueryStatus> Queries { get; set; } = new List<DeviceCommandQueryStatus>();
    }

    public class DeviceCommandQueryStatus
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("status")]
        public DeviceCommandStatus Status { get; set; }

        [JsonProperty("result")]
        public CommandQueryResult Result { get; set; }

        [JsonProperty("commands")]
        public CommandResult[] CommandStatuses { get; set; }
    }
}
