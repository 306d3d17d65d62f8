using System;

namespace GarraTix
{
	/// <summary>
	/// A mapping of a source parameter (by its ID) to a device parameter (by its name).
	/// </summary>
	public interface IParameterMapping
	{
		string ID { get; }

		string PrmName { get; }
	}
}
