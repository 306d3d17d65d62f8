/*
 * Gives a device-provider module access to the device database module linked to it and, through
 * that database, to the data handler and any device selectors linked to the handler. Every method
 * runs its work inside Shell.InCrossWorking, tagged with typeof(IDeviceProvider), and returns what
 * the lambda returns. Lookups follow the links step by step: this module, then the module it links
 * to as IDeviceDataBase, then the module the database links to as IDeviceDataHandler, then the
 * modules linked to the handler. Each call into another module receives a shell provider built for
 * that target module by CreateShellProvider(Shell).
 */
using System;
using ZennoDor.Classes.ModuleProviders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor;
using GarraTix;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class DevicesProvider : ModuleProvider, IDevicesProvider
    {
        internal DevicesProvider(ShellProvider shell, InstalledModule current) : base(shell, current)
        {
        }

        /// <summary>
        /// Reports true when some module is linked to this one as IDeviceDataBase; it only checks
        /// the link and does not call into the database.
        /// </summary>
        public bool IsConnected()
        {
            return Shell.InCrossWorking(()=>this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase))!=null, typeof(GarraTix.IDeviceProvider));            
        }

        /// <summary>
        /// Returns the database module's data folder, or null when no database is linked, so
        /// callers must handle null.
        /// </summary>
        public string GetDataFolder()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule DB = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase));
                if (DB != null)
                    return ((GarraTix.IDeviceDataBase)DB.Module).GetDataFolder(DB.CreateShellProvider(Shell));
                else
                    Shell.Logger.LogWarn(Properties.Resources.AG_CrossConnectCrashTree, Properties.Resources.DB_CrossConnect4CrashTree, typeof(GarraTix.IDeviceDataHandler), this.InstalledModule.Name);
                // Reached only when no database is linked, after the warning naming this module
                // has been logged; the database branch returns earlier.
                return null;
            }, typeof(GarraTix.IDeviceProvider));
        }

        /// <summary>
        /// Works like GetDataFolder but asks for the photo folder and logs a different warning
        /// message when no database is linked.
        /// </summary>
        public string GetPhotoFolder()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule DB = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase));
                if (DB != null)
                    return ((GarraTix.IDeviceDataBase)DB.Module).GetPhotoFolder(DB.CreateShellProvider(Shell));
                else
                    Shell.Logger.LogWarn(Properties.Resources.AG_CrossConnectCrashTree, Properties.Resources.DB_CrossConnect3CrashTree, typeof(GarraTix.IDeviceDataHandler), this.InstalledModule.Name);
                return null;
            }, typeof(GarraTix.IDeviceProvider));
        }       

        /// <summary>
        /// Forwards the change type to the linked database; when none is linked, nothing happens
        /// and, unlike the folder getters, no warning is logged.
        /// </summary>
        public void InvalidSources(GarraTix.SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule DB = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase));
                if (DB != null)
                {
                    ((GarraTix.UI.IDeviceDataBase)DB.Module).InvalidSources((GarraTix.UI.IZennoDor)DB.CreateShellProvider(Shell), changeType);
                }
            }, typeof(GarraTix.IDeviceProvider));
        }
        /// <summary>
        /// Follows two links, database then data handler, and calls Receiving on each module linked
        /// to the handler that is an IDeviceSelector; other linked modules are skipped. A missing
        /// link at either step ends the call silently.
        /// </summary>
        public void Receiving()
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule DB = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase));
                if (DB != null)
                {
                    InstalledModule DataHandle = (ZennoDor.UI.Classes.InstalledModule)DB.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
                    if (DataHandle != null)
                    {

                        foreach (InstalledModule im in DataHandle.GetLinkedModules(typeof(GarraTix.IDeviceDataHandler)))
                            if (im.Module is GarraTix.IDeviceSelector)
                                ((GarraTix.UI.IDeviceSelector)im.Module).Receiving((GarraTix.UI.IZennoDor)im.CreateShellProvider(Shell));

                    }
                }
            }, typeof(GarraTix.IDeviceProvider));
        }

        /// <summary>
        /// Returns the answer of the first IDeviceSelector found while enumerating the handler's
        /// linked modules; selectors that come later are never asked.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule DB = (ZennoDor.UI.Classes.InstalledModule)this.InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataBase));
                if (DB != null)
                {
                    InstalledModule DataHandle = (ZennoDor.UI.Classes.InstalledModule)DB.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));
                    if (DataHandle != null)
                    {

                        foreach (InstalledModule im in DataHandle.GetLinkedModules(typeof(GarraTix.IDeviceDataHandler)))
                            if (im.Module is GarraTix.IDeviceSelector)
                                return ((GarraTix.UI.IDeviceSelector)im.Module).GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)im.CreateShellProvider(Shell));

                    }

                }
                // Returned when the database, the handler or a selector is missing; for example,
                // when a handler is linked but none of its linked modules is a selector.
                return Guid.Empty;
            }, typeof(GarraTix.IDeviceProvider));
        }
    }
}
