using System;

namespace GarraTix
{
	/// <summary>
	/// Reads properties of an element from the properties registry (IPropertiesRegistryProvider.GetProps in the form a helper takes it).
	/// </summary>
	public delegate void GetElementProps(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, DateTime dt);
}
