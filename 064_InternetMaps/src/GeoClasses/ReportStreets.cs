namespace GeoClasses
{
	/// <summary>A street a track runs along, from the track point StartIndex to EndIndex (both included).</summary>
	public class ReportStreets
	{
		public string Street { get; set; }

		public int StartIndex { get; set; }

		public int EndIndex { get; set; }
	}
}
