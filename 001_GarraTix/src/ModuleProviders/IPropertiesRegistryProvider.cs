using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// The properties registry as a module reads and writes it: the properties of elements, their
	/// values at a time or as tables, and the directories they are in.
	/// </summary>
	public interface IPropertiesRegistryProvider
	{
		Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, bool allInheritedProps);
		Dictionary<string, object> GetPropValues(ElementType element, Guid guid, bool allInheritedProps, DateTime dt);
		Dictionary<string, object> GetPropValueTables(ElementType element, Guid guid, bool allInheritedProps);

		void GetProps(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty property, DateTime dt = default(DateTime));
		void GetProps(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, DateTime dt = default(DateTime));
		void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty property, bool getSinglePropsNotAsTable);
		void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, bool getSinglePropsNotAsTable);

		void SetProps(ElementType element, Guid guid, RegistryProperty property, bool replaceTableToItem, DateTime dt = default(DateTime));
		void SetProps(ElementType element, Guid guid, RegistryProperty[] properties, bool replaceTableToItem, DateTime dt = default(DateTime));
		void SetProps(ElementType element, Dictionary<Guid, RegistryProperty[]> elemPropDict, bool replaceTableToItem, DateTime dt = default(DateTime));
		void SetPropsTable(ElementType element, Guid guid, RegistryProperty property);
		void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] properties);
		void SetPropsTable(ElementType element, Dictionary<Guid, RegistryProperty[]> elemPropDict);

		void MovePropToDirectory(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty property, string directoryName);
		void MovePropsToDirectory(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, string directoryName);
		void MovePropsToDirectory(ElementType element, bool allInheritedProps, Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName);
		void MovePropTableToDirectory(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty property, string directoryName);
		void MovePropsTableToDirectory(ElementType element, Guid guid, bool allInheritedProps, RegistryProperty[] properties, string directoryName);
		void MovePropsTableToDirectory(ElementType element, bool allInheritedProps, Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName);

		string GetCaptionByName(string propertyName);

		Dictionary<string, Classes.Properties.PropertyRegistrySettings> GetAllPropertiesNamesList();

		// the properties of the element kind that may be changed from the main window (the element selector's properties menu)
		List<Classes.Properties.PropertyRegistrySettings> GetAllowedToChangeListByElementType(IZennoDor baseShellProvider, ElementType elementType);
	}
}
