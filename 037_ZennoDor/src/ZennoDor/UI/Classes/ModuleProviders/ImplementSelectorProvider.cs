/*
 * Passes a source change from an implement selector to the linked trip selector, then to the
 * linked modules that are property cards. Both steps run inside Shell.InCrossWorking under
 * typeof(IImplementSelector).
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes.ModuleProviders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class ImplementSelectorProvider : ModuleProvider, IImplementSelectorProvider
    {
        internal ImplementSelectorProvider(ShellProvider shell,
    InstalledModule installedModule) : base(shell, installedModule)
        {

        }

        /// <summary>
        /// changeType reaches every target unchanged, but senderGuid reaches only the property
        /// cards.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, System.Guid senderGuid)
        {
            Shell.InCrossWorking(delegate
            {
                //invalidate trip selector
                {
                    var m = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
                    // The trip selector sees this installed module's GUID as the sender.
                    if (m != null)
                        ((GarraTix.ITripsSelector)m.Module).InvalidSources((IZennoDor)m.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                }
                // Only linked modules that are IPropertyCard are notified, through their IViewer
                // InvalidSources method.
                foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(GarraTix.IImplementSelector)))
                    if (item.Module is IPropertyCard)
                        ((IViewer)item.Module).InvalidSources((IZennoDor)item.CreateShellProvider(Shell), changeType, senderGuid);
            }, typeof(GarraTix.IImplementSelector));
        }



    }
}
