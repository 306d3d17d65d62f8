using System;
using System.Linq;

namespace ZennoDor
{
    /// <summary>A group of the scheme as stored: its name, identity, parent and group settings.</summary>
    [Serializable]
    public class GroupStore
    {
        public string Name { get; set; }

        public Guid GUID { get; set; }

        public Guid ParentGUID { get; set; }

        public CustomStoreModuleClass[] GrpComSettings { get; set; }

        public CustomSettingsStore[] GrpIndSettings { get; set; }

        public GroupStore() { }

        public GroupStore(ElementNode node)
        {
            Name = node.Name;
            GUID = node.GUID;
            ParentGUID = node.Parent?.GUID ?? Guid.Empty;
            GrpComSettings = node.GrpComSettings?.Settings?.Select(pair => new CustomStoreModuleClass(pair)).ToArray();
            GrpIndSettings = node.GrpIndSettings?.Settings?.Select(pair => new CustomSettingsStore(pair)).ToArray();
        }

        /// <summary>A group, not an element (an ElementStore).</summary>
        public bool IsGroup() => !(this is ElementStore);
    }
}
