namespace GarraTix
{
	/// <summary>
	/// A row of the trip list a report shows: the device and the trip (or shift) it is about.
	/// </summary>
	public class AGListFields
	{
		public int SERNUM { get; set; }
		public string GROUP_NAME { get; set; }
		public string MODEL { get; set; }
		public string NUMBER { get; set; }
		public string ALIAS { get; set; }
		public string TELNUM { get; set; }
		public int ID { get; set; }
		public int SHIFT_ID { get; set; }
		public string S_REAL_TIME { get; set; }
	}
}
