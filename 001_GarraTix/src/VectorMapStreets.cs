namespace GarraTix
{
	public class VectorMapStreets
	{
		// the vector map the map module wraps (an IVectorMap: 019 WrapVectorMap sets it, 036's MapAdapter reads it)
		public object HandleVectorMap { get; set; }
	}
}
