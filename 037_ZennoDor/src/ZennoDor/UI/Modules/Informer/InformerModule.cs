/*
 * Connects the informer to shell events. FireChanges starts message checking after server settings
 * change at the system level, but only if server-info modules exist and checking is not already
 * running. ServerLog keeps one loader per host, creating and adding a loader or removing an
 * existing one, and starts checking after a new loader is added. CreateLoader builds each loader
 * for the host's address and credentials and passes it through the proxy provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using GarraTix.UI.Dialogs;
using ZennoDor.Modules.Informer;

namespace ZennoDor.UI.Modules.Informer
{
    public partial class InformerModule : ZennoDor.Modules.Informer.InformerModule, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Supplies no settings controls, so callers get null instead of an array.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, GarraTix.SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, GarraTix.SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Проверяем, что это системный уровень
            if (element != ElementType.Tsys)
                return;

            // Проверяем наличие запроса на изменение серверных данных
            if (!types.HasFlag(SettingsType.ImServers))
                return;

            // Проверяем, что метод проверки сообщений запущен
            if (_informer.IsCheckingStarted)
                return;

            // Only modules that implement IServerInfo count as server sources.
            var guids = shellProvider.GetModulesGuidArray(t => t is IServerInfo);

            // With no server-info modules there is nothing to configure, so checking stays off.
            if (!guids.Any()) 
                return;
            
            ApplyServerSettings(shellProvider, guids);

            // Запускаем метод проверки сообщений
            if (!_informer.IsCheckingStarted)
                _informer.StartChecking();

        }

        public static DataLoader.IDataLoader CreateLoader(GarraTix.IZennoDor shell, HostSetting hostSettings)
        {
            var loader =
                ((GarraTix.UI.IZennoDor)shell).ProxyProvider.AttachProxy(
                    DataLoader.DataLoaderFactory.Create(DataLoader.ServerVersion.GrProto, hostSettings.Host,
                        hostSettings.Port, hostSettings.Login, hostSettings.Password, false), ProxyTarget.INFORMER);
            return loader;
        }

        public void ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSettings, Guid senderGuid)
        {
            try
            {
                // Loaders are looked up by host. An existing loader for that host is removed only
                // on a Remove event; for any other event it is kept as is and no new one is made.
                var loader = _informer.GetLoader(hostSettings.Host);
                if (loader != null)
                {
                    if (serverLog == GarraTix.UI.ServerLog.Remove)
                        _informer.RemoveLoader(loader);
                    return;
                }

                loader = CreateLoader(shellProvider, hostSettings);
                if (loader == null) return;
                _informer.AddLoader(loader);

                if (!_informer.IsCheckingStarted)
                    _informer.StartChecking();
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so the caller goes on after an error here.
                shellProvider.Logger.LogError("Informer ServerLog, no shellProvider.MainForm", e);
            }
        }
    }
}
