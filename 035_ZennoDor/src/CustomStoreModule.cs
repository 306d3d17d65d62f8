using System;
using System.Collections.Generic;

namespace ZennoDor
{
    /// <summary>
    /// One installed module as a desktop (or its view) keeps it: the module's class and file, its name and GUID,
    /// its parent's name, its own settings, its tool bar, the IDs of its panels (normal and full screen) and the
    /// stores of its child modules.
    /// </summary>
    [Serializable]
    public sealed class CustomStoreModule : CustomStoreModuleClass
    {
        public string ModuleName { get; set; }
        public Guid ModuleGuid { get; set; }
        public string ParentName { get; set; }
        public BarStore Bar { get; set; }
        public Guid[] ModuleControlsID { get; set; }
        public Guid[] FSModuleControlsID { get; set; }
        public CustomStoreModule[] ChildModuleStores { get; set; }

        public CustomStoreModule() { }

        // The module's class (its ClassName and FileName), as 004's settings service reads it; not stored in the file.
        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public CustomStoreModuleClass ModuleClass => this;

        public CustomStoreModule(InstalledModule iModule) : base(iModule)
        {
            ModuleName = iModule.Name;
            ModuleGuid = iModule.GUID;
            ParentName = iModule.parentModule?.Name;
        }
    }
}
