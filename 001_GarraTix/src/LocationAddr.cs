using System;

namespace GarraTix
{
	public class LocationAddr
	{
	}
}
