namespace GarraTix
{
	public class VectorMapStreets
	{
	}
}
