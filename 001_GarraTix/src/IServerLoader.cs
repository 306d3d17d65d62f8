namespace GarraTix
{
	public partial interface IServerLoader
	{
		/// <summary>The server the loader loads from (038 finds a node's loader by it).</summary>
		HostEndPoint EndPoint { get; }

		/// <summary>The server's connection settings (039 and 041 match and open loaders by them).</summary>
		HostSetting GetServerInfo();
	}
}
