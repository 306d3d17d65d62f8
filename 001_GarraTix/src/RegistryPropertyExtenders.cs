namespace GarraTix
{
	/// <summary>The registry property's conversions for a value held apart from its property (a table row of the registry's editor).</summary>
	public static class RegistryPropertyExtenders
	{
		/// <summary>The value in the form the kind keeps, as <see cref="RegistryProperty.correctByType"/> brings it (null when it does not convert).</summary>
		public static object correctByType(PropType type, object value)
		{
			var property = new RegistryProperty { type = type, value = value };
			property.correctByType();
			return property.value;
		}
	}
}
