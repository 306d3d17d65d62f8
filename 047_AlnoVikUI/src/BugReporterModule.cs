/*
 * Supplies the user-monitor panel for document settings and keeps open panels in step with the
 * server list. GetModuleControls builds a UserManagerPanel for AGDocument settings. It fills the
 * panel's pending server list from the first module that implements IServerInfo, keeping only
 * User_Monitor servers. FireChanges rebuilds the tabs of every open panel from that same source
 * when global module settings change. ServerLog with Refresh pushes one host setting into each
 * open panel.
 */
using GarraTix;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlnoVik.UI
{
    public class BugReporterModule : AlnoVik.BugReporterModule, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        #region Inherited methods.
        /// <summary>
        /// Any settings type other than AGDocument gets null, so only document settings get the
        /// panel; element, flags and the settings objects are not used here.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            if (type == SettingsType.AGDocument)
            {
                UserManagerPanel panel = new()
                {
                    shell = baseShellProvider
                };
                // With a null shell provider allGuids is null and the panel is returned with no
                // servers; only the first IServerInfo module found is read, others are ignored.
                var allGuids = baseShellProvider?.GetModulesGuidArray(x => x is IServerInfo).ToArray();
                if (allGuids?.Any() == true)
                {
                    if (baseShellProvider.GetModuleInfo(allGuids.First()).module is IServerInfo info)
                    {
                        // Servers go into the panel's pending list rather than straight into tabs
                        // because the panel is not loaded yet; its Load handler turns them into
                        // tabs.
                        panel.servers.AddRange(info.GetServers().Where(x => x.Version == ServerVersion.User_Monitor));
                    }
                }
                return new ModuleControl[] { panel };
            }
            return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            // Base handling always runs first; the rebuild below only happens when the Global flag
            // is set and the element is Module or Unknown.
            if (types.HasFlag(SettingsType.Global) == true && (element == ElementType.Module || element == ElementType.Unknown))
            {
                var panels = ((GarraTix.UI.IZennoDor)shellProvider)?.GetMyPanels();
                if (panels == null)
                {
                    return;
                }
                var allGuids = shellProvider?.GetModulesGuidArray(x => x is IServerInfo).ToArray();
                if (allGuids?.Any() != true)
                {
                    return;
                }
                if (shellProvider.GetModuleInfo(allGuids.First()).module is IServerInfo info)
                {
                    foreach (var panel in panels.OfType<UserManagerPanel>())
                    {
                        // Clearing before re-adding means servers no longer reported by
                        // IServerInfo lose their tabs, rather than lingering next to the new ones.
                        panel.ClearTabs();
                        foreach (var item in info.GetServers().Where(x => x.Version == ServerVersion.User_Monitor))
                        {
                            panel.AddServerTab(item);
                        }
                    }
                }
            }
        }

        public void ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
            // Only Refresh is acted on; other log kinds fall through with no effect, and unlike
            // FireChanges this adds or replaces one tab without clearing the rest.
            switch (serverLog)
            {
                case GarraTix.ServerLog.Refresh:
                    var panels = shellProvider.GetMyPanels();
                    if (panels == null)
                    {
                        return;
                    }
                    foreach (var panel in panels.OfType<UserManagerPanel>())
                    {
                        panel.AddServer(hostSetting);
                    }
                    break;
            }
        }

        void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType element, string fileName, Dictionary<string, string> settings, object source, object target, ref object modComSettingsObject, ref object modIndSettingsObject, ref object grpComSettingsObject, ref object devComSettingsObject, int version)
        {
        }
        #endregion
    }
}
