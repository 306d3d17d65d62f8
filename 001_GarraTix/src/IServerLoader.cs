namespace GarraTix
{
	public interface IServerLoader
	{
	}
}
