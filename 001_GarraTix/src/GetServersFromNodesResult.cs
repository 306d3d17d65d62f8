namespace GarraTix
{
	public class GetServersFromNodesResult
	{
	}
}
