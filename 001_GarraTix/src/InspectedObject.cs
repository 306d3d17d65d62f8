using System;

namespace GarraTix
{
	/// <summary>
	/// An object under technical control (an assembly of the vehicle) with the parameters its inspections fall due by.
	/// </summary>
	public class InspectedObject
	{
		public string Name;

		public string Description;

		public TechControlParameter[] Parameters = new TechControlParameter[0];
	}
}
