using System;

namespace GarraTix
{
	/// <summary>The statuses of a track, drawn with it on a map frame.</summary>
	public class TrackStatusesInfo
	{
	}
}
