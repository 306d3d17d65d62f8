/*
 * Answers device-level queries by looking up the IDeviceDataBase model in `handler`, and treats
 * the connection as live only while that model exists. The folder getters delegate to that model,
 * and when it is missing they report an error and return null. The remaining methods go one level
 * further, to the IDeviceDataHandler model under the database, and act on its modules that
 * implement IDeviceSelector. Every public call runs inside the inherited tryCatch wrapper tagged
 * with IDeviceProvider.
 */
using System;
using System.Linq;

using GarraTix;
using GarraTix.ModuleProviders;
using GarraTix.Modules;

namespace ZennoDor
{
    public class DevicesProvider : ModuleProvider, IDevicesProvider
    {
        internal DevicesProvider(AGCoreProvider agCoreProvider, InstalledModule installedModule) :
            base(agCoreProvider, installedModule)
        {
        }

        public bool IsConnected()
        {
            return tryCatch(() => { return IsDevicesDataBaseAttached(); }, typeof(IDeviceProvider));
        }

        public string GetDataFolder()
        {
            return tryCatch(() =>
                {
                    // The photo folder lookup below follows the same shape; only the LS.s message
                    // key and the folder getter differ.
                    InstalledModule dataBase = handler.GetModel(typeof(IDeviceDataBase));
                    if (dataBase != null)
                        return dataBase.GetDataFolder();

                    Debugger.MessageError(LS.s(50479), 
                        new object[] { LS.s(50566), typeof(IDeviceDataHandler), handler.GetModuleDescription() });
                    return null;
                }, typeof(IDeviceProvider));
        }

        public string GetPhotoFolder()
        {
            return tryCatch(() =>
                {
                    InstalledModule dataBase = handler.GetModel(typeof(IDeviceDataBase));
                    if (dataBase != null)
                        return dataBase.GetPhotoFolder();

                    Debugger.MessageError(LS.s(50479), 
                        new object[] { LS.s(50623), typeof(IDeviceDataHandler), handler.GetModuleDescription() });
                    return null;
                }, typeof(IDeviceProvider));
        }

        public void InvalidSources(SourceChangeType changeType)
        {
            tryCatch(() =>
                {
                    InstalledModule dataBase = handler.GetModel(typeof(IDeviceDataBase));
                    if (dataBase != null)
                        foreach (InstalledModule m in dataBase.GetModel(typeof(IDeviceDataHandler)).ToList(typeof(IDeviceDataHandler)).Where(m => m.Module is IDeviceSelector))
                        {
                            ((IDeviceSelector)m.Module).InvalidSources(changeType, Guid.Empty);
                            // The break means only the first selector found is invalidated, with
                            // Guid.Empty passed as the sender.
                            break;
                        }
                }, typeof(IDeviceProvider));
        }

        public void Receiving()
        {
            tryCatch(() =>
                {
                    InstalledModule dataBase = handler.GetModel(typeof(IDeviceDataBase));
                    if (dataBase != null)
                    {
                        InstalledModule dataSourceHandler = dataBase.GetModel(typeof(IDeviceDataHandler));
                        // Unlike InvalidSources, every selector module here receives the Receiving
                        // call, not just the first.
                        if (dataSourceHandler != null)
                            foreach (InstalledModule s in dataSourceHandler.ToList(typeof(IDeviceDataHandler)))
                                if (s.Module is IDeviceSelector)
                                    ((IDeviceSelector)s.Module).Receiving();
                    }
                }, typeof(IDeviceProvider));
        }

        public Guid GetCurrentDSGroupOrDevice()
        {
            return tryCatch(() =>
                {
                    InstalledModule dataBase = handler.GetModel(typeof(IDeviceDataBase));
                    if (dataBase != null)
                    {
                        InstalledModule dataSourceHandler = dataBase.GetModel(typeof(IDeviceDataHandler));
                        // The first selector in list order decides the answer; any later selectors
                        // are not consulted.
                        if (dataSourceHandler != null)
                            foreach (InstalledModule s in dataSourceHandler.ToList(typeof(IDeviceDataHandler)))
                                if (s.Module is IDeviceSelector)
                                    return ((IDeviceSelector)s.Module).GetCurrentElementOrGroup();
                    }
                    // Guid.Empty covers three cases: no database model, no handler model, or no
                    // module implementing IDeviceSelector.
                    return Guid.Empty;
                }, typeof(IDeviceProvider));
        }

        private bool IsDevicesDataBaseAttached()
        {
            // Only registration is checked, not whether the database itself is usable.
            return handler.GetModel(typeof(IDeviceDataBase)) != null;
        }
    }
}
