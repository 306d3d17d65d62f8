/*
 * Pairs each module setting of a scheme store with the desktop store's module at the same index.
 * Extra modules past the settings count are attached as children to the matching parent binding. A
 * module qualifies as a child when its name has the form "parent.TypeName" and TypeName belongs to
 * the device selector or geo-fence selector class.
 */
using System.Linq;
using System.Collections.Generic;
using ZennoDor;
using ZennoDor.Modules.ElementSelector;

sealed class StoreModuleBinding
{
    public SchemeStoreModule SchemeModule { get; set; }
    public CustomStoreModule CustomModule { get; set; }
    public List<CustomStoreModule> CustomModules { get; set; }

    /// <summary>
    /// This constructor leaves CustomModules null, and ToString allows for that.
    /// </summary>
    public StoreModuleBinding() { }

    public StoreModuleBinding(SchemeStoreModule ssm)
    {
        SchemeModule = ssm;
        CustomModules = new List<CustomStoreModule>();
    }

    public static StoreModuleBinding[] BuildBindings(SchemeStore store, List<ModuleClassInfo> mcl)
    {
        if (store == null) return new StoreModuleBinding[0];
        // The cast throws when the store is not a DesktopStore, so only desktop stores can be
        // passed here.
        var edit = (DesktopStore)store;
        // Returning early when settings outnumber modules keeps the index loop below inside
        // edit.Modules.
        if (store.ModulesSettings == null || edit.Modules == null || store.ModulesSettings.Length > edit.Modules.Length) return new StoreModuleBinding[0];
        var ret = store.ModulesSettings.Select(x => new StoreModuleBinding(x)).ToArray();
        if (edit.Modules != null) for (int i = 0; i < ret.Length; i++) ret[i].CustomModule = edit.Modules[i];
        if (store.ModulesSettings.Length < edit.Modules.Length)
        {
            var sm = new HashSet<string>();
            var sel = mcl.FirstOrDefault(x => x.Type == typeof(DeviceSelector));
            var geo = mcl.FirstOrDefault(x => x.Type == typeof(GeoFenceSelector));
            if (sel != null) sm.Add(sel.TypeName);
            if (geo != null) sm.Add(geo.TypeName);
            // For example, with 3 settings and 5 modules, only indexes 3 and 4 are checked as
            // possible children.
            for (int k = store.ModulesSettings.Length; k < edit.Modules.Length; k++)
            {
                var cm = edit.Modules[k];
                // A name like "Main.X" splits into ["Main", "X"]. Names with no dot or more than
                // one dot fail the length check and are skipped.
                var parName = cm.ModuleName.Split('.');
                if (parName.Length != 2 || !sm.Contains(parName[1])) continue;
                // Only bindings made from the settings are searched. When several share a parent
                // name, the first one wins, and modules with no parent are dropped.
                StoreModuleBinding par = ret.FirstOrDefault(x => x.CustomModule.ModuleName == parName[0]);
                if (par == null) continue;
                par.CustomModules.Add(cm);
            }
        }
        return ret;
    }

    public override string ToString()
    {
        // The same resource string fills either missing module. The child count is appended only
        // when CustomModules exists.
        return string.Format(ResourceStrings.DecryptString("", 60589), CustomModule == null ? ResourceStrings.DecryptString("", 58468) : CustomModule.ToString(), SchemeModule == null ? ResourceStrings.DecryptString("", 58468) : SchemeModule.ToString(), CustomModules == null ? string.Empty : ResourceStrings.DecryptString("", 59388) + CustomModules.Count);
    }
}
