namespace GarraTix
{
	public class TripInfo
	{
	}
}
