using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// One imported setting of an element: its text value and description; for an imported sensor,
	/// the keys of the operators in its expression and the least volume that counts as a filling.
	/// </summary>
	public class ElementImportData
	{
		public string Value;
		public string Description;
		public List<string> OperatorKeys = new List<string>();
		public double MinFillingVolume;

		public ElementImportData(string value)
		{
			Value = value;
		}
	}
}
