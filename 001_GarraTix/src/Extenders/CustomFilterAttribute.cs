using System;

namespace GarraTix.Extenders
{
	/// <summary>
	/// Names the filter field a member of a data row stands for, and which value of it (begin, end…).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
	public sealed class CustomFilterAttribute : Attribute
	{
		public AddValueType ValueType { get; private set; }
		public string Name { get; set; }

		public CustomFilterAttribute(AddValueType valueType)
		{
			ValueType = valueType;
		}
	}
}
