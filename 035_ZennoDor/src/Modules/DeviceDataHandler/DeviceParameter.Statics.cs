using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BINParser;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    // DeviceParameter's static tables, which no file of the class fills, and the small helpers its computations call.
    public sealed partial class DeviceParameter
    {
        static DeviceParameter()
        {
            // The columns a parameter adds to the tabular block after its values, by kind: the update flags (+1);
            // a switch (and the statuses of a track) its switch counts, on-time, run, status indexes and defined
            // types (+2..+6); a modifiable parameter with excessive change detection its criterion, limit and their flags.
            ReturnType[] flagsOnly = { ReturnType.Byte };
            ReturnType[] switchColumns = { ReturnType.Byte, ReturnType.Int32, ReturnType.TimeSpan, ReturnType.Double, ReturnType.Int32, ReturnType.Int32 };
            ReturnType[] excessiveColumns = { ReturnType.Byte, ReturnType.Double, ReturnType.Double, ReturnType.Byte };
            Type[] flagsOnlyTypes = { typeof(ValueUpdateType) };
            Type[] switchTypes = { typeof(ValueUpdateType), typeof(int), typeof(TimeSpan), typeof(double), typeof(int), typeof(int) };
            Type[] excessiveTypes = { typeof(ValueUpdateType), typeof(double), typeof(double), typeof(ValueUpdateType) };
            string[] flagsOnlyNames = { "" };
            string[] switchNames = { "", "count", "duration", "distance", "", "tcount" };
            string[] modifiableNames = { "valid" };
            string[] excessiveNames = { "valid", "spec", "limit", "" };

            var kinds = (DeviceParameterType[])Enum.GetValues(typeof(DeviceParameterType));
            int count = kinds.Max(k => (int)k) + 1;
            returnTypes = new ReturnType[count][];
            returnTypesNoMap = new ReturnType[count][];
            parameterTypes = new Type[count][];
            parameterTypesNoMap = new Type[count][];
            typeNames = new string[count][];
            typeNamesNoMap = new string[count][];
            knownTypes = new Type[count];
            for (int i = 0; i < count; i++)
            {
                var kind = (DeviceParameterType)i;
                bool switches = kind == DeviceParameterType.Switch || kind == DeviceParameterType.SwitchParameter || kind == DeviceParameterType.GPSTrack;
                bool modifiable = kind == DeviceParameterType.Modifiable || kind == DeviceParameterType.ModifiableForTrip;
                returnTypes[i] = switches ? switchColumns : flagsOnly;
                returnTypesNoMap[i] = switches ? switchColumns : modifiable ? excessiveColumns : flagsOnly;
                parameterTypes[i] = switches ? switchTypes : flagsOnlyTypes;
                parameterTypesNoMap[i] = switches ? switchTypes : modifiable ? excessiveTypes : flagsOnlyTypes;
                typeNames[i] = switches ? switchNames : modifiable ? modifiableNames : flagsOnlyNames;
                typeNamesNoMap[i] = switches ? switchNames : modifiable ? excessiveNames : flagsOnlyNames;
                // the settings class of each kind (validateSettings makes the parameter's settings one of it): those that
                // calculate reads (CalculateTotal an accumulable's, CalculateSpecific a counter's)
                knownTypes[i] = kind == DeviceParameterType.Switch || kind == DeviceParameterType.SwitchParameter || kind == DeviceParameterType.StaticComputed ? typeof(SwitchSettings)
                    : modifiable ? typeof(ModifiableSettings)
                    : kind == DeviceParameterType.Accumulable || kind == DeviceParameterType.COUNTER ? typeof(AccumulableSettings)
                    : kind == DeviceParameterType.Counter ? typeof(SpecificSettings)
                    : kind == DeviceParameterType.Differential ? typeof(DifferentialSettings)
                    : typeof(DisplaySettings);
            }

            // a version level: numbers separated by dots
            regex = new Regex(@"^\d+(\.\d+)*$", RegexOptions.Compiled);
            // the geofences an expression names by number: the first four under their plain names (in, out),
            // any by the patterns, and the built-in hubs that read the device's own data
            names1 = Enumerable.Range(1, 4).Select(n => PIDDevice.GF.In.id + n).ToArray();
            names2 = Enumerable.Range(1, 4).Select(n => PIDDevice.GF.Out.id + n).ToArray();
            names3 = new[] { PIDDevice.GF.In.id, PIDDevice.GF.Out.id, PIDDevice.GF.Zone.id };
            names4 = new[] { "MCHP_", "MCHPF_" };
            directFillDict = new Dictionary<string, DirectFill>();
            registerDirectFills();
        }

        /// <summary>A finite, non-zero value that is not subnormal (double.IsNormal, which net48 lacks).</summary>
        static bool IsNormal(double value) => !double.IsNaN(value) && !double.IsInfinity(value) && Math.Abs(value) >= 2.2250738585072014E-308;

        /// <summary>
        /// The data read straight from the device's records, under the names the fills answer to: each fill checks the
        /// name (and the return type) itself; numbered names stand as name+number and name(number).
        /// </summary>
        static void registerDirectFills()
        {
            void add(DirectFill fill, params string[] names)
            {
                foreach (var name in names)
                    directFillDict[name] = fill;
            }
            void numbered(DirectFill fill, string prefix, int last)
            {
                for (int n = 1; n <= last; n++)
                    add(fill, prefix + n, prefix + "(" + n + ")");
            }

            add(handler_198, "iButton", "iButtonComplete", "iButtonContact", "iButtonStandard1990", "iButtonStandard1word", "iButtonStandard2word");
            add(handler_199, "iButton2Element", "iButton2ElementComplete", "iButton2ElementContact", "iButton2ElementStandard1990",
                "iButton2ElementStandard1word", "iButton2ElementStandard2word");
            numbered(handler_200, "iButton", 17);
            numbered(handler_201, "iButton2Element", 17);
            numbered(handler_202, "Analog", 2);
            numbered(handler_203, "LLS", 8);
            numbered(handler_204, "LLSX", 8);
            numbered(handler_205, "LLSXT", 8);
            numbered(handler_206, "Temp", 8);
            numbered(GetGeofenceZone, PIDDevice.GF.Zone.id, 99);
            numbered(GetOutOfGeofence, PIDDevice.GF.Out.id, 99);
            numbered(GetInGeofence, PIDDevice.GF.In.id, 99);
            numbered(GetCAN2TankValue, PIDDevice.CAN2.Tank.id, 6);
            add(GetCAN1DiscreteInput, PIDDevice.DI.Inline1.id, PIDDevice.DI.Inline1Raw.id, PIDDevice.DI.Outline1.id, PIDDevice.DI.Outline2.id,
                PIDDevice.DI.Outline2Raw.id, PIDDevice.DI.Outline3.id, PIDDevice.DI.Outline4.id, PIDDevice.PI.Inline1.id, PIDDevice.PI.Inline1Raw.id);
            add(GetCAN3Value, PIDDevice.TI_DHT.Fuel, PIDDevice.TI_DHT.Rpm1, PIDDevice.TI_DHT.Rpm2, PIDDevice.TI_DHT.Rpm3, PIDDevice.TI_DHT.Rpm3Raw,
                PIDDevice.TI_DHT.Rpm3Value, PIDDevice.TI_DHT.Rt1, PIDDevice.TI_DHT.Rt1Raw, PIDDevice.TI_DHT.Rt2);
            add(GetCAN3TimeSpan, PIDDevice.TI_DHT.OverallOperationTime, PIDDevice.TI_DHT.RunningTimeFromStart, PIDDevice.TI_DHT.MotorHoursWorking,
                PIDDevice.TI_DHT.Add, PIDDevice.TI_DHT.Add2);
            add(checkFDMP, "rotating_machinery_age_x", "gsensor_x", "rotating_machinery_age_y", "gsensor_y", "rotating_machinery_age_z", "gsensor_z",
                "tiresAccY", "tiresAccX", "tiresFilterHours");
            add(checkCAN46, "gearmaxaccel", "gearmaxbrake", "gmaxcurrentrpmval", "gmaxmaxrpmval", "gmaxcurragval", "gmaxmaxagval");
            add(checkCABMONITOR, "cabLightPowerTH", "light_power_on_threshold", "cabDoorLocks", "cabAccessMethod");
            add(checkCANADDITIONAL, "pr", "a_pm", "rs", "rh_tp", "ot_temp", "tp_temp", "pln_level");
        }

        /// <summary>The number that follows prefix (or the other prefix) in a numbered name: 0 when there is none.</summary>
        static int parseParameterNumber(string name, string prefix, string otherPrefix)
        {
            int number = parseIndex(name, prefix);
            if (number == 0 && !string.IsNullOrEmpty(otherPrefix) && otherPrefix != prefix)
                number = parseIndex(name, otherPrefix);
            return number;
        }

        /// <summary>The value meets the off status (compared with its value by its operator), so it gets no status of its own.</summary>
        static bool IsOffStatusNumber(double value, Operator oper, double offValue) => CompareOperations.compare[(int)oper](value, offValue);

        /// <summary>As IsOffStatusNumber, for a value of any kind read as a number (NaN where it is none).</summary>
        static bool IsOffStatus<T>(T value, Operator oper, double offValue) => IsOffStatusNumber(ArrayOperations.convertValueToDouble(value), oper, offValue);

        /// <summary>The type of the parameter's value column.</summary>
        internal ReturnType ParameterColumnDataType => _returnType;

        /// <summary>A loader whose records the parameters are computed over.</summary>
        static bool isComputableLoader(LoaderInfo loader) => loader.fileIsRequired;

        /// <summary>Elements found over a period are listed by the period's start.</summary>
        static DateTime orderKey<T>(PeriodicID<T> id) => id.startDT ?? DateTime.MinValue;

        /// <summary>The zero-based numbers of the geofences the expression names as pattern followed by a number.</summary>
        static IEnumerable<int> GeofenceNumbers(string expression, string pattern)
        {
            foreach (Match match in Regex.Matches(expression, Regex.Escape(pattern) + @"\(?(\d{1,2})\)?"))
                yield return int.Parse(match.Groups[1].Value) - 1;
        }

        #region the readings of the CAN records (true when the record carries the value)

        static bool read(double? field, ref double value)
        {
            if (!field.HasValue)
                return false;
            value = field.Value;
            return true;
        }

        static bool read(int? field, ref int value)
        {
            if (!field.HasValue)
                return false;
            value = field.Value;
            return true;
        }

        static bool checkGSensorX(DeviceCAN4Record d, ref double value) => read(d.GSensorX, ref value);
        static bool checkGSensorY(DeviceCAN4Record d, ref double value) => read(d.GSensorY, ref value);
        static bool checkGSensorZ(DeviceCAN4Record d, ref double value) => read(d.GSensorZ, ref value);
        static bool checkGSensorTAccX(DeviceCAN4Record d, ref double value) => read(d.GSensorTAccX, ref value);
        static bool checkGSensorTAccY(DeviceCAN4Record d, ref double value) => read(d.GSensorTAccY, ref value);
        static bool checkTiresFilterHours(DeviceCAN4Record d, ref double value) => read(d.TiresFilterHours, ref value);

        static bool checkGearMaxValue(DeviceCAN5Record d, ref double value) => read(d.GearMaxValue, ref value);
        static bool checkGearMax1stValue(DeviceCAN5Record d, ref double value) => read(d.GearMax1stValue, ref value);
        static bool checkGearMax2ndValue(DeviceCAN5Record d, ref double value) => read(d.GearMax2ndValue, ref value);
        static bool checkGearMax3rdValue(DeviceCAN5Record d, ref double value) => read(d.GearMax3rdValue, ref value);

        static bool checkLightPowerTH(DeviceCANFuelRecord d, ref int value) => read(d.LightPowerTH, ref value);
        static bool checkDoorsLockingMode(DeviceCANFuelRecord d, ref int value) => read(d.DoorsLockingMode, ref value);
        static bool checkDoorsAccessingMethod(DeviceCANFuelRecord d, ref int value) => read(d.DoorsAccessingMethod, ref value);
        static bool checkLightPowerTH(DeviceCANFuelRecord d, ref double value) => read(d.LightPowerTH, ref value);
        static bool checkDoorsLockingMode(DeviceCANFuelRecord d, ref double value) => read(d.DoorsLockingMode, ref value);
        static bool checkDoorsAccessingMethod(DeviceCANFuelRecord d, ref double value) => read(d.DoorsAccessingMethod, ref value);

        static bool read(int? field, ref double value)
        {
            if (!field.HasValue)
                return false;
            value = field.Value;
            return true;
        }

        static bool checkPressure(DeviceCANAdditionalRecord d, ref double value) => read(d.Pressure, ref value);
        static bool checkRPS(DeviceCANAdditionalRecord d, ref double value) => read(d.RPS, ref value);
        static bool checkRH(DeviceCANAdditionalRecord d, ref double value) => read(d.RH, ref value);
        static bool checkTPTEMP(DeviceCANAdditionalRecord d, ref double value) => read(d.TPTEMP, ref value);

        #endregion
    }
}
