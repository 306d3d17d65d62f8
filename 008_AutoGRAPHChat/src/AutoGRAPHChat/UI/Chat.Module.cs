using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace AutoGRAPHChat.UI
{
	/// <summary>
	/// The members of Chat that ChatModule and GetSendMessageDeviceInfo call and that are not in the code, written from
	/// their callers: the devices with messages, sending files from other modules, whether sending is possible, and the
	/// server a device's chat goes through.
	/// </summary>
	public partial class Chat
	{
		/// <summary>The devices of the chat, with those whose files wait to be shown.</summary>
		public Guid[] GetMessageArray() => this.GetGuids();

		public void ExternalSendingFiles(string[] filePaths) => this.SendMessageToCurrDevice(filePaths);

		public void ExternalSendingFiles(Guid deviceId, string[] filePaths) => this.SendMessageToCurrDevice(deviceId, filePaths);

		public void ExternalSendingFiles(Dictionary<string, byte[]> files) => this.SendMessageToCurrDevice(files);

		public void ExternalSendingFiles(Guid deviceId, Dictionary<string, byte[]> files) => this.SendMessageToCurrDevice(deviceId, files);

		/// <summary>Sending is possible when the chat has a server to reach.</summary>
		public bool CheckAbilitySending() => this.IsLoadersExists();

		/// <summary>
		/// The server (host) the device's chat goes through: the device's "Server" property when it names one of the
		/// chat's servers, else the only server the chat has; null when that cannot be told.
		/// </summary>
		private string GetIOSVersion(Guid guid)
		{
			var server = new RegistryProperty("Server");
			this.shellProvider.PropertiesRegistry.GetProps(ElementType.Devices, guid, true, server, default);
			if (server.value is string host && this.Loaders.ContainsKey(host))
				return host;
			return this.Loaders.Count == 1 ? this.Loaders.Keys.First() : null;
		}
	}
}
