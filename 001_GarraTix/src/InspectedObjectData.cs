using System;

namespace GarraTix
{
	/// <summary>
	/// An inspected-object template of the technical control settings, picked by its name.
	/// </summary>
	public class InspectedObjectData
	{
		public Guid Guid { get; set; }

		public string Name { get; set; }

		// the template's description, which a new inspected object takes
		public string Description { get; set; }
	}
}
