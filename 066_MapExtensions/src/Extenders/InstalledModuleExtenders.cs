using System;
using GarraTix;
using ZennoDor;

namespace Map.Extensions.Extenders
{
    public static class InstalledModuleExtenders
    {
        /// <summary>
        /// The module's settings of one kind for an element, through its shell: the element's own (to change and store
        /// back), or with inherited ones the values that apply to it, as 035 reads them up the tree.
        /// </summary>
        public static IAutoGRAPHSettings[] GetModuleSettings(this InstalledModule module, SettingsType settingsType,
            ElementType elementType, Guid uid, bool inherited = false)
        {
            return module.ShellProvider.GetMySettings(settingsType, elementType, uid, inherited ? InheritType.Maximum : InheritType.SelfOnly);
        }
    }
}
