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
		public double SPEED { get; set; }
		public bool I1 { get; set; }
		public bool I2 { get; set; }
		public bool I3 { get; set; }
		public bool I4 { get; set; }
		public bool I5 { get; set; }
		public bool I6 { get; set; }
		public bool I7 { get; set; }
		public bool I8 { get; set; }
		public int COUNTER1 { get; set; }
		public int COUNTER2 { get; set; }
		public int COUNTER3 { get; set; }
		public int COUNTER4 { get; set; }
		public int COUNTER5 { get; set; }
		public int COUNTER6 { get; set; }
		public int COUNTER7 { get; set; }
		public int COUNTER8 { get; set; }
		public double T1 { get; set; }
		public double T2 { get; set; }
		public double T3 { get; set; }
		public double T4 { get; set; }
		public double T5 { get; set; }
		public double T6 { get; set; }
		public double T7 { get; set; }
		public double T8 { get; set; }
		public double FUEL1 { get; set; }
		public double FUEL2 { get; set; }
		public double FUEL3 { get; set; }
		public double FUEL4 { get; set; }
		public double LEVEL1 { get; set; }
		public double LEVEL2 { get; set; }
		public double LEVEL3 { get; set; }
		public double LEVEL4 { get; set; }
		public double W_T1 { get; set; }
		public double W_T2 { get; set; }
		public double W_T3 { get; set; }
		public double W_T4 { get; set; }
		public double W_T5 { get; set; }
		public double W_T6 { get; set; }
		public double W_T7 { get; set; }
		public double W_T8 { get; set; }
	}
}
