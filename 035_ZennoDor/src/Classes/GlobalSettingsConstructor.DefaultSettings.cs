/*
 * Fills each empty module slot of a GlobalSettings object by picking a matching entry from
 * availableModules and installing it through installModuleAsync. The slots are handled one after
 * another in a fixed sequence, and each install is awaited before the next slot is checked. As a
 * result, every later install is handed a settings object whose earlier slots are already
 * assigned. The warnings dictionary is not written to here; it is only passed on to each install
 * call.
 */
using GarraTix;
using Maler;
using ServerProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZennoDor.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Fills only the module slots that are still null, so a module already present in the
        /// settings is never replaced. Each slot takes the first entry in availableModules whose
        /// type is or derives from its default class. If no such entry exists, the slot stays null
        /// and no warning is added here.
        /// </summary>
        public async Task createDefaultSettingsAsync(GlobalSettings globalSettings, Dictionary<InstalledModule, string> warnings)
        {
            // The null check comes first, so the module list is never searched for a slot that is
            // already filled. Type.IsAssignableFrom is true when the entry's Type is the base
            // class itself or a subclass of it, and false when Type is null. When nothing matches,
            // FirstOrDefault gives no value, the pattern test fails, and the block is skipped.
            if (globalSettings.mainImageSelectorModule == null && availableModules.FirstOrDefault(a => typeof(Modules.MainImageSelector.MainImageSelector).IsAssignableFrom(a.Type)) is ModuleClassInfo mainImageModuleClassInfo)
            {
                // The slot is assigned whatever installModuleAsync returns. If it returns null,
                // the slot stays empty, and a later call to this method would try to install it
                // again.
                globalSettings.mainImageSelectorModule = await installModuleAsync(globalSettings, mainImageModuleClassInfo, warnings);
            }

            if (globalSettings.serialNumberSelectorModule == null && availableModules.FirstOrDefault(a => typeof(Modules.SerialNumberSelector.SerialNumberSelector).IsAssignableFrom(a.Type)) is ModuleClassInfo serialNumberModuleClassInfo)
            {
                globalSettings.serialNumberSelectorModule = await installModuleAsync(globalSettings, serialNumberModuleClassInfo, warnings);
            }

            if (globalSettings.timeZoneSelectorModule == null && availableModules.FirstOrDefault(a => typeof(Modules.TimeZoneSelector.TimeZoneSelector).IsAssignableFrom(a.Type)) is ModuleClassInfo timeZoneSelectorModuleClassInfo)
            {
                globalSettings.timeZoneSelectorModule = await installModuleAsync(globalSettings, timeZoneSelectorModuleClassInfo, warnings);
            }
            
            if (globalSettings.propertiesRegistryModule == null && availableModules.FirstOrDefault(a => typeof(Modules.PropertiesRegistry.PropertiesRegistry).IsAssignableFrom(a.Type)) is ModuleClassInfo propertiesRegistryClassInfo)
            {
                globalSettings.propertiesRegistryModule = await installModuleAsync(globalSettings, propertiesRegistryClassInfo, warnings);
            }

            // This slot and the OLE server slot below are matched by ModuleType flags, not by
            // class. HasFlag is true when every bit of SettingsLogger is set, so an entry whose
            // moduleType combines several flags also matches.
            if (globalSettings.settingsLoggerModule == null && availableModules.FirstOrDefault(a => a.moduleType.HasFlag(ModuleType.SettingsLogger)) is ModuleClassInfo settingsLoggerClassInfo)
            {
                globalSettings.settingsLoggerModule = await installModuleAsync(globalSettings, settingsLoggerClassInfo, warnings);
            }

            // If one entry carries both the SettingsLogger and OLEServer flags, it is picked for
            // both slots and installed twice, once for each.
            if (globalSettings.oleServerModule == null && availableModules.FirstOrDefault(a => a.moduleType.HasFlag(ModuleType.OLEServer)) is ModuleClassInfo oleServerClassInfo)
            {
                globalSettings.oleServerModule = await installModuleAsync(globalSettings, oleServerClassInfo, warnings);
            }

            if (globalSettings.processedAreaCalculationModule == null && availableModules.FirstOrDefault(a => typeof(Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule).IsAssignableFrom(a.Type)) is ModuleClassInfo processedAreaCalculationModuleClassInfo)
            {
                globalSettings.processedAreaCalculationModule = await installModuleAsync(globalSettings, processedAreaCalculationModuleClassInfo, warnings);
            }

            if (globalSettings.informerModule == null && availableModules.FirstOrDefault(a => typeof(Modules.Informer.InformerModule).IsAssignableFrom(a.Type)) is ModuleClassInfo informerClassInfo)
            {
                globalSettings.informerModule = await installModuleAsync(globalSettings, informerClassInfo, warnings);
            }

            if (globalSettings.techControlModule == null && availableModules.FirstOrDefault(a => typeof(Modules.TechControl.TechControlModule).IsAssignableFrom(a.Type)) is ModuleClassInfo techControlClassInfo)
            {
                globalSettings.techControlModule = await installModuleAsync(globalSettings, techControlClassInfo, warnings);
            }

            if (globalSettings.deviceDataHandlerModule == null && availableModules.FirstOrDefault(a => typeof(Modules.DeviceDataHandler.DeviceDataHandler).IsAssignableFrom(a.Type)) is ModuleClassInfo deviceDataHandlerClassInfo)
            {
                globalSettings.deviceDataHandlerModule = await installModuleAsync(globalSettings, deviceDataHandlerClassInfo, warnings);
            }

            // The parameterMapping slot follows the same rule as the others. Because it comes
            // last, its install sees every other default already in place.
            if (globalSettings.parameterMapping == null && availableModules.FirstOrDefault(a => typeof(Modules.ParametersMapping.ParametersMapping).IsAssignableFrom(a.Type)) is ModuleClassInfo parameterMappingClassInfo)
            {
                globalSettings.parameterMapping = await installModuleAsync(globalSettings, parameterMappingClassInfo, warnings);
            }
        }
    }
}
