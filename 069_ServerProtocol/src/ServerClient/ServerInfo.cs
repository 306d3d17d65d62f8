/*
 * JSON shape of server status: the version, the uptime in whole seconds and a license number.
 * Uptime gives the seconds as a TimeSpan and is not serialized.
 */
namespace ServerClient
{
	using System;
	using Newtonsoft.Json;

	/// <summary>
	/// Описывает состояние проциесса.
	/// </summary>
	class ServerInfo
	{
		private Version version;

		private int uptimeSeconds;

		private int licenseNumber;

		public ServerInfo()
		{
		}

		[JsonProperty("version")]
		public Version Version
		{
			get { return version; }
			set { version = value; }
		}

		[JsonProperty("uptime")]
		public int UptimeSeconds
		{
			get { return uptimeSeconds; }
			set { uptimeSeconds = value; }
		}

		[JsonIgnore]
		public TimeSpan Uptime
		{
			get
			{
				return new TimeSpan(0, 0, UptimeSeconds);
			}
			set
			{
				// The cast drops fractional seconds, so 90.7 seconds is stored as 90.
				UptimeSeconds = (int)value.TotalSeconds;
			}
		}

		[JsonProperty("license_number")]
		public int LicenseNumber
		{
			get { return licenseNumber; }
			set { licenseNumber = value; }
		}

	}
}
