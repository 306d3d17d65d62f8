/*
 * Supplies property-card panels to the host shell and keeps them current. GetModuleControls builds
 * a panel for each request, steered by the ApplyTo value of the module's PropertyControls
 * settings. FireChanges and InvalidSources react to settings and data notifications by calling
 * RefreshPanels, which reloads each PropertyCardPanel returned by the shell's GetMyPanels.
 * HostKind runs first in GetModuleControls and FireChanges, so options-window traffic is handled
 * as Module at Host. The ServerLog and viewer members do nothing or return empty values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using BeldaNo.UI;
using DevExpress.XtraEditors;
using Color = System.Drawing.Color;

namespace BeldaNo.UI
{
    public class PropertyCard : global::BeldaNo.PropertyCard, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer
    {
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Returns null when the settings type or element gets no panel. The host's panel request (AGDocument) gives a card that hides its
        /// icon, while module panels and the fallback panel draw it.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // This must come before the switch. An options-window request, CommonSettings at
            // Module, becomes Module at Host and so receives the UCProps settings page below.
            HostKind(ref type, ref element);
            var kind = type;
            switch (kind)
            {
                case GarraTix.SettingsType.AGDocument:
                    if (baseShellProvider is null == false)
                    {
                        // With a shell, the caption follows the stored ApplyTo. Missing settings
                        // fall back to a fresh PropertyControls, so its default ApplyTo decides.
                        var settings = baseShellProvider.GetMySettings(SettingsType.Module, ElementType.Host).To<PropertyControls>();
                        if (settings is null)
                            settings = new PropertyControls();
                        switch (settings.ApplyTo)
                        {
                            case GarraTix.ElementType.Device: return new[] { new PropertyCardPanel(){CanDrawIcon = false, Text = DefaultCaptionDevices}};
                            case GarraTix.ElementType.GeoFence: return new[] { new PropertyCardPanel(){CanDrawIcon = false, Text = DefaultCaptionGF}};
                            case GarraTix.ElementType.Driver: return new[] { new PropertyCardPanel(){CanDrawIcon = false, Text = DefaultCaptionDriver}};
                            case GarraTix.ElementType.Implement: return new[] { new PropertyCardPanel(){CanDrawIcon = false, Text = DefaultCaptionImplement}};
                            case GarraTix.ElementType.Task: return new[] { new PropertyCardPanel(){CanDrawIcon = false, Text = DefaultCaptionTask}};
                            // An ApplyTo outside the five element kinds yields no panel.
                            default: return null;
                        }
                    }
                    // Without a shell there are no settings to read, so an uncaptioned panel is
                    // returned.
                    return new[] { new PropertyCardPanel(){CanDrawIcon = true}};
                case GarraTix.SettingsType.Module:
                    switch (element)
                    {
                        case ElementType.Host: return new[] { new UCProps(){appBase = baseShellProvider}};
                        // A per-element request gets a panel only when the individually passed
                        // settings name that same kind. For example, asking for Device while
                        // ApplyTo is Driver returns null.
                        case ElementType.Device: return modIndSettingsObject.To<PropertyControls>().ApplyTo == element ? new[] { new PropertyCardPanel(){CanDrawIcon = true, Text = DefaultCaptionDevices}} : null;
                        case ElementType.GeoFence: return modIndSettingsObject.To<PropertyControls>().ApplyTo == element ? new[] { new PropertyCardPanel(){CanDrawIcon = true, Text = DefaultCaptionGF}} : null;
                        case ElementType.Driver: return modIndSettingsObject.To<PropertyControls>().ApplyTo == element ? new[] { new PropertyCardPanel(){CanDrawIcon = true, Text = DefaultCaptionDriver}} : null;
                        case ElementType.Implement: return modIndSettingsObject.To<PropertyControls>().ApplyTo == element ? new[] { new PropertyCardPanel(){CanDrawIcon = true, Text = DefaultCaptionImplement}} : null;
                        case ElementType.Task: return modIndSettingsObject.To<PropertyControls>().ApplyTo == element ? new[] { new PropertyCardPanel(){CanDrawIcon = true, Text = DefaultCaptionTask}} : null;
                    }
                    // Module requests for other elements, and every other settings type, end at
                    // the final null.
                    break;
            }
            return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            HostKind(ref types, ref element);
            // HostKind replaces the whole flag set. CommonSettings|DevColorSetter at Module
            // therefore arrives here as plain Module at Host and skips this branch.
            var colorChanged = types.HasFlag(SettingsType.DevColorSetter);
            if (colorChanged)
            {
                var mySettings = shellProvider.GetMySettings(GarraTix.SettingsType.Module, ElementType.Host);
                // Only the first entry of the returned array is used, and it must be a
                // PropertyControls; otherwise defaults apply.
                var settings = mySettings is null == false && mySettings.Length >= 1 ? mySettings[0] as PropertyControls : null;
                if (settings is null)
                    settings = new PropertyControls();
                var current = settings;
                // A color change refreshes without reload, and only when it concerns the kind the
                // card shows and the CategoryDevice flag is also set.
                if (element == current.ApplyTo && types.HasFlag(SettingsType.CategoryDevice))
                    this.RefreshPanels(shellProvider, false);
            }

            // This check is independent of the color branch, so one call may refresh twice. A
            // change of the module's own settings reloads the panels.
            if (types.HasFlag(GarraTix.SettingsType.Module) && element == ElementType.Host)
                this.RefreshPanels(shellProvider, true);
        }

        // The options window asks a module for the page of its own settings, and tells it of their change, as CommonSettings at
        // Module (036 OptionsForm); the card names them Module at Host.
        private static void HostKind(ref SettingsType type, ref ElementType element)
        {
            if (element == ElementType.Module && type.HasFlag(SettingsType.CommonSettings))
            {
                type = SettingsType.Module;
                element = ElementType.Host;
            }
        }

        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            // Settings are read fresh on every call, so the current ApplyTo is used even right
            // after it changes.
            var settings = shellProvider.GetMySettings(GarraTix.SettingsType.Module, ElementType.Host).To<PropertyControls>();
            if (settings is null)
                settings = new PropertyControls();
            var current = settings;
            // a pick in an element selector is announced as its SelectionChanged (036 ElementSelectorPanel), which the card names
            // the kind's Changed
            changeType = changeType switch
            {
                SourceChangeType.DeviceSelectionChanged => SourceChangeType.DevicesChanged,
                SourceChangeType.GeofenceSelectionChanged => SourceChangeType.GeoFencesChanged,
                SourceChangeType.DriverSelectionChanged => SourceChangeType.DriversChanged,
                SourceChangeType.SubjectSelectionChanged => SourceChangeType.ImplementsChanged,
                _ => changeType,
            };
            // After the mapping, a change refreshes without reload only when it matches ApplyTo.
            // For example, DriverSelectionChanged refreshes with ApplyTo Driver but not with
            // ApplyTo Device. Task changes and all other change types are ignored.
            switch (changeType)
            {
                case SourceChangeType.DevicesChanged:
                case SourceChangeType.DevicePropertiesChanged: if (current.ApplyTo == ElementType.Device) this.RefreshPanels(shellProvider, false); break;
                case SourceChangeType.GeoFencesChanged:
                case SourceChangeType.GeoFencePropertiesChanged: if (current.ApplyTo == ElementType.GeoFence) this.RefreshPanels(shellProvider, false); break;
                case SourceChangeType.DriversChanged:
                case SourceChangeType.DriverPropertiesChanged: if (current.ApplyTo == ElementType.Driver) this.RefreshPanels(shellProvider, false); break;
                case SourceChangeType.ImplementsChanged:
                case SourceChangeType.ImplementPropertiesChanged: if (current.ApplyTo == ElementType.Implement) this.RefreshPanels(shellProvider, false); break;
            }
        }

        internal void RefreshPanels(GarraTix.IZennoDor shellProvider, bool reload)
        {
            // The cast to the UI shell interface throws if the provider does not implement it. A
            // null panel list is treated as empty.
            var panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (panels is null)
                panels = new ModuleControl[0];
            // Only PropertyCardPanel instances are reloaded, so the UCProps settings page is
            // skipped. The reload flag is passed on unchanged: true after a settings change, false
            // after a data or color change.
            foreach (var panel in panels.OfType<PropertyCardPanel>())
            {
                panel.LoadCard(shellProvider, reload);
            }
        }

        #region Not Realized, IViewer interface
        /// <summary>
        /// These viewer members report no current selection as Guid.Empty and ignore position
        /// updates.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int track, DateTime dateTime, PositionType posField, bool jump, bool reportMode, ReportTimeSpanAndType span)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int track, DateTime dateTime, PositionType posField, bool jump, bool reportMode, ReportTimeSpanAndType span)
        {
        }
        #endregion
    }
}
