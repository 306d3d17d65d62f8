using System;

namespace GarraTix
{
	/// <summary>
	/// Marks a settings property that the scheme holds read-only: the translator's list of a settings object's
	/// properties leaves it out.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class SchemeReadOnlyAttribute : Attribute
	{
	}
}
