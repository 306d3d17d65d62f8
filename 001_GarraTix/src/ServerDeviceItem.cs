namespace GarraTix
{
	/// <summary>
	/// A device as a data server holds it; GetServersFromNodesResult lists them by server.
	/// </summary>
	public partial class ServerDeviceItem
	{
	}
}
