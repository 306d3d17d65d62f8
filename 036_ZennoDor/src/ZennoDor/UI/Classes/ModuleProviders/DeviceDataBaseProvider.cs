/*
 * Passes a change in the device sources out from a device database module to the modules that
 * depend on it. All steps run inside one Shell.InCrossWorking call tagged with the IDeviceDataBase
 * type. A DeviceAccess change first updates the database's own device access. Then the module
 * linked through IDeviceDataHandler, if any, is notified. Last come every linked IDeviceProvider
 * module, each given this database's GUID as the source of the change.
 */
using ZennoDor;
using ZennoDor.Classes.ModuleProviders;
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using System.Linq;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using IDeviceProvider = GarraTix.IDeviceProvider;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public partial class DeviceDataBaseProvider : ModuleProvider, IDeviceDataBaseProvider
    {
        internal DeviceDataBaseProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

        /// <summary>
        /// The order is fixed: the database refreshes its access before the handler and the device
        /// providers are told of the change.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
            {
                //обновляем подключения
                if (changeType == SourceChangeType.DeviceAccess)
                    ((GarraTix.UI.IDeviceDataBase)InstalledModule.Module).UpdateDeviceAccess((GarraTix.UI.IZennoDor)InstalledModule.CreateShellProvider(Shell));
                //обновление начинегго модуля
                InstalledModule m = (InstalledModule)InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                // When no handler module is linked, the handler step is skipped and the device
                // providers are still notified.
                if (m != null)
                    ((IDeviceDataHandler)m.Module).InvalidSources(m.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                //обновление провайдеров устройств, которые подключены к ДБ
                foreach (var item in InstalledModule.GetLinkedModules(typeof(GarraTix.IDeviceDataBase)).Where(it => it.Module is IDeviceProvider))
                    ((IDeviceProvider)item.Module).InvalidSources(item.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
            }, typeof(GarraTix.IDeviceDataBase));
        }
    }
}
