/*
 * Keeps per-device technical-control data in the shell's properties registry, under a read-only
 * "TechControl" directory. That data is an initial date, per-parameter corrections, dated tables
 * per inspected object and an Inspection table. Each write reads the current property first,
 * clones it, sets the new value and the read-only flag, then stores it. Each read rebuilds the
 * dotted name "parameter.value" and fetches either a plain value or a table. Prediction and
 * notification use the mileage totals from the virtual GetFullPrmMileages, which returns null
 * here, so they return an empty result or NORMAL unless a subclass supplies totals.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Classes;

namespace ZennoDor.Modules.TechControl
{
    public partial class TechControl
    {
        /// <summary>
        /// Supplies the properties registry, device time zones and the inspected objects of each
        /// device.
        /// </summary>
        protected readonly IZennoDor _shell;
        /// <summary>
        /// Value-name segment of dated entries, and the parameter name that GetPredictObjectDates,
        /// GetNotification and GetInspectionsHistory treat as elapsed time rather than as a
        /// mileage.
        /// </summary>
        private const string DT = "DateTime";
        /// <summary>
        /// First segment of the initial-date property, which is read and written as
        /// "InitialValue.DateTime".
        /// </summary>
        private const string PV = "InitialValue";
        private const string CP = "Correction";
        /// <summary>
        /// Name of the inspection table, read with no value segment.
        /// </summary>
        private const string INSP = "Inspection";
        /// <summary>
        /// The mileage whose current value is the time passed since the initial value (the DateTime parameter).
        /// </summary>
        public const string NameActualMh = DT;
        /// <summary>
        /// The literal "TechControl" passed to the move calls further down must stay equal to this
        /// name for properties to land in the directory that CheckTcRoot creates.
        /// </summary>
        protected const string DirectoryName = "TechControl";
        /// <summary>
        /// Per-device mileage totals; the code here only removes entries from it, through
        /// RemovePrmValues.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, PrmMileagesOnPeriod> _devicePrmMileages = new ConcurrentDictionary<Guid, PrmMileagesOnPeriod>();

        public TechControl(IZennoDor shell)
        {
            _shell = shell;
        }

        /// <summary>
        /// Returns null when given null, so callers must accept a missing file description.
        /// </summary>
        protected static DeviceFileInfo CreateDeviceFileInfo(SourceInfo si)
        {
            return si != null ?
                new DeviceFileInfo(si.fileName, si.fileLength, si.fileWriteDateTime) :
                null;
        }

        public void RemovePrmValues(Guid device)
        {
            // TryRemove returns false for a device that has no entry; the result is discarded, so
            // removing an absent device does nothing.
            _ = _devicePrmMileages.TryRemove(device, out PrmMileagesOnPeriod _);
        }

        /// <summary>
        /// Makes sure the device has the TechControl directory before anything is moved into it.
        /// </summary>
        internal void CheckTcRoot(Guid device)
        {
            RegistryProperty tcProps = new RegistryProperty(DirectoryName);
            _shell.PropertiesRegistry.GetProps(ElementType.Device, device, true, tcProps, new DateTime());
            // A missing property, or one of that name that is not a directory, is replaced by a
            // new read-only directory.
            if (tcProps.IsEmpty || !tcProps.IsDirectory)
            {
                tcProps = RegistryProperty.CreateDirectory(DirectoryName, Guid.Empty);
                tcProps.IsReadOnly = true;
                _shell.PropertiesRegistry.SetProps(ElementType.Device, device, tcProps, false, new DateTime());
            }
        }

        /// <summary>
        /// Stores, for each mileage, the correction needed to turn its current value into the
        /// requested one. For example, values["Hours"] = 1200 with a current mileage of 1000 gives
        /// a correction of 200, which GetCorrection later adds back. Mileages with no requested
        /// value, or with a null current value, are skipped and keep their old correction.
        /// </summary>
        public void CreateCorrectionProperties(Guid device, PrmMileage[] prmMileages, Dictionary<string, double> values)
        {
            // Runs first so the directory exists when the new properties are moved into it below.
            CheckTcRoot(device);
            List<RegistryProperty> props = new List<RegistryProperty>();
            for (int i = 0; i < prmMileages.Length; i++)
            {
                PrmMileage mileage = prmMileages[i];
                if (!values.ContainsKey(mileage.Name)) continue;
                double resValue = values[mileage.Name];
                double? mileageValue = mileage.Value;
                double? resCorrValue = mileageValue == null ? null : resValue - mileageValue;
                if (resCorrValue != null)
                {
                    props.Add(CreateCorrectionProperty(device, mileage.Name, resCorrValue.Value));
                }
            }
            RegistryProperty[] resProps = props.Where(p => p != null).ToArray();
            // The properties are written first and only then moved, because the move acts on
            // properties already in the registry.
            _shell.PropertiesRegistry.SetProps(ElementType.Device, device, resProps, false, new DateTime());
            _shell.PropertiesRegistry.MovePropsToDirectory(ElementType.Device, device, false, resProps, "TechControl");
        }

        /// <summary>
        /// Adds an entry at dt to the "InitialValue" table, holding the module guid as a string and
        /// the module name as the entry's comment.
        /// </summary>
        private RegistryProperty CreateDateTimeProperty(Guid device, DateTime dt, string moduleGuid, string moduleName)
        {
            return CreateDeviceTableProperty(device, PV, null, dt, moduleGuid, PropType.VT_STRING, moduleName);
        }

        /// <summary>
        /// Adds an entry at dt to the "&lt;paramName&gt;.DateTime" table whose value is the same
        /// date as its key.
        /// </summary>
        private RegistryProperty CreateDateTimeProperty(Guid device, string paramName, DateTime dt)
        {
            return CreateDeviceTableProperty(device, paramName, DT, dt, dt, PropType.VT_DATE);
        }

        /// <summary>
        /// The cast to decimal throws OverflowException for NaN, infinity or values outside the
        /// decimal range.
        /// </summary>
        private RegistryProperty CreateParameterProperty(Guid device, string paramName, string valueName, DateTime dt, double value)
        {
            return CreateDeviceTableProperty(device, paramName, valueName, dt, (decimal)value, PropType.VT_FLOAT);
        }

        /// <summary>
        /// Builds, but does not store, the correction property; the decimal cast throws for NaN or
        /// infinite corrections.
        /// </summary>
        private RegistryProperty CreateCorrectionProperty(Guid device, string paramName, double correction)
        {
            return CreateDeviceProperty(device, CP, paramName, (decimal)correction, PropType.VT_FLOAT);
        }

        /// <summary>
        /// Overwrites the initial date with dt and moves it into the directory. The current
        /// property is fetched first so the clone carries what the registry holds, and only its
        /// value and read-only flag change.
        /// </summary>
        public void CreateInitialValueDateTime(Guid device, DateTime dt)
        {
            CheckTcRoot(device);
            RegistryProperty prop = new RegistryProperty(CreateDeviceProperty(Modules.TechControl.TechControl.PV, Modules.TechControl.TechControl.DT))
            {
                type = PropType.VT_DATE
            };
            _shell.PropertiesRegistry
                .GetProps(ElementType.Device, device, true, prop, new DateTime());
            RegistryProperty resProp = prop.CloneObject();
            resProp.value = dt;
            resProp.IsReadOnly = true;
            _shell.PropertiesRegistry.SetProps(ElementType.Device, device, resProp, false, new DateTime());
            _shell.PropertiesRegistry.MovePropToDirectory(ElementType.Device, device, true, resProp, "TechControl");
        }

        /// <summary>
        /// Returns a read-only copy of the registry property with a new value and comment, without
        /// storing it; the caller must pass it to SetProps. A null comment replaces any existing
        /// comment with null.
        /// </summary>
        private RegistryProperty CreateDeviceProperty<T>(Guid device, string paramName, string valueName, T value, PropType type, string comment = null)
        {
            RegistryProperty property = new RegistryProperty(CreateDeviceProperty(paramName, valueName));
            property.type = type;
            _shell.PropertiesRegistry.GetProps(ElementType.Device, device, true, property, new DateTime());
            RegistryProperty resProp = property.CloneObject();
            resProp.value = value;
            resProp.comment = comment;
            resProp.IsReadOnly = true;
            return resProp;
        }

        /// <summary>
        /// Returns a copy of the registry table property with one more entry keyed at dt. A new
        /// table of the given type is used when the property holds no table. Nothing is stored; the
        /// caller must write the result.
        /// </summary>
        private RegistryProperty CreateDeviceTableProperty<T>(Guid device, string paramName, string valueName, DateTime dt, T value, PropType type, string comment = null)
        {
            RegistryProperty property = new RegistryProperty(CreateDeviceProperty(paramName, valueName));
            property.type = type;
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, true, property, false);
            RegistryProperty resProp = property.CloneObject();
            // Covers both a missing property and a value of another kind.
            if (!(resProp.value is PropertyTable table))
            {
                table = new PropertyTable(type);
            }
            PropertyTableItem item = new PropertyTableItem(dt, null, value)
            {
                comment = comment
            };
            table.addEntry(item);
            resProp.value = table;
            resProp.IsReadOnly = true;
            return resProp;
        }

        /// <summary>
        /// Reads the "&lt;object&gt;.DateTime" table, whose values are inspection dates.
        /// </summary>
        public DateTime? GetLastInspectionDateTime(Guid device, string inspectedObjectName)
        {
            return GetLastTableValue<DateTime>(device, inspectedObjectName, Modules.TechControl.TechControl.DT);
        }

        public double? GetLastParameterValue(Guid device, string inspectedObjectName, string parameterName)
        {
            decimal? dt = GetLastTableValue<decimal>(device, inspectedObjectName, parameterName);
            // Null when no entry exists; otherwise the stored decimal as a double.
            return dt is decimal val ? Convert.ToDouble(val) : null;
        }

        public double GetCorrection(Guid device, string parameterName)
        {
            decimal? dt = GetValue<decimal>(device, CP, parameterName);
            // A parameter with no stored correction counts as 0, so totals and remaining values
            // are then uncorrected.
            return dt.HasValue ? Convert.ToDouble(dt.Value) : 0;
        }

        /// <summary>
        /// The cast unboxes the stored object, so it gives null for a missing value and throws
        /// InvalidCastException when the boxed type is not exactly T, for example a double read as
        /// decimal.
        /// </summary>
        private T? GetValue<T>(Guid device, string paramName, string valueName) where T : struct
        {
            RegistryProperty dt = new RegistryProperty(CreateDeviceProperty(paramName, valueName));
            _shell.PropertiesRegistry.GetProps(ElementType.Device, device, true, dt, new DateTime());
            return (T?)dt.value;
        }

        /// <summary>
        /// Returns null for a missing or empty table. Otherwise it returns the entry the table
        /// reports as nearest to the left of the current UTC time, unboxed to T with the same
        /// exact-type rule as GetValue.
        /// </summary>
        private T? GetLastTableValue<T>(Guid device, string paramName, string valueName) where T : struct
        {
            RegistryProperty dt = new RegistryProperty(CreateDeviceProperty(paramName, valueName));
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, true, dt, false);
            if (!(dt.value is PropertyTable table) || table.Entries.Length == 0)
            {
                return null;
            }
            int i = table.GetNearestEntryIndex(DateTime.UtcNow, PositionType.LEFT);
            return (T)table.Entries[i].value;
        }

        /// <summary>
        /// Returns the stored initial date exactly as held; GetInitialValueDateTimeUtc treats it as
        /// device-local time.
        /// </summary>
        public DateTime? GetInitialValueDateTime(Guid device)
        {
            RegistryProperty tableParam = new RegistryProperty(CreateDeviceProperty(Modules.TechControl.TechControl.PV, Modules.TechControl.TechControl.DT))
            {
                type = PropType.VT_DATE
            };

            _shell.PropertiesRegistry.GetProps(ElementType.Device, device, true, tableParam, new DateTime());
            if (tableParam.value == null)
            {
                return null;
            }
            else
            {
                return (DateTime)tableParam.value;
            }
        }

        /// <summary>
        /// ConvertTimeToUtc throws ArgumentException when the stored date's Kind conflicts with the
        /// device zone, for example a Utc-kind date with a non-UTC zone.
        /// </summary>
        public DateTime? GetInitialValueDateTimeUtc(Guid device)
        {
            DateTime? dt = GetInitialValueDateTime(device);
            if (dt == null)
            {
                return null;
            }

            TimeZoneInfo deviceTzInfo = _shell.GetDeviceTimeZone(device);
            return TimeZoneInfo.ConvertTimeToUtc(dt.Value, deviceTzInfo);
        }

        /// <summary>
        /// ToDictionary throws on two entries with the same start time, and startDT.Value throws
        /// for an entry without one.
        /// </summary>
        private Dictionary<DateTime, double> GetTableValue(Guid device, string paramName, string valueName)
        {
            return GetTableItems(device, paramName, valueName).ToDictionary(a => a.startDT.Value, a => Convert.ToDouble(a.value));
        }

        /// <summary>
        /// Same rules as GetTableValue, but the values are dates read from
        /// "&lt;valueName&gt;.DateTime".
        /// </summary>
        private Dictionary<DateTime, DateTime> GetTableDateTimeValues(Guid device, string valueName)
        {
            PropertyTableItem[] items = GetTableItems(device, valueName, Modules.TechControl.TechControl.DT);
            return items.ToDictionary(a => a.startDT.Value, a => Convert.ToDateTime(a.value));
        }

        /// <summary>
        /// Gives an empty array instead of null for a missing or empty table, so callers can
        /// enumerate it directly.
        /// </summary>
        private PropertyTableItem[] GetTableItems(Guid device, string paramName, string valueName)
        {
            RegistryProperty correction = new RegistryProperty(CreateDeviceProperty(paramName, valueName));
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, true, correction, false);
            if (!(correction.value is PropertyTable t) || t.Entries.Length == 0)
            {
                return new PropertyTableItem[0];
            }
            return t.Entries;
        }

        /// <summary>
        /// For each recorded inspection, lists the inspected objects with a table entry at exactly
        /// that date. It also attaches, once per parameter name, that entry's value plus the
        /// current correction. The match is by equal DateTime keys, so entries differing by any
        /// tick do not match. The registry is read again for every inspection, object and
        /// parameter.
        /// </summary>
        public InspectionHistory[] GetInspectionsHistory(Guid device)
        {
            InspectionHistory[] history = CalcInspectionsHistory(device);
            if (history == null)
            {
                return new InspectionHistory[0];
            }

            InspectedObject[] objs = _shell.GetInspectedObjects(device);
            if (objs == null || objs.Length == 0)
            {
                return history;
            }

            foreach (InspectionHistory obj in history)
            {
                foreach (InspectedObject inspectedObject in objs)
                {
                    // An object counts as inspected on a date when its DateTime table has an entry
                    // keyed at that date.
                    if (GetTableDateTimeValues(device, inspectedObject.Name).ContainsKey(obj.Date))
                    {
                        obj.AddObject(inspectedObject.Name);
                    }
                    foreach (TechControlParameter param in inspectedObject.Parameters)
                    {
                        if (param.Name == Modules.TechControl.TechControl.DT)
                        {
                            if (!GetTableDateTimeValues(device, inspectedObject.Name).TryGetValue(obj.Date, out _))
                            {
                                continue;
                            }

                            obj.AddObject(inspectedObject.Name);
                        }
                        else
                        {
                            if (!GetTableValue(device, inspectedObject.Name, param.Name).TryGetValue(obj.Date, out double value))
                            {
                                continue;
                            }

                            obj.AddObject(inspectedObject.Name);

                            // The current correction is added, not the one in force on the
                            // inspection date; only the first value found per parameter name is
                            // kept.
                            double correction = GetCorrection(device, param.Name);
                            if (!obj.PrmMileages.Any(p => p.Name == param.Name))
                            {
                                obj.AddPrmMileage(new PrmMileage(param.Name, obj.Date, value + correction));
                            }
                        }
                    }
                }
            }
            return history;
        }

        private RegistryProperty RemoveEntry(Guid device, DateTime dt)
        {
            // Removes from the root "DateTime" table, using the overload that takes a full
            // property name.
            return RemoveTableEntry(device, dt, Modules.TechControl.TechControl.DT);
        }

        private RegistryProperty RemoveParameterEntry(Guid device, DateTime dt, string paramName)
        {
            // Targets the "<paramName>.InitialValue" table.
            return RemoveTableEntry(device, dt, CreateDeviceProperty(paramName, Modules.TechControl.TechControl.PV));
        }

        private RegistryProperty RemoveTableEntry(Guid device, DateTime dt, string paramName, string valueName)
        {
            return RemoveTableEntry(device, dt, CreateDeviceProperty(paramName, valueName));
        }

        /// <summary>
        /// Removes the entry nearest to the left of dt and returns the changed property without
        /// storing it, or null when there is no table or it is empty.
        /// </summary>
        private RegistryProperty RemoveTableEntry(Guid device, DateTime dt, string propName)
        {
            RegistryProperty property = new RegistryProperty(propName);
            _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, true, property, false);
            if (!(property.value is PropertyTable t) || t.Entries.Length == 0)
            {
                return null;
            }

            int index = t.GetNearestEntryIndex(dt, PositionType.LEFT);
            t.removeEntry(t.Entries[index]);
            // When the last entry goes, the returned property carries null instead of an empty
            // table.
            if (t.Entries.Length == 0)
            {
                property.value = null;
            }

            return property;
        }

        /// <summary>
        /// Returns null here. GetPredictObjectDates then returns an empty result, and
        /// GetNotification returns NORMAL.
        /// </summary>
        public virtual PrmMileagesOnPeriod GetFullPrmMileages(Guid device, CancellationToken ct) => null;

        /// <summary>
        /// Sums each parameter's values over the files in their array order. Before the first
        /// non-null value a total stays null; after it, null values add 0. For example, Hours
        /// values null, 10, null, 5 give null, 10, 10 and then 15.
        /// </summary>
        protected static PrmMileagesOnPeriod CalculateFullMileage(FileMileage[] mileages, CancellationToken ct)
        {
            if (mileages == null || !mileages.Any()) return null;

            DateTime start = DateTime.MinValue;
            DateTime end = DateTime.MinValue;
            int index = 0;

            DateTime defaultParamsDate = DateTime.UtcNow;
            // Every parameter name in any file gets an entry dated now, including names that
            // appear only in files skipped by the loop.
            Dictionary<string, PrmMileage> pma = mileages.SelectMany(a => a.Parameters)
                .Select(a => a.Name).Distinct()
                .ToDictionary(a => a, a => new PrmMileage(a, defaultParamsDate, null));

            for (int i = 0; i < mileages.Length; i++)
            {
                FileMileage file = mileages[i];
                // Cancellation stops the summing early, but the partial totals are still returned.
                if (ct.IsCancellationRequested) break;
                // Stops at the first file that starts after the current UTC time; later files are
                // not examined.
                if (defaultParamsDate < file.StartDate) break;

                for (int j = 0; j < file.Parameters.Length; j++)
                {
                    PrmMileage parameter = file.Parameters[j];
                    if (ct.IsCancellationRequested) break;
                    if (pma[parameter.Name].Value != null)
                    {
                        PrmMileage mileageResult = pma[parameter.Name];
                        double? value = mileageResult.Value;
                        double arg2 = parameter.Value ?? 0;
                        mileageResult.Value = (value != null) ? value.GetValueOrDefault() + arg2 : null;
                    }
                    else
                    {
                        pma[parameter.Name].Value = parameter.Value;
                    }
                }
                index++;
            }
            // When no file was processed, start and end both stay DateTime.MinValue.
            if (index > 0)
            {
                start = mileages[0].StartDate;
                // The period ends at the last processed file, not at the last file in the array.
                end = mileages[index - 1].EndDate;
            }

            return new PrmMileagesOnPeriod(pma.Values.ToArray(), start, end);
        }

        /// <summary>
        /// Gives "propName.valueName", or just propName when valueName is null.
        /// </summary>
        private static string CreateDeviceProperty(string propName, string valueName = null)
        {
            return valueName == null ?
                propName :
                propName + "." + valueName;
        }

        /// <summary>
        /// Elapsed time since the initial date in UTC. When none is stored, startDateTime is
        /// subtracted from UtcNow as given.
        /// </summary>
        public TimeSpan GetCurrentValueForDateTime(Guid device, DateTime startDateTime)
        {
            DateTime? init = GetInitialValueDateTimeUtc(device);
            DateTime currentTime = DateTime.UtcNow;
            return currentTime.Subtract(init ?? startDateTime);
        }

        /// <summary>
        /// A missing list, missing parameter or null mileage gives a value of 0 dated now. The
        /// correction is passed along in every case.
        /// </summary>
        public ParameterValue GetCurrentValue(Guid device, string paramName, PrmMileage[] prmMileages)
        {
            double correction = GetCorrection(device, paramName);
            if (prmMileages == null)
            {
                return new ParameterValue(paramName, DateTime.UtcNow, 0, correction);
            }

            PrmMileage pm = prmMileages.FirstOrDefault(p => p.Name == paramName);
            if (pm == null || !pm.Value.HasValue)
            {
                return new ParameterValue(paramName, DateTime.UtcNow, 0, correction);
            }

            return new ParameterValue(paramName, pm.Date, pm.Value.Value, correction);
        }

        /// <summary>
        /// The deadline is the last inspection date, else the initial date in UTC, else startTime,
        /// extended by Interval through AddDoubleValue. The result is deadline minus currTime and
        /// is negative when overdue.
        /// </summary>
        public TimeSpan GetLeftValueForDateTime(Guid device, InspectedObject inspectedObject,
            TechControlParameter parameter, DateTime startTime, DateTime currTime)
        {
            DateTime? inspection = GetLastInspectionDateTime(device, inspectedObject.Name);
            DateTime? init = GetInitialValueDateTimeUtc(device);
            DateTime timeBorder = (inspection != null ? inspection.GetValueOrDefault() :
                init.GetValueOrDefault(startTime)).AddDoubleValue(parameter.Interval);
            return timeBorder.Subtract(currTime);
        }

        /// <summary>
        /// Remaining amount is the last inspected value plus Interval minus the current total, with
        /// the correction added to both values. For example, Interval 500, correction 200, last
        /// inspection 900 and current 1000 give 1100 + 500 - 1200 = 400. Without an inspection
        /// record the first term is 0, giving 500 - 1200 = -700.
        /// </summary>
        public double GetLeftValue(Guid device, InspectedObject inspectedObject, TechControlParameter parameter, PrmMileage[] prmMileages)
        {
            double correction = GetCorrection(device, parameter.Name);

            if (prmMileages == null)
            {
                return parameter.Interval - correction;
            }

            PrmMileage pm = prmMileages.FirstOrDefault(p => p.Name == parameter.Name);

            if (pm == null)
            {
                return parameter.Interval - correction;
            }

            double? lastInspecValue = GetLastParameterValue(device, inspectedObject.Name, parameter.Name);
            double adjustedLastInspecValue = lastInspecValue.HasValue ? lastInspecValue.GetValueOrDefault() + correction : 0;
            double currentValue = pm.Value.GetValueOrDefault() + correction;
            return adjustedLastInspecValue + parameter.Interval - currentValue;
        }

        /// <summary>
        /// For example, current 1000 with a stored correction of 200 gives 1200.
        /// </summary>
        public double CalcTotalValue(Guid device, string parameter, double current) => current + GetCorrection(device, parameter);

        /// <summary>
        /// Predicts, for each inspected object, the earliest date at which any of its parameters
        /// runs out. Mileage parameters use an hourly rate over the history period. For example,
        /// 240 used over 480 hours is 0.5 per hour, so 100 left gives now plus 200 hours. The
        /// history period must last at least 24 hours.
        /// </summary>
        public Dictionary<string, DateTime> GetPredictObjectDates(Guid device)
        {
            Dictionary<string, DateTime> res = new Dictionary<string, DateTime>();

            DateTime currTime = DateTime.UtcNow;

            InspectedObject[] objs = _shell.GetInspectedObjects(device);
            if (objs == null || objs.Length == 0)
            {
                return res;
            }

            PrmMileagesOnPeriod history = GetFullPrmMileages(device, CancellationToken.None);
            if (history == null)
            {
                return res;
            }

            DateTime currentDate = history.End;
            TimeSpan timeInPeriod = currentDate.Subtract(history.Start);
            double hoursInPeriod = timeInPeriod.TotalHours;
            if (hoursInPeriod < 24)
            {
                return res;
            }

            // Hours from the period end back to DateTime.MinValue (negative) and forward to
            // DateTime.MaxValue; predictions outside this range are skipped.
            timeInPeriod = DateTime.MinValue.Subtract(history.End);
            double minHours = timeInPeriod.TotalHours;
            timeInPeriod = DateTime.MaxValue.Subtract(history.End);
            double maxHours = timeInPeriod.TotalHours;

            PrmMileage[] mileages = history.Mileages;
            int i = 0;
            Dictionary<string, double> usedPrmPerHour = new Dictionary<string, double>();

            while (i < mileages.Length)
            {
                PrmMileage mileage = mileages[i];
                // A null total gives a rate of 0, which the loop below skips.
                usedPrmPerHour[mileage.Name] = (mileage.Value ?? 0) / hoursInPeriod;
                i++;
            }
            System.DateTime minDate = System.DateTime.MinValue;
            foreach (InspectedObject obj in objs)
            {
                DateTime minObjTime = DateTime.MaxValue;

                TechControlParameter[] objParams = obj.Parameters;
                int j = 0;

                while (j < objParams.Length)
                {
                    TechControlParameter param = objParams[j];
                    if (string.IsNullOrWhiteSpace(param.Name))
                    {
                        j++;
                        continue;
                    }

                    DateTime paramPredictTime;
                    if (param.Name != "DateTime")
                    {
                        // A parameter without a total leaves prmPerHour at 0 and is skipped by the
                        // next check.
                        _ = usedPrmPerHour.TryGetValue(param.Name, out double prmPerHour);
                        if (prmPerHour <= 0)
                        {
                            j++;
                            continue;
                        }

                        double leftValue = GetLeftValue(device, obj, param, history.Mileages);
                        // An overdue mileage parameter gives no prediction, whereas an overdue
                        // DateTime parameter yields a past date.
                        if (leftValue < 0)
                        {
                            j++;
                            continue;
                        }

                        double paramPredictHours = leftValue / prmPerHour;
                        if (paramPredictHours < minHours || paramPredictHours > maxHours)
                        {
                            j++;
                            continue;
                        }

                        paramPredictTime = currTime.AddHours(paramPredictHours);
                    }
                    else
                    {
                        TimeSpan leftValue = GetLeftValueForDateTime(device, obj, param, history.Start, currTime);
                        paramPredictTime = currTime + leftValue;
                    }
                    if (paramPredictTime < minObjTime)
                    {
                        minObjTime = paramPredictTime;
                    }

                    j++;
                }
                // Objects where no parameter gave a prediction keep DateTime.MaxValue and are left
                // out of the result.
                if (minObjTime != minDate && minObjTime != DateTime.MaxValue)
                {
                    res[obj.Name] = minObjTime;
                }
            }
            return res;
        }

        /// <summary>
        /// Rates every parameter of every inspected object and returns the worst level found.
        /// Without inspected objects or history it returns NORMAL.
        /// </summary>
        public InspectionNotification GetNotification(Guid device)
        {
            InspectedObject[] objs = _shell.GetInspectedObjects(device);
            if (objs == null || objs.Length == 0)
            {
                return InspectionNotification.NORMAL;
            }

            PrmMileagesOnPeriod history = GetFullPrmMileages(device, CancellationToken.None);
            if (history == null)
            {
                return InspectionNotification.NORMAL;
            }

            List<InspectionNotification> notifications = new List<InspectionNotification>();
            // The history start is the fallback for the elapsed-time deadline when neither an
            // inspection nor an initial date exists.
            DateTime initTime = history.Start, currTime = DateTime.UtcNow;
            int i = 0;
            while (true)
            {
                if (i >= objs.Length) break;
                InspectedObject obj = objs[i];
                TechControlParameter[] parameters = obj.Parameters;
                int j = 0;
                while (j < parameters.Length)
                {
                    TechControlParameter parameter = parameters[j];

                    if (parameter.Name == Modules.TechControl.TechControl.DT)
                    {
                        TimeSpan leftValue = GetLeftValueForDateTime(device, obj, parameter, initTime, currTime);
                        notifications.Add(CalculateNotifications(parameter, leftValue));
                    }
                    else
                    {
                        double leftValue = GetLeftValue(device, obj, parameter, history.Mileages);
                        notifications.Add(CalculateNotifications(parameter, leftValue));
                    }
                    j++;
                }
                i++;
            }

            return CalculateNotifications(notifications);
        }

        /// <summary>
        /// ALERT when the remaining value is at most Alert, else REMINDER when at most Reminder,
        /// else NORMAL. For example, Alert 10, Reminder 50 and 30 remaining give REMINDER. The
        /// while loop returns on its first pass, so it acts as an if.
        /// </summary>
        private static InspectionNotification CalculateNotifications(TechControlParameter param, double leftValue)
        {
            double left = leftValue;
            double alert = param.Alert;
            while (left <= alert)
            {
                return InspectionNotification.ALERT;
            }
            if (leftValue <= param.Reminder)
            {
                return InspectionNotification.REMINDER;
            }
            return InspectionNotification.NORMAL;
        }

        /// <summary>
        /// Compares the predicted date with now plus Alert and now plus Reminder, both extended
        /// through AddDoubleValue in the same unit as Interval. The UTC time is read again here and
        /// not taken from the caller.
        /// </summary>
        private static InspectionNotification CalculateNotifications(TechControlParameter param, TimeSpan leftValue)
        {
            DateTime curr = DateTime.UtcNow;
            DateTime paramPredictTime = curr + leftValue;

            if (paramPredictTime <= DateTimeExtentions.AddDoubleValue(curr, param.Alert))
            {
                return InspectionNotification.ALERT;
            }
            if (paramPredictTime <= DateTimeExtentions.AddDoubleValue(curr, param.Reminder))
            {
                return InspectionNotification.REMINDER;
            }
            return InspectionNotification.NORMAL;
        }

        /// <summary>
        /// The inspections recorded for a device, oldest first: the entries of its Inspection table, each with its
        /// date (UTC), the inspection's name (the entry's value) and its comment; null when none is recorded.
        /// </summary>
        protected InspectionHistory[] CalcInspectionsHistory(Guid device)
        {
            PropertyTableItem[] items = GetTableItems(device, INSP, null);
            if (items.Length == 0)
            {
                return null;
            }
            // Entries without a start date are dropped before the list is sorted oldest first.
            return items.Where(i => i.startDT.HasValue).OrderBy(i => i.startDT.Value)
                .Select(i => new InspectionHistory(i.startDT.Value, Convert.ToString(i.value), i.comment)).ToArray();
        }

        /// <summary>
        /// ALERT outranks REMINDER, which outranks NORMAL; an empty collection gives NORMAL.
        /// </summary>
        private static InspectionNotification CalculateNotifications(ICollection<InspectionNotification> values)
        {
            if (values.Contains(InspectionNotification.ALERT))
            {
                return InspectionNotification.ALERT;
            }
            if (values.Contains(InspectionNotification.REMINDER))
            {
                return InspectionNotification.REMINDER;
            }
            return InspectionNotification.NORMAL;
        }
    }
}
