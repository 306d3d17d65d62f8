/*
 * Four holder classes each keep up to three items of one kind in Primary, Secondary and Tertiary.
 * Their ToString picks the first non-null slot in that order and returns its name, or null when
 * all three slots are empty.
 */
using ZennoDor;

sealed class ModuleBindingSet
{
    public StoreModuleBinding Primary;
    public StoreModuleBinding Secondary;
    public StoreModuleBinding Tertiary;

    public override string ToString()
    {
        // Only the first non-null binding is examined. If its CustomModule is null the result is
        // null, even when a later slot has a module.
        var binding = Primary ?? (Secondary ?? Tertiary);
        if (binding == null) return null;
        var cm = binding.CustomModule;
        return cm == null ? null : cm.ModuleName;
    }
}

sealed class ModuleClassSet
{
    public CustomStoreModuleClass Primary;
    public CustomStoreModuleClass Secondary;
    public CustomStoreModuleClass Tertiary;

    public override string ToString()
    {
        var cm = Primary ?? (Secondary ?? Tertiary);
        return cm == null ? null : cm.ClassName;
    }
}

sealed class LinkToSet
{
    public SchemeStoreLinkTo Primary;
    public SchemeStoreLinkTo Secondary;
    public SchemeStoreLinkTo Tertiary;

    public override string ToString()
    {
        var cm = Primary ?? (Secondary ?? Tertiary);
        return cm == null ? null : cm.ModuleName;
    }
}

sealed class LayoutSet
{
    public Layout Primary;
    public Layout Secondary;
    public Layout Tertiary;

    public override string ToString()
    {
        var slay = Primary ?? (Secondary ?? Tertiary);
        return slay == null ? null : slay.LayoutName;
    }
}
