/*
 * Passes a source change from a geofence selector first to the ITripsSelector module it links to,
 * then to each module linked through IGeoFenceSelector that is an IViewer. Both steps run inside
 * Shell.InCrossWorking under typeof(IGeoFenceSelector).
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using System.Runtime.InteropServices;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class GeofenceSelectorProvider : ModuleProvider, IGeofenceSelectorProvider
    {
        internal GeofenceSelectorProvider(ShellProvider shell,
            InstalledModule installedModule) : base(shell, installedModule)
        {

        }

        public void InvalidSources(SourceChangeType changeType, System.Guid senderGuid)
        {
            Shell.InCrossWorking(delegate
            {
                //invalidate trip selector
                {
                    var m = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                    // Skipped when no trip selector is linked. The sender passed on is this
                    // installed module's GUID, not senderGuid.
                    if (m != null)
                        ((ITripsSelector)m.Module).InvalidSources((IZennoDor)m.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                }
                // Linked modules that are not viewers are left alone; viewers get the caller's
                // senderGuid.
                foreach (InstalledModule item in InstalledModule.GetLinkedModules(typeof(IGeoFenceSelector)))
                    if (item.Module is IViewer)
                        ((IViewer)item.Module).InvalidSources((IZennoDor)item.CreateShellProvider(Shell), changeType, senderGuid);
            }, typeof(IGeoFenceSelector));
        }
    }
}
