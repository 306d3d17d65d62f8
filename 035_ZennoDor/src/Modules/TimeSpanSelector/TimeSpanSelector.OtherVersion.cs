/*
 * Module for choosing a time span that holds no state of its own and offers a fresh ViewSettings
 * when asked for view settings. Every other module member is inert: lifecycle, change and import
 * calls do nothing, RecommendedClassName gives null, validation reports false with the object
 * passed in, and the affect-calculation list is empty. Because of this, the order of calls does
 * not matter.
 */
using System;
using GarraTix;
using ZennoDor.Classes;
using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.Modules.TimeSpanSelector
{
    [ModuleInfo("Time span", "",
      "Selecting a time span for viewing data", "TimeSpanSelector", false)]
    public class TimeSpanSelector : ITimeSpanSelector
    {
        /// <summary>
        /// Any settings type other than view yields null rather than an empty array, and the shell
        /// and element type are never consulted.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType elementType)
        {
            if (type == SettingsType.view)
            {
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            }

            return null;
        }

        /// <summary>
        /// Закрытие модуля
        /// </summary>
        public virtual void Close(IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// Keeps nothing from the shell, so skipping or repeating this call changes no behaviour.
        /// </summary>
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) { }

        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t) => null;

        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider,
            object settingsObject, List<string> meassages, Guid pageId)
        {
            // No check is made: the result is false wrapping the same object, and meassages gets
            // no entries.
            return new SettingsValidateResult(false, settingsObject);
        }

        void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType settingsType, ElementType elementType,
            PrevSettingsDelegates settingsDelegates, Guid pageId)
        { }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleName,
                                   Dictionary<string, string> mappings,
                                   object source_mainSettingsObject, object source_viewSettingsObject,
                                   ref object new_mainSettingsObject,
                                   ref object new_viewSettingsObject, ref object new_mapSettingsObject,
                                   ref object new_reportViewSettingsObject, int importOption)
        { }

        void IAutoGRAPHModule.ImportSettings(ElementType elementType, string moduleName,
                                   Dictionary<string, Dictionary<string, ElementImportData>> sourceSettings,
                                   object destination_mainSettingsObject, object destination_viewSettingsObject,
                                   ref object new_mainSettingsObject,
                                   ref object new_viewSettingsObject, ref object new_mapSettingsObject,
                                   ref object new_reportViewSettingsObject, int importOption)
        { }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid pageId)
        {
            // yield break makes this an iterator, so callers always get an empty sequence, never
            // null.
            yield break;
        }
    }
}
