using System;

namespace GarraTix.ModuleProviders
{
	public interface IPropertiesRegistryProvider
	{
		/// <summary>
		/// Fills the values of the named properties of an element as they stand at the given time.
		/// </summary>
		void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] props, DateTime time);
	}
}
