using System;

namespace GarraTix.Extenders
{
	/// <summary>
	/// Marks a field of a result row with the value a custom filter reads it as (Name) and the part of
	/// that value it holds (the start or end of a period, or the whole).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class CustomFilterAttribute : Attribute
	{
		public CustomFilterAttribute(AddValueType valueType)
		{
			ValueType = valueType;
		}

		public AddValueType ValueType { get; }

		public string Name { get; set; }
	}
}
