using System;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// Describes a module class to the host: its name, the group it is shown in, its description and
	/// the type name under which its settings are stored.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class ModuleInfoAttribute : Attribute
	{
		public string ModuleName { get; private set; }
		public string GroupName { get; private set; }
		public string Description { get; private set; }
		public string TypeName { get; private set; }
		public bool IsCommand { get; private set; }
		// set as a named argument on a module class that the constructor does not offer
		public bool Hidden { get; set; }

		public ModuleInfoAttribute(string moduleName, string groupName, string description, bool isCommand)
			: this(moduleName, groupName, description, ToKey(moduleName), isCommand)
		{
		}

		public ModuleInfoAttribute(string moduleName, string groupName, string description, string typeName)
			: this(moduleName, groupName, description, typeName, false)
		{
		}

		public ModuleInfoAttribute(string moduleName, string groupName, string description, string typeName, bool isCommand)
		{
			ModuleName = moduleName;
			GroupName = groupName;
			Description = description;
			TypeName = typeName;
			IsCommand = isCommand;
		}

		/// <summary>
		/// The key of a name: its letters, digits and underscores, e.g. "Fields processing" gives "Fieldsprocessing".
		/// </summary>
		public static string ToKey(string name)
		{
			return name == null ? null : new string(name.Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
		}
	}
}
