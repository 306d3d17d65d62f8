using System;

namespace GarraTix
{
	/// <summary>
	/// Marks a member that the device-data expressions can use: its title and description (which a
	/// translation may replace), the kind of its value, the groups it belongs to, the entries that
	/// update it (null: never; empty: always) and its units. The member storage lists the marked
	/// members of a type by this attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class AGInfoAttribute : Attribute
	{
		public string Title;
		public string Description;
		public DeviceParameterKind Kind;
		public AGInfoGroupType Type;
		public int[] EntriesID;
		public string Units;

		public AGInfoAttribute(string title, string description, DeviceParameterKind kind = default, AGInfoGroupType type = default, int[] entriesID = null)
		{
			Title = title;
			Description = description;
			Kind = kind;
			Type = type;
			EntriesID = entriesID;
		}
	}

	/// <summary>
	/// Marks a parameter of such a member: its title and the range of its value (double.MinValue
	/// where a bound is not set).
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class AGPrmInfoAttribute : Attribute
	{
		public string Title;
		public double MinValue = double.MinValue;
		public double MaxValue = double.MinValue;

		public AGPrmInfoAttribute(string title)
		{
			Title = title;
		}
	}

	public static class AGInfoAttributeExtenders
	{
		/// <summary>
		/// The title, or null when there is no attribute.
		/// </summary>
		public static string safeget_Title(this AGInfoAttribute attribute) => attribute?.Title;

		public static string safeget_Description(this AGInfoAttribute attribute) => attribute?.Description;

		public static string safeget_Title(this AGPrmInfoAttribute attribute) => attribute?.Title;
	}
}
