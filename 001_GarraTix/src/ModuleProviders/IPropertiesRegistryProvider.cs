using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	public interface IPropertiesRegistryProvider
	{
		/// <summary>
		/// Fills the values of the named properties of an element as they stand at the given time.
		/// </summary>
		void GetProps(ElementType element, Guid guid, bool inherited, RegistryProperty[] props, DateTime time = default(DateTime));

		/// <summary>
		/// Fills the named properties of an element with their whole tables of dated values.
		/// </summary>
		void GetPropsTable(ElementType element, Guid guid, bool inherited, RegistryProperty[] props, bool onlyOwn);

		/// <summary>
		/// Stores the values of properties of an element.
		/// </summary>
		void SetProps(ElementType element, Guid guid, RegistryProperty[] props, bool save, DateTime time = default(DateTime));

		/// <summary>
		/// Stores the values of properties of several elements, by element.
		/// </summary>
		void SetProps(ElementType element, Dictionary<Guid, RegistryProperty[]> props, bool save);

		/// <summary>
		/// Stores the tables of dated values of properties of an element.
		/// </summary>
		void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] props);
	}
}
