using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A value format of the calculated parameters, as the help lists it: its name, its description and, for each
	/// return type, whether the format applies to it (the text to show).
	/// </summary>
	public class FormatItem
	{
		public string Name;
		public string Description;
		public List<Tuple<ReturnType, string>> AccessibleList = new List<Tuple<ReturnType, string>>();

		public FormatItem(string name, string description)
		{
			Name = name;
			Description = description;
		}
	}
}
