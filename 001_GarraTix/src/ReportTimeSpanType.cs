namespace GarraTix
{
	/// <summary>
	/// What a device was doing in a span of a report (in no file; written from its callers: the viewers
	/// player marks a moment's span so, the map's hint names it). Blind is the blind area's other name.
	/// </summary>
	public enum ReportTimeSpanType
	{
		Normal,
		NoTrip,
		BlindArea,
		Blind = BlindArea,
		Park
	}
}
