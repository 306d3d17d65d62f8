using System;

namespace GarraTix
{
	public class TrackPoint
	{
	}
}
