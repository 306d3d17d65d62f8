namespace GarraTix
{
	/// <summary>
	/// The protocol of the proxy server in the network settings (the settings window offers the Socks versions; the proxy
	/// providers name the others).
	/// </summary>
	public enum ProxyVersion
	{
		Socks,
		Socks4,
		Socks4a,
		Socks5,
		HTTP
	}
}
