/*
 * Builds the version 5 device command payload: the constructor copies the serial number from an
 * IDeviceCommandRequest and wraps each command string in a DeviceCommand.
 */
using Newtonsoft.Json;
using System.Linq;

namespace ServerProtocol.Universal.Version5.DeviceManaging
{
	/// <summary>
	/// Version 5
	/// </summary>
	internal class DeviceCommandRequest 
		: IDeviceId
	{
		public int SerialNumber { get; }

		[JsonProperty("commands")]
		public DeviceCommand[] Commands { get; }

		public DeviceCommandRequest(IDeviceCommandRequest commandRequest)
		{
			SerialNumber = commandRequest.SerialNumber;
			// Each string becomes an object {"command": "..."}; Select keeps the source order, and
			// an empty source gives an empty array.
			Commands = commandRequest.Commands.Select(c => new DeviceCommand (c)).ToArray();
		}

		internal class DeviceCommand
		{
			[JsonProperty("command")] 
			public string Command { get; }

			public DeviceCommand(string command)
			{
				Command = command;
			}
		}
	}
}
