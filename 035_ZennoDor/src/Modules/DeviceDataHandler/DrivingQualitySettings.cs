/*
 * Holds driving-quality configuration: an on/off switch, an averaging flag with hour and kilometre
 * amounts, four point limits, speed and aggressive-driving switches, and five named numeric
 * setting objects. Two dictionaries also map parameter names to per-parameter numeric or boolean
 * settings. The constructor creates every nested object and both dictionaries empty, so a fresh
 * instance can be read without null checks until a setter replaces them.
 * UpdateSettingsAfterParameterRename keeps both dictionaries keyed by the current parameter names.
 */
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DrivingQualitySettings: BasicSettings
    {
        private bool drivingQualityEnabled;
        private bool averagingByTime;
        private int averagingInHours;
        private int averagingInKM;
        private int idealPointsLimit;
        private int goodPointsLimit;
        private int normalPointsLimit;
        private int badPointsLimit;
        private bool speedControlEnabled;
        private DrivingQualityNumericSettings speedDrivingQualitySettings;
        private bool aggressiveDrivingControlEnabled;
        private DrivingQualityNumericSettings accelerationDrivingQualitySettings;
        private DrivingQualityNumericSettings decelerationDrivingQualitySettings;
        private DrivingQualityNumericSettings lateralDrivingQualitySettings;
        private DrivingQualityNumericSettings verticalDrivingQualitySettings;

        /// <summary>
        /// Keyed by parameter name; the rename method moves an entry to a new key but keeps its
        /// settings object.
        /// </summary>
        private Dictionary<string, DrivingQualityNumericSettings> numericParametersSettings;
        private Dictionary<string, DrivingQualityBooleanSettings> booleanParametersSettings;


        public bool DrivingQualityEnabled { get => drivingQualityEnabled; set => drivingQualityEnabled = value; }
        public bool AveragingByTime { get => averagingByTime; set => averagingByTime = value; }
        public int AveragingInHours { get => averagingInHours; set => averagingInHours = value; }
        public int AveragingInKM { get => averagingInKM; set => averagingInKM = value; }
        public int IdealPointsLimit { get => idealPointsLimit; set => idealPointsLimit = value; }
        public int GoodPointsLimit { get => goodPointsLimit; set => goodPointsLimit = value; }
        public int NormalPointsLimit { get => normalPointsLimit; set => normalPointsLimit = value; }
        public int BadPointsLimit { get => badPointsLimit; set => badPointsLimit = value; }
        public bool SpeedControlEnabled { get => speedControlEnabled; set => speedControlEnabled = value; }
        public DrivingQualityNumericSettings SpeedDrivingQualitySettings { get => speedDrivingQualitySettings; set => speedDrivingQualitySettings = value; }
        public bool AggressiveDrivingControlEnabled { get => aggressiveDrivingControlEnabled; set => aggressiveDrivingControlEnabled = value; }
        public DrivingQualityNumericSettings AccelerationDrivingQualitySettings { get => accelerationDrivingQualitySettings; set => accelerationDrivingQualitySettings = value; }
        public DrivingQualityNumericSettings DecelerationDrivingQualitySettings { get => decelerationDrivingQualitySettings; set => decelerationDrivingQualitySettings = value; }
        public DrivingQualityNumericSettings LateralDrivingQualitySettings { get => lateralDrivingQualitySettings; set => lateralDrivingQualitySettings = value; }
        public DrivingQualityNumericSettings VerticalDrivingQualitySettings { get => verticalDrivingQualitySettings; set => verticalDrivingQualitySettings = value; }
        public Dictionary<string, DrivingQualityNumericSettings> NumericParametersSettings { get => numericParametersSettings; set => numericParametersSettings = value; }
        public Dictionary<string, DrivingQualityBooleanSettings> BooleanParametersSettings { get => booleanParametersSettings; set => booleanParametersSettings = value; }

        /// <summary>
        /// Every nested settings object starts as a new default instance and both dictionaries
        /// start empty, so no property is null until assigned null by a caller.
        /// </summary>
        public DrivingQualitySettings()
        {
            SpeedDrivingQualitySettings = new DrivingQualityNumericSettings();
            AccelerationDrivingQualitySettings = new DrivingQualityNumericSettings();
            DecelerationDrivingQualitySettings = new DrivingQualityNumericSettings();
            LateralDrivingQualitySettings = new DrivingQualityNumericSettings();
            VerticalDrivingQualitySettings = new DrivingQualityNumericSettings();
            NumericParametersSettings = new Dictionary<string, DrivingQualityNumericSettings>();
            BooleanParametersSettings = new Dictionary<string, DrivingQualityBooleanSettings>();
            
        }

        /// <summary>
        /// Re-keys each dictionary on its own, so a name may move in one dictionary and not in the
        /// other. Null names throw from ContainsKey, as Dictionary does.
        /// </summary>
        public void UpdateSettingsAfterParameterRename(string oldParamName, string newParamName)
        {
            // Moves the entry only if the old name exists and the new name is free. Renaming A to
            // B when B already has settings leaves both A and B as they are, which also avoids the
            // exception Add would throw on a duplicate key. Renaming a name to itself is skipped,
            // because the new key already exists.
            if (BooleanParametersSettings.ContainsKey(oldParamName) && !BooleanParametersSettings.ContainsKey(newParamName))
            {
                var settings = BooleanParametersSettings[oldParamName];
                // The same settings object is re-added under the new key, so references to it held
                // elsewhere stay valid.
                BooleanParametersSettings.Remove(oldParamName);
                BooleanParametersSettings.Add(newParamName, settings);
            }
            // Applies the same move-only-if-free rule to numeric settings, independently of the
            // boolean result above.
            if (NumericParametersSettings.ContainsKey(oldParamName) && !NumericParametersSettings.ContainsKey(newParamName))
            {
                var settings = NumericParametersSettings[oldParamName];
                NumericParametersSettings.Remove(oldParamName);
                NumericParametersSettings.Add(newParamName, settings);
            }    
        }


    }
}
