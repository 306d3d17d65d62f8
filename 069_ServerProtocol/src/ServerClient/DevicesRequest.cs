/*
 * Request body that adds a list of device descriptions, under "devices", to an identity taken from
 * a base object.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;
using System.Collections.Generic;

namespace ServerClient
{
	class DevicesRequest : MivotixObject
	{
		private List<DeviceInfoBase> devices;

		public DevicesRequest(IMivotixObject baseObj, List<DeviceInfoBase> devices)
			: base(baseObj)
		{
			// The list is stored as given, by reference.
			this.Devices = devices;
		}

		/// <summary>
		/// Список устройств
		/// </summary>
		[JsonProperty("devices")]
		public List<DeviceInfoBase> Devices
		{
			get { return this.devices; }
			set { this.devices = value; }
		}
	}
}
