using System;

namespace GarraTix
{
	/// <summary>
	/// A row of the data list a report shows: one entry of a device's data, its time and place.
	/// </summary>
	public class AGDataFields
	{
		public int SERNUM { get; set; }
		public string MODEL { get; set; }
		public string NUMBER { get; set; }
		public int TYPE { get; set; }
		public string DATETIME { get; set; }
		public DateTime DT { get; set; }
		public double TDATETIME { get; set; }
		public string LATITUDE { get; set; }
		public string LONGITUDE { get; set; }
		public double ALTITUDE { get; set; }
		public double DISTANCE { get; set; }
	}
}
