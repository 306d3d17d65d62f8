using System;
using System.Linq;
using GarraTix;
using GarraTix.UI;

namespace AutoGRAPHRSSReader.UI
{
    /// <summary>
    /// The reader module of the program: a view item gets the reader panel, showing the feed of
    /// the module's individual settings (read again every check interval, new items shown as alerts); those
    /// settings get the options sheet in the options window (asked at the module level).
    /// </summary>
    public class RSSReaderModule : AutoGRAPHRSSReader.RSSReaderModule, GarraTix.UI.IAutoGRAPHModule
    {
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.ViewItem:
                    ModIndSettings settings = modIndSettingsObject as ModIndSettings
                        ?? (modIndSettingsObject as IAutoGRAPHSettings[])?.OfType<ModIndSettings>().FirstOrDefault()
                        ?? new ModIndSettings();
                    var panel = new RSSReaderPanel();
                    // Exact time shows the publication date; otherwise the age against the current time ("2 Hours ago").
                    panel.ChangePubDateFormat(!settings.ExactTime);
                    // The feed is read off the UI thread (RefreshNews waits for the panel's window);
                    // each later read alerts the items newer than the last check.
                    bool firstRead = true;
                    var timer = new System.Threading.Timer(_ =>
                    {
                        bool showAlert = !firstRead;
                        firstRead = false;
                        if (!panel.IsDisposed)
                            panel.RefreshNews(settings.Url, showAlert);
                    }, null, TimeSpan.Zero, TimeSpan.FromSeconds(settings.CheckInterval));
                    // A feed changed in the options window is read at once, and then every (new) check interval.
                    Action<ModIndSettings> changed = newSettings =>
                    {
                        settings = newSettings;
                        panel.ChangePubDateFormat(!settings.ExactTime);
                        timer.Change(TimeSpan.Zero, TimeSpan.FromSeconds(settings.CheckInterval));
                    };
                    SettingsChanged += changed;
                    panel.Disposed += (s, e) => { timer.Dispose(); SettingsChanged -= changed; };
                    return new ModuleControl[] { panel };

                case SettingsType.ModuleSettingsIndividual:
                    if (element == ElementType.Module)
                        return new ModuleControl[] { new RSSReaderModIndOptSheet() };
                    break;
            }
            return null;
        }

        private event Action<ModIndSettings> SettingsChanged;

        /// <summary>The options window applied the module's individual settings: the open panels read the feed they name.</summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            var settings = types.HasFlag(SettingsType.IndividualSettings)
                ? shellProvider.GetMySettings(SettingsType.Individual, ElementType.Module)?.OfType<ModIndSettings>().FirstOrDefault() : null;
            if (settings != null)
                SettingsChanged?.Invoke(settings);
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }
    }
}
