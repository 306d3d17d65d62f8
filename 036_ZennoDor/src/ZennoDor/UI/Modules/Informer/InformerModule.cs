/*
 * Connects the informer to shell host events by building a data loader for each server and
 * starting the message check. FireChanges reacts to a host becoming active when checking has not
 * yet started. It asks every IServerInfo module for its first server, adds loaders for hosts that
 * have a password, and starts checking. ServerLog keeps one loader per host name, adding it on
 * first contact and removing it on Disconnect. GetModuleControls supplies no settings controls.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;

namespace ZennoDor.UI.Modules.Informer
{
    public class InformerModule : ZennoDor.Modules.Informer.InformerModule, GarraTix.UI.IAutoGRAPHModule
    {
        public ModuleControl[] GetModuleControls(
            GarraTix.UI.IZennoDor shellProvider, 
            SettingsType type, 
            ElementType element,
            ModuleControlsFlags flags, 
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject
            ) => null;

        void CreateInformer(GarraTix.IZennoDor shell, Guid[] activeGuids)
        {
            // Each module GUID is run through ExecuteByAnotherProvider to fetch that module's
            // first server. Any result that is not a HostSetting becomes null through the as cast.
            var hosts = activeGuids.Select(g =>
            {
                return shell.ExecuteByAnotherProvider((shell) =>
                {
                return (shell.module as IServerInfo).GetServers().FirstOrDefault();
                }, g) as HostSetting;
            }).ToArray();

            for (var i = 0; i < hosts.Length; i++)
            {
                var host = hosts[i];
                // Hosts without settings or with a null password get no loader.
                if (host == null || host.Password == null) continue;

                var loader = CreateLoader(shell, host);
                // A null loader from CreateLoader is skipped, not added.
                if (loader == null)
                    continue;

                _informer.AddLoader(loader);
            }
        }

        public override void FireChanges(
            GarraTix.IZennoDor shellProvider,
            SettingsType types,
            ElementType element, 
            PrevSettingsDelegates previousSettings,
            Guid senderGuid)
        {
            if (element != ElementType.Host) return;
            if (!types.HasFlag(SettingsType.Active)) return;
            // Once checking runs, later activation changes do not rebuild or add loaders.
            if(_informer.IsCheckingStarted) return;

            var informerHosts = shellProvider.GetModulesGuidArray(m => m is IServerInfo);
            if (informerHosts.Any()==false)
                return;

            CreateInformer(shellProvider, informerHosts);

            if (!_informer.IsCheckingStarted)
                _informer.StartChecking();
        }

        public static IDataLoader CreateLoader(GarraTix.IZennoDor shell, HostSetting hostSettings)
        {
            // Builds a v1 loader from the host address, port, login and password, with false as
            // the last argument. The loader is passed through the shell's proxy provider for the
            // MSMQ target, and callers skip a null result.
            return ((GarraTix.UI.IZennoDor)shell).ProxyProvider.AttachProxy(
                DataLoaderFactory.Create(ServerVersion.v1, hostSettings.Host, hostSettings.Port, hostSettings.Login,
                    hostSettings.Password, false), ProxyTarget.MSMQ);
        }

        public void ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSettings,
            Guid senderGuid)
        {
            try
            {
                // Loaders are matched by host name alone, so a repeat event for a known host
                // changes nothing unless it is Disconnect.
                var sameLoader = _informer.GetLoader(hostSettings.Host);
                if (sameLoader != null)
                {
                    if (serverLog == GarraTix.ServerLog.Disconnect)
                        _informer.RemoveLoader(sameLoader);
                    return;
                }

                var loader = CreateLoader(shellProvider, hostSettings);
                if (loader == null)
                    return;

                _informer.AddLoader(loader);

                // The first loader added this way starts the checking cycle.
                if (_informer.IsCheckingStarted == false)
                    _informer.StartChecking();
            }
            catch (Exception e)
            {
                // Any failure is logged and not rethrown to the shell.
                shellProvider.Logger.LogError("Ошибка ServerLog", e);
            }
        }
    }
}
