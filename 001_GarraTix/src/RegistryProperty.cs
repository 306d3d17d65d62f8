using System;

namespace GarraTix
{
	/// <summary>
	/// A property of an element in the properties registry (or a directory that groups them): its
	/// name, type, value and comment, the directory it is in, and whether it is inherited from the group.
	/// </summary>
	public class RegistryProperty : ITreeDataObject
	{
		// properties, not fields: the settings serializer (SharpSerializer) and CloneObject copy public properties only
		public string name { get; set; }
		public PropType type { get; set; }
		public object value { get; set; }
		public string comment { get; set; }
		public bool inherited { get; set; }

		public Guid ID { get; set; } = Guid.NewGuid();
		public Guid ParentID { get; set; }
		Guid ITreeDataObject.ID => ID;
		Guid ITreeDataObject.ParentID { get => ParentID; set => ParentID = value; }

		public RegistryNodeType NodeType { get; set; }

		// a directory is a node of that kind, so a copied NodeType keeps it one
		public bool IsDirectory
		{
			get { return NodeType == RegistryNodeType.Directory; }
			set { if (value) NodeType = RegistryNodeType.Directory; else if (NodeType == RegistryNodeType.Directory) NodeType = RegistryNodeType.Property; }
		}
		public bool IsReadOnly { get; set; }

		public bool IsEmpty
		{
			get { return string.IsNullOrEmpty(name); }
		}

		/// <summary>A copy of the property, with its ID (callers that paste it give it a new ID where the ID is taken).</summary>
		public static RegistryProperty Copy(RegistryProperty property)
		{
			return (RegistryProperty)property.MemberwiseClone();
		}

		public RegistryProperty()
		{
		}

		public RegistryProperty(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Brings the value to the form its type keeps (a number, a flag or a date for those kinds;
		/// text as it is); a value that does not convert is dropped. Returns whether the value changed
		/// (so the settings that hold the property must be saved again).
		/// </summary>
		public bool correctByType()
		{
			if (value == null || value is PropertyTable || value is RegistryPropertyBinaryData)
				return false;
			object old = value;
			try
			{
				switch (type)
				{
					case PropType.Integer: value = Convert.ToDecimal(value); break;
					case PropType.Bool: value = Convert.ToBoolean(value); break;
					case PropType.Date:
					case PropType.Time: value = Convert.ToDateTime(value); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				value = null;
			}
			return !Equals(old, value);
		}

		/// <summary>A property of the kind in the directory (the registry's new property).</summary>
		public static RegistryProperty CreateProperty(string name, PropType type, Guid parentID = default(Guid))
		{
			return new RegistryProperty(name) { type = type, ParentID = parentID };
		}

		/// <summary>Whether the name may name a property: not empty nor blank.</summary>
		public static bool checkPropertyName(string name)
		{
			return !string.IsNullOrWhiteSpace(name);
		}

		public static RegistryProperty CreateDirectory(string name, Guid parentID = default(Guid))
		{
			return new RegistryProperty(name) { IsDirectory = true, ParentID = parentID };
		}
	}
}
