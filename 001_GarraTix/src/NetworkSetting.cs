using System;

namespace GarraTix
{
	/// <summary>
	/// The program's network settings (kept per system): whether a proxy is used, the system's or the one given here (its
	/// host, port and protocol), and the connections it is used for.
	/// </summary>
	public class NetworkSetting
	{
		public bool UseProxy { get; set; }
		public bool UseSystemProxy { get; set; }
		public string ProxyHost { get; set; }
		public int ProxyPort { get; set; }
		public ProxyVersion ProxyVersion { get; set; } = ProxyVersion.Socks5;
		public ProxyTarget UseProxyFor { get; set; }

		/// <summary>The settings when none were saved: no proxy.</summary>
		public static NetworkSetting GetDefault() => new NetworkSetting();

		public override string ToString()
			=> UseProxy ? (UseSystemProxy ? "system proxy" : ProxyVersion + " " + ProxyHost + ":" + ProxyPort) + " for " + UseProxyFor : "no proxy";
	}
}
