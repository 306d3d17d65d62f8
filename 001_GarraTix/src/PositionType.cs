using System;

namespace GarraTix
{
	public enum PositionType
	{
		None,
		Last,
		LEFT,
		NearestStartPoint,
		Right,
		Start,
		Strict,
		Begin,
		RouteDistance,
		// the viewers player: the entry at the middle of the span (its zero entry and its current one)
		ZeroCenter,
		// the end of a range (a trip's or a chart's), opposite to Start; the entry that holds the position (the stages viewer's search)
		End,
		InPosition,
		// the same positions under the names some callers use
		Left = LEFT,
		// the entry in force at the time
		Before = Last,
		Previous = Last,
		StartDate = Last,
		// 014: the entry in force at the time (its start at or before it)
		LowerInclusive = Last,
		NONE = None,
		// the entry in force at the time (004 ServiceAPIWrapper)
		OnTime = Last,
		// the entry in force at the time (the registry's table form focuses it)
		PreviousContaining = Last,
		// the data viewer's row positions: the first and the last rows of the record found, and the row centred in view
		TopLeft = 100, BottomRight, Center,
		// the start of a range, as the charts viewer's hint names it
		First = Start,
		// as 036's trips selector and stages viewer find an entry: the first at or after the time (based on first), the last at or before it (based on last, nearest), an exact one, any; a trip's start (its top level) or end (its lowest level)
		basedOnFirst = Start, basedOnLast = NearestStartPoint, Nearest = NearestStartPoint, Exact = Strict, Any = None, HighestLevel = Start, LowestLevel = End,
		// 019's map: an entry found by its time, a track record by its place, a track's start
		Time = OnTime,
		Index = InPosition,
		StartTrack = Start,
	}
}
