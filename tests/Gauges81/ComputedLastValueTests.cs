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

namespace Tests.Gauges81
{
    /// <summary>
    /// A tabular parameter computed by the handler (DeviceParameter.calculate) with its last value in the final: the flag the
    /// calculation gives a computed value is the one SetFinalValues keys the last value by, under the name the final list gives.
    /// </summary>
    public class ComputedLastValueTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private sealed class Formatters : IDataViewerFormatters
        {
            public string ToCustomString(object value, string format) => Convert.ToString(value);
            public string CrdsToString(Coordinates crds) => crds.ToString();
        }

        static ComputedLastValueTests()
        {
            var dir = Path.Combine(Path.GetTempPath(), "gauges81-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(typeof(ExpressionBase).Assembly.Location, Path.Combine(dir, "GarraTix.dll"));
            File.Copy(typeof(object).Assembly.Location, Path.Combine(dir, "mscorlib.dll"));
            AssemblyCompiler.AssembliesDirectory = dir;
        }

        public ComputedLastValueTests()
        {
            var container = new Container();
            container.RegisterInstance<ILogger>(LogManager.GetLogger("tests"));
            container.RegisterInstance<IDataViewerFormatters>(new Formatters());
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;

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
