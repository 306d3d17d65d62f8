namespace GarraTix
{
	public class DevPrmTreeListNode
	{
	}
}
