// Settings of this part whose .settings file is not in the code: the captions and units of the
// reserved parameter names carry a placeholder made from their setting name, not the text.
namespace ZennoDor.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ApplyToOtherSchemes {
            get {
                return ((bool)(this["ApplyToOtherSchemes"]));
            }
            set {
                this["ApplyToOtherSchemes"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultAccelerationMeasurementUnit")]
        public string DefaultAccelerationMeasurementUnit {
            get {
                return ((string)(this["DefaultAccelerationMeasurementUnit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultSpeedMeasurementUnit")]
        public string DefaultSpeedMeasurementUnit {
            get {
                return ((string)(this["DefaultSpeedMeasurementUnit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DefaultVoltageMeasurementUnit")]
        public string DefaultVoltageMeasurementUnit {
            get {
                return ((string)(this["DefaultVoltageMeasurementUnit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Acceleration")]
        public string Title_Acceleration {
            get {
                return ((string)(this["Title_Acceleration"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultAcceleration")]
        public string Title_DefaultAcceleration {
            get {
                return ((string)(this["Title_DefaultAcceleration"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultEngineHoursCounter")]
        public string Title_DefaultEngineHoursCounter {
            get {
                return ((string)(this["Title_DefaultEngineHoursCounter"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultEngineTemperature")]
        public string Title_DefaultEngineTemperature {
            get {
                return ((string)(this["Title_DefaultEngineTemperature"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultFloatSensor")]
        public string Title_DefaultFloatSensor {
            get {
                return ((string)(this["Title_DefaultFloatSensor"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultLatitudeName")]
        public string Title_DefaultLatitudeName {
            get {
                return ((string)(this["Title_DefaultLatitudeName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultLiter")]
        public string Title_DefaultLiter {
            get {
                return ((string)(this["Title_DefaultLiter"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultLoadPercentage")]
        public string Title_DefaultLoadPercentage {
            get {
                return ((string)(this["Title_DefaultLoadPercentage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultLocalPrefix")]
        public string Title_DefaultLocalPrefix {
            get {
                return ((string)(this["Title_DefaultLocalPrefix"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultLongitudeName")]
        public string Title_DefaultLongitudeName {
            get {
                return ((string)(this["Title_DefaultLongitudeName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultMileage")]
        public string Title_DefaultMileage {
            get {
                return ((string)(this["Title_DefaultMileage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultPowerTakeOffOn")]
        public string Title_DefaultPowerTakeOffOn {
            get {
                return ((string)(this["Title_DefaultPowerTakeOffOn"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultPowerTakeOffRotation")]
        public string Title_DefaultPowerTakeOffRotation {
            get {
                return ((string)(this["Title_DefaultPowerTakeOffRotation"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultPressure")]
        public string Title_DefaultPressure {
            get {
                return ((string)(this["Title_DefaultPressure"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultSpeedName")]
        public string Title_DefaultSpeedName {
            get {
                return ((string)(this["Title_DefaultSpeedName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultTemperature")]
        public string Title_DefaultTemperature {
            get {
                return ((string)(this["Title_DefaultTemperature"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultTransmission")]
        public string Title_DefaultTransmission {
            get {
                return ((string)(this["Title_DefaultTransmission"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultUrea27")]
        public string Title_DefaultUrea27 {
            get {
                return ((string)(this["Title_DefaultUrea27"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultVelocity")]
        public string Title_DefaultVelocity {
            get {
                return ((string)(this["Title_DefaultVelocity"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultVoltage")]
        public string Title_DefaultVoltage {
            get {
                return ((string)(this["Title_DefaultVoltage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultWindAngle")]
        public string Title_DefaultWindAngle {
            get {
                return ((string)(this["Title_DefaultWindAngle"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_DefaultWindSpeed")]
        public string Title_DefaultWindSpeed {
            get {
                return ((string)(this["Title_DefaultWindSpeed"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_EngineHoursCounter")]
        public string Title_EngineHoursCounter {
            get {
                return ((string)(this["Title_EngineHoursCounter"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_EngineTemperature")]
        public string Title_EngineTemperature {
            get {
                return ((string)(this["Title_EngineTemperature"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_FloatSensor")]
        public string Title_FloatSensor {
            get {
                return ((string)(this["Title_FloatSensor"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_InArea")]
        public string Title_InArea {
            get {
                return ((string)(this["Title_InArea"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Latitude")]
        public string Title_Latitude {
            get {
                return ((string)(this["Title_Latitude"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_LatitudeAlias")]
        public string Title_LatitudeAlias {
            get {
                return ((string)(this["Title_LatitudeAlias"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Liter")]
        public string Title_Liter {
            get {
                return ((string)(this["Title_Liter"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_LoadPercentage")]
        public string Title_LoadPercentage {
            get {
                return ((string)(this["Title_LoadPercentage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Longitude")]
        public string Title_Longitude {
            get {
                return ((string)(this["Title_Longitude"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_LongitudeAlias")]
        public string Title_LongitudeAlias {
            get {
                return ((string)(this["Title_LongitudeAlias"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Mileage")]
        public string Title_Mileage {
            get {
                return ((string)(this["Title_Mileage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_PowerTakeOff")]
        public string Title_PowerTakeOff {
            get {
                return ((string)(this["Title_PowerTakeOff"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_PowerTakeOffOn")]
        public string Title_PowerTakeOffOn {
            get {
                return ((string)(this["Title_PowerTakeOffOn"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Pressure")]
        public string Title_Pressure {
            get {
                return ((string)(this["Title_Pressure"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Speed")]
        public string Title_Speed {
            get {
                return ((string)(this["Title_Speed"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_SpeedAlias")]
        public string Title_SpeedAlias {
            get {
                return ((string)(this["Title_SpeedAlias"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Temperature")]
        public string Title_Temperature {
            get {
                return ((string)(this["Title_Temperature"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Transmission")]
        public string Title_Transmission {
            get {
                return ((string)(this["Title_Transmission"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Urea27")]
        public string Title_Urea27 {
            get {
                return ((string)(this["Title_Urea27"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Velocity")]
        public string Title_Velocity {
            get {
                return ((string)(this["Title_Velocity"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_Voltage")]
        public string Title_Voltage {
            get {
                return ((string)(this["Title_Voltage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_WindAngle")]
        public string Title_WindAngle {
            get {
                return ((string)(this["Title_WindAngle"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Title_WindSpeed")]
        public string Title_WindSpeed {
            get {
                return ((string)(this["Title_WindSpeed"]));
            }
        }
    }
}
