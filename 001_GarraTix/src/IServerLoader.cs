namespace GarraTix
{
	public interface IServerLoader
	{
		/// <summary>The server the loader loads from (038 finds a node's loader by it).</summary>
		HostEndPoint EndPoint { get; }
	}
}
