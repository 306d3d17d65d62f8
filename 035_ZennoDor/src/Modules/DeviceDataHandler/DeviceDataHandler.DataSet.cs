/*
 * Builds report rows from device data. initializeGauges reads each gauge's value at one time
 * position from the global device parameter arrays. It turns switch readings into SwitchPrm
 * objects or descriptions, sets sentinel values to null and formats the result into a dictionary
 * keyed by gauge name. addValuesToDataSet takes such a dictionary, adds one new record and writes
 * each entry into it, converting a value's type when a direct set fails. The nested classes only
 * hold related fields together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.ReportDynamicData;
using ZennoDor.Classes;
using DryIoc;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Implements logic for handling loaders' data using device parameters.
    /// Calculates parameter values for reports.
    /// </summary>
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Calculates gauges' values at a time position and stores them by gauge names.
        /// </summary>
        /// <param name="gaugeValues">Gauges' expressions and metadata</param>
        /// <param name="globalDevicePrms">Indexed global device parameters</param>
        /// <param name="values">Values storage</param>
        /// <param name="curIndex">Values' time position index</param>
        /// <param name="reportDataSet">Report data set</param>
        private static void initializeGauges
            (
                IZennoDor zennoDor,
                AddressDisplayPriority apt,
                bool ignoreNullables,
                IDisposable disposable,
                List<GaugeInfo> gaugeValues,
                Array[] globalDevicePrms,
                Dictionary<string, object> values,
                int curIndex,
                ReportDataSet reportDataSet
            )
        {
            // A gauge whose own ignoreNullables flag is set is skipped entirely. The method
            // parameter with the same name is separate and is only passed on to the address
            // lookup.
            foreach (var ginf in gaugeValues.Where(static ginf => !ginf.ignoreNullables))
            {
                // The gauge's expression reads its parameter array at curIndex. For switches, the
                // code below may replace this value or wrap it.
                object val = ginf.calculateExprFunc(globalDevicePrms[ginf.devParIndex], curIndex);

                if (ginf.isSwitch)
                {
                    // The int array five slots after the gauge's parameter holds the switch's
                    // device value for each time position. Each branch below handles a device
                    // value of 0 separately.
                    var deviceValue = ((int[])globalDevicePrms[ginf.devParIndex + 5])[curIndex];

                    switch (ginf.strFmt)
                    {
                        case "Digital switch":
                            if (deviceValue != 0)
                            {
                                int[] indexes = (int[])globalDevicePrms[ginf.devParIndex + 2];
                                // SwitchPrm combines the computed value, the index from the int
                                // array two slots after the parameter, and the device value.
                                val = new SwitchPrm(val, indexes[curIndex], deviceValue);
                            }
                            else if (reportDataSet.PropertyDictionary[ginf.gaugeName] == typeof(string))
                            {
                                // A device value of 0 becomes a dash only when the report column
                                // is a string. For any other column type the computed value stays.
                                val = "-";
                            }
                            break;
                        case "Analog switch":
                            // For an analog switch, device value 0 takes the first out-of-range
                            // description. A value n from 1 to analogSwitches.Length takes
                            // description n-1 and the index at curIndex; for example, 3 picks
                            // analogSwitches[2]. Larger values keep an empty name and index 0.
                            var valueName = string.Empty;
                            var valueIndex = 0;
                            if (deviceValue == 0)
                            {
                                if (ginf.switchesOutOfRange != null)
                                    valueName = ginf.switchesOutOfRange[0].description;
                            }
                            else
                            {
                                if (ginf.analogSwitches != null)
                                    if (deviceValue <= ginf.analogSwitches.Length)
                                    {
                                        int[] indexes2 = (int[])globalDevicePrms[ginf.devParIndex + 2];
                                        valueName = ginf.analogSwitches[deviceValue - 1].description;
                                        valueIndex = indexes2[curIndex];
                                    }
                            }
                            // The computed value is always discarded here. The SwitchPrm holds
                            // only the name, index and device value.
                            val = new SwitchPrm(valueName, valueIndex, deviceValue);
                            break;
                        default:
                            // Other formats produce text only for enumerable gauges with a string
                            // column. Any non-zero device value shows outOfRangeSwitch when it is
                            // set, ahead of the analogSwitches lookup. Otherwise the computed
                            // value is kept.
                            if (ginf.enumerable)
                            {
                                if (reportDataSet.PropertyDictionary[ginf.gaugeName] == typeof(string))
                                {
                                    if (deviceValue == 0)
                                    {
                                        val = "-";
                                    }
                                    else if (ginf.outOfRangeSwitch is not null)
                                    {
                                        val = ginf.outOfRangeSwitch.description;
                                    }
                                    else
                                    {
                                        if (ginf.analogSwitches is not null)
                                            if (deviceValue <= ginf.analogSwitches.Length)
                                            {
                                                val = ginf.analogSwitches[deviceValue - 1].description;
                                            }
                                    }
                                }
                            }
                            break;
                    }
                }

                // The formatters are resolved again from the container's current scope for every
                // gauge.
                var formatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();

                // Sentinel values become null so the report shows no value: NaN or infinite
                // doubles, DateTime.MinValue and TimeSpan.MinValue.
                switch (val)
                {
                    case double doubleValue:
                        {
                            if (double.IsNaN(doubleValue) || double.IsInfinity(doubleValue))
                            {
                                val = null;
                            }
                            break;
                        }
                    case DateTime dateTimeValue:
                        {
                            if (dateTimeValue == DateTime.MinValue)
                            {
                                val = null;
                            }
                            break;
                        }
                    case TimeSpan timeSpanValue:
                        {
                            if (timeSpanValue == TimeSpan.MinValue)
                            {
                                val = null;
                            }
                            break;
                        }
                    case Quadro<Guid>:
                        {
                            // A Quadro<Guid> is turned into its string form using no format.
                            val = formatters.ToCustomString(val, null);
                            break;
                        }
                    case Location location:
                        {
                            // A location shows the out-of-range description when one is set.
                            // Otherwise it is resolved to an address using the gauge's switches
                            // and format, the display priority and the caller's flags.
                            val = ginf.outOfRangeSwitch is not null
                                ? ginf.outOfRangeSwitch.description
                                : zennoDor.GetAddressFromLocation(location, ginf.analogSwitches, apt, ginf.strFmt, ignoreNullables, disposable);
                            break;
                        }
                }

                // When strFmt is set, the final value goes through the formatters with that
                // format. For switch gauges this is the switch kind name, such as "Digital
                // switch". A repeated gauge name overwrites the earlier entry.
                values[ginf.gaugeName] = ginf.strFmt == null ? val : formatters.ToCustomString(val, ginf.strFmt);
            }
        }

        /// <summary>
        /// Adds data of a track into a report data set.
        /// </summary>
        /// <param name="dataSet">Report dataset</param>
        /// <param name="values">Data fields' values stored by their names</param>
        private static void addValuesToDataSet(ReportDataSet dataSet, Dictionary<string, object> values)
        {
            // Each call adds exactly one record, and every dictionary key is written as a property
            // of it.
            var rec = dataSet.AddNewRecord();
            foreach (var val in values)
            {
                // A direct set is tried first. Any exception leads to the conversion attempt
                // below.
                try { rec.SetPropertyValue(val.Key, val.Value); }
                catch
                {
                    try
                    {
                        var value = val.Value;
                        // A null value that failed to set triggers no further attempt or error, so
                        // that property stays unset and the loop goes on.
                        if (value != null)
                        {
                            var type = value.GetType();
                            Type? dataType = null;
                            if (dataSet.PropertyDictionary.ContainsKey(val.Key))
                                dataType = dataSet.PropertyDictionary[val.Key];

                            // Conversion runs only when the column type is known, differs from the
                            // value's type and the value is IConvertible. For example, an int 5
                            // for a double column becomes 5.0 before the second set.
                            if ((dataType != null) && (type != dataType) && (value is IConvertible))
                            {
                                value = Convert.ChangeType(value, dataType);
                                rec.SetPropertyValue(val.Key, value);
                                continue;
                            }

                            // Rethrows the exception from the first set, which the outer catch
                            // then wraps.
                            throw;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failed conversions and failed second sets also end here. The message
                        // names the key and the value's runtime type, or "null".
                        throw new Exception($"Out of range exception: {val.Key} cannot be assigned {val.Value?.GetType().Name ?? "null"}\n{ex.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Holds two indexes together with an ElementNode.
        /// </summary>
        private class NodeEntry
        {
            public int firstIndex;
            public int secondIndex;
            public ElementNode node;

            public NodeEntry(int firstIndex, int secondIndex, ElementNode node)
            {
                this.firstIndex = firstIndex;
                this.secondIndex = secondIndex;
                this.node = node;
            }
        }

        private struct LookupCursor
        {
            internal int current;
            internal int next;

            /// <summary>
            /// Both positions start at the same value p.
            /// </summary>
            public LookupCursor(int p)
            {
                current = p;
                next = p;
            }
        }

        /// <summary>
        /// Bundles the parameter, the current indexes and position, and the loader and gauge value
        /// lists, so they travel as one argument.
        /// </summary>
        private class LookupArgs
        {
            public DeviceParameter parameter;
            public CrdIndependentFields curIndexes;
            public int curIndex;
            public ValInfoLists loaderValues;
            public ValInfoLists gaugeValues;

            public LookupArgs(DeviceParameter parameter, CrdIndependentFields curIndexes, int curIndex, ValInfoLists loaderValues, ValInfoLists gaugeValues)
            {
                this.parameter = parameter;
                this.curIndexes = curIndexes;
                this.curIndex = curIndex;
                this.loaderValues = loaderValues;
                this.gaugeValues = gaugeValues;
            }
        }

        /// <summary>
        /// Groups a trip's statuses, stage arrays, global device parameters and the four kinds of
        /// field arrays.
        /// </summary>
        private class TripArrays
        {
            public TrackStatusesInfo statuses;
            public StageArrays stageArrays;
            public Array[] globalDevicePrms;
            public ArrayBox<TripFields>[] analogJumpersFields;
            public ArrayBox<TripFields>[] booleanFields;
            public ArrayBox<TripFields>[] valueInfoFields;
            public ArrayBox<TripFields>[] devicePrmsFields;

            public TripArrays(TrackStatusesInfo statuses, StageArrays stageArrays, Array[] globalDevicePrms, ArrayBox<TripFields>[] analogJumpersFields, ArrayBox<TripFields>[] booleanFields, ArrayBox<TripFields>[] valueInfoFields, ArrayBox<TripFields>[] devicePrmsFields)
            {
                this.statuses = statuses;
                this.stageArrays = stageArrays;
                this.globalDevicePrms = globalDevicePrms;
                this.analogJumpersFields = analogJumpersFields;
                this.booleanFields = booleanFields;
                this.valueInfoFields = valueInfoFields;
                this.devicePrmsFields = devicePrmsFields;
            }
        }
    

        /// <summary>
        /// The fields of one kind kept for a trip, as one array.
        /// </summary>
        private class ArrayBox<T>
        {
            public T[] array;
        }

        /// <summary>
        /// A gauge of the report: how its value is read from the global device parameters and how a switch value is shown.
        /// </summary>
        private class GaugeInfo
        {
            public string gaugeName;
            /// <summary>The index of the gauge's parameter among the global device parameters (its switch arrays follow it).</summary>
            public int devParIndex;
            /// <summary>Reads the value from the parameter's array at an index.</summary>
            public Func<Array, int, object> calculateExprFunc;
            /// <summary>
            /// When set, initializeGauges skips this gauge and writes no value for it.
            /// </summary>
            public bool ignoreNullables;
            /// <summary>
            /// Enables the switch handling, which also reads the parameter arrays at devParIndex+2
            /// (indexes) and devParIndex+5 (device values).
            /// </summary>
            public bool isSwitch;
            /// <summary>
            /// Checked only for switch formats other than the digital and analog ones.
            /// </summary>
            public bool enumerable;
            /// <summary>The kind of switch: "Digital switch", "Analog switch" or another format.</summary>
            public string strFmt;
            /// <summary>
            /// Descriptions looked up by device value minus one, so device value 1 maps to element
            /// 0. Location lookup also receives them.
            /// </summary>
            public DevSwitchPrmStatusInfo[] analogSwitches;
            /// <summary>
            /// Only the first element is read, for an analog switch with device value 0.
            /// </summary>
            public DevSwitchPrmStatusInfo[] switchesOutOfRange;
            /// <summary>
            /// When set, it replaces location addresses and enumerable descriptions for non-zero
            /// device values.
            /// </summary>
            public DevSwitchPrmStatusInfo outOfRangeSwitch;
        }
    }
}
