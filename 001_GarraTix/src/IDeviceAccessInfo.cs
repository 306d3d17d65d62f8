namespace GarraTix
{
	public interface IDeviceAccessInfo
	{
	}
}
