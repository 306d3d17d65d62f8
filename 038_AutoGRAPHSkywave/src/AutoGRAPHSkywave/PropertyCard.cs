/*
 * Module entry point that the host finds through ModuleInfo and calls through IAutoGRAPHModule and
 * IViewer. Most members have empty bodies or return null. The only real work is mapping four
 * selector and player interface types to resource-held class names, and offering one
 * GrpComSettings object for common device settings. Validation always reports false and hands back
 * the object it was given. GetAffectCalculationSettings and Close add nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GarraTix;

namespace AutoGRAPHSkywave
{
    [ModuleInfo("Skywave", "Integration", "Module for controlling iSat devices", "Skywave", true)]
    public class PropertyCard : IViewer
    {
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// Returns an empty first item and a resource string for IDeviceSelector,
        /// IGeoFenceSelector, ITripsSelector or IViewersPlayer. Any other type gets null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type tType)
        {
            if (tType == typeof(IDeviceSelector))
                return (new Tuple<string, string>(string.Empty, ResourceStrings.GetString(12915)));
            if (tType == typeof(IGeoFenceSelector))
                return (new Tuple<string, string>(string.Empty, ResourceStrings.GetString(12928)));
            if (tType == typeof(ITripsSelector))
                return (new Tuple<string, string>(string.Empty, ResourceStrings.GetString(12947)));
            if (tType == typeof(IViewersPlayer))
                return (new Tuple<string, string>(string.Empty, ResourceStrings.GetString(12961)));
            return null;
        }

        /// <summary>
        /// Only the pair CommonSettings with Devices yields a settings array, holding one fresh
        /// GrpComSettings. Every other combination returns null, so callers must handle null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType types, ElementType eTypeElement)
        {
            if (types == SettingsType.CommonSettings)
            {
                if (eTypeElement == ElementType.Devices)
                    return new IAutoGRAPHSettings[] { new GrpComSettings() };
            }
            return null;
        }

        /// <summary>
        /// Virtual with an empty body, so derived classes can react to settings changes. Here
        /// nothing happens.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider,
            SettingsType types,
            ElementType element,
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType etype, string optionName,
            Dictionary<string, string> settings,
            object tempSettings, object tempYellowParameters,
            ref object settingsToUse,
            ref object yellowParameters,
            ref object additionalData,
            ref object viewerSensors,
            int settingsID)
        {
        }

        void IAutoGRAPHModule.ImportSettings(ElementType etype, string optionName,
            Dictionary<string, Dictionary<string, ElementImportData>> settings,
            object tempSettings, object tempYellowParameters,
            ref object settingsToUse,
            ref object yellowParameters,
            ref object additionalData,
            ref object viewerSensors,
            int settingsID)
        {
        }

        /// <summary>
        /// Virtual and empty like FireChanges, so source changes are ignored unless a subclass
        /// overrides it.
        /// </summary>
        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
        }

        /// <summary>
        /// Always builds a result with false and the same settingsObj, whatever exceptNames holds.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, object settingsObj, List<string> exceptNames, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settingsObj);
        }

        void IAutoGRAPHModule.Close(IZennoDor shellProvider)
        {
            return;
        }


        /// <summary>
        /// Returns null rather than an empty sequence, so a caller enumerating it must check for
        /// null first.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid)
        {
            return null;
        }
    }
}
