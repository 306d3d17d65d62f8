using System;

namespace GarraTix
{
	public class RegistryProperty
	{
		public string name;
		public PropType type;
		public string comment;
	}
}
