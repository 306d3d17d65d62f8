using System;

namespace GarraTix
{
	public class GeoFenceArrays
	{
	}
}
