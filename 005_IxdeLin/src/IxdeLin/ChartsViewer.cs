/*
 * Registers a chart module with the host shell through the ModuleInfo attribute and implements the
 * IAutoGRAPHModule contract, mostly with empty bodies. The host can ask it for fresh settings
 * objects from Model.cs and for the class names to use for device, geofence, trip and player
 * roles. No fields are kept, so every call stands alone and the methods can be called in any
 * order.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace IxdeLin

{
    [ModuleInfo("Charts", "Basic", "Module for working with graphs and charts", "ChartsViewer", false)]
    public class ChartsViewer : IViewer, IAutoGRAPHModule {
        #region Module

        /// <summary>
        /// Compares the requested type against four interfaces in turn and returns a pair of
        /// string.Empty and a class name, e.g. typeof(ITripsSelector) gives (string.Empty,
        /// "TripsViewer"); any other type, null included, falls through to null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type @as) {
            if (@as == typeof(IDeviceSelector)) {
                return new Tuple<string, string>(string.Empty, "DevicesViewer");
            }
            if (@as == typeof(IGeoFenceSelector)) {
                return new Tuple<string, string>(string.Empty, "GeofencesViewer");
            }
            if (@as == typeof(ITripsSelector)) {
                return new Tuple<string, string>(string.Empty, "TripsViewer");
            }
            if (@as == typeof(IViewersPlayer)) {
                return new Tuple<string, string>(string.Empty, "ModulesPlayer");
            }
            return null;
        }

        /// <summary>
        /// Each call builds new default objects: Appearance gives one ChartViewerSettings, and
        /// Individual gives one ModIndSettings only when element is Module; other elements break
        /// out and other settings types skip the switch, so both reach return null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider,SettingsType types, ElementType element) {
            switch (types) {
                case SettingsType.Appearance:
                    return new IAutoGRAPHSettings[1] { new ChartViewerSettings() };
                case SettingsType.Individual: {
                        if (element == ElementType.Module)
                            return new IAutoGRAPHSettings[1] { new ModIndSettings() };
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Virtual, so a subclass can react to settings changes; here it does nothing.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates prevSettings, Guid senderGuid) {
            return;
        }

        public virtual void InvalidSources(IZennoDor shellProvider,SourceChangeType changeType, Guid senderGuid) { }

        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

        /// <summary>
        /// Builds the result from false and the same settings object it was given, and adds nothing
        /// to messages.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> messages, Guid e) => new SettingsValidateResult(false, settings);
        
        void IAutoGRAPHModule.ImportSettings(ElementType element, string importingManagerType, Dictionary<string, string> state, object newSettings, object settings, ref object prevMenu, ref object prevAppear, ref object prevPrint, ref object prevUfdf, int newModuleKey) { }

        void IAutoGRAPHModule.ImportSettings(ElementType element, string importingManagerType, Dictionary<string, Dictionary<string, ElementImportData>> data, object newSettings, object settings, ref object prevMenu, ref object prevAppear, ref object prevPrint, ref object prevUfdf, int newModuleKey) { }

        void IAutoGRAPHModule.Close(IZennoDor shellProvider) { }

        /// <summary>
        /// yield break makes this an empty sequence rather than null, so callers can enumerate it
        /// without a null check.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid acGuid) {
            yield break;
        }

        #endregion
    }
}
