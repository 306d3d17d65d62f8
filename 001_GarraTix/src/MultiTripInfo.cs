namespace GarraTix
{
	/// <summary>
	/// What a trips report knows of a device's current state: the online info of its main source.
	/// </summary>
	public class MultiTripInfo
	{
		public OnlineInfo masterOnlineInfo;
	}
}
