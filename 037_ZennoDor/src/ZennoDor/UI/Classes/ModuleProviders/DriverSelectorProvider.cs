/*
 * Passes a source change from a driver selector to the ITripsSelector module it links to, then to
 * its linked property cards. Both steps run inside Shell.InCrossWorking under
 * typeof(IDriverSelector).
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using System.Runtime.InteropServices;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class DriverSelectorProvider : ModuleProvider, GarraTix.UI.ModuleProviders.IDriverSelectorProvider
    {
        internal DriverSelectorProvider(ShellProvider shell,
            InstalledModule installedModule) : base(shell, installedModule)
        {

        }

        /// <summary>
        /// senderGuid is marked [Optional], so a caller that omits it passes Guid.Empty.
        /// </summary>
        public new void InvalidSources(SourceChangeType changeType, [Optional]System.Guid senderGuid)
        {
            Shell.InCrossWorking(delegate
            {
                //invalidate trip selector
                {
                    var m = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                    // The trip selector gets this installed module's GUID as the sender, while the
                    // linked cards below get the caller's senderGuid.
                    if (m != null)
                        ((ITripsSelector)m.Module).InvalidSources((IZennoDor)m.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                }
                foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(IDriverSelector)))
                    if (item.Module is IPropertyCard)
                        ((IViewer)item.Module).InvalidSources((IZennoDor)item.CreateShellProvider(Shell), changeType, senderGuid);
            }, typeof(IDriverSelector));
        }
    }
}
