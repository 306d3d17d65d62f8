using GarraTix;

namespace ZennoDor.UI
{
    /// <summary>
    /// The settings of one options node as the element and options editors copy them to the clipboard: the node, its
    /// kind, the module they belong to (by the module class's key, its type name and the installed module's name), the
    /// group and element settings, and the module pages shown when copied (their rights are checked on paste).
    /// </summary>
    public class OptionsExchangeItem
    {
        public int NodeId { get; set; }
        public SettingsType Type { get; set; }
        public string FullName { get; set; }
        public string ModuleTypeFullName { get; set; }
        public string ModuleName { get; set; }
        public bool IsIndividualSettings { get; set; }
        public IAutoGRAPHSettings[] Settings { get; set; }
        public IAutoGRAPHSettings[] ElementSettings { get; set; }
        public int SettingsArrayIndex { get; set; }
        public string[] OptionTabs { get; set; } = new string[0];

        public OptionsExchangeItem()
        {
        }

        public OptionsExchangeItem(OptionsTreeViewNode node)
        {
            NodeId = node.ID;
            Type = node.Type;
            FullName = node.iModule?.ModuleInfo?.TypeFullName;
            ModuleTypeFullName = node.iModule?.ModuleInfo?.Type?.FullName;
            ModuleName = node.iModule?.Name;
            IsIndividualSettings = node.hasElementSettingsOnly;
            Settings = node.Settings;
            ElementSettings = node.ElementSettings;
            SettingsArrayIndex = node.SettingsArrayIndex;
        }
    }
}
