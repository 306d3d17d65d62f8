using System;
using System.Linq;

namespace ZennoDor
{
    /// <summary>The settings of an element as stored: its group settings and the element's own.</summary>
    [Serializable]
    public class ElementSettingsStore : GroupSettingsStore
    {
        /// <summary>The KML metadata entry that holds a group's or element's serialized settings.</summary>
        public const string ElmSerializedDataName = "Settings";

        public CustomStoreModuleClass[] ElmComSettings { get; set; }

        public CustomSettingsStore[] ElmIndSettings { get; set; }

        public ElementSettingsStore() { }

        public ElementSettingsStore(ElementNode node) : base(node)
        {
            ElmComSettings = node.ElmComSettings?.Settings?.Select(pair => new CustomStoreModuleClass(pair)).ToArray();
            ElmIndSettings = node.ElmIndSettings?.Settings?.Select(pair => new CustomSettingsStore(pair)).ToArray();
        }

        public override bool IsEmpty() => base.IsEmpty() && (ElmComSettings?.Length ?? 0) == 0 && (ElmIndSettings?.Length ?? 0) == 0;
    }
}
