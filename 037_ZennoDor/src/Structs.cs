/*
 * Pairs each settings entry of a scheme store with the module at the same index, and attaches some
 * of the extra modules past the settings count as children of a group. An extra module becomes a
 * child only when its name has exactly two dot-separated parts, the second part is the type name
 * of the DeviceSelector or GeoFenceSelector class info, and the first part equals a group's module
 * name. The three-slot selection classes each report the name of their first non-null slot, or
 * null.
 */
using System.Collections.Generic;
using System.Linq;

using ZennoDor;

#region Classes

#region SchemeStoreModuleGroup

internal sealed class SchemeStoreModuleGroup
{
	#region Properties

	public SchemeStoreModule SettingsModule
	{
		get;
		set;
	}

	public CustomStoreModule Module
	{
		get;
		set;
	}

	public System.Collections.Generic.List<CustomStoreModule> ChildModules
	{
		get;
		set;
	}

	#endregion

	#region Constructor

	/// <summary>
	/// Leaves ChildModules null, so ToString leaves out the child count; BuildGroups uses the other
	/// constructor.
	/// </summary>
	public SchemeStoreModuleGroup()
	{
	}

	public SchemeStoreModuleGroup(SchemeStoreModule schemeStoreModule)
	{
		SettingsModule = schemeStoreModule;
		ChildModules = new();
	}

	public static SchemeStoreModuleGroup[] BuildGroups(SchemeStore schemeStore, System.Collections.Generic.List<ModuleClassInfo> classInfoes)
	{
		// Rejecting more settings than modules keeps the index loop below in range. The casts
		// throw InvalidCastException if the store is not a DesktopStore.
		if (schemeStore == null
			|| schemeStore.ModulesSettings == null
			|| ((DesktopStore)schemeStore).Modules == null
			|| schemeStore.ModulesSettings.Length > ((DesktopStore)schemeStore).Modules.Length)
		{
			return new SchemeStoreModuleGroup[0];
		}

		SchemeStoreModuleGroup[] moduleGroups = schemeStore.ModulesSettings.Select(module => new SchemeStoreModuleGroup(module)).ToArray();

		if (((DesktopStore)schemeStore).Modules != null)
		{
			for (int i = 0; i < moduleGroups.Length; i++)
			{
				// Every group gets the module at its own index, so group.Module is set before the
				// child search below reads it.
				moduleGroups[i].Module = ((DesktopStore)schemeStore).Modules[i];
			}
		}

		// Only modules at indexes from ModulesSettings.Length upward lack a settings entry; with
		// equal counts there are none.
		if (schemeStore.ModulesSettings.Length < ((DesktopStore)schemeStore).Modules.Length)
		{
			HashSet<string> alreadyContainerModuleNames = new();
			// A class info that is not found adds no name, so with neither found every extra
			// module is skipped.
			ModuleClassInfo deviceSelectorInfo = classInfoes.FirstOrDefault(e => e.Type == typeof(ZennoDor.Modules.ElementSelector.DeviceSelector));
			ModuleClassInfo geofenceSelectorInfo = classInfoes.FirstOrDefault(e => e.Type == typeof(ZennoDor.Modules.ElementSelector.GeoFenceSelector));

			if (deviceSelectorInfo != null)
			{
				alreadyContainerModuleNames.Add(deviceSelectorInfo.TypeName);
			}
			if (geofenceSelectorInfo != null)
			{
				alreadyContainerModuleNames.Add(geofenceSelectorInfo.TypeName);
			}

			for (int i = schemeStore.ModulesSettings.Length; i < ((DesktopStore)schemeStore).Modules.Length; i++)
			{
				CustomStoreModule customStoreModule = ((DesktopStore)schemeStore).Modules[i];
				string[] names = customStoreModule.ModuleName.Split('.');

				// For example "A.B" splits into ["A", "B"] and is kept only if "B" is a collected
				// type name; "A" or "A.B.C" is skipped.
				if (names.Length != 2 || !alreadyContainerModuleNames.Contains(names[1]))
				{
					continue;
				}

				// Takes the first group whose module name equals the prefix; a module with no
				// matching parent is dropped.
				SchemeStoreModuleGroup moduleGroup = moduleGroups.FirstOrDefault(group => group.Module.ModuleName == names[0]);

				if (moduleGroup == null)
				{
					continue;
				}

				moduleGroup.ChildModules.Add(customStoreModule);
			}
		}

		return moduleGroups;
	}

	#endregion

	#region Public methods

	/// <summary>
	/// The child count is shown only when ChildModules is non-null.
	/// </summary>
	public override string ToString()
	{
		return $"CustomStoreModule: [{(Module != null ? Module.ToString() : "NULL")}]; SchemeStoreModule: [{(SettingsModule != null ? SettingsModule.ToString() : "NULL")}]"
			+ (ChildModules != null ? $"; CustomStoreModulesWithoutClass({ChildModules.Count})" : string.Empty);
	}

	#endregion
}

#endregion

#region ModuleSelection

internal sealed class ModuleSelection
{
	#region Fields

	public SchemeStoreModuleGroup FirstGroup;
	public SchemeStoreModuleGroup SecondGroup;
	public SchemeStoreModuleGroup ThirdGroup;

	#endregion

	#region Public methods

	/// <summary>
	/// Uses the first non-null group in First, Second, Third order. If that group's Module is null
	/// it returns null without trying later groups.
	/// </summary>
	public override string ToString()
	{
		SchemeStoreModuleGroup moduleGroup = FirstGroup;
		if (moduleGroup == null)
		{
			moduleGroup = SecondGroup;
			if (moduleGroup == null)
			{
				moduleGroup = ThirdGroup;
				if (moduleGroup == null)
				{
					return null;
				}
			}
		}

		CustomStoreModule customStoreModule = moduleGroup.Module;

		if (customStoreModule == null)
		{
			return null;
		}

		return customStoreModule.ModuleName;
	}

	#endregion
}

#endregion

#region ClassSelection

internal sealed class ClassSelection
{
	#region Fields

	public CustomStoreModuleClass PrimaryClass;
	public CustomStoreModuleClass SecondaryClass;
	public CustomStoreModuleClass TertiaryClass;

	#endregion

	#region Public methods

	/// <summary>
	/// Returns the first non-null class name in primary, secondary, tertiary order, or null when
	/// all three are null.
	/// </summary>
	public override string ToString()
	{
		CustomStoreModuleClass customStoreModuleClass = PrimaryClass;
		if (customStoreModuleClass == null)
		{
			customStoreModuleClass = SecondaryClass ?? TertiaryClass;
			if (customStoreModuleClass == null)
			{
				return null;
			}
		}

		return customStoreModuleClass.ClassName;
	}

	#endregion
}

#endregion

#region LinkSelection

internal sealed class LinkSelection
{
	#region Fields

	public SchemeStoreLinkTo PrimaryLink;
	public SchemeStoreLinkTo SecondaryLink;
	public SchemeStoreLinkTo TertiaryLink;

	#endregion

	#region Public methods

	/// <summary>
	/// Returns the module name of the first non-null link in primary, secondary, tertiary order, or
	/// null.
	/// </summary>
	public override string ToString()
	{
		SchemeStoreLinkTo schemeStoreLinkTo = PrimaryLink;
		if (schemeStoreLinkTo == null)
		{
			schemeStoreLinkTo = SecondaryLink ?? TertiaryLink;
			if (schemeStoreLinkTo == null)
			{
				return null;
			}
		}

		return schemeStoreLinkTo.ModuleName;
	}

	#endregion
}

#endregion

#region LayoutSelection

internal sealed class LayoutSelection
{
	#region Fields

	public Layout PrimaryLayout;
	public Layout SecondaryLayout;
	public Layout TertiaryLayout;

	#endregion

	#region Public methods

	/// <summary>
	/// Returns the name of the first non-null layout in primary, secondary, tertiary order, or
	/// null.
	/// </summary>
	public override string ToString()
	{
		Layout layout = PrimaryLayout;
		if (layout == null)
		{
			layout = SecondaryLayout ?? TertiaryLayout;
			
			if (layout == null)
			{
				return null;
			}
		}

		return layout.LayoutName;
	}

	#endregion
}

#endregion
#endregion
