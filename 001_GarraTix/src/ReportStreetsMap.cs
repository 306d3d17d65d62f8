namespace GarraTix
{
	public class ReportStreetsMap
	{
		/// <summary>A street of the streets report and the range of track points on it.</summary>
		public string Street;
		public int StartIndex;
		public int EndIndex;

		public ReportStreetsMap()
		{
		}

		public ReportStreetsMap(string street, int startIndex, int endIndex)
		{
			Street = street;
			StartIndex = startIndex;
			EndIndex = endIndex;
		}
	}
}
