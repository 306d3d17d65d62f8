/*
 * Installs modules into the shared GlobalSettings and removes them, with GlobalSettingsConstructor
 * doing instance creation and settings loading. Create is the entry point for building a module by
 * class type: it sends a top-level module through AddModule, which names, configures, installs and
 * links it. A nested module is named after its parent and given settings only. DeleteModule undoes
 * installation by clearing references in other modules' link arrays, removing the module from the
 * list, and stripping its settings from the five element trees. All three paths change
 * globalSettings.installedModules, which they share.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using ZennoDor.SchemeStorage;
using BINParser;
using DataLoader;
using Ionic.Zip;
using MsgPack.Serialization;
using DataTable = System.Data.DataTable;


namespace ZennoDor.Classes
{
    public class ModuleConstructor
    {
        /// <summary>
        /// Its installedModules list is the shared state that AddModule appends to and DeleteModule
        /// removes from.
        /// </summary>
        private readonly GlobalSettings globalSettings;
        private readonly GlobalSettingsConstructor globalSettingsConstructor;
        
        public ModuleConstructor(GlobalSettings settings, GlobalSettingsConstructor globalSettingsConstructor)
        {
            this.globalSettings = settings;
            this.globalSettingsConstructor = globalSettingsConstructor;
        }

        // A constructor bound to the settings and the shell's settings constructor.
        public ModuleConstructor(GlobalSettings settings) : this(settings, GlobalSettingsConstructor.Current)
        {
        }

        /// <summary>The module that Create installed (null before, or when it made none).</summary>
        public InstalledModule Module { get; private set; }

        /// <summary>What the scheme keeps of its modules.</summary>
        public SchemeModulesData SchemeData => new SchemeModulesData(globalSettings.schemeModules);

        public sealed class SchemeModulesData
        {
            public readonly List<SchemeStoreModule> Modules;

            public SchemeModulesData(List<SchemeStoreModule> modules)
            {
                Modules = modules;
            }
        }

        /// <summary>
        /// Makes a new module of the type and gives the module object; null when the type is no available module class.
        /// A top module is installed as AddModule installs one (its settings, the element settings, its links); a
        /// module nested in the parent module that args[4] names gets its settings only (the caller links it into the
        /// parent). The parent's individual settings (args[8]) become its common ones.
        /// </summary>
        public GarraTix.IAutoGRAPHModule Create(Type type, object[] args)
        {
            // FirstOrDefault matches on exact Type equality, so a derived or base type of a listed
            // class finds nothing.
            ModuleClassInfo info = GlobalSettingsConstructor.availableModules.FirstOrDefault(a => a.Type == type);
            if (info == null)
                return null;
            // The arguments are positional: a null or short array, or a value of another type at
            // index 4 or 8, counts as no parent or no previous settings.
            var parent = args != null && args.Length > 4 ? args[4] as InstalledModule : null;
            var prevCommonSettings = args != null && args.Length > 8 ? args[8] as GarraTix.IAutoGRAPHSettings[] : null;
            if (parent == null)
            {
                // Module is overwritten even when AddModule fails, so after a null return the
                // property is null too.
                Module = AddModule(info);
                if (Module == null)
                    return null;
                // These settings replace the common settings AddModule chose, after the module is
                // already installed and linked.
                if (prevCommonSettings != null)
                    Module.CommonSettings = prevCommonSettings;
            }
            else
            {
                // named after the parent, as LoadModuleAsync names a module loaded into one
                var name = parent.Name + "_" + GarraTix.ModuleInfoAttribute.ToKey(info.Attribute.ModuleName);
                // A parent named P and a key K give the name P_K; unlike AddModule, no uniqueness
                // check is made against installed modules.
                Module = this.globalSettingsConstructor.CreateInstanceModule(name, Guid.NewGuid(), info, parent, null, this.globalSettings);
                Module.CommonSettings = prevCommonSettings ?? Module.Module.GetSettingsObject(Module.ShellProvider, GarraTix.SettingsType.Common, GarraTix.ElementType.Module);
                Module.IndividualSettings = Module.Module.GetSettingsObject(Module.ShellProvider, GarraTix.SettingsType.Individual, GarraTix.ElementType.Module);
                bool noUniqLinkedModules = false;
                // The nested module is neither added to installedModules nor searched for links
                // here.
                this.globalSettingsConstructor.LoadModuleElementsSettings(this.globalSettings, Module, ref noUniqLinkedModules, null, new ChangedElementsContainer());
            }
            // Both branches reach registration, so top-level and nested modules are registered
            // alike.
            ModuleInitializing.Register(Module);
            return Module.Module;
        }

        /// <summary>
        /// Forwards to AddModuleAsync, filling the positions this method does not expose with null
        /// and passing false last.
        /// </summary>
        public async Task<InstalledModule> CreateModuleAsync(ModuleClassInfo moduleInfo,
            Dictionary<InstalledModule, string> exceptions,
            CustomStoreModuleClass[] schemeSchemeStoreClasses = null,
            CustomStoreModule[] moduleDesktopStores = null,
            CustomStoreModule[] moduleDesktopViewStores = null,
            CustomSecurityStoreModule[] modulesSecurityStore = null,
            InstalledModule parentModule = null,
            object dockControl = null,
            GarraTix.IAutoGRAPHSettings[] parentIndSettings = null) =>
            await this.globalSettingsConstructor.AddModuleAsync(this.globalSettings,
                moduleInfo,
                exceptions,
                null,
                null,
                schemeSchemeStoreClasses,
                moduleDesktopStores,
                moduleDesktopViewStores,
                modulesSecurityStore,
                parentModule,
                dockControl,
                parentIndSettings,
                null,
                null,
                false);

        /// <summary>
        /// A plain append with no duplicate or name check; the caller must ensure the module is not
        /// already present.
        /// </summary>
        public void AddModule(InstalledModule iModule) => this.globalSettings.installedModules.Add(iModule);

        public InstalledModule AddModule(ModuleClassInfo moduleInfo)
        {
            // The key of the class's module name is made unique against the installed modules.
            var moduleName =
                InstalledModule.GetUniqueModuleName(GarraTix.ModuleInfoAttribute.ToKey(moduleInfo.Attribute.ModuleName),
                    this.globalSettings.installedModules);
            
            string moduleMaderPath = moduleName;

            // A blank name returns null before any instance exists, so nothing is installed.
            if (string.IsNullOrWhiteSpace(moduleMaderPath))
                return null;

            var moduleInstance = this.globalSettingsConstructor.CreateInstanceModule(moduleMaderPath, Guid.NewGuid(),
                moduleInfo, null, null, this.globalSettings);
            
            // Modules of the same class share common settings: the first module, auto-added ones
            // included, with this ModuleInfo supplies them, and only when none exists are new ones
            // created.
            var commonIndSettings = this.globalSettings.GetModulesIncludesAutoAdded()
                .FirstOrDefault(a => a.ModuleInfo == moduleInstance.ModuleInfo)
                ?.CommonSettings;

            moduleInstance.CommonSettings = commonIndSettings ??
                                            moduleInstance.Module.GetSettingsObject(moduleInstance.ShellProvider,
                                                GarraTix.SettingsType.Common,
                                                GarraTix.ElementType.Module);
            
            // Individual settings are always obtained fresh for each instance.
            moduleInstance.IndividualSettings = moduleInstance.Module.GetSettingsObject(
                moduleInstance.ShellProvider, GarraTix.SettingsType.Individual, GarraTix.ElementType.Module);
        
            bool noUniqLinkedModules = false;
            var changedElementsContainer = new ChangedElementsContainer();
            // Element settings load before installation.
            this.globalSettingsConstructor.LoadModuleElementsSettings(this.globalSettings, moduleInstance, ref noUniqLinkedModules, null, changedElementsContainer);
            
            // The instance is installed before getPossibleLinks runs, so the settings passed to it
            // already hold the new module.
            this.AddModule(moduleInstance);
            
            var linkModules = this.globalSettingsConstructor.getPossibleLinks(this.globalSettings);
            
            if (linkModules.Count > 0)
            {
                InstalledModule refModule;
                
                foreach (var linkModule in linkModules)
                {
                    // Keys index installedModules by position.
                    refModule = this.globalSettings.installedModules[linkModule.Key];
                    
                    foreach (var linkModuleTos in linkModule.Value)
                    {
                        // Item1 is the slot in the link arrays, Item2 goes to
                        // SetLinkForAutoAddedModules, Item3 is the target module and Item4 chooses
                        // auto or plain linking.
                        var targetModule = linkModuleTos.Item3;

                        // Only links whose source or target is the new module are applied; links
                        // among other modules stay as they were.
                        if (refModule != moduleInstance && targetModule != moduleInstance)
                            continue;

                        // An auto link fills AutoLinkedModules and also calls
                        // SetLinkForAutoAddedModules; otherwise only LinkedModules is set.
                        if (linkModuleTos.Item4)
                        {
                            refModule.AutoLinkedModules[linkModuleTos.Item1] = targetModule;
                            refModule.SetLinkForAutoAddedModules(targetModule, linkModuleTos.Item2, null);
                        }
                        else
                            refModule.LinkedModules[linkModuleTos.Item1] = targetModule;
                    }
                }
            }
            
            return moduleInstance;
        }

        public void DeleteModule(InstalledModule delModule)
        {
            // Group-level settings are removed from every node, while element-level settings are
            // removed only from nodes of Element type.
            static void DeleteElements(ElementNode[] elements, InstalledModule module, bool removeCommonSettings)
            {
                for (var n = 0; n < elements.Length; n++)
                {
                    var group = elements[n];

                    if (removeCommonSettings)
                        group.GrpComSettings.removeSettings(module, -1);

                    group.GrpIndSettings.removeSettings(module, -1);

                    if (group.Type != GarraTix.GroupNodeType.Element)
                        continue;

                    if (removeCommonSettings)
                        group.ElmComSettings.removeSettings(module, -1);

                    group.ElmIndSettings.removeSettings(module, -1);
                }
            }

            // Auto-added modules are included, so their links to the deleted module are cleared
            // too.
            var linkedModules = this.globalSettings.GetModulesIncludesAutoAdded()
                .Where(m => m != delModule);

            foreach (var linkedModule in linkedModules)
            {
                var linkedModulesModulesLinked = linkedModule.LinkedModules;
                
                // A null LinkedModules array is skipped, but the AutoLinkedModules check below
                // still runs; only a null auto-link array ends the iteration early.
                if (linkedModulesModulesLinked != null)
                    for (var i = 0; i < linkedModulesModulesLinked.Length; i++)
                        if (linkedModulesModulesLinked[i] == delModule)
                            linkedModulesModulesLinked[i] = null;

                var linkedModulesModulesAutoLinked = linkedModule.AutoLinkedModules;
                if (linkedModulesModulesAutoLinked is null)
                    continue;
                
                for (var i = 0; i < linkedModulesModulesAutoLinked.Length; i++)
                    if (linkedModulesModulesAutoLinked[i] == delModule)
                        linkedModulesModulesAutoLinked[i] = null;
            }
            
            // Removal comes after unlinking and before the class check below, so that check sees
            // only the remaining modules.
            this.globalSettings.installedModules.Remove(delModule);

            // With two modules of one class, deleting one leaves the other, giving false, and the
            // shared common settings stay; deleting the last gives true, as All does on an empty
            // match.
            var removeCommonSettings =
                this.globalSettings.installedModules.All(a => a.ModuleInfo != delModule.ModuleInfo);

            // The same removal runs over the Devices, Tasks, Drivers, Implements and GeoFences
            // trees.
            DeleteElements(this.globalSettings.Devices.Nodes, delModule, removeCommonSettings);
            DeleteElements(this.globalSettings.Tasks.Nodes, delModule, removeCommonSettings);
            DeleteElements(this.globalSettings.Drivers.Nodes, delModule, removeCommonSettings);
            DeleteElements(this.globalSettings.Implements.Nodes, delModule, removeCommonSettings);
            DeleteElements(this.globalSettings.GeoFences.Nodes, delModule, removeCommonSettings);
        }
    }
}
