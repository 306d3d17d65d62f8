/*
 * Builds the chart description for a device from its calculation settings: which parameters are
 * drawn, how they are grouped, and each parameter's range, stripes and switch statuses.
 * getDevPrmsChartInfoArray first creates one candidate entry per settings item, then hands each
 * chartable parameter to updateEventsPanel, which attaches it as a trend to its group's entry or
 * to its own entry. Entries left without trends are dropped. The remaining entries are turned into
 * the result: a group entry becomes one grouped item, and a standalone entry contributes its
 * trends directly. ComputablePrm and ClassicChartGroup exist only to carry this intermediate
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Returns null when the module or calculation settings are missing, or when the device has
        /// no tabular coordinate parameters at all. Otherwise it returns one item per group entry
        /// that got trends, plus one item per trend of each standalone entry.
        /// </summary>
        protected DevPrmsGroupChartInfo[] getDevPrmsChartInfoArray(DataArrays arrays)
        {
            SortedDictionary<string, DevSwitchPrmStatusInfo[]> onStatusesInfoArrays = arrays.valArrays;
            DevSwitchPrmStatusInfo[] offStatusesInfoArray = arrays.computeInfo.initInfo.gfArray;
            // The direct casts throw InvalidCastException when prmsInfo is not a
            // DevPrmInfoExpData.
            ModComSettings mcs = ((DevPrmInfoExpData)arrays.computeInfo.prmsInfo).modComSettings;
            CalcPrmsSettings calcSettings = ((DevPrmInfoExpData)arrays.computeInfo.prmsInfo).calcPrmsSettings;
            bool stationary = ((DevPrmInfoExpData)arrays.computeInfo.prmsInfo).elmDevComSettings.stationary;
            if (mcs == null || calcSettings == null) return null;
            DeviceParameter[] tabularCrdIndParameters = ((DevPrmInfoExpData)arrays.computeInfo.prmsInfo).
                                                          tabularCrdIndParameters;
            DeviceParameter[] tabularCrdDepParameters = ((DevPrmInfoExpData)arrays.computeInfo.prmsInfo).
                                                          tabularCrdDepParameters;
            // Only emptiness matters here: independent and dependent tabular coordinate parameters
            // are counted together, so either list alone is enough to continue.
            if (tabularCrdIndParameters.Concat(tabularCrdDepParameters).Select(p => new ComputablePrm(p)).
                                              ToList().Count == 0) return null;
            DeviceParametersGroup[] devParams = calcSettings.parameters;
            // Every settings item, group or single parameter, gets a candidate entry unless its
            // eventsPanelVisible flag is true; updateEventsPanel can only attach trends to entries
            // created here.
            List<ClassicChartGroup> classicChartGroupList =
                devParams.Where(p => p.eventsPanelVisible != true).Select(p => new ClassicChartGroup(p)).
                          ToList();
            // Only parameters whose display flag is not false are considered for charting.
            IEnumerable<DeviceParameter> parameters = devParams.OfType<DeviceParameter>().Where(p => p.display != false);
            string calcPrmName = null;
            foreach (DeviceParameter eachParameter in parameters)
            {
                ChartType defaultChartType = eachParameter.defaultChartType;
                // A parameter is charted only when it has a default chart type. On stationary
                // devices it must also avoid two specific parameter names and two specific group
                // names.
                if (defaultChartType != ChartType.None && ((!stationary)
                                                           || (eachParameter.name !=
                                                           StringDecoder.Decode(
                                                               "いううおええおういううおおおううええうお",
                                                               62595) &&
                                                           eachParameter.name !=
                                                           StringDecoder.Decode(
                                                               "だだだぢただだだぢだだだだだとだだだだ",
                                                               58256)
                                                           && eachParameter.groupName !=
                                                           StringDecoder.Decode(
                                                               "っっってっっつっっつってっつってて",
                                                               60720)
                                                           && eachParameter.groupName !=
                                                           StringDecoder.Decode(
                                                               "じひぬじじぬひぬひじひじひひひひじ", 63396))))
                {
                    // calcPrmName is threaded through each call and receives the name of the entry
                    // the trend was attached to.
                    calcPrmName = updateEventsPanel(new ComputablePrm(eachParameter, defaultChartType), classicChartGroupList, calcPrmName);
                }
            }
            // Entries that received no trend still have trends null and are removed. The loop runs
            // backwards so RemoveAt does not shift indices still to be visited. Without this, the
            // Sum below and the trends loop would dereference null.
            for (int index = classicChartGroupList.Count - 1; index >= 0; index--)
            {
                if (classicChartGroupList[index].trends == null) classicChartGroupList.RemoveAt(index);
            }
            // one entry per group (holding its trends) and one per trend that stands in no group
            DevPrmsGroupChartInfo[] devPrmChartInfoArr = new DevPrmsGroupChartInfo[
                classicChartGroupList.Sum(p => p.devParam != null ? 1 : p.trends.Count)];
            // Range bounds are evaluated at the last timestamp of the data, or at the current UTC
            // time when there is no time array.
            DateTime lastDT = arrays.udt != null ? arrays.udt.Last() : DateTime.UtcNow;
            int chartIndex = 0;
            foreach (ClassicChartGroup eachClassChartGr in classicChartGroupList)
            {
                ComputablePrm[] trends = eachClassChartGr.trends.ToArray();
                DevPrmChartInfo[] gr = new DevPrmChartInfo[eachClassChartGr.trends.Count];
                int id = 0;
                foreach (ComputablePrm eachTrend in trends)
                {
                    DeviceParameter prm = eachTrend.parameter;
                    double? min = null, max = null;
                    DisplaySettings dispSettings = prm.settings as DisplaySettings;
                    if (dispSettings != null)
                    {
                        // min and max stay null unless the display settings ask for a display
                        // range.
                        if (dispSettings.displayRange)
                        {
                            min = GetParamValue(dispSettings.drMinimalValueVoRP, shellProvider, arrays.computeInfo.guid,
                                                   lastDT);
                            max = GetParamValue(dispSettings.drMaximalValueVoRP, shellProvider, arrays.computeInfo.guid,
                                                   lastDT);
                        }
                    }
                    SwitchSettings switchSettings = prm.settings as SwitchSettings;
                    // Parameters without switch settings fall into the NumberedDefinedUnionTable
                    // branch with no statuses to convert.
                    var onStatusesDefinedType = switchSettings != null
                                                    ? switchSettings.onStatusesDefined
                                                    : StatusesDefinedType.NumberedDefinedUnionTable;
                    var onStatusesDefined = switchSettings != null ? switchSettings.onStatuses : null;
                    var offStatusDefined = switchSettings != null ? switchSettings.offStatus : null;
                    DevSwitchPrmStatusInfo[] onStatusesInfo = null;
                    switch (onStatusesDefinedType)
                    {
                        case StatusesDefinedType.NumberedDefinedUnionTable:
                            // Union-table statuses are converted from the parameter's own
                            // settings.
                            onStatusesInfo = toDevSwitchPrmStatusInfoArray(onStatusesDefined);
                            break;
                        case StatusesDefinedType.NumberedDefinedTable:
                        case StatusesDefinedType.List:
                        case StatusesDefinedType.NumberedList:
                        case StatusesDefinedType.NumberedUnionList:
                        case StatusesDefinedType.NumberedTable:
                        case StatusesDefinedType.NumberedDefinedUnionList:
                        case StatusesDefinedType.Range:
                        case StatusesDefinedType.NumberedRange:
                        case StatusesDefinedType.NumberedUnionRange:
                        case StatusesDefinedType.NumberedDefinedRange:
                            // Statuses for list, range and the other table kinds are looked up by
                            // parameter name in the precomputed value arrays. TryGetValue leaves
                            // onStatusesInfo null when the name is absent, and the lookup is
                            // skipped when the dictionary itself is null.
                            if (onStatusesInfoArrays != null) onStatusesInfoArrays.TryGetValue(prm.name, out onStatusesInfo);
                            break;
                        case StatusesDefinedType.NumberedDefinedCollection:
                            // Collection-defined statuses share the single array from the init
                            // info rather than a per-parameter one.
                            onStatusesInfo = offStatusesInfoArray;
                            break;
                        default:
                            break;
                    }
                    DeviceParametersGroup groupDP = null;
                    // Linear scan over group items only, skipping single parameters; the first
                    // group whose name equals the parameter's group name supplies the caption
                    // shown as the group label, or null when none matches.
                    for (int i = 0; i < devParams.Length; i++)
                    {
                        if (devParams[i] is DeviceParameter) continue;
                        var gr4 =
                            devParams[i];
                        if (gr4.name == prm.groupName)
                        {
                            groupDP = devParams[i];
                            break;
                        }
                    }

                    // gr is sized to the entry's trend count, so id fills it exactly once per
                    // trend in order.
                    gr[id++] = new DevPrmChartInfo
                    {
                        name = prm.name, chartType = eachTrend.chartType, description = prm.caption,
                        group = groupDP != null ? groupDP.caption : null,
                        unit = prm.unit.get(string.Empty, currentLocale), format = prm.format,
                        graphColor = prm.graphColor, ordinate = prm.ordinate.get(string.Empty, currentLocale),
                        lineThickness = prm.lineThickness,
                        stripes = dispSettings == null ? new DisplaySettingsStripe[] { } :
                            dispSettings.Strips != null ? dispSettings.Strips.ToArray() :
                            new List<DisplaySettingsStripe>().ToArray(),
                        min = min, max = max,
                        onStatusesInfo = onStatusesInfo,
                        offStatusInfo = toDevSwitchPrmStatusInfoArray(offStatusDefined)
                    };
                }
                DeviceParametersGroup groupDevParams = eachClassChartGr.devParam;
                if (groupDevParams != null)
                {
                    // A group entry becomes one grouped item holding all its trends. The continue
                    // keeps those trends from also being emitted individually below.
                    devPrmChartInfoArr[chartIndex++] = new DevPrmsGroupChartInfo
                    {
                        name = groupDevParams.name, description = groupDevParams.caption, devPrmInfoArray = gr
                    };
                    continue;
                }

                // A standalone entry contributes its trends as top-level items. For example, a
                // group with three trends plus two standalone parameters yields 1 + 1 + 1 = 3
                // items, matching the array size computed above.
                foreach (var eachDevPrmChartInfo in gr)
                {
                    devPrmChartInfoArr[chartIndex++] = eachDevPrmChartInfo;
                }
            }
            return devPrmChartInfoArr;
        }
    

        /// <summary>
        /// A parameter to chart and the chart type it is drawn with.
        /// </summary>
        private sealed class ComputablePrm
        {
            /// <summary>
            /// The settings item being charted; identity comparison against it is how
            /// updateEventsPanel finds the parameter's own entry.
            /// </summary>
            public readonly DeviceParameter parameter;
            /// <summary>
            /// Chart type used for drawing; defaults to None when only presence matters, as in the
            /// emptiness check above.
            /// </summary>
            public readonly ChartType chartType;

            public ComputablePrm(DeviceParameter parameter, ChartType chartType = ChartType.None)
            {
                this.parameter = parameter;
                this.chartType = chartType;
            }
        }

        /// <summary>
        /// An entry of the charts: a group of parameters (devParam) or a parameter that stands alone (devParam null),
        /// with the trends drawn in it (null while none).
        /// </summary>
        private sealed class ClassicChartGroup
        {
            /// <summary>
            /// The settings item the entry was created from, compared by reference when a parameter
            /// has no matching group entry.
            /// </summary>
            public readonly DeviceParametersGroup source;
            public readonly DeviceParametersGroup devParam;
            /// <summary>
            /// Stays null until the first trend is attached, which lets entries that got nothing be
            /// recognised and removed.
            /// </summary>
            public List<ComputablePrm> trends;

            public ClassicChartGroup(DeviceParametersGroup source)
            {
                this.source = source;
                // devParam is null for a single parameter, which marks the entry as standalone
                // both when matching groups and when sizing the result.
                devParam = source is DeviceParameter ? null : source;
            }
        }

        /// <summary>
        /// Adds the trend to the entry of its group, or to its own entry when it stands in no group;
        /// returns the name of that entry (the last one given when there is none).
        /// </summary>
        private static string updateEventsPanel(ComputablePrm trend, List<ClassicChartGroup> groups, string lastName)
        {
            DeviceParameter parameter = trend.parameter;
            // Matching by group name is tried first. A parameter falls back to its own entry when
            // its group has no entry, for instance because the group's eventsPanelVisible flag is
            // true.
            ClassicChartGroup entry = groups.FirstOrDefault(g => g.devParam != null && g.devParam.name == parameter.groupName)
                ?? groups.FirstOrDefault(g => g.source == parameter);
            // When neither entry exists, the trend is dropped and the previous name is passed back
            // unchanged.
            if (entry == null)
                return lastName;
            if (entry.trends == null)
                entry.trends = new List<ComputablePrm>();
            entry.trends.Add(trend);
            // Returns the source name, which is the group's name for a group entry and the
            // parameter's name for a standalone one.
            return entry.source.name;
        }
    }
}
