/*
 * Plugs a photo module into the host shell through the IViewer and IAutoGRAPHModule contracts.
 * Most of the module methods are empty or return null. The only real logic maps four selector and
 * player interface types to suggested class names, and supplies an indicator settings object for
 * devices.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace AutoGRAPHPhotoViewer
{
    /// <summary>
    /// Класс-реализация IViewer
    /// </summary>
    [ModuleInfo("Photo", "Basic", "Module for working with photos", "PhotoViewer", false)]
    public class PhotoViewer : IViewer, IAutoGRAPHModule
    {
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }
        /// <summary>
        /// Each suggestion pairs an empty first string with the interface name joined to the method
        /// name. For example, IDeviceSelector yields ("", "IDeviceSelectorRecommendedClassName"),
        /// and any other type yields null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type imodinterface)
        {
            if (imodinterface == typeof(IDeviceSelector))
                return new Tuple<string, string>("", $"{nameof(IDeviceSelector)}{nameof(IAutoGRAPHModule.RecommendedClassName)}");
            if (imodinterface == typeof(IGeoFenceSelector))
                return new Tuple<string, string>("", $"{nameof(IGeoFenceSelector)}{nameof(IAutoGRAPHModule.RecommendedClassName)}");
            if (imodinterface == typeof(ITripsSelector))
                return new Tuple<string, string>("", $"{nameof(ITripsSelector)}{nameof(IAutoGRAPHModule.RecommendedClassName)}");
            if (imodinterface == typeof(IViewersPlayer))
                return new Tuple<string, string>("", $"{nameof(IViewersPlayer)}{nameof(IAutoGRAPHModule.RecommendedClassName)}");
            return null;
        }
        /// <summary>
        /// Only the pair of IndicatorsSettings and Device produces a result: a one-element array
        /// holding a new ElmIndSettings. Other element types break out of the switch, and other
        /// settings types fall through; both return null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType settingsType, GarraTix.ElementType elementsType)
        {
            switch (settingsType)
            {
                case SettingsType.IndicatorsSettings:
                    {
                        if (elementsType == GarraTix.ElementType.Device)
                            return new[] { new ElmIndSettings() };
                    }
                    break;
            }
            return null;
        }
        /// <summary>
        /// Returns false with the object passed in, whatever that object is, and adds nothing to
        /// errors.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(
            IZennoDor shellProvider,
            object obj,
            List<string> errors,
            Guid senderGuid)
        { return new SettingsValidateResult(false, obj); }
        /// <summary>
        /// Settings changes are ignored here.
        /// </summary>
        void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType settingsType, GarraTix.ElementType elementsType, PrevSettingsDelegates getPrevSettings, Guid senderGuid) { }
        void IAutoGRAPHModule.ImportSettings(
            GarraTix.ElementType elementsType,
            string elementId,
            Dictionary<string, string> settings,
            object importParams,
            object shellProviderObject,
            ref object masterSettingsObj,
            ref object deviceSettingsObj,
            ref object geofenceSettingsObj,
            ref object tripSettingsObj,
            int mappingOption) { }
        void IAutoGRAPHModule.ImportSettings(
            GarraTix.ElementType elementsType,
            string elementId,
            Dictionary<string, Dictionary<string, ElementImportData>> settings,
            object importParams,
            object shellProviderObject,
            ref object masterSettingsObj,
            ref object deviceSettingsObj,
            ref object geofenceSettingsObj,
            ref object tripSettingsObj,
            int mappingOption) { }
        void IAutoGRAPHModule.Close(IZennoDor shellProvider) { }
        /// <summary>
        /// Returns null rather than an empty sequence, so callers receive no collection to
        /// enumerate.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid senderGuid) { return null; }
        /// <summary>
        /// Virtual, so a subclass can react to source changes; the base does nothing.
        /// </summary>
        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) { }
    }
}
