/*
 * Builds the setting templates and lookup resources for a device data handler settings module.
 * GetTemplate looks at the requested SettingsType and returns an untyped object graph: a full set
 * of default display, parameter-group and general settings for DeviceDataHandler, an empty colour
 * list for GeoFences, or null otherwise. GetResources builds a dictionary of lists for the editor:
 * geofence trees and types, return types, hatch-style images, fuel-unit choices, display formats
 * and operators. The two methods share no instance state and can be called in any order. The only
 * shared data is the static formats array, which GetResources hands out directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using DesignerMainSettings = ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using Localization;

namespace Map.Extensions.Settings.Resources
{
    /// <summary>
    /// Implements IModuleSettingsTemplate with no instance fields, so one instance can serve any
    /// number of calls.
    /// </summary>
    internal class MST_Device_DeviceDataHandler: IModuleSettingsTemplate
    {
        #region Formats

        /// <summary>
        /// Display-format tokens: bracketed placeholders, date/time patterns and coordinate
        /// patterns whose letters show digit counts, such as seven decimal places in sd.ddddddd°.
        /// </summary>
        private const string FormatCount = "[count]";
        private const string FormatElapse = "[elapse]";
        private const string FormatDateTime = "d.MM.yy - HH:mm";
        private const string FormatDateTimeWithSeconds = "d.MM.yy - HH:mm:ss";
        private const string FormatDateTime2 = "M/dd/yyyy hh:mm tt";
        private const string FormatDateTime3 = "yyyy/MM/dd HH:mm";
        private const string FormatDayTime = "[ddd\\ ]hh\\:mm";
        private const string FormatDayTimeSeconds = "[ddd\\ ]hh\\:mm\\:ss";
        private const string FormatTime = "[hh]\\:mm";
        private const string FormatTimeSeconds = "[hh]\\:mm\\:ss";
        private const string FormatStatus = "[sd]";
        private const string FormatType = "[td]";
        private const string FormatEventDescription = "[ed]";
        private const string FormatCard = "[card]";
        private const string FormatMotion = "[motion]";
        private const string FormatId = "[id]";
        private const string FormatOnOff = "[onoff]";
        private const string FormatYesNo = "[yesno]";
        private const string FormatBoolean = "[*]";
        private const string FormatBinary = "[b:1 2 3 4 5 6 7 8 9]";
        private const string FormatNumeric = "n1";
        private const string FormatCoordsUtm = "[utm]";
        private const string FormatCoordsSign = "[sd.ddddddd°]";
        private const string FormatCoordsSignWithMinutes = "[sd° mm.mmmmm']";
        private const string FormatCoordsSignWithMinutesSeconds = "[sd° mm' ss.sss\"]";
        private const string FormatCoordsUnsignLon = "[ud.ddddddd° lon]";
        private const string FormatCoordsUnsignLonWithMinutes = "[ud° mm.mmmmm' lon]";
        private const string FormatCoordsUnsignLonWithMinutesSeconds = "[ud° mm' ss.sss\" lon]";
        private const string FormatCoordsUnsignLat = "[ud.ddddddd° lat]";
        private const string FormatCoordsUnsignLatWithMinutes = "[ud° mm.mmmmm' lat]";
        private const string FormatCoordsUnsignLatWithMinutesSeconds = "[ud° mm' ss.sss\" lat]";
        private const string FormatLocationStreetHouse = "{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}";
        private const string FormatLocationStreetHouseCity = "{{Street}}{%if ({{Street}} != \"\" and {{House}} != \"\")%}{{\", \"}}{%endif%}{{House}}{%if ({{Street}} != \"\" or {{House}} != \"\")%}{{\" \"}}{%endif%}({{City}})";

        /// <summary>
        /// Its order is the order of the "formats" resource list. Being public, static and an
        /// array, it can be changed at runtime by any caller, and GetResources passes out this same
        /// array rather than a copy.
        /// </summary>
        public static string[] formats =
        {
            FormatCount,
            FormatDateTime,
            FormatDateTimeWithSeconds,
            FormatDateTime2,
            FormatDateTime3,
            FormatDayTime,
            FormatDayTimeSeconds,
            FormatTime,
            FormatTimeSeconds,
            FormatStatus,
            FormatType,
            FormatEventDescription,
            FormatId,
            FormatCard,
            FormatMotion,
            FormatOnOff,
            FormatYesNo,
            FormatBinary,
            FormatCoordsUtm,
            FormatCoordsSign,
            FormatCoordsSignWithMinutes,
            FormatCoordsSignWithMinutesSeconds,
            FormatCoordsUnsignLon,
            FormatCoordsUnsignLonWithMinutes,
            FormatCoordsUnsignLonWithMinutesSeconds,
            FormatCoordsUnsignLat,
            FormatCoordsUnsignLatWithMinutes,
            FormatCoordsUnsignLatWithMinutesSeconds
        };
        #endregion

        /// <summary>
        /// Has no side effects: every call builds new objects, so callers can change the returned
        /// template without touching later results.
        /// </summary>
        public object GetTemplate(SettingsType stype, ILocale locale)
        {
            // 0xFFF is 4095, and it is used only as the default OffUpperLimit of the level main
            // settings. The lower limit is 0, so the default range is 0 to 4095.
            int partsMask = 0xFFF;

            // Fetched once so the tab captions below come from the caller's locale.
            CommonFields c = locale.LocalizationStorage.CommonFields;

            switch(stype)
            {
                #region case 4:
                // The default template for a device data handler. Each settings group and
                // parameter group starts with default or empty values, and the result is grouped
                // into one anonymous object.
                case SettingsType.DeviceDataHandler:
                    {
                        // Becomes the MainSettings of the levels, rotation, pressure and
                        // fuel-level groups, so all four start from the same limits (0 to
                        // partsMask), the same skip counts of 3 and the same expectation value of
                        // 5.
                        DesignerMainSettings.LevelMainSettings generalParams = new DesignerMainSettings.LevelMainSettings()
                        { 
                            OffUpperLimit        = partsMask,
                            OffLowerLimit        = 0,
                            SkipAfterOn          = 3,
                            SkipBeforeOff        = 3,
                            MathematicalExpectation = 5
                        };

                        // Strips starts as an empty list rather than null, and the same holds for
                        // the differential, specific, switch and modifiable settings below. Code
                        // that reads the template can therefore enumerate or add strips straight
                        // away.
                        DisplaySettings displaySettings = new DisplaySettings()
                        {
                            Strips = new List<DisplaySettingsStripe>()
                        };

                        // Unlike the other display-type settings, it is left with its default
                        // property values and no Strips list is set.
                        AccumulableSettings accumulableSettings = new AccumulableSettings();

                        DifferentialSettings differentialSettings = new DifferentialSettings()
                        {
                            Strips = new List<DisplaySettingsStripe>()
                        };

                        SpecificSettings specificSettings = new SpecificSettings()
                        {
                            Strips = new List<DisplaySettingsStripe>()
                        };

                        SwitchSettings switchSettings = new SwitchSettings()
                        {
                            Strips = new List<DisplaySettingsStripe>()
                        };

                        ModifiableSettings modifiableSettings = new ModifiableSettings()
                        {
                            Strips = new List<DisplaySettingsStripe>()
                        };

                        // The geofence group has a settings object with an empty base field and no
                        // MainSettings.
                        var geoFencesParams = new DesignerParamExpression() 
                        { 
                            Settings = new GeoFenceSettings() { BaseParamField = "" }
                        };

                        // Uses a plain LevelSettings with no paramGroupType or BaseParamField set.
                        // The rotation, pressure and fuel-level groups below use the same settings
                        // class but each sets its own function type.
                        var levelsParams = new DesignerParamExpression()
                        {
                            Settings = new LevelSettings(),
                            MainSettings = generalParams
                        };
        
                        // The rotation, pressure and fuel-level groups differ only in
                        // paramGroupType.
                        var rotationParams = new DesignerParamExpression()
                        {
                            Settings = new LevelSettings() { BaseParamField = "", paramGroupType = ParamGroupType.RotationFunction },
                            MainSettings = generalParams
                        };

                        var pressureParams = new DesignerParamExpression()
                        {
                            Settings = new LevelSettings() { BaseParamField = "", paramGroupType = ParamGroupType.PressureFunction },
                            MainSettings = generalParams
                        };

                        var fuelLevelParams = new DesignerParamExpression()
                        {
                            Settings = new LevelSettings() { BaseParamField = "", paramGroupType = ParamGroupType.FuelLevelFunction },
                            MainSettings = generalParams
                        };

                        // Sensors, consumption and temperature get their own MainSettings type,
                        // while tanks, engines, distances, PelriMex and geofences have none.
                        var sensorParams = new DesignerParamExpression()
                        {
                            Settings = new SensorSettings(),
                            MainSettings = new DesignerMainSettings.SensorMainSettings()
                        };
                        
                        // Like engines, distances and PelriMex below, it carries only an
                        // empty-based settings object.
                        var tankParams = new DesignerParamExpression()
                        {
                            Settings = new TankSettings() { BaseParamField = "" }
                        };

                        var consumptionParams = new DesignerParamExpression
                        {
                            Settings = new ConsumptionSettings() { BaseParamField = "" },
                            MainSettings = new DesignerMainSettings.ConsumptionMainSettings()
                        };

                        var engineParams = new DesignerParamExpression()
                        {
                            Settings = new EngineSettings() { BaseParamField = "" }
                        };

                        var temperatureParams = new DesignerParamExpression()
                        {
                            Settings = new TemperatureSettings() { BaseParamField = "" },
                            MainSettings = new DesignerMainSettings.TemperatureMainSettings()
                        };

                        var distanceParams = new DesignerParamExpression()
                        {
                            Settings = new DistanceSettings() { BaseParamField = "" }
                        };

                        var pelrimexParams = new DesignerParamExpression()
                        {
                            Settings = new IdentificatorsSettings() { BaseParamField = "" }
                        };

                        // Keys 0 to 12 give the tab order, and each caption is the localized
                        // string from CommonFields. Common comes first, at 0, and PelriMex last,
                        // at 12.
                        var tabs = new Dictionary<int, string>()
                        {
                            { 0, c.str_Common },
                            { 1, c.str_GeoFences },
                            { 2, c.str_Sensors },
                            { 3, c.str_FuelLevels },
                            { 4, c.str_Tanks },
                            { 5, c.str_Rotations },
                            { 6, c.str_Consumptions },
                            { 7, c.str_Engines },
                            { 8, c.str_Temperatures },
                            { 9, c.str_Pressures },
                            { 10, c.str_Distances },
                            { 11, c.str_Levels },
                            { 12, c.str_PelriMex }
                        };
                    
                        // The five general settings objects below each start with an empty
                        // BaseParamField and are grouped under generalParams in the result.
                        var speedSettings = new SpeedSettings()
                        {
                            BaseParamField = ""
                        };

                        var fieldsSettings = new FieldsSettings()
                        {
                            BaseParamField = "",
                        };

                        var workingTimeControlSettings = new WorkingTimeControlSettings()
                        {
                            BaseParamField = "",
                        };

                        var tableParamsSettings = new TableParamsSettings()
                        {
                            BaseParamField = ""
                        };

                        var finalParamsSettings = new FinalParamsSettings()
                        {
                            BaseParamField = ""
                        };

                        // Built as an anonymous type, so the only way to reach these property
                        // names (displaySettings, displaySettingsParams and so on) is through
                        // reflection or serialization. Changing a name here changes what any
                        // consumer sees.
                        object result = new
                        {
                            displaySettings = displaySettings,
                            accumulableSettings = accumulableSettings,
                            differentialSettings = differentialSettings,
                            specificSettings = specificSettings,
                            switchSettings = switchSettings,
                            modifiableSettings = modifiableSettings,
                            
                            displaySettingsParams = new
                            {
                                GeoFences = geoFencesParams,
                                Levels = levelsParams,
                                Rotations = rotationParams,
                                Pressures = pressureParams,
                                FuelLevels = fuelLevelParams,
                                Sensors = sensorParams,
                                Tanks = tankParams,
                                Consumptions = consumptionParams,
                                Engines = engineParams,
                                Temperatures = temperatureParams,
                                Distances = distanceParams,
                                PelriMex = pelrimexParams,

                                tabs = tabs,

                                //General parameters
                                generalParams = new
                                {
                                    Speed = speedSettings,
                                    Fields = fieldsSettings,
                                    WorkingTimeControl = workingTimeControlSettings,
                                    TableParams = tableParamsSettings,
                                    FinalParams = finalParamsSettings
                                }
                            }
                        };
                        return result;
                    }
                #endregion
                #region case 8:
                // A geofence template has only an empty colour array, never null.
                case SettingsType.GeoFences:
                    return new { colors = new ColorProps[0] };
                #endregion
                // Any other SettingsType has no template, so callers must handle a null result.
                default:
                    return null;
            }
        }

        #region Resources

        /// <summary>
        /// Builds a fresh dictionary on each call. Its keys are the names the editor uses to look
        /// up each list.
        /// </summary>
        public Dictionary<string, object> GetResources(IGlobalSettings settings, ILocale locale, IUrlFactory urlFactory)
        {
            // Reads the module-level ModCom settings with maximum inheritance and takes the first
            // result. An empty result throws on the [0] index, and a result of another type makes
            // the direct cast throw. A null first element passes, and it leaves geofenceTypes
            // null.
            ModComSettings unitSetting = (ModComSettings)settings.CurrentDataHandler.ShellProvider.GetMySettings(
                SettingsType.ModCom,
                ElementType.Module,
                Guid.Empty,
                InheritType.Maximum)[0];
            
            // Supplies the localized captions for the moving and parking unit lists.
            CommonFields c = locale.LocalizationStorage.CommonFields;
            
            // geofenceTypes keeps only visible types and uses the caption when it is not blank,
            // otherwise the id as text: a type with id 7 and caption "  " shows as "7".
            // returnTypes pairs each ReturnType value with its name. The moving and parking lists
            // use different ids for the same unit: litres is 3 in moving but 2 in parking, and
            // litres per 100 km exists only in moving. The formats entry is the static array
            // itself.
            var resources = new Dictionary<string, object> 
            {
                ["geofences"] = settings.GetElementsTree(settings.ID, ElementType.GeoFences),
                ["geofenceTypes"] = unitSetting?.types?.Where(t => t.visible).Select(t => new LIDText(t.id, string.IsNullOrWhiteSpace(t.caption) ? t.id.ToString() : t.caption)).ToArray(),
                ["returnTypes"] = ((ReturnType[])System.Enum.GetValues(typeof(ReturnType))).Select(t => new LIDText(t, t.ToString())).ToArray(),
                ["hatchStyles"] = getHatchStyles(urlFactory),
                ["moving"] = new[] 
                {
                    new LIDText(0, c.str_None),
                    new LIDText(1, c.str_LitresPerHour),
                    new LIDText(2, c.str_LitresPer100km),
                    new LIDText(3, c.str_Litres)
                },
                ["parking"] = new[] 
                {
                    new LIDText(0, c.str_None),
                    new LIDText(1, c.str_LitresPerHour),
                    new LIDText(2, c.str_Litres)
                },
                ["formats"] = formats,
                ["operators"] = BasicSettings.OperatorLookUpEditItems.ToNameItems()
            };

            // The dictionary belongs to the caller, and nothing in this class keeps a reference to
            // it.
            return resources;
        }

        /// <summary>
        /// The URL for each image is the Image action of the Hatch controller with an empty
        /// imageName, followed by "/" and the numeric value. The extra entry comes first, and after
        /// it the values follow the order Enum.GetValues returns them in, with Distinct keeping the
        /// first occurrence of each.
        /// </summary>
        private LIDText[] getHatchStyles(IUrlFactory urlFactory) 
        {
            // Index -1 is the "no hatch" entry, placed first with a status icon; every other
            // entry's id is the HatchStyle numeric value, also used as the image file name, e.g.
            // value 5 yields ".../5.png". Distinct() is needed because several HatchStyle names
            // share one numeric value, which would otherwise give duplicate pelrimex.
            return new[] {new LIDText(-1, urlFactory.StatusIcons + "Empty.png")}.Concat(Enum.GetValues(typeof (HatchStyle)).Cast<HatchStyle>().Distinct().Select(value => new LIDText((int)value,  urlFactory.Action("Hatch", "Image", new { imageName = "" }) + "/"  + ((int) value) + ".png")))
                .ToArray();
        }
        #endregion
    }
}
