namespace GarraTix
{
	public class ServerSecurityInfo
	{
	}
}
