using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Threading;
using BINParser;
using DryIoc;
using GarraTix;
using NLog;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    /// <summary>
    /// A device's computed parameter as the data handler computes it for the downloaded records: its calculation settings
    /// compile it (CalcPrmsSettings.createValuators), and DeviceParameter.calculate runs each record of the loaders through
    /// the compiled expression, with the entry's fields set from the data and the handler's per-fix arrays; its values in the
    /// final (SetFinalValues): the final arrays and fields, and the key a final value is found under in the online info (035
    /// DeviceParameter.ComputeParameterStatuses) as the readers of the handler's final list look it up (036 GraphsViewer, the
    /// dashboard's gauges: "name addValueType").
    /// </summary>
    public class ParameterValuesTests : Tests.Common.ComputedParameters
    {
        // the parameter's column over the records, after its settings compiled it and the handler computed it
        static (T[] values, ValueUpdateType[] flags) compute<T>(string expression, ReturnType type, HandlerArrays handlers, List<DeviceRecord> records,
            Coordinates[] crds = null)
        {
            var prm = new DeviceParameter { name = "Prm", list = DevPrmsType.crdDependTabPrm, returnType = type, expression = expression };
            prm.validateSettings();
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { prm } };
            settings.createValuators(new AssemblyLoadContext("Prm"), null, new CorrByPrmsSettings(), true, new List<string>());
            int n = records.Count;
            var values = new T[n];
            var flags = new ValueUpdateType[n];
            var data = new DataArrays
            {
                udt = Enumerable.Range(0, n).Select(i => new DateTime(2026, 12, 14, 10, 0, 0).AddSeconds(30 * i)).ToArray(),
                crds = crds ?? Enumerable.Range(0, n).Select(i => new Coordinates(37.6 + i / 1000.0, 55.75, 0)).ToArray(),
                flags = records.Select(r => (InputFlags)r.Inputs).ToArray(),
                tabular = new Array[] { values, flags },
                loadersInfo = new[] { new LoaderInfo(1001, null, 0, n, records) },
                computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } },
            };
            CrdIndependentFields fields = null;
            DeviceParameter.calculate(null, prm, data, handlers, 0, ref fields, CancellationToken.None, new ValInfoLists(), new ValInfoLists(), false, true);
            return (values, flags);
        }

        static List<DeviceRecord> records(int n) => Enumerable.Range(0, n).Select(i => new DeviceRecord { TypeId = RecordType.Main }).ToList();

        // the values an expression of the type asked gets over the records when it names data that the handler fills straight
        // from the records or the element's properties (DeviceParameter's direct fills, as computeParameter tries them first)
        static T[] fill<T>(string expression, ReturnType type, List<DeviceRecord> records, Dictionary<string, object> properties = null)
        {
            int n = records.Count;
            var values = new T[n];
            var data = new DataArrays
            {
                udt = Enumerable.Range(0, n).Select(i => new DateTime(2026, 12, 14, 10, 0, 0).AddSeconds(30 * i)).ToArray(),
                records = records.ToArray(),
                typeID = records.Select(r => (byte)r.TypeId).ToArray(),
                loadersInfo = new LoaderInfo[0],
                computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc, properties = properties } },
            };
            var handlers = new HandlerArrays(n) { dtf = new DTFiltration[n] };
            DeviceParameter.FillRecordFlags(data, handlers);
            CrdIndependentFields fields = null;
            DeviceParameter.computeParameter(expression, type, null, data, handlers, new ParameterInitInfo(null), values, new ValueUpdateType[n], false, ref fields,
                new ValInfoLists(), new ValInfoLists(), null, false);
            return values;
        }

        [Fact]
        public void A_text_parameter_reading_an_elements_text_property_gets_its_text()
        {
            var values = fill<string>("MCHP_Text_(\"Driver\")", ReturnType.String, records(3), new Dictionary<string, object> { { "Driver", "Ivanov" } });

            Assert.Contains("Ivanov", values);
        }

        [Fact]
        public void A_speed_parameter_gets_each_records_speed_to_the_next_fix()
        {
            var handlers = new HandlerArrays(3) { ciArr = new[] { 0, 1, 2 }, speed = new[] { 12.5, 40, 0 } };

            var (values, flags) = compute<double>("NextSpeed", ReturnType.Double, handlers, records(3));

            Assert.Equal(new[] { 12.5, 40, 0 }, values);
            Assert.All(flags, f => Assert.True(f.HasFlag(ValueUpdateType.IsValue)));
        }
    
        [Fact]
        public void A_whole_number_parameter_set_to_a_constant_gets_it_at_each_record()
        {
            var (values, _) = compute<int>("5", ReturnType.Int32, new HandlerArrays(3) { ciArr = new[] { 0, 1, 2 } }, records(3));

            Assert.Equal(new[] { 5, 5, 5 }, values);
        }

        [Fact]
        public void A_logical_parameter_reading_a_CAN_discrete_output_gets_its_state()
        {
            var recs = records(3);
            recs[1] = new BINParser.DeviceCAN1Record { TypeId = RecordType.CAN1, DI = { Outline1 = true } };

            Assert.Equal(new[] { false, true, true }, fill<bool>("DI_Outline1", ReturnType.Bool, recs));
        }

        [Fact]
        public void A_logical_parameter_reading_a_level_sensor_gets_whether_its_reading_is_valid()
        {
            var recs = records(3);
            recs[1] = new BINParser.DeviceLLSRecord { TypeId = RecordType.DeviceTrasmitterLLS, Values = { [0] = new BINParser.LLSItem { ID = 1, Valid = true } } };

            Assert.Equal(new[] { false, true, true }, fill<bool>("LLS1", ReturnType.Bool, recs));
        }

        [Fact]
        public void A_long_number_parameter_reading_the_iButton_gets_the_keys_code()
        {
            var recs = records(3);
            // the iButton records' type id is 6
            recs[1] = new BINParser.DeviceIButtonRecord { TypeId = (RecordType)6, Type = 0, Value = 0x1234 };

            Assert.Equal(new[] { 0L, 0x1234, 0x1234 }, fill<long>("iButton", ReturnType.Int64, recs));
        }

        // an identifiers parameter filtering its RFID tags: a stay in the area (moving) gives its records the tag read most in it
        // (a stray tag in it is replaced); a stay shorter than ten minutes is no stay (its tags are dropped), and a stop shorter
        // than a minute does not end one (the stay goes on with its tag through the stop and after it)
        [Fact]
        public void Rfid_filtration_gives_a_stay_its_tag_read_most_drops_a_short_stay_and_bridges_a_short_stop()
        {
            var prm = new DeviceParameter { name = "Tag", list = DevPrmsType.crdDependTabPrm, type = DeviceParameterType.Switch, returnType = ReturnType.Guid, expression = "RFIDVALUE" };
            prm.validateSettings();
            ((SwitchSettings)prm.settings).onStatuses = new List<SwitchStatusProps>();
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), no = Guid.Empty;
            // moving 0-2 (two minutes) with a, stopped 3-5, moving 6-16 (ten minutes) with b (a at 10), stopped at 17 only,
            // moving 18-28 with no tag read, stopped 29-31
            var tags = new[] { a, a, a, no, no, no, b, b, b, b, a, b, b, b, b, b, b }.Concat(Enumerable.Repeat(no, 15)).ToArray();
            var motion = Enumerable.Range(0, 32).Select(i => (byte)(i < 3 || (i >= 6 && i < 29 && i != 17) ? 1 : 0)).ToArray();
            var tabular = new Array[] { tags }.Concat(prm.addTypes.Select(t => Array.CreateInstance(t, 32))).ToArray();
            tabular[1] = Enumerable.Repeat(ValueUpdateType.valid, 32).ToArray();
            var data = new DataArrays
            {
                udt = Enumerable.Range(0, 32).Select(i => new DateTime(2026, 12, 14, 10, 0, 0).AddMinutes(i)).ToArray(),
                tabular = tabular,
                loadersInfo = new LoaderInfo[0],
                computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } },
            };
            CrdIndependentFields fields = null;

            DeviceParameter.calculate(null, prm, data, new HandlerArrays(32) { motion = motion }, 0, ref fields, CancellationToken.None, new ValInfoLists(), new ValInfoLists(), false, true);

            Assert.Equal(Enumerable.Range(0, 32).Select(i => i >= 6 && i < 29 ? b : no), tags);
        }

        // the handler's arrays after its coordinates pass (processDevice, FillCoordinateIndexes): record 1 has no fix of its own
        // (filtered), so the fixes are records 0, 2, 3; the positions, distance run and motion are by record, the speeds and
        // distances by fix, and ciArr gives each record its fix (that at or before it)
        static HandlerArrays withoutFixAtRecord1() => new HandlerArrays(4)
        {
            crdPos = new[] { 0, 2, 3, 4 },
            ciArr = new[] { 0, 0, 1, 2 },
            speed = new[] { 36.0, 72, 72 },
            dist = new[] { 0.0, 600, 600, 0 },
            motion = new byte[] { 1, 1, 1, 0 },
        };

        [Fact]
        public void An_entrys_position_is_its_records_not_that_of_the_record_numbered_as_its_fix()
        {
            // the handler's positions by record (the fix's, and between fixes the line between them)
            var crds = new[] { new Coordinates(37.600, 55.75, 0), new Coordinates(37.603, 55.75, 0), new Coordinates(37.606, 55.75, 0), new Coordinates(37.612, 55.75, 0) };

            var (values, _) = compute<double>("Lon", ReturnType.Double, withoutFixAtRecord1(), records(4), crds);

            Assert.Equal(new[] { 37.600, 37.603, 37.606, 37.612 }, values);
        }

        [Fact]
        public void An_entrys_inputs_motion_and_distance_from_the_fix_before_are_set_from_the_data()
        {
            var recs = records(4);
            for (int i = 0; i < recs.Count; i++)
                recs[i].Inputs = (uint)(1 << i);

            var (values, _) = compute<double>("Inputs + 100 * Motion + PrevDist", ReturnType.Double, withoutFixAtRecord1(), recs);

            Assert.Equal(new[] { 101.0, 102, 704, 608 }, values);
        }
    
        // SetFinalValues over three records of a device with one tabular parameter Speed added to the final with its last value
        static (DataArrays arrays, OnlineInfo online) setFinalValues(TimeZoneInfo timeZone, UsingInTotal usingInFinal = UsingInTotal.None)
        {
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed" };
            speed.validateSettings();
            speed.settings.usingInTotal = true;
            speed.settings.addToFinal = AddToTotal.LastVal;
            speed.settings.usingInFinal = usingInFinal;
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            var info = new DevPrmInfoExpData(null, null, null, null, null, null, null, null)
            {
                tabularCrdIndParameters = new DeviceParameter[0], tabularCrdDepParameters = new[] { speed }, tabularTskDepParameters = new DeviceParameter[0],
                finalParameters = new DeviceParameter[0], calcPrmsSettings = settings,
            };
            var tabular = new Array[speed.length];
            tabular[0] = new[] { 12.5, 40, 36 };
            tabular[1] = new[] { ValueUpdateType.IsValue, ValueUpdateType.IsValue, ValueUpdateType.IsValue };
            var arrays = new DataArrays
            {
                udt = Enumerable.Range(0, 3).Select(i => new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).AddSeconds(30 * i)).ToArray(),
                tabular = tabular,
                // the lists DeviceParameter.calculate adds the parameter's value and update columns to
                tabularValLists = new ValInfoLists { u = { 0 } },
                tabularUpdLists = new ValInfoLists { u = { 1 } },
                computeInfo = new InitComputeInfo { prmsInfo = info, initInfo = new ExpressionBaseInitInfo { timeZoneInfo = timeZone } },
            };
            var online = new OnlineInfo(null, null, timeZone, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            var handler = (DeviceDataHandler)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DeviceDataHandler));
            handler.SetFinalValues(null, arrays, new HandlerArrays(3) { firstIndex = 0, lastIndex = 2 }, online, null, null, false, CancellationToken.None, null, true);
            return (arrays, online);
        }

        [Fact]
        public void A_tabular_parameter_added_to_the_final_with_its_last_value_gives_the_online_info_that_value()
        {
            // SetFinalValues sizes the final arrays by the parameters that give the final their last value, makes them, and
            // CalcStatistics writes each one's last value there
            var (arrays, _) = setFinalValues(TimeZoneInfo.Utc);

            Assert.Equal(36.0, ((double[])arrays.final[0])[0]);
        }

        [Fact]
        public void The_finals_statistics_are_counted_from_the_first_slot_whatever_the_shared_pool_gives()
        {
            // an int array another renter gave back to the shared pool uncleared
            var used = System.Buffers.ArrayPool<int>.Shared.Rent(DeviceDataHandler.usingClassesCount);
            for (int i = 0; i < used.Length; i++) used[i] = 1;
            System.Buffers.ArrayPool<int>.Shared.Return(used);

            var (arrays, _) = setFinalValues(TimeZoneInfo.Utc, UsingInTotal.MaxVal);

            Assert.Equal(36.0, ((double[])arrays.final[0])[0]);
        }

        [Fact]
        public void The_final_fields_give_the_first_and_last_records_time_in_the_devices_time_zone()
        {
            // the records list compares LastDT with its (local) period
            var (_, online) = setFinalValues(TimeZoneInfo.CreateCustomTimeZone("UTC+3", TimeSpan.FromHours(3), "UTC+3", "UTC+3"));

            Assert.Equal(new DateTime(2026, 12, 14, 13, 0, 0), online.finalFields.FirstDT);
            Assert.Equal(new DateTime(2026, 12, 14, 13, 1, 0), online.finalFields.LastDT);
        }

        [Fact]
        public void The_data_arrays_parameter_tables_list_the_tabular_parameter_and_its_trip_value()
        {
            // GetInitComputeInfo gives the data arrays the handler's tables under the names TabularPrms and TripPrms
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed", order = "1",
                settings = new DisplaySettings { usingInTotal = true, addToTrip = AddToTotal.DiffVal } };
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            var inspect = typeof(DeviceDataHandler).GetMethod("inspect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            string[] listed(DevPrmsType kind) => (((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)inspect.Invoke(new DeviceDataHandler(),
                new object[] { Guid.NewGuid(), kind, new ModComSettings(), settings, null }))?.Item1 ?? new DevPrmsGroupInfo[0])
                .SelectMany(g => g is DevPrmInfo p ? new[] { p } : g.devPrmInfoArray).Select(p => p.name).ToArray();

            Assert.Equal(new[] { "Speed" }, listed(DevPrmsType.TabularPrms));
            Assert.Equal(new[] { "Speed" }, listed(DevPrmsType.TripPrms));
        }

        // the fields of the last entry, as the tabular pass leaves them for the final values
        private sealed class LastEntry : CrdDependentFields
        {
            public LastEntry() : base(new ExpressionBaseInitInfo(), null, null) => NextSpeed = 36;
        }

        [Fact]
        public void A_final_parameters_value_is_found_under_the_key_its_final_list_entry_gives()
        {
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.depTripPrm, returnType = ReturnType.Double, expression = "NextSpeed", order = "1", forceToDB = true };
            speed.validateSettings();
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            settings.createValuators(new AssemblyLoadContext("FinalKey"), null, new CorrByPrmsSettings(), true, new List<string>());
            var none = new DeviceParameter[0];
            var info = new DevPrmInfoExpData(null, null, null, null, null, null, null, null)
            {
                tabularCrdIndParameters = none, tabularCrdDepParameters = none, tabularTskDepParameters = none,
                finalParameters = new[] { speed }, calcPrmsSettings = settings,
            };
            var arrays = new DataArrays
            {
                udt = Enumerable.Range(0, 3).Select(i => new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).AddSeconds(30 * i)).ToArray(),
                tabular = new Array[0], tabularValLists = new ValInfoLists(), tabularUpdLists = new ValInfoLists(),
                computeInfo = new InitComputeInfo { prmsInfo = info, initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } },
            };
            var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            var handler = new DeviceDataHandler();
            handler.SetFinalValues(null, arrays, new HandlerArrays(3) { firstIndex = 0, lastIndex = 2 }, online, null, new LastEntry(), false, CancellationToken.None, null, true);

            var inspect = typeof(DeviceDataHandler).GetMethod("inspect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var listed = ((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)inspect.Invoke(handler, new object[] { Guid.NewGuid(), DevPrmsType.Final, new ModComSettings(), settings, null }))
                .Item1.SelectMany(g => g is DevPrmInfo p ? new[] { p } : g.devPrmInfoArray).Single();

            Assert.Equal(36.0, online.finalParams[listed.name + " " + listed.addValueType]);
        }

        [Fact]
        public void A_tabular_parameters_last_value_in_the_final_is_found_under_the_key_its_final_list_entry_gives()
        {
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed", order = "1" };
            speed.validateSettings();
            speed.settings.usingInTotal = true;
            speed.settings.addToFinal = AddToTotal.LastVal;
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            var none = new DeviceParameter[0];
            var info = new DevPrmInfoExpData(null, null, null, null, null, null, null, null)
            {
                tabularCrdIndParameters = none, tabularCrdDepParameters = new[] { speed }, tabularTskDepParameters = none,
                finalParameters = none, calcPrmsSettings = settings,
            };
            var tabular = new Array[speed.length];
            tabular[0] = new[] { 12.5, 40, 36 };
            tabular[1] = new[] { ValueUpdateType.IsValue, ValueUpdateType.IsValue, ValueUpdateType.ValueResetted };
            var arrays = new DataArrays
            {
                udt = Enumerable.Range(0, 3).Select(i => new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).AddSeconds(30 * i)).ToArray(),
                tabular = tabular, tabularValLists = new ValInfoLists { u = { 0 } }, tabularUpdLists = new ValInfoLists { u = { 1 } },
                computeInfo = new InitComputeInfo { prmsInfo = info, initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } },
            };
            var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            var handler = new DeviceDataHandler();
            handler.SetFinalValues(null, arrays, new HandlerArrays(3) { firstIndex = 0, lastIndex = 2 }, online, null, null, false, CancellationToken.None, null, true);

            var inspect = typeof(DeviceDataHandler).GetMethod("inspect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var listed = ((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)inspect.Invoke(handler, new object[] { Guid.NewGuid(), DevPrmsType.Final, new ModComSettings(), settings, null }))
                .Item1.SelectMany(g => g is DevPrmInfo p ? new[] { p } : g.devPrmInfoArray).Single();

            Assert.Equal(36.0, online.finalParams[listed.name + " " + listed.addValueType]);
        }

        // a tabular parameter computed by the handler (DeviceParameter.calculate) with its last value in the final: the flag the
        // calculation gives a computed value is the one SetFinalValues keys the last value by, under the name the final list gives
        [Fact]
        public void A_computed_non_empty_last_value_is_found_under_the_key_its_final_list_entry_gives()
        {
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "Lat", order = "1" };
            speed.validateSettings();
            speed.settings.usingInTotal = true;
            speed.settings.addToFinal = AddToTotal.LastVal;
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            settings.createValuators(new AssemblyLoadContext("ComputedLast"), null, new CorrByPrmsSettings(), true, new List<string>());
            var none = new DeviceParameter[0];
            var records = Enumerable.Range(0, 3).Select(i => new DeviceRecord { TypeId = RecordType.Main }).ToList();
            var arrays = new DataArrays
            {
                udt = Enumerable.Range(0, 3).Select(i => new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).AddSeconds(30 * i)).ToArray(),
                crds = Enumerable.Range(0, 3).Select(i => new Coordinates(37.6, 55.75 + i, 0)).ToArray(),
                flags = new InputFlags[3],
                tabular = new Array[] { new double[3], new ValueUpdateType[3] },
                tabularValLists = new ValInfoLists(), tabularUpdLists = new ValInfoLists(),
                loadersInfo = new[] { new LoaderInfo(1001, null, 0, 3, records) },
                computeInfo = new InitComputeInfo
                {
                    initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc },
                    prmsInfo = new DevPrmInfoExpData(null, null, null, null, null, null, null, null)
                    {
                        tabularCrdIndParameters = none, tabularCrdDepParameters = new[] { speed }, tabularTskDepParameters = none,
                        finalParameters = none, calcPrmsSettings = settings,
                    },
                },
            };
            var handlers = new HandlerArrays(3) { ciArr = new[] { 0, 1, 2 }, firstIndex = 0, lastIndex = 2 };
            CrdIndependentFields fields = null;
            DeviceParameter.calculate(null, speed, arrays, handlers, 0, ref fields, CancellationToken.None, arrays.tabularValLists, arrays.tabularUpdLists, false, true);
            var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            new DeviceDataHandler().SetFinalValues(null, arrays, handlers, online, null, null, false, CancellationToken.None, null, true);

            var inspect = typeof(DeviceDataHandler).GetMethod("inspect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var listed = ((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)inspect.Invoke(new DeviceDataHandler(), new object[] { Guid.NewGuid(), DevPrmsType.Final, new ModComSettings(), settings, null }))
                .Item1.SelectMany(g => g is DevPrmInfo p ? new[] { p } : g.devPrmInfoArray).Single();

            Assert.Equal(57.75, online.finalParams?[listed.name + " " + listed.addValueType]);
        }

        // the handler's trip statuses (sortData) of switches on (status 1) at every point of the trip 0..3, each with its
        // on status's mark placed as given; sorted in parallel when asked and there are two or more
        static SortedDictionary<string, TrackStatusesInfo> sortStatuses(DataArrays data, bool parallel, ImagePosition mark, params string[] names)
        {
            var before = DeviceDataHandler.CreateTrackStatusesFunc;
            DeviceDataHandler.CreateTrackStatusesFunc = (on, text, color, images, align, points, time, run) => new TrackStatuses(on, text, color, images, align, points, time, run);
            try
            {
                var statuses = names.Select(name => new DataPackCalcInitObject(new DeviceParameter { name = name, caption = name, kind = DeviceParameterKind.Switch },
                    new ValueUpdateType[4], new int[4], new int[4], new[] { 1, 1, 1, 1 },
                    new[] { new StatusInfo("on", System.Drawing.Color.Green, (string)null, mark, Alignment2D.Center) },
                    new[] { new StatusInfo("off", System.Drawing.Color.Gray, (string)null, ImagePosition.NoPosition, Alignment2D.Center) })).ToArray();
                return (SortedDictionary<string, TrackStatusesInfo>)typeof(DeviceDataHandler).GetMethod("sortData", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(null, new object[] { null, 0, 0, 3, null, data, null, null, statuses, null, CancellationToken.None, parallel, null, null, null, null, null, null, null });
            }
            finally { DeviceDataHandler.CreateTrackStatusesFunc = before; }
        }

        static DateTime[] minutes(int n) => Enumerable.Range(0, n).Select(i => new DateTime(2026, 12, 14, 10, 0, 0).AddMinutes(i)).ToArray();

        [Fact]
        public void A_status_held_over_the_whole_trip_gives_its_stage_when_two_status_parameters_are_sorted_in_parallel()
        {
            var sorted = sortStatuses(new DataArrays { udt = minutes(4) }, true, ImagePosition.NoPosition, "Engine", "Pump");

            Assert.Equal(new[] { "Engine", "Pump" }, sorted?.Keys);
            Assert.All(sorted.Values, s => Assert.Equal(TimeSpan.FromMinutes(3), s.trackStatuses[0].totalDuration));
        }

        [Fact]
        public void A_status_mark_at_the_middle_of_its_stage_leaves_the_devices_fixes_where_they_are()
        {
            var data = new DataArrays { udt = minutes(4), crds = Enumerable.Range(0, 4).Select(i => new Coordinates(i, 55, 0)).ToArray() };

            var sorted = sortStatuses(data, false, ImagePosition.Inclusive, "Engine");

            // the stage's middle (1.5 minutes) lies half way between fixes 1 and 2
            Assert.Equal(1.5, sorted["Engine"].trackStatuses[0].statuses[0].coordinates.longitude);
            Assert.Equal(new double[] { 0, 1, 2, 3 }, data.crds.Select(c => c.longitude));
        }
    }
}
