using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Where a prefix of a parameter name may be used in an expression.
	/// </summary>
	public enum PrefixUsingType
	{
		Tabular,
		BeginInterval,
		End,
		Modificator,
		OneOfTabular
	}

	/// <summary>
	/// A prefix of a parameter name in an expression (the handler lists them for the help export).
	/// </summary>
	public class PrefixItem
	{
		/// <summary>The descriptions of the using types, set by the handler before it lists the prefixes.</summary>
		public static string str_Tabular;
		public static string str_Interval;
		public static string str_Final;

		public PrefixItem(string name, string description, PrefixUsingType usingType)
		{
			Name = name;
			Description = description;
			UsingType = usingType;
		}

		public string Name { get; }

		public string Description { get; }

		public PrefixUsingType UsingType { get; }

		public string UsingTypeDesc
		{
			get
			{
				switch (UsingType)
				{
					case PrefixUsingType.BeginInterval:
					case PrefixUsingType.End:
						return str_Interval;
					case PrefixUsingType.OneOfTabular:
						return str_Final;
					default:
						return str_Tabular;
				}
			}
		}
	}

	/// <summary>
	/// A named group of prefixes.
	/// </summary>
	public class PrefixGroup
	{
		public PrefixGroup(string groupName)
		{
			GroupName = groupName;
		}

		public string GroupName { get; }

		public List<PrefixItem> PrefixItems { get; } = new List<PrefixItem>();
	}

	/// <summary>
	/// An operation sign of the expressions with its description.
	/// </summary>
	public class OperationItem
	{
		public OperationItem(string name, string description)
		{
			Name = name;
			Description = description;
		}

		public string Name { get; }

		public string Description { get; }
	}

	/// <summary>
	/// A named group of operations.
	/// </summary>
	public class OperationGroup
	{
		public OperationGroup(string groupName)
		{
			GroupName = groupName;
		}

		public string GroupName { get; }

		public List<OperationItem> OperationItems { get; } = new List<OperationItem>();
	}
}
