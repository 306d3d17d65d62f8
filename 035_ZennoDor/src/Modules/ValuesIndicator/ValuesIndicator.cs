/*
 * Acts as a display module that the host reaches through its module interface, holding no state of
 * its own. RecommendedClassName maps four selector and player interface types to fixed class
 * names, and GetSettingsObject hands out a new ViewSettings for element and view settings
 * requests. The lifecycle, import and change hooks are empty virtual or explicit members, so
 * subclasses supply any behaviour. ViewSettings carries the view's source choice, favorites list,
 * flow mode and node expansion flags.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.ValuesIndicator
{
    [ModuleInfo("Values indicator", "", "Display the current data for monitoring objects", "ValuesIndicator")]
    public class ValuesIndicator : IViewer
    {
        /// <summary>
        /// Matched by exact type equality, so a type deriving from one of these interfaces falls
        /// through to null; for example typeof(IGeoFenceSelector) yields the pair (string.Empty,
        /// "GeoFences").
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type type) => 
            type == typeof(IDeviceSelector) ? new Tuple<string, string>(string.Empty, "DevicesTrackingData") :
            type == typeof(IGeoFenceSelector) ? new Tuple<string, string>(string.Empty, "GeoFences") : 
            type == typeof(ITripsSelector) ? new Tuple<string, string>(string.Empty, "DevicesTrip") : 
            type == typeof(IViewersPlayer) ? new Tuple<string, string>(string.Empty, "Player") : null;

        /// <summary>
        /// Each call builds a new ViewSettings, so callers never share an instance; any other
        /// settings type gets null rather than an empty array.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor asp, SettingsType sTypes, ElementType elementType) => 
            (sTypes == SettingsType.ElementSettings || sTypes == SettingsType.view) ? new IAutoGRAPHSettings[]
            {
                new ViewSettings()
            } : null;

        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, 
            Guid senderGuid)
        {
        }

        public virtual void Close(IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// Returns Guid.Empty unless a subclass overrides it.
        /// </summary>
        public virtual Guid GetCurrentGroupOrDevice(IZennoDor shellProvider) => Guid.Empty;

        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.Initialize(IZennoDor asp)
        {
        }

        /// <summary>
        /// Performs no checks: the flag is always false and the passed-in result object is handed
        /// back unchanged.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor asp, object result, List<string> paths, Guid senderTSGuid) => 
            new SettingsValidateResult(false, result);

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleClassName, Dictionary<string, string> attributes, object oSettings, object oValidator, 
            ref object oImageControl, ref object oTagsGenerator, ref object oTemplateGenerationSettings, ref object oNetworksExtremesProcessor, 
            int chanIdx)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleClassName, Dictionary<string, Dictionary<string,ElementImportData>> buildingOptions, object oSettings, 
            object oValidator, ref object oImageControl, ref object oTagsGenerator, ref object oTemplateGenerationSettings, 
            ref object oNetworksExtremesProcessor, int chanIdx)
        {
        }

        /// <summary>
        /// The yield break makes this an empty but non-null sequence, so callers can enumerate it
        /// without a null check.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid senderTSGuid)
        {
            yield break;
        }
    }

    /// <summary>
    /// Descriptions and Image always return null; the remaining properties are plain settable
    /// state.
    /// </summary>
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public System.Drawing.Image Image => null;

        public string sourceModuleName { get; set; }

        public SourceType sourceType { get; set; }

        public bool showSourceMenu { get; set; }

        /// <summary>
        /// Starts as an empty array rather than null, so the list can be enumerated before anything
        /// is assigned.
        /// </summary>
        public string[] Favorites { get; set; } = new string[0];

        public bool EnableFavorites { get; set; } = false;

        public bool EnableFlowMode { get; set; } = false;

        /// <summary>
        /// Final, tabular and stage nodes start expanded, while SourceNodeExpanded keeps the bool
        /// default of false.
        /// </summary>
        public bool FinalNodeExpanded { get; set; } = true;

        public bool TabularNodeExpanded { get; set; } = true;

        public bool StageNodeExpanded { get; set; } = true;
        
        public bool SourceNodeExpanded { get; set; }
    }
}
