using System.Collections.Generic;
using System.Threading.Tasks;
using GarraTix;

namespace ZennoDor.Classes;

public partial class GlobalSettingsConstructor
{
    /// <summary>
    /// Builds the module through a ModuleConstructor bound to these settings, and returns null when
    /// construction yields nothing.
    /// </summary>
    public async Task<InstalledModule> CreateSchemeModuleAsync(GlobalSettings settings, ModuleClassInfo moduleClassInfo,
        Dictionary<InstalledModule, string> dictionary, CustomStoreModuleClass[]? storeModules,
        CustomStoreModule[]? storeNewModules, CustomStoreModule[]? securityModules,
        CustomSecurityStoreModule[]? securityStoreModules, InstalledModule? installedModule, object? msg,
        IAutoGRAPHSettings[]? allInstalledModules)
    {
        ModuleConstructor moduleConstructor = new ModuleConstructor(settings, this);
        InstalledModule? first = await moduleConstructor.CreateModuleAsync(moduleClassInfo,
            dictionary, storeModules, storeNewModules, securityModules, securityStoreModules, installedModule, msg,
            allInstalledModules);
        // Only a newly created module is added to the shared scheme. When installedModule is
        // given, this is an update, so the scheme is left unchanged.
        if (first != null && installedModule == null)
            await settings.ModifySchemeAsync(() =>
            {
                if (!moduleConstructor.SchemeData.Modules.Contains(first.ModuleData))
                    moduleConstructor.SchemeData.Modules.Add(first.ModuleData);
            });

        return first;
    }
}
