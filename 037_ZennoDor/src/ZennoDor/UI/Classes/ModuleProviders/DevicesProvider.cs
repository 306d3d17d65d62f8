/*
 * Exposes device data by finding the module linked to this installed module through
 * IDeviceDataBase and forwarding each request to it. Every public member runs its work as a
 * delegate passed to Shell.InCrossWorking with typeof(IDeviceProvider), then casts the object that
 * call returns. Selection calls go two links further: from the database module to its
 * IDeviceDataHandler module, then to that handler's linked modules that implement IDeviceSelector.
 */
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class DevicesProvider : ModuleProvider, GarraTix.UI.ModuleProviders.IDevicesProvider
    {
        internal DevicesProvider(ShellProvider shell,
            InstalledModule installedModule) : base(shell, installedModule)
        {

        }




        /// <summary>
        /// True when some module is linked to this one through IDeviceDataBase. No database method
        /// is called, so it reports only that the link exists.
        /// </summary>
        public new bool IsConnected()
        {
            return (bool)Shell.InCrossWorking(delegate
            {
                return InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase)) != null;
            }, typeof(IDeviceProvider));
        }

        /// <summary>
        /// Returns the database module's data folder. If no module is linked through
        /// IDeviceDataBase, it logs a warning and returns null.
        /// </summary>
        public string GetDataFolder()
        {
            return (string)Shell.InCrossWorking(delegate
            {
                var m = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                // The database module gets a shell provider created for its own installed module
                // from this Shell, not this provider.
                if (m != null)
                    return ((IDeviceDataBase)m.Module).GetDataFolder((IZennoDor)m.CreateShellProvider(Shell));
                Shell.Logger.LogWarn("no module found with interface '{0}' on installed module {1}",
                    typeof(IDeviceDataHandler), InstalledModule.Name);
                return null;
            }, typeof(IDeviceProvider));
        }


        /// <summary>
        /// Uses the same lookup and null-with-warning fallback as GetDataFolder, but asks for the
        /// photo folder.
        /// </summary>
        public string GetPhotoFolder()
        {
            return (string)Shell.InCrossWorking(delegate
            {
                var m = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (m != null)
                    return ((IDeviceDataBase)m.Module).GetPhotoFolder((IZennoDor)m.CreateShellProvider(Shell));
                Shell.Logger.LogWarn("no module found with interface '{0}' on installed module {1}",
                    typeof(IDeviceDataHandler), InstalledModule.Name);
                return null;
            }, typeof(IDeviceProvider));
        }



        public new void InvalidSources(SourceChangeType changeType)
        {


            Shell.InCrossWorking(delegate
            {
                //invalidate data base
                {
                    // With no linked database module nothing is invalidated; changeType is passed
                    // through unchanged.
                    var m = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                    if (m != null)
                        ((GarraTix.UI.IDeviceDataBase)m.Module).InvalidSources((GarraTix.UI.IZennoDor)m.CreateShellProvider(Shell), changeType);
                }
            }, typeof(IDeviceProvider));
        }

        public new void Receiving()
        {
            Shell.InCrossWorking(delegate
            {
                var db = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (db != null)
                {
                    // The handler is looked up from the database module, not from this installed
                    // module, so both links must exist before any selector is reached.
                    var dh = db.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (dh != null)
                    {
                        // Every linked IDeviceSelector is told to start receiving; linked modules
                        // of other types are skipped.
                        foreach (InstalledModule item in dh.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (item.Module is IDeviceSelector)
                            {
                                ((GarraTix.UI.IDeviceSelector)item.Module).Receiving((GarraTix.UI.IZennoDor)item.CreateShellProvider(Shell));
                            }
                        }
                    }
                }
            }, typeof(IDeviceProvider));
        }

        /// <summary>
        /// Follows the same database-to-handler chain as Receiving, but returns the current group
        /// or device from a selector.
        /// </summary>
        public new System.Guid GetCurrentDSGroupOrDevice()
        {
            return (System.Guid)Shell.InCrossWorking(delegate
            {
                var db = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (db != null)
                {
                    var dh = db.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (dh != null)
                    {
                        foreach (InstalledModule item in dh.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (item.Module is IDeviceSelector)
                            {
                                // Returns from inside the loop, so only the first IDeviceSelector
                                // found is asked.
                                return ((GarraTix.UI.IDeviceSelector)item.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)item.CreateShellProvider(Shell));
                            }
                        }
                    }
                }
                // Guid.Empty is the result when the database, the handler or a selector is
                // missing.
                return System.Guid.Empty;
            }, typeof(IDeviceProvider));
        }
    }
}
