namespace GarraTix
{
	public class GraphArrays
	{
	}
}
