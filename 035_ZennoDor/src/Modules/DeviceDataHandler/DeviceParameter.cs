/*
 * Evaluates one configurable device parameter and turns its result into value and status entries
 * for display. ComputeParameterStatuses first runs the parameter's compiled expression, when there
 * is one, through a ValuatorInstance that reads the slots of da.final starting at i2 and raises
 * change flags in the slot at i2 + 1. It then records the parameter's slot indices in the two
 * ValInfoLists. When the value is flagged as changed, it writes the value, a status description
 * and extra display data into the dictionaries keyed by name and by alias. Last, for switch-style
 * settings it picks a status, storing its 1-based number in the int array at i2 + 5. The ref
 * argument lc_cs passes shared field state from one valuator instance to the next, so each new
 * instance starts from the previous one's state.
 */
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Конфигурируемый параметр устройства
    /// </summary>
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        #region внутренние статические поля и методы

        private static readonly DateTime baseDateTime;
        private const double epsilon = 1e-10;
        private const double negativeEpsilon = -1e-10;

        private static readonly ReturnType[][] returnTypes;

        private static readonly ReturnType[][] returnTypesNoMap;

        private static readonly Type[][] parameterTypes;
        private static readonly Type[][] parameterTypesNoMap;
        private static readonly string[][] typeNames;
        private static readonly string[][] typeNamesNoMap;

        #region временная переменная

        private bool _byDesigner;

        #endregion

        private string _alias;
        private string _groupName;
        private string _expression;
        private string _format;
        private DeviceParameterType _type;

        /// <summary>
        /// Slot layout used here, relative to i2 in da.final: i2 holds the value array, i2 + 1 the
        /// ValueUpdateType flags, i2 + 5 an int array whose element 0 receives the chosen status
        /// number, and i2 + 2, i2 + 3, i2 + 4 and i2 + 6 are GPS-track slots. Results under the
        /// name key are added with Add, so that key must not already be in lvl, lvl2 or lvl3, or
        /// Add throws. Alias keys are only added when absent, so the first parameter to claim an
        /// alias keeps it. The int slot at i2 + 5 should hold 0 on entry, because 0 is read as "no
        /// status matched". The method returns a status array only for dynamic sensor, pictogram,
        /// route-segment and element statuses, and null otherwise.
        /// </summary>
        internal static DevSwitchPrmStatusInfo[] ComputeParameterStatuses(IZennoDor ash, FinalFields ff, LocationAddr ra,
            DeviceParameter dp, DataArrays da, ValueUpdateType[] vut, int di, int i2, ref CrdIndependentFields lc_cs,
            Array[][] fr,
            List<int>[] rfl, ValInfoLists lvil, ValInfoLists lvil2, SortedDictionary<string, object> lvl,
            SortedDictionary<string, DevSwitchPrmStatusInfo> lvl2, SortedDictionary<string, DevPrmAddStatusInfo> lvl3,
            SortedDictionary<string, object> lvl21, SortedDictionary<string, DevSwitchPrmStatusInfo> lvl22,
            SortedDictionary<string, DevPrmAddStatusInfo> lvl23)
        {
            // One init-info object, built from the format string, is shared by the main expression
            // and the filtration expression below.
            ParameterInitInfo lvpii = new ParameterInitInfo(dp.format);

            object lvo = null;
            // The value slot and the flags slot are taken from fixed offsets of i2, and every
            // write further down goes through these two arrays.
            Array[] a = da.final;
            Array lva = a[i2];
            ValueUpdateType[] lvvo = a[i2 + 1] as ValueUpdateType[];

            bool lvb = false;
            Dictionary<PeriodicID<string>, GroupOrElementInfo> lvdppig = null;
            Dictionary<PeriodicID<long>, Tuple<GroupOrElementInfo, string>> lvdpilgi_tsi = null;

            // Without a compiled assembly the value stays null and the flags slot is left as the
            // caller set it. lvb stays false and both lookup dictionaries stay null, so element
            // statuses can then only be found in the property tables.
            if (dp.asm.asm != null)
            {
                ValuatorInstance<FinalFields> lvd2 = new ValuatorInstance<FinalFields>(dp.asm, da, lvpii, da.tabularValLists, da.tabularUpdLists, dp.returnType, dp.UsedParams,
                    a.Length, lvil, lvil2, rfl);

                // The new instance copies the modified flags and field values of lc_cs and then
                // replaces it. The filtration valuator below, and any later call that receives the
                // same ref, therefore starts from this instance's state.
                var lvcdf = lvd2.instance as CrdDependentFields;
                lvcdf.copyModifiedFlags(lc_cs);
                lvcdf.copyFrom(lc_cs);
                lc_cs = lvcdf;

                //Если смеси и сходимости получаем здесь, то достаточно писать это только для первого прокси: тот же алгоритм в AddrDevProxy
                lvdppig = lvcdf.elmByStrDict;
                lvdpilgi_tsi = lvcdf.elmByIDDict;

                // The record is set before invocation so the expression reads fields for the
                // current location record.
                lvcdf.setRecord(ra);

                // Both read markers are cleared so that the checks after invocation reflect only
                // this evaluation.
                ff.resetRead();
                ff.resetActualRead();

                // Tabular values for row di are loaded only when the expression uses them, which
                // skips that copy for simple expressions.
                if (lvd2.usesTabularValues || lvd2.usesTabularUpdates) lvd2.setValues(di, 0, a, fr);

                try
                {
                    // The result is written to index 0 of the value array and also read back as an
                    // object. Any exception is swallowed, so a failing expression leaves lvo null
                    // while the change checks below still run.
                    lvd2.instance.___Invoke(lva, 0, ff);
                    lvo = lvd2.instance.___Result;
                }
                catch { }

                // BasicInternalValues is the flag that later gates all dictionary output through
                // lvb1. It is set when fields changed, a property was read, or the final fields
                // were read.
                if (lvcdf.anyChanges || lvcdf.propRead || ff.read)
                {
                    lvvo[0] |= ValueUpdateType.BasicInternalValues;
                }

                if (lvd2.usesTabularValues || lvd2.usesTabularUpdates)
                {
                    lvvo[0] |= lvd2.checkChangesFlags(vut, 0, a);
                }

                // This marks an actual read of final fields. It is passed as the first argument of
                // the DevPrmAddStatusInfo built below.
                if (ff.actual_read)
                {
                    lvb = true;
                }

                // Both the generated instance and its wrapper are disposed. Only the dictionaries
                // captured above and lvo are used afterwards.
                lvd2.instance.Dispose();
                lvd2.dispose();
            }

            // These indices are registered for every parameter, with or without an expression.
            // Every entry added to lvil2 in this method pairs a slot with the same flags slot, i2
            // + 1.
            lvil.u.Add(i2);
            lvil2.u.Add(i2 + 1);

            switch (dp.type)
            {
                // A GPS track adds four more value slots (i2 + 2, 3, 4 and 6), and each is tied to
                // the flags slot at i2 + 1. Offset 5 is skipped here because the status code uses
                // it.
                case DeviceParameterType.GPSTrack:
                    lvil.count.Add(i2 + 2);
                    lvil2.count.Add(i2 + 1);
                    lvil.tcount.Add(i2 + 6);
                    lvil2.tcount.Add(i2 + 1);
                    lvil.duration.Add(i2 + 3);
                    lvil2.duration.Add(i2 + 1);
                    lvil.distance.Add(i2 + 4);
                    lvil2.distance.Add(i2 + 1);

                    break;
                case DeviceParameterType.SwitchParameter:
                    if (dp.settings is ModifiableSettings lvss)
                    {
                        // A filtration expression runs only when filtration is enabled and its
                        // container holds a compiled assembly; when filtration is off, a freshly
                        // constructed container is tested instead.
                        AssemblyContainer lvasm = lvss.valuesFiltration ? lvss.correctAsm : new AssemblyContainer();

                        if (lvasm.asm != null)
                        {
                            ValuatorInstance<FinalFields> lvd2 = new ValuatorInstance<FinalFields>(lvasm, da, lvpii, da.tabularValLists, da.tabularUpdLists,
                                default(ReturnType), dp.UsedParams, a.Length,
                                   lvil, lvil2, rfl);

                            var lvcdf = lvd2.instance as CrdDependentFields;
                            lvcdf.copyModifiedFlags(lc_cs);
                            lvcdf.copyFrom(lc_cs);
                            lc_cs = lvcdf;

                            if (lvd2.usesTabularValues || lvd2.usesTabularUpdates) lvd2.setValues(di, 0, a, fr);

                            // The filter is evaluated only for a value already flagged as changed.
                            // BasicInternalValues is set at this point, so the XOR clears it when
                            // the filter returns false, which suppresses the dictionary output
                            // below; the InitSessProp bit is toggled.
                            if (0 != (lvvo[0] & ValueUpdateType.BasicInternalValues))
                            {
                                try
                                {
                                    var lvbs2 = new bool[1];
                                    lvd2.instance.___Invoke(lvbs2, 0, ff);

                                    if (!lvbs2[0])
                                        lvvo[0] ^= ValueUpdateType.BasicInternalValues | ValueUpdateType.InitSessProp;
                                }
                                catch { }
                            }

                            lvd2.instance.Dispose();
                            lvd2.dispose();
                        }
                    }

                    // Switch parameters register the flags slot as their valid slot, whether or
                    // not a filtration expression exists.
                    lvil.valid.Add(i2 + 1);
                    lvil2.valid.Add(i2 + 1);
                    break;
            }

            bool lvb1 = 0 != (lvvo[0] & ValueUpdateType.BasicInternalValues);
            // Keys join the parameter name, or a nonblank alias, with the key separator and the
            // PropValueState suffix. A whitespace alias gives a null key, and then every alias
            // write is skipped.
            string lvs = dp.name + ExpressionBase.KeySeparator + AddValueType.PropValueState;
            string lvs2 = string.IsNullOrWhiteSpace(dp.alias) ? null : dp.alias + ExpressionBase.KeySeparator + AddValueType.PropValueState;
            // This time is used for the display range bounds and for the property-table lookup of
            // element statuses. A non-null da.udt must not be empty, because Last() throws on an
            // empty sequence.
            DateTime lvdt = da.udt != null ? da.udt.Last() : DateTime.UtcNow;

            if (lvb1)
            {
                // For Location results, the address string is stored in place of the Location, and
                // a status entry is created at once. The switch-status code below then only
                // updates that existing entry's colour and images instead of adding a second one.
                if (dp.returnType == ReturnType.Location)
                {
                    var lvstr = ash.GetAddressFromLocation((Location)lvo, da.computeInfo.initInfo.gfArray,
                        da.computeInfo.addrDisplayPriority, dp.format, da.computeInfo.addDistanceToAddress, da.aga2Obj);

                    lvl.Add(lvs, lvstr);

                    if (lvs2 != null && !lvl21.ContainsKey(lvs2))
                        lvl21.Add(lvs2, lvstr);

                    var lvpsi = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc3.Invoke(lvstr, dp.graphColor, dp.onStatusesDefined);

                    lvl2.Add(lvs, lvpsi);

                    if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                        lvl22.Add(lvs2, lvpsi);
                }
                else
                {
                    lvl.Add(lvs, lvo);

                    if (lvs2 != null && !lvl21.ContainsKey(lvs2))
                        lvl21.Add(lvs2, lvo);
                }

                // The range bounds stay 0 and 0 unless range display is on and both bound
                // references exist. A bound that yields no value also becomes 0 through
                // GetValueOrDefault.
                double lvd = 0d, lvd2 = 0d;
                DisplaySettings lvds = dp.settings as DisplaySettings;

                if (lvds != null && lvds.displayRange && lvds.drMinimalValueVoRP != null && lvds.drMaximalValueVoRP != null)
                {
                    lvd = DeviceDataHandler.GetParamValue(lvds.drMinimalValueVoRP, ash, da.computeInfo.guid, lvdt).GetValueOrDefault();
                    lvd2 = DeviceDataHandler.GetParamValue(lvds.drMaximalValueVoRP, ash, da.computeInfo.guid, lvdt).GetValueOrDefault();
                }

                // The extra status info bundles the actual-read marker, caption, format, unit text
                // in the current language, the range and the status capability flags. The
                // statuses-defined kind is taken only when the settings are SwitchSettings, and is
                // the default otherwise.
                DevPrmAddStatusInfo lvpasi = new DevPrmAddStatusInfo(lvb, dp.caption, dp.format,
                    MultiCaptionExtenders.get(dp.unit, string.Empty, dp.currentLanguage),
                    lvd, lvd2,
                    dp.hasStatuses, dp.hasStatusesWithImage, dp.hasDynamicStatuses,
                    dp.settings is SwitchSettings lvss2 ? lvss2.onStatusesDefined : default(StatusesDefinedType));

                lvl3.Add(lvs, lvpasi);

                if (lvs2 != null && !lvl23.ContainsKey(lvs2))
                    lvl23.Add(lvs2, lvpasi);
            }

            DevSwitchPrmStatusInfo[] a2 = null;

            // Calendar and DateTime results never get a status, so the int slot at i2 + 5 is not
            // touched for them.
            if (dp.returnType != ReturnType.Calendar && dp.returnType != ReturnType.DateTime)
            {
                if (dp.settings is SwitchSettings lvss)
                {
                    int[] lvia = a[i2 + 5] as int[];

                    // Dynamic statuses are built from the value itself, such as sensor types,
                    // geofences or referenced elements. Static statuses come from the configured
                    // on-status list in the else branch.
                    if (dp.hasDynamicStatuses)
                    {
                        switch (lvss.onStatusesDefined)
                        {
                            case StatusesDefinedType.SensorTypes:
                            case StatusesDefinedType.ImplementPictograms:
                            case StatusesDefinedType.RouteSegmentPictograms:
                                {
                                    // Only int, long and byte results qualify. Any other type
                                    // leaves the status number at 0, so the off-status fallback at
                                    // the end may apply.
                                    if (lvo is int || lvo is long || lvo is byte)
                                    {
                                        if (lvss.offStatus != null && lvss.offStatus.Count > 0)
                                        {
                                            var lvssp = lvss.offStatus[0];

                                            // If the value meets the first off-status condition,
                                            // the case is left before the status number is set.
                                            // The fallback below then shows the off status.
                                            if (CompareOperations.compare[(int)lvssp.oper](Convert.ToDouble(lvo), lvssp.value))
                                                break;
                                        }

                                        DevPrmInfoExpData lvdpied =
                                           (DevPrmInfoExpData)da.computeInfo.prmsInfo;

                                        // The description table is chosen by kind: sensor types,
                                        // implement types, or route types for route-segment
                                        // pictograms.
                                        GFTypeDescription[] lvgftda = lvss.onStatusesDefined == StatusesDefinedType.SensorTypes ?
                                            lvdpied.modComSettings.types : lvss.onStatusesDefined == StatusesDefinedType.ImplementPictograms ?
                                            lvdpied.modComSettings.implementTypes : lvdpied.modComSettings.routeTypes;

                                        lvia[0] = 1;

                                        Color[] lvca = ColorProps.lightColorArray;
                                        int c_c2Count = lvca.Length;

                                        // The caption comes from the description whose devID
                                        // equals the value, or else from the value formatted with
                                        // the parameter's format. The colour is taken from the
                                        // light palette by absolute value modulo palette size; for
                                        // example, -7 with a 10-colour palette gives index 7.
                                        int lvi = Convert.ToInt32(lvo);

                                        GFTypeDescription lvgftd = lvgftda.FirstOrDefault(q => q.devID == lvi);

                                        var lvdvf = GlobalSettings.Container.Resolve<IDataViewerFormatters>();

                                        var lvfd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc.Invoke(lvgftd?.caption ?? lvdvf.ToCustomString(
                                                       lvi, dp.format), lvca[(lvi >= 0 ? lvi : -lvi) % c_c2Count].ToArgb(),
                                                       StatusesDefinedType.List, default(Operator), 0d, lvgftd?.image ?? lvss.image, 0);

                                        if (lvb1)
                                        {
                                            lvl2.Add(lvs, lvfd);

                                            if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                                lvl22.Add(lvs2, lvfd);
                                        }

                                        a2 = new DevSwitchPrmStatusInfo[] { lvfd };
                                        break;
                                    }

                                    break;
                                }

                            // The value is treated as a bit mask. Each on-status whose bit is set
                            // adds its caption, joined with ", ", its image with hue 0 and, if not
                            // transparent, its colour to an average. For example, ARGB
                            // (255,200,0,0) and (255,0,0,100) average to (255,100,0,50). If no bit
                            // is set, the caption is null and the colour Transparent, but the
                            // status number is still 1, so no off-status fallback follows.
                            case StatusesDefinedType.RouteSegmentTypes:
                                {
                                    if ((lvo is int || lvo is long || lvo is byte) &&
                                        (lvss.onStatuses != null && lvss.onStatuses.Any()))
                                    {
                                        int lvis = Convert.ToInt32(lvo);
                                        lvia[0] = 1;

                                        string lvs3 = null;
                                        int lvi = 0, lvi2 = 0, lvi3 = 0, lvi4 = 0, lvi5 = 0;

                                        var lvsl = new List<string>();
                                        var lvil3 = new List<int>();

                                        for (int i = 0; i < lvss.onStatuses.Count; i++)
                                        {
                                            var lvsp2 = lvss.onStatuses[i];

                                            if (0 != (lvis & (1L << lvsp2.bit)))
                                            {
                                                if (lvs3 == null)
                                                    lvs3 = lvsp2.caption;
                                                else lvs3 += ", " + lvsp2.caption;

                                                var lvc = Color.FromArgb(lvsp2.color);

                                                if (lvc != Color.Transparent)
                                                {
                                                    lvi += lvc.R;
                                                    lvi2 += lvc.G;
                                                    lvi3 += lvc.B;
                                                    lvi4 += lvc.A;
                                                    lvi5++;
                                                }

                                                lvsl.Add(lvsp2.image);
                                                lvil3.Add(0);
                                            }
                                        }

                                        var lvfd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc2.Invoke(lvs3, (lvi5 > 0 ?
                                            Color.FromArgb(lvi4 / lvi5, lvi / lvi5, lvi2 / lvi5, lvi3 / lvi5) :
                                            Color.Transparent).ToArgb(), StatusesDefinedType.List,
                                            lvsl, lvil3);

                                        if (lvb1)
                                        {
                                            lvl2.Add(lvs, lvfd);

                                            if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                                lvl22.Add(lvs2, lvfd);
                                        }

                                        a2 = new DevSwitchPrmStatusInfo[] { lvfd };
                                        break;
                                    }

                                    break;
                                }

                            case StatusesDefinedType.Devices:
                            case StatusesDefinedType.Drivers:
                            case StatusesDefinedType.Implements:
                            case StatusesDefinedType.Tasks:
                                {
                                    // A non-empty Guid is resolved in three steps. First it is
                                    // matched in the id-keyed element dictionary, whose tuple's
                                    // second item is the identifier. Next it is matched in the
                                    // string-keyed dictionary, whose key id is the identifier.
                                    // Last it is looked up in the property table for the kind. If
                                    // every step fails, no status is chosen and the off fallback
                                    // can apply.
                                    if (lvo is Guid lvg && lvg != Guid.Empty)
                                    {
                                        GroupOrElementInfo lvgoei = null;
                                        string lvs5 = null;

                                        if (lvdpilgi_tsi != null)
                                        {
                                            var lvt2 = lvdpilgi_tsi.Values.FirstOrDefault(q => q.Item1.GUID == lvg);

                                            if (lvt2 != null)
                                            {
                                                lvgoei = lvt2.Item1;
                                                lvs5 = lvt2.Item2;
                                            }
                                        }

                                        if (lvgoei == null)
                                        {
                                            if (lvdppig != null)
                                            {
                                                var lvkvp = lvdppig.FirstOrDefault(q => q.Value?.GUID == lvg);

                                                if (lvkvp.Value != null)
                                                {
                                                    lvgoei = lvkvp.Value;
                                                    lvs5 = lvkvp.Key.id;
                                                }
                                            }
                                        }

                                        if (lvgoei == null)
                                        {
                                            if (!selectProp(da.computeInfo.initInfo, lvss.onStatusesDefined)
                                                .TryGetValue(lvg, out var lvpt))
                                                break;

                                            var lvptia = lvpt.Entries;
                                            if (lvptia.Length == 0) break;

                                            // The entry found must actually cover the update time,
                                            // with a start at or before it and an end, if any,
                                            // after it. Otherwise the Guid is treated as
                                            // unresolved.
                                            int lvi7 = lvpt.GetNearestEntryIndex(lvdt, PositionType.Start);

                                            if (lvdt < lvptia[lvi7].startDT || (lvptia[lvi7].endDT != null && lvdt >= lvptia[lvi7].endDT))
                                                break;

                                            var lvtgoi = ((Tuple<GroupOrElementInfo, string>)lvptia[lvi7].value);
                                            lvgoei = lvtgoi.Item1;
                                            lvs5 = lvtgoi.Item2;
                                        }

                                        // Defaults are red and an empty image, both replaced by
                                        // the first off status's colour and image when one exists.
                                        // Image properties of the element then override them: a
                                        // nonzero hue replaces the colour, and the image is
                                        // replaced whenever properties are returned.
                                        int lvi2 = Color.Red.ToArgb();

                                        if (lvss.offStatus != null && lvss.offStatus.Count > 0)
                                            lvi2 = lvss.offStatus[0].color;

                                        string lvs3 = lvss.offStatus != null && lvss.offStatus.Count > 0 ? lvss.offStatus[0].image : string.Empty;

                                        ElementType lvet = lvss.onStatusesDefined == StatusesDefinedType.Devices ? ElementType.Devices :
                                            lvss.onStatusesDefined == StatusesDefinedType.Drivers ? ElementType.Drivers :
                                            lvss.onStatusesDefined == StatusesDefinedType.Implements ? ElementType.Implements :
                                            ElementType.Tasks;

                                        int lvi = 0;
                                        int lvi3 = lvi2;
                                        string lvs4 = lvs3;

                                        var lvip = ash.GetImageProps(lvet, lvgoei.GUID);

                                        if (lvip != null)
                                        {
                                            lvi = lvip.hue;

                                            if (lvi != 0) lvi3 = lvi;
                                            lvs4 = lvip.image;
                                        }

                                        lvia[0] = 1;

                                        var lvfd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc.Invoke(lvgoei.Name, lvi3,
                                            lvss.onStatusesDefined, default(Operator), 0d, lvs4, lvi);

                                        // The status keeps the element's GUID and identifier, so
                                        // it can be traced back to the element it shows.
                                        lvfd.ID = (Quadro<Guid>)lvgoei.GUID;
                                        lvfd.identifier = lvs5;

                                        if (lvb1)
                                        {
                                            lvl2.Add(lvs, lvfd);

                                            if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                                lvl22.Add(lvs2, lvfd);
                                        }

                                        a2 = new DevSwitchPrmStatusInfo[] { lvfd };
                                    }

                                    break;
                                }

                            // The geofence status map gives a 1-based index into gfArray. Guid
                            // results are converted to Quadro<Guid> before lookup, and other
                            // return types keep 0. For example, a lookup result of 3 stores status
                            // number 3 and uses gfArray[2]. A missing key gives 0, which leaves
                            // the off-status fallback possible.
                            case StatusesDefinedType.GeoFenceStatuses:
                                {
                                    if (da.computeInfo.initInfo.gfStatuses == null)
                                        break;

                                    int lvi6 = 0;

                                    if (lvo != null)
                                    {
                                        switch (dp.returnType)
                                        {
                                            case ReturnType.Guid:
                                                da.computeInfo.initInfo.gfStatuses.TryGetValue((Quadro<Guid>)(Guid)lvo, out lvi6);
                                                break;

                                            case ReturnType.Quadro:
                                                da.computeInfo.initInfo.gfStatuses.TryGetValue((Quadro<Guid>)lvo, out lvi6);
                                                break;
                                        }
                                    }

                                    if (lvi6 > 0)
                                    {
                                        lvia[0] = lvi6;

                                        if (lvb1)
                                        {
                                            var lvfdi = da.computeInfo.initInfo.gfArray[lvi6 - 1];
                                            lvl2.Add(lvs, lvfdi);

                                            if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                                lvl22.Add(lvs2, lvfdi);
                                        }

                                        break;
                                    }

                                    break;
                                }
                        }

                    }
                    else if (lvss.onStatuses != null && lvss.onStatuses.Any())
                    {
                        var lvsl = lvss.onStatuses;
                        double lvd = 0;

                        // Non-numeric results are reduced to a number before comparison. A
                        // TimeSpan becomes its total seconds. Guid, Quadro, string and Coordinates
                        // become 0 when empty and 1 otherwise, and a Location becomes 1 only when
                        // it has an address. A null result stays 0.
                        if (lvo != null)
                        {
                            switch (dp.returnType)
                            {
                                case ReturnType.TimeSpan:
                                    lvd = ((TimeSpan)lvo).TotalSeconds;
                                    break;

                                case ReturnType.Guid:
                                    lvd = Guid.Empty == (Guid)lvo ? 0 : 1;
                                    break;

                                case ReturnType.Quadro:
                                    lvd = Quadro<Guid>.Empty == (Quadro<Guid>)lvo ? 0 : 1;
                                    break;

                                case ReturnType.String:
                                    lvd = string.IsNullOrEmpty((string)lvo) ? 0 : 1;
                                    break;

                                case ReturnType.Coordinates:
                                    lvd = Coordinates.Empty == (Coordinates)lvo ? 0 : 1;
                                    break;

                                case ReturnType.Location:
                                    lvd = ((Location)lvo).HasAddress ? 1 : 0;
                                    break;

                                default:
                                    lvd = Convert.ToDouble(lvo);
                                    break;
                            }
                        }

                        // The first matching status wins and its 1-based position is stored. For
                        // example, with conditions "value > 100" then "value > 50", a value of 70
                        // matches the second one and stores 2. When the value is not flagged as
                        // changed, only that number is recorded.
                        for (int i = 0; i < lvsl.Count; i++)
                        {
                            var lvsp2 = lvsl[i];

                            if (CompareOperations.compare[(int)lvsp2.oper](lvd, lvsp2.value))
                            {
                                lvia[0] = (i) + 1;

                                if (!lvb1)
                                    break;

                                var lvfd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc.Invoke(lvsp2.caption, lvsp2.color,
                                    StatusesDefinedType.List, lvsp2.oper, lvsp2.value, lvsp2.image, 0);

                                // For Location results the name key already holds the address
                                // status, so only its colour and images are copied. Adding another
                                // entry would throw on the duplicate key.
                                if (dp.returnType != ReturnType.Location)
                                {
                                    lvl2.Add(lvs, lvfd);

                                    if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                        lvl22.Add(lvs2, lvfd);
                                }
                                else
                                {
                                    var lvda = lvl2[lvs];
                                    lvda.color = lvfd.color;
                                    lvda.imageNames = lvfd.imageNames;
                                    lvda.imageHues = lvfd.imageHues;
                                }

                                break;
                            }
                        }
                    }

                    // If nothing matched and the value is flagged, the first off status is shown
                    // instead, and the Location case is handled the same way as above.
                    if (lvb1 && lvia[0] == 0 && lvss.offStatus != null && lvss.offStatus.Count > 0)
                    {
                        var lvsp = lvss.offStatus[0];

                        var lvfd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc.Invoke(lvsp.caption, lvsp.color,
                            StatusesDefinedType.List, lvsp.oper, lvsp.value, lvsp.image, 0);

                        if (dp.returnType != ReturnType.Location)
                        {
                            lvl2.Add(lvs, lvfd);

                            if (lvs2 != null && !lvl22.ContainsKey(lvs2))
                                lvl22.Add(lvs2, lvfd);
                        }
                        else
                        {
                            var lvda = lvl2[lvs];
                            lvda.color = lvfd.color;
                            lvda.imageNames = lvfd.imageNames;
                            lvda.imageHues = lvfd.imageHues;
                        }
                    }
                }
            }

            // A null return does not mean that no status was chosen. Static and geofence statuses
            // report their choice only through the int slot and the dictionaries.
            return a2;
        }

        #region порой нужные методы

        /// <summary>
        /// Any kind other than Devices, Drivers or Implements selects the Tasks table, including
        /// kinds that are not element kinds at all.
        /// </summary>
        private static Dictionary<Guid, PropertyTable> selectProp(ExpressionBaseInitInfo a, StatusesDefinedType b) =>
            b == StatusesDefinedType.Devices ? a.Devices.ByGuid : b == StatusesDefinedType.Drivers ? a.Drivers.ByGuid :
            b == StatusesDefinedType.Implements ? a.Implements.ByGuid : a.Tasks.ByGuid;

        #endregion

        #endregion внутренние статические поля и методы

        #region явно реализованные интерфейсы

        #region Свойства

        private DevPrmsType _list;

        private DeviceParameterKind _kind;

        private PackageUpdate _packageUpdate;
        private int _columnWidth;
        private DevPrmsType _sepList;

        private int _sepIndex;
        private StoreMultiCaption _ordinateCaption;
        private HAlignment _hAlignment;

        private TotalValueType _totalValueType;
        private ValueRow _row;
        private TotalSettings _settings = null;
        private StoreMultiCaption _unitCaption;
        private int _lineThickness;

        private AssemblyContainer _asm;

        /// <summary>
        /// Строковое представление зависимостей, которые будут использованы для создания экземпляра класса
        /// </summary>
        [MessagePackIgnore]
        [JsonIgnore]
        public string DependencesStr;

        #endregion Свойства

        #endregion явно реализованные интерфейсы

        #region внутренние члены-данные

        private ReturnType _returnType;
        private static readonly Type[] knownTypes;
        private static Regex regex;
        private static string[] names1;
        private static string[] names2;
        private static string[] names3;
        private static string[] names4;
        public static Dictionary<string, DirectFill> directFillDict;

        #endregion внутренние члены-данные
    }
}
