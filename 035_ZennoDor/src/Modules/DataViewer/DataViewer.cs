/*
 * Registers a records-list viewer module with the host and answers the host's queries about view
 * class names and settings objects; most other interface members do nothing. RecommendedClassName
 * maps four selector and player interface types to one control class name. GetSettingsObject
 * chooses which settings object to create from the settings type and the element type.
 * SettingsObjectValidate then normalises the colour array of a ModComSettings, so a stored array
 * of any length comes back with exactly the default number of slots.
 */
using GarraTix;
using DataLoader;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.DataViewer
{
    [ModuleInfo("Records list", "", "Records list of the monitoring object", "DataViewer", false)]
    public class DataViewer : IViewer
    {
        #region members

        protected Guid currDeviceGuid;
        protected IZennoDor baseShellProvider;

        #endregion

        #region virtual members

                                                                                /// <summary>
                                                                                /// This keeps no reference to the shell provider; the
                                                                                /// fields above are not set here.
                                                                                /// </summary>
                                                                                void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

                                                           /// <summary>
                                                           /// IDeviceSelector, IGeoFenceSelector, ITripsSelector
                                                           /// and IViewersPlayer each get the pair (empty
                                                           /// string, same control class name). Any other type
                                                           /// gets null.
                                                           /// </summary>
                                                           Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t) { return t == typeof(IDeviceSelector) ? new Tuple<string, string>(string.Empty, "DataViewer.View.DataViewerControl") : t == typeof(IGeoFenceSelector) ? new Tuple<string, string>(string.Empty, "DataViewer.View.DataViewerControl") : t == typeof(ITripsSelector) ? new Tuple<string, string>(string.Empty, "DataViewer.View.DataViewerControl") : t == typeof(IViewersPlayer) ? new Tuple<string, string>(string.Empty, "DataViewer.View.DataViewerControl") : null; }

                                                 /// <summary>
                                                 /// ViewTabular yields ViewSettings for any element
                                                 /// type. ModuleBase yields ModComSettings and
                                                 /// Indication yields ModIndSettings, but only for
                                                 /// Site elements. Every other combination returns
                                                 /// null.
                                                 /// </summary>
                                                 IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType setObjectType, ElementType baseElemType) { return (setObjectType == SettingsType.ViewTabular) ? new[] { new ViewSettings() } : (setObjectType == SettingsType.ModuleBase && baseElemType == ElementType.Site) ? new[] { new ModComSettings() } : (setObjectType == SettingsType.Indication && baseElemType == ElementType.Site) ? new[] { new ModIndSettings() } : null; }

                                                            /// <summary>
                                                            /// Colours are rebuilt only when settings is an array
                                                            /// whose first item is a ModComSettings. For example,
                                                            /// three stored colours become seven, the last four
                                                            /// taken from the defaults. changed stays false, and
                                                            /// the same settings object is returned.
                                                            /// </summary>
                                                            SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settings, List<string> cars, Guid senderGuid) { var changed = false; if (settings is IAutoGRAPHSettings[] settArr && settArr.Length >= 1 && settArr[0] is ModComSettings mcs) mcs.colors = ModComSettings.createColorArray(mcs.colors); return new SettingsValidateResult(changed, settings); }

        /// <summary>
        /// This is a public virtual no-op, so a subclass can react to settings changes, unlike the
        /// explicit interface members, which cannot be overridden.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }

/// <summary>
/// Both ImportSettings overloads leave every ref argument as the caller passed it.
/// </summary>
void IAutoGRAPHModule.ImportSettings(ElementType objectType, string parentID, Dictionary<string, string> attributes, object settingsObj, object settingsObjCars, ref object resultSettings, ref object resultSettingsCars, ref object changedRecognitionParams, ref object changedRecognitionParamsCars, int flags) { }

void IAutoGRAPHModule.ImportSettings(ElementType elemType, string parentId, Dictionary<string, Dictionary<string, ElementImportData>> elements, object defSettings, object defSettingsCars, ref object resultSettings, ref object resultSettingsCars, ref object changedRecognitionParams, ref object changedRecognitionParamsCars, int flags) { }

        public virtual void Close(IZennoDor shellProvider) { }

                                   /// <summary>
                                   /// This returns null rather than an empty sequence, so callers
                                   /// get no calculation settings.
                                   /// </summary>
                                   System.Collections.Generic.IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid carGuid) { return null; }

    public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) { }

        #endregion

    }
}
