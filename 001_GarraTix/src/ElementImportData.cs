using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// One imported setting of an element: its text value and description; for an imported sensor,
	/// its number, the unit of its values, the keys of the operators in its expression and the least
	/// volume that counts as a filling.
	/// </summary>
	public class ElementImportData
	{
		public string Value;
		public string Description;
		public List<(string, int)> OperatorKeys = new List<(string, int)>();
		public double MinFillingVolume;
		// an imported sensor's number and the unit of its values
		public int id;
		public string Unit;

		public ElementImportData(string value)
		{
			Value = value;
		}
	}
}
