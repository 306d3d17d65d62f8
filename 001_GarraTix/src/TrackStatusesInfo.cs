using System;

namespace GarraTix
{
	public class TrackStatusesInfo
	{
	}
}
