namespace GarraTix
{
	/// <summary>
	/// A place found in the address base: its coordinates and its address parts.
	/// </summary>
	public abstract class AddressResultBase
	{
		public double Lat { get; set; }
		public double Lng { get; set; }
		public string Country { get; set; }
		public string City { get; set; }
		public string Street { get; set; }
		public string House { get; set; }
	}
}
