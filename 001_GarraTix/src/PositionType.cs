using System;

namespace GarraTix
{
	public enum PositionType
	{
		None,
		Last,
		LEFT,
		NearestStartPoint,
	}
}
