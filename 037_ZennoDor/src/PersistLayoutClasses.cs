/*
 * Plain holders that group options-tree nodes: each module class gets its property-page nodes and
 * installed-module nodes, and each installed module gets its child nodes.
 */
using System.Collections.Generic;

using ZennoDor;

internal class OptionsModuleTree
{
    public ModuleClassInfo ModuleInfo;
    public List<OptionsTreeViewNode> PropertyPages;
    public List<InstalledModuleNode> ModuleNodes;

    public OptionsModuleTree(ModuleClassInfo ModuleInfo)
    {
        this.ModuleInfo = ModuleInfo;
        // Both lists start empty, not null, so callers can add nodes right after construction.
        PropertyPages = new List<OptionsTreeViewNode>();
        ModuleNodes = new List<InstalledModuleNode>();
    }
}

internal class InstalledModuleNode
{
    public ZennoDor.UI.Classes.InstalledModule Module;
    public List<OptionsTreeViewNode> ChildNodes;

    public InstalledModuleNode(ZennoDor.UI.Classes.InstalledModule ModuleInfo)
    {
        this.Module = ModuleInfo;
        ChildNodes = new List<OptionsTreeViewNode>();
    }
}
