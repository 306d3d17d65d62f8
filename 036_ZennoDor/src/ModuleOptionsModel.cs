using System.Collections.Generic;
using ZennoDor;
using ZennoDor.UI.Classes;
using InstalledModule = ZennoDor.UI.Classes.InstalledModule;

class ModuleOptionsModel
{
    public ModuleClassInfo ModuleInfo;
    /// <summary>
    /// Created empty with each instance, so callers can add nodes without a null check; the
    /// constructor never fills it.
    /// </summary>
    public List<OptionsTreeViewNode> OptionNodes = new List<OptionsTreeViewNode>();
    public List<InstalledModuleEntry> ModuleEntries = new List<InstalledModuleEntry>();

    public ModuleOptionsModel(ModuleClassInfo moduleInfo)
    {
        ModuleInfo = moduleInfo;
    }
}

class InstalledModuleEntry
{
    public InstalledModule Module;
    /// <summary>
    /// Starts empty per entry; the module passed in does not populate it.
    /// </summary>
    public List<OptionsTreeViewNode> ChildNodes = new List<OptionsTreeViewNode>();

    public InstalledModuleEntry(InstalledModule module)
    {
        Module = module;
    }
}
