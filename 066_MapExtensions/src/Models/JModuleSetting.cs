using System;
using GarraTix;
using ZennoDor;

namespace Map.Extensions.Models
{
    /// <summary>
    /// A module's settings entry as the parameter settings page lists it (PreloadObjectResult.GetInstalledModules):
    /// caption, settings type, module and the type name of its settings; a root node's entries below it.
    /// </summary>
    public class JModuleSetting
    {
        public string Caption { get; set; }
        public SettingsType Type { get; set; }
        public Guid ModuleUID { get; set; }
        public string Name { get; set; }
        public ElementType ElementType { get; set; }
        public bool Disabled { get; set; }
        public JModuleSetting[] ChildSettings { get; set; }

        public JModuleSetting(string caption, SettingsType type, Guid moduleUID, string name)
        {
            Caption = caption;
            Type = type;
            ModuleUID = moduleUID;
            Name = name;
        }

        public JModuleSetting(OptionsTreeViewNode node, ElementType elementType, JModuleSetting[] childSettings = null)
            : this(node.Text, node.Type, node.iModule?.GUID ?? Guid.Empty, node.iModule?.Module?.GetType().FullName)
        {
            ElementType = elementType;
            ChildSettings = childSettings;
        }
    }
}
