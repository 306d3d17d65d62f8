/*
 * Exposes property-registry reads, writes and directory moves for elements by forwarding each call
 * to Shell.settings, adding Shell.setupMode as the mode argument. Read methods return whatever
 * settings produces, or pass the caller's RegistryProperty objects through. Write and move methods
 * check the bool that settings returns and run CheckSetupForm only when it is true. CheckSetupForm
 * goes through the virtual FireSetProps to FireSetPropsMethod, which asks Shell.applyChanges to
 * apply StaticProperties for the element and then hands the collected exceptions to the
 * overridable SetSchemeModifiedFlag. The allowed-to-change and caption lookups read the
 * properties-registry module's ModComSettings entry and fall back to an empty result when it is
 * missing.
 */
using GarraTix;
using GarraTix.Classes.Properties;
using GarraTix.ModuleProviders;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Modules.PropertiesRegistry;
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes.ModuleProviders
{
    public class PropertiesRegistryProvider : ModuleProvider, IPropertiesRegistryProvider
    {

        /// <summary>
        /// The constructor is protected internal, so instances are created only from this assembly
        /// or from derived types; it does nothing beyond passing the shell and installed module to
        /// ModuleProvider.
        /// </summary>
        protected internal PropertiesRegistryProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {

        }

        /// <summary>
        /// Single hook run after every successful write or move; derived classes can override it to
        /// replace or skip the FireSetProps call for the element.
        /// </summary>
        protected virtual void CheckSetupForm(ElementType element)
        {
            FireSetProps(element);
        }

        /// <summary>
        /// Reads go straight to settings with the current setup mode; allInheritedProps is
        /// forwarded unchanged, and the dictionary returned is whatever settings builds.
        /// </summary>
        public Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, bool allInheritedProps)
        {
            return Shell.settings.GetPropTypes(element, guid, Shell.setupMode, allInheritedProps);
        }

        public Dictionary<string, object> GetPropValues(
            ElementType element, Guid guid, bool allInheritedProps, DateTime dt)
        {
            return Shell.settings.GetPropValues(element, guid, Shell.setupMode, allInheritedProps, dt);
        }

        public Dictionary<string, object> GetPropValueTables(
            ElementType element, Guid guid, bool allInheritedProps)
        {
            return Shell.settings.GetPropValueTables(element, guid, Shell.setupMode, allInheritedProps);
        }

        /// <summary>
        /// These GetProps overloads return nothing, so any result reaches the caller only through
        /// the RegistryProperty objects handed to settings; dt is passed through unchanged.
        /// </summary>
        public void GetProps(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, DateTime dt)
        {
            Shell.settings.GetProps(element, guid, Shell.setupMode, allInheritedProps, property, dt);
        }
        public void GetProps(ElementType element, Guid guid, bool allInheritedProps,
          RegistryProperty[] properties, DateTime dt)
        {
            Shell.settings.GetProps(element, guid, Shell.setupMode, allInheritedProps, properties, dt);
        }


        /// <summary>
        /// getSinglePropsNotAsTable is forwarded as is, and unlike GetProps the table reads take no
        /// DateTime.
        /// </summary>
        public void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, bool getSinglePropsNotAsTable)
        {
            Shell.settings.GetPropsTable(element, guid, Shell.setupMode, allInheritedProps,
                property, getSinglePropsNotAsTable);
        }

        public void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, bool getSinglePropsNotAsTable)
        {
            Shell.settings.GetPropsTable(element, guid, Shell.setupMode, allInheritedProps,
                properties, getSinglePropsNotAsTable);
        }

        /// <summary>
        /// CheckSetupForm runs only when settings.SetProps returns true, so a false result never
        /// reaches applyChanges.
        /// </summary>
        public void SetProps(ElementType element, Guid guid, RegistryProperty property, bool replaceTableToItem, DateTime dt)
        {
            if (Shell.settings.SetProps(element, guid, Shell.setupMode, property, replaceTableToItem, dt))
            {
                CheckSetupForm(element);
            }
        }
        public void SetProps(ElementType element, Guid guid, RegistryProperty[] properties, bool replaceTableToItem, DateTime dt)
        {
            if (Shell.settings.SetProps(element, guid, Shell.setupMode, properties, replaceTableToItem, dt))
            {
                CheckSetupForm(element);
            }
        }
        /// <summary>
        /// Each Guid entry is written in turn with the same element, replaceTableToItem and dt. ok
        /// becomes true if any entry's SetProps returns true, and CheckSetupForm then runs once for
        /// the whole batch rather than once per entry. For example, entries returning false, true
        /// and false give one CheckSetupForm call, and an empty dictionary gives none.
        /// </summary>
        public void SetProps(ElementType element,
            Dictionary<Guid, RegistryProperty[]> elemPropDict, bool replaceTableToItem, DateTime dt)
        {
            bool ok = false;
            foreach (var guidProps in elemPropDict)
            {
                // There is no early exit, so entries after the first true result are still
                // written.
                if (Shell.settings.SetProps(element, guidProps.Key, Shell.setupMode,
                    guidProps.Value, replaceTableToItem, dt))
                {
                    ok = true;
                }
            }
            if (ok)
            {
                CheckSetupForm(element);
            }
        }

        /// <summary>
        /// Table writes always pass false as the final settings argument, so callers get no
        /// equivalent of the replaceTableToItem choice offered by SetProps.
        /// </summary>
        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty property)
        {
            if (Shell.settings.SetPropsTable(element, guid, Shell.setupMode, property, false))
            {
                CheckSetupForm(element);
            }
        }
        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] properties)
        {
            if (Shell.settings.SetPropsTable(element, guid, Shell.setupMode, properties, false))
            {
                CheckSetupForm(element);
            }
        }
        /// <summary>
        /// Uses the same batching as the dictionary SetProps: every entry is written, and at most
        /// one CheckSetupForm follows if any write returned true.
        /// </summary>
        public void SetPropsTable(ElementType element, Dictionary<Guid, RegistryProperty[]> elemPropDict)
        {
            bool ok = false;
            foreach (var guidProps in elemPropDict)
            {
                if (Shell.settings.SetPropsTable(element, guidProps.Key, Shell.setupMode,
                    guidProps.Value, false))
                {
                    ok = true;
                }
            }
            if (ok)
            {
                CheckSetupForm(element);
            }
        }

        /// <summary>
        /// Moves follow the write pattern, and the form check fires only when settings returns true
        /// for the move.
        /// </summary>
        public void MovePropToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, string directoryName)
        {
            if (Shell.settings.MovePropToDirectory(element, guid, Shell.setupMode, allInheritedProps,
                property, directoryName))
            {
                CheckSetupForm(element);
            }
        }
        public void MovePropsToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, string directoryName)
        {
            if (Shell.settings.MovePropsToDirectory(element, guid, Shell.setupMode, allInheritedProps,
                 properties, directoryName))
            {
                CheckSetupForm(element);
            }
        }
        /// <summary>
        /// allInheritedProps and directoryName are shared by every Guid entry, and at most one
        /// CheckSetupForm runs after the loop.
        /// </summary>
        public void MovePropsToDirectory(ElementType element, bool allInheritedProps,
            Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName)
        {
            bool ok = false;
            foreach (var guidProps in elemPropDict)
            {
                if (Shell.settings.MovePropsToDirectory(element, guidProps.Key, Shell.setupMode,
                    allInheritedProps, guidProps.Value, directoryName))
                {
                    ok = true;
                }
            }
            if (ok)
            {
                CheckSetupForm(element);
            }
        }

        /// <summary>
        /// Table moves mirror the plain moves but call the table variants on settings.
        /// </summary>
        public void MovePropTableToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, string directoryName)
        {
            if (Shell.settings.MovePropTableToDirectory(element, guid, Shell.setupMode, allInheritedProps,
                property, directoryName))
            {
                CheckSetupForm(element);      
            }
        }
        public void MovePropsTableToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, string directoryName)
        {
            if (Shell.settings.MovePropsTableToDirectory(element, guid, Shell.setupMode, allInheritedProps,
                properties, directoryName))
            {
                CheckSetupForm(element);
            }
        }
        /// <summary>
        /// Uses the same any-true-then-once aggregation as the other dictionary overloads.
        /// </summary>
        public void MovePropsTableToDirectory(ElementType element, bool allInheritedProps,
            Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName)
        {
            bool ok = false;
            foreach (var guidProps in elemPropDict)
            {
                if (Shell.settings.MovePropsTableToDirectory(element, guidProps.Key, Shell.setupMode,
                    allInheritedProps, guidProps.Value, directoryName))
                {
                    ok = true;
                }
            }
            if (ok)
            {
                CheckSetupForm(element);
            }
        }

        /// <summary>
        /// This method is public and virtual, so callers can fire the change step directly and
        /// derived classes can redirect it; the base version just calls FireSetPropsMethod.
        /// </summary>
        public virtual void FireSetProps(ElementType element)
        {
            FireSetPropsMethod(element);
        }

        public void FireSetPropsMethod(ElementType element)
        {
            // A fresh dictionary is made on each call and passed to applyChanges, and the same
            // instance then goes to SetSchemeModifiedFlag, so anything applyChanges puts in it
            // reaches the override.
            var exceptions = new Dictionary<InstalledModule, string>();
            // The empty lambda means no extra action accompanies the StaticProperties change.
            Shell.applyChanges(element, SettingsType.StaticProperties, () => { }, exceptions);
            SetSchemeModifiedFlag(exceptions);
        }

        /// <summary>
        /// The base class leaves this empty; derived providers can override it to react to the
        /// exceptions gathered during applyChanges.
        /// </summary>
        protected virtual void SetSchemeModifiedFlag(Dictionary<InstalledModule, string> exceptions) {  }

        public Dictionary<string, PropertyRegistrySettings> GetAllPropertiesNamesList()
        {
            return Shell.settings.GetAllPropertiesNamesList();
        }

        /// <summary>
        /// Looks up the properties-registry module's own settings with fixed arguments: Module
        /// type, the Common element, Guid.Empty and no inheritance. Only a ModComSettings first
        /// entry yields a filtered list; a null result or another type returns a new empty list.
        /// </summary>
        public List<PropertyRegistrySettings> GetAllowedToChangeListByElementType(IZennoDor baseShellProvider, ElementType elementType)
        {
            var tmpListModule = Shell.settings.GetMySettings(SettingsType.Module, ElementType.Common, Guid.Empty, InheritType.None,
                     Shell.settings.propertiesRegistryModule, Shell.setupMode);
            if (tmpListModule != null)
            {
                // The is check guards the cast below, and any other settings type falls through to
                // the empty list.
                if (tmpListModule[0] is ModComSettings)
                {
                    var setProv = (ModComSettings)tmpListModule[0];
                    return setProv.PropertiesRegistrySettings.GetAllowedToChangeListByElement(baseShellProvider, elementType);
                }
            }
            return new List<PropertyRegistrySettings>();
        }

        /// <summary>
        /// Performs the same module-settings lookup as the method above, without filtering by
        /// element type.
        /// </summary>
        public List<PropertyRegistrySettings> GetAllowedToChangeList(IZennoDor baseShellProvider)
        {
            var tmpListModule = Shell.settings.GetMySettings(SettingsType.Module, ElementType.Common, Guid.Empty, InheritType.None,
                   Shell.settings.propertiesRegistryModule, Shell.setupMode);
            if (tmpListModule != null)
            {
                if (tmpListModule[0] is ModComSettings)
                {
                    var setProv = (ModComSettings)tmpListModule[0];
                    return setProv.PropertiesRegistrySettings.GetAllowedToChangeList(baseShellProvider);
                }
            }
            return new List<PropertyRegistrySettings>();
        }

        /// <summary>
        /// Uses the same lookup; the caption comes from the static
        /// PropertiesRegistrySettings.GetCaptionByName over that module's PropertiesSettings, and
        /// string.Empty is returned when the module settings are null or of another type.
        /// </summary>
        public string GetCaptionByName(string propertyName)
        {
            var tmpListModule = Shell.settings.GetMySettings(SettingsType.Module, ElementType.Common, Guid.Empty, InheritType.None,
                   Shell.settings.propertiesRegistryModule, Shell.setupMode);
            if (tmpListModule != null)
            {
                if (tmpListModule[0] is ModComSettings)
                {
                    var setProv = (ModComSettings)tmpListModule[0];
                    return PropertiesRegistrySettings.GetCaptionByName(propertyName, setProv.PropertiesRegistrySettings.PropertiesSettings);
                }
            }
            return string.Empty;
        }
    }
}
