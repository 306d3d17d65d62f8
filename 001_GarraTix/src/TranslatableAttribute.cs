using System;

namespace GarraTix
{
	/// <summary>
	/// Marks a string (or string array, or item array) field, property or class whose text the
	/// translator replaces with the text of the current language.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class TranslatableAttribute : Attribute
	{
	}
}
