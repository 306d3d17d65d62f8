using System;

namespace GarraTix
{
	public interface ITripsSelector
	{
	}
}
