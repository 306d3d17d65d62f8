using System;

namespace GarraTix.ModuleProviders
{
	/// <summary>Reads and writes the properties registry of an element.</summary>
	public interface IPropertiesRegistryProvider
	{
		void GetProps(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty property, DateTime dt);

		void GetProps(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, DateTime dt);

		void SetProps(ElementType element, Guid guid, RegistryProperty property, bool replaceTableToItem, DateTime dt);

		void SetProps(ElementType element, Guid guid, RegistryProperty[] properties, bool replaceTableToItem, DateTime dt);

		void MovePropsToDirectory(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, string directoryName);
	}
}
