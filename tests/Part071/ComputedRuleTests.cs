using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using AutoGRAPHMonitor;
using BINParser;
using BrariNo;
using DryIoc;
using GarraTix;
using NLog;
using WebMapRSNET;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part071
{
    /// <summary>
    /// A data file's way to a notice: the data handler computes the rule's parameter over the file's records (035
    /// DeviceParameter.calculate) and takes its last value into the final (SetFinalValues), and the service's rule checker
    /// compares that final value with the one it saw before (071 RuleChecker.checkParamFinal) and queues the notice.
    /// </summary>
    public class ComputedRuleTests : Tests.Common.ComputedParameters
    {
        // the handler's pass over a file's records, 30 s apart from start: Speed = NextSpeed (the handler's speed to the next
        // fix, one fix a record) computed for each record, its last value taken into the final
        static (DataArrays arrays, OnlineInfo online) pass(double[] speeds, DateTime start)
        {
            int n = speeds.Length;
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed", order = "1" };
            speed.validateSettings();
            speed.settings.usingInTotal = true;
            speed.settings.addToFinal = AddToTotal.LastVal;
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { speed } };
            settings.createValuators(new AssemblyLoadContext("Rules"), null, new CorrByPrmsSettings(), true, new List<string>());
            var none = new DeviceParameter[0];
            var arrays = new DataArrays
            {
                udt = Enumerable.Range(0, n).Select(i => start.AddSeconds(30 * i)).ToArray(),
                crds = Enumerable.Range(0, n).Select(i => new Coordinates(37.6, 55.75 + i / 1000.0, 0)).ToArray(),
                flags = new InputFlags[n],
                tabular = new Array[] { new double[n], new ValueUpdateType[n] },
                tabularValLists = new ValInfoLists(), tabularUpdLists = new ValInfoLists(),
                loadersInfo = new[] { new LoaderInfo(1001, null, 0, n, Enumerable.Range(0, n).Select(i => new DeviceRecord { TypeId = RecordType.Main }).ToList()) },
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
            var handlers = new HandlerArrays(n) { ciArr = Enumerable.Range(0, n).ToArray(), speed = speeds, firstIndex = 0, lastIndex = n - 1 };
            CrdIndependentFields fields = null;
            DeviceParameter.calculate(null, speed, arrays, handlers, 0, ref fields, CancellationToken.None, arrays.tabularValLists, arrays.tabularUpdLists, false, true);
            var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            new DeviceDataHandler().SetFinalValues(null, arrays, handlers, online, null, null, false, CancellationToken.None, null, true);
            // the final's parameter list, as the handler's GetInitComputeInfo gives it the data arrays
            var inspect = typeof(DeviceDataHandler).GetMethod("inspect", BindingFlags.Instance | BindingFlags.NonPublic);
            arrays.finalPrmsGroupInfoArray = ((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)inspect.Invoke(new DeviceDataHandler(),
                new object[] { Guid.NewGuid(), DevPrmsType.FinalPrms, new ModComSettings(), settings, null })).Item1;
            return (arrays, online);
        }

        [Fact]
        public void A_computed_speed_that_enters_above_the_limit_is_notified_with_its_value_at_its_records_time()
        {
            var container = new Container();
            container.RegisterDelegate<IContextLogger>(r => new ContextLoggerImpl(LogManager.CreateNullLogger()), Reuse.Singleton, serviceKey: typeof(RuleChecker));
            var checker = new RuleChecker(container, new Config.GeneralElement(), "");
            var rule = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 72.0, ExecType = RuleExecuteType.Start, Action = new RuleAction() };
            var device = new ItemContainer(Guid.NewGuid(), "scheme", Guid.NewGuid(), 1001, TimeSpan.FromHours(1), rule.ExecType, null, null);
            device.RulesFinal.Add(rule.ID, new RuleContainer(rule, null, null, null) { State = true });
            var checkFinal = typeof(RuleChecker).GetMethod("checkParamFinal", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(DataArrays), typeof(OnlineInfo), typeof(WebMapRSNET.Monitoring.TimeWindow), typeof(ItemContainer), typeof(GetValueHelpers) }, null);
            var queue = (BlockingQueue<NotifyContainer>)typeof(RuleChecker).GetField("notifyQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checker);
            var start = DateTime.UtcNow.AddMinutes(-10);
            // one data file a pass: the window's records computed, the final's value checked, the notice queued (if any)
            NotifyContainer check(double[] speeds, DateTime from)
            {
                var (arrays, online) = pass(speeds, from);
                device.OnlineInfo = online;
                checkFinal.Invoke(checker, new object[] { arrays, online, new WebMapRSNET.Monitoring.TimeWindow(from, DateTime.Now), device, new GetValueHelpers(null, c => "", null, null, null) });
                return queue.Dequeue(0);
            }

            var first = check(new[] { 30.0, 30, 30 }, start);   // seeds the value the rule saw last
            var entered = check(new[] { 30, 70.1, 75 }, start.AddMinutes(2));
            var staying = check(new[] { 75, 95.0, 95 }, start.AddMinutes(4));

            Assert.Null(first);
            Assert.Equal(75.0, entered?.item.SwitchPoint.Value);
            Assert.Equal(start.AddMinutes(2).AddSeconds(60), entered.item.SwitchPoint.DTEvent);
            Assert.Null(staying);
        }
    }
}
