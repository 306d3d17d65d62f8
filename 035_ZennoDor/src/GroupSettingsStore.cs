using System;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// The settings of a group as stored (in the scheme, or with a KML object under the metadata name
    /// ElementSettingsStore.ElmSerializedDataName): the common settings of module classes and the
    /// individual settings of installed modules.
    /// </summary>
    [Serializable]
    public class GroupSettingsStore
    {
        public CustomStoreModuleClass[] GrpComSettings { get; set; }

        public CustomSettingsStore[] GrpIndSettings { get; set; }

        public GroupSettingsStore() { }

        public GroupSettingsStore(ElementNode node)
        {
            GrpComSettings = node.GrpComSettings?.Settings?.Select(pair => new CustomStoreModuleClass(pair)).ToArray();
            GrpIndSettings = node.GrpIndSettings?.Settings?.Select(pair => new CustomSettingsStore(pair)).ToArray();
        }

        /// <summary>True when no settings are held, so there is nothing to store.</summary>
        public virtual bool IsEmpty() => (GrpComSettings?.Length ?? 0) == 0 && (GrpIndSettings?.Length ?? 0) == 0;
    }
}
