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
    /// A final parameter's value as the handler keys it in the online info (035 DeviceParameter.ComputeParameterStatuses) and
    /// as the readers of the handler's final list look it up (036 GraphsViewer, the dashboard's gauges: "name addValueType").
    /// </summary>
    public class FinalValueKeyTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private sealed class Formatters : IDataViewerFormatters
        {
            public string ToCustomString(object value, string format) => Convert.ToString(value);
            public string CrdsToString(Coordinates crds) => crds.ToString();
        }

        static FinalValueKeyTests()
        {
            var dir = Path.Combine(Path.GetTempPath(), "gauges73-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(typeof(ExpressionBase).Assembly.Location, Path.Combine(dir, "GarraTix.dll"));
            File.Copy(typeof(object).Assembly.Location, Path.Combine(dir, "mscorlib.dll"));
            AssemblyCompiler.AssembliesDirectory = dir;
        }

        public FinalValueKeyTests()
        {
            var container = new Container();
            container.RegisterInstance<ILogger>(LogManager.GetLogger("tests"));
            container.RegisterInstance<IDataViewerFormatters>(new Formatters());
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;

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
            settings.createValuators(new AssemblyLoadContext("G73"), null, new CorrByPrmsSettings(), true, new List<string>());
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
            settings.createValuators(new AssemblyLoadContext("G81"), null, new CorrByPrmsSettings(), true, new List<string>());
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
    }
}
