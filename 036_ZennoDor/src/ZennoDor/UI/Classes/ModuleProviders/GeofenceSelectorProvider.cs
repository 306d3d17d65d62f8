/*
 * Passes a change in a geofence selector's sources to the modules that depend on it.
 * InvalidSources first notifies the linked trips selector and then every IViewer linked to this
 * module as IGeoFenceSelector. The work runs inside Shell.InCrossWorking, tagged with
 * typeof(IGeoFenceSelector), and each target gets its own shell provider.
 */
using System;
using ZennoDor.Classes.ModuleProviders;
using GarraTix.UI.ModuleProviders;
using GarraTix.UI;
using ZennoDor;
namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class GeofenceSelectorProvider : ModuleProvider, IGeofenceSelectorProvider
    {
        internal GeofenceSelectorProvider(ShellProvider shell, InstalledModule current) : base(shell, current)
        {
        }

        public void InvalidSources(GarraTix.SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule TripsSel = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.ITripsSelector));
                if (TripsSel != null)
                {
                    ((GarraTix.ITripsSelector)TripsSel.Module).InvalidSources(TripsSel.CreateShellProvider(Shell), changeType, this.InstalledModule.GUID);                    
                }
                // Viewers receive the incoming senderGuid as it is; linked modules that are not
                // viewers are skipped.
                foreach (InstalledModule im in this.InstalledModule.GetLinkedModules(typeof(GarraTix.IGeoFenceSelector)))
                    if (im.Module is GarraTix.IViewer)
                        ((GarraTix.IViewer)im.Module).InvalidSources(im.CreateShellProvider(Shell), changeType,senderGuid);
            }, typeof(GarraTix.IGeoFenceSelector));
        }
    }
}
