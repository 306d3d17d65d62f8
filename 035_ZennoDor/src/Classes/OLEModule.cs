using System;
using GarraTix;

namespace ZennoDor.Classes
{
    /// <summary>
    /// An installed module that the OLE automation server set up for its client; InlineRun when it runs within the
    /// client's call rather than in the scheme (the scheme loading looks such modules up).
    /// </summary>
    public class OLEModule : InstalledModule
    {
        public bool InlineRun;

        public OLEModule(string name, Guid guid, IAutoGRAPHModule module, ModuleClassInfo moduleInfo, InstalledModule parentModule,
            CustomSecurityStoreModule securityStore, GlobalSettings settings, bool inlineRun)
            : base(name, guid, module, moduleInfo, parentModule, securityStore, settings)
        {
            InlineRun = inlineRun;
        }
    }
}
