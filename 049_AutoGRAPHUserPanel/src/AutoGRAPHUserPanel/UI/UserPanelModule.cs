namespace AutoGRAPHUserPanel.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using GarraTix;
    using GarraTix.Extenders;
    using GarraTix.UI;
    using AutoGRAPHUserPanel.Settings;
    using AutoGRAPHUserPanel.UI.Form;
    using AutoGRAPHUserPanel.UI.Helpers;

    /// <summary>
    /// Exposes a per-machine toolbar to the shell; bar items are rebuilt whenever
    /// machine-individual or module-common settings change.
    /// </summary>
    public class UserPanelModule : AutoGRAPHUserPanel.UserPanelModule, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, IBarItems
    {
        private bool settingsLoaded;

        private AGBarItem[] barItems;

        private GarraTix.IZennoDor shellProvider;

        private EventHandler barItemsChanged;

        private GarraTix.IZennoDor ShellProvider
        {
            get { return this.shellProvider; }

            set { this.shellProvider = value; }
        }

        /// <summary>
        /// Only the module's individual settings page (as the options form asks it) gets a form; every other
        /// combination returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.IndividualSettings:
                    if (element == ElementType.Module)
                    {
                        return new ModuleControl[] { new UserPanelSettingsForm(shellProvider) };
                    }
                    break;
                default:
                    break;
            }

            return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            this.ShellProvider = shellProvider;

            // Module-common changes also reload, but always from the module's individual settings.
            if ((types == SettingsType.IndividualSettings && element == ElementType.Module) || types == SettingsType.ModuleCommon)
            {
                // Set before LoadSettings so it raises BarItemsChanged and so GetModuleBarItems
                // returns the loaded array from then on.
                this.settingsLoaded = true;
                var settings = this.ShellProvider.GetMySettings(SettingsType.IndividualSettings, ElementType.Module).To<ModIndSettings>();
                this.LoadSettings(settings);
            }
        }

        public void ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public event EventHandler BarItemsChanged
        {
            // Lock-free add: retries CompareExchange until no other thread replaced the delegate
            // between read and write.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = this.barItemsChanged;
                do
                {
                    prevHandler = newHandler;
                    newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.barItemsChanged, (EventHandler)System.Delegate.Combine(prevHandler, value), prevHandler);
                }
                while (newHandler != prevHandler);
            }
            // Same retry loop as add, using Delegate.Remove; removing an absent handler leaves the
            // list unchanged.
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = this.barItemsChanged;
                do
                {
                    prevHandler = newHandler;
                    newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.barItemsChanged, (EventHandler)System.Delegate.Remove(prevHandler, value), prevHandler);
                }
                while (newHandler != prevHandler);
            }
        }

        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            if (shellProvider == null)
            {
                return null;
            }

            // Once settings are loaded the stored array is returned as is, even if it is null.
            if (this.barItems != null || this.settingsLoaded)
            {
                return this.barItems;
            }

            // Before settings arrive and with no element nodes, a single empty-caption placeholder
            // button is returned. (The scheme's elements are its device list: the host lists only the
            // device, geofence, driver and implement lists and refuses other kinds.)
            if (!shellProvider.GetElementNodes(ElementType.Device).Any())
            {
                return new AGBarItem[] { new AGBarButton(string.Empty, null, true, true, false) };
            }

            return null;
        }

        private void LoadSettings(ModIndSettings settings)
        {
            // Null Items yields an empty array, so after loading barItems is never null; an
            // unknown item type throws here.
            this.barItems = settings.Items == null ? new AGBarItem[0] : this.ConvertItems(settings.Items).ToArray();
            if (this.settingsLoaded)
            {
                this.OnBarItemsChanged();
            }
        }

        private IEnumerable<AGBarItem> ConvertItems(IEnumerable<ItemSettingsBase> items)
        {
            return items.Select(this.ConvertItem);
        }

        private AGBarItem ConvertItem(ItemSettingsBase item)
        {
            return item.CreateBarItem(this.OnActionError);
        }

        private void OnActionError(object sender, UserPanelActionErrorEventArgs e)
        {
            // Errors raised before FireChanges has stored a shell are dropped.
            var shell = this.ShellProvider;
            if (shell == null)
            {
                return;
            }

            shell.Logger.LogError(e.Message);
        }

        protected virtual void OnBarItemsChanged()
        {
            // Copied to a local so a concurrent remove cannot null the field between the check and
            // the call.
            var handler = this.barItemsChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }
    }
}
