/*
 * Copies a device command request into a serial number plus an array of command items, each
 * serialized as an object with a "command" string inside "commands". Both values are taken from
 * the request at construction and cannot change afterwards.
 */
using System.Linq;
using Newtonsoft.Json;
using ServerProtocol;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class DeviceCommandsRequest : ServerProtocol.Universal.Version5.IDeviceId
    {
        private readonly int _serialNumber;
        private readonly CommandItem[] _commands;

        public DeviceCommandsRequest(IDeviceCommandRequest request)
        {
            _serialNumber = request.SerialNumber;
            // Commands are enumerated once; each string, including null or a duplicate, becomes
            // its own CommandItem in the same order.
            _commands = request.Commands.Select(a => new CommandItem(a)).ToArray();
        }

        public int SerialNumber
        {
            get
            {
                return _serialNumber;
            }
        }

        [JsonProperty("commands")]
        public CommandItem[] Commands
        {
            get
            {
                return _commands;
            }
        }

        internal class CommandItem
        {
            private readonly string _command;

            public CommandItem(string command)
            {
                _command = command;
            }

            [JsonProperty("command")]
            public string Command
            {
                get
                {
                    return _command;
                }
            }
        }
    }
}
