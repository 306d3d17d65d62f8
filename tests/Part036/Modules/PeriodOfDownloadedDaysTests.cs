using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GarraTix;
using Xunit;

namespace Tests.Part036.Modules
{
    /// <summary>
    /// The time span panel's period and the records a viewer gets for it, with a device's downloaded days (the server's
    /// .bin files, which 036's local storage lists as TKSERV_1x).
    /// </summary>
    public class PeriodOfDownloadedDaysTests
    {
        // an interface whose calls go to handlers by name; a handler may set out arguments in the array it gets
        private sealed class OutFake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object[], object>> handlers;
            private OutFake(Dictionary<string, Func<object[], object>> handlers) : base(typeof(T)) => this.handlers = handlers;
            public static T Create(Dictionary<string, Func<object[], object>> handlers) => (T)new OutFake<T>(handlers).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                var args = call.Args;
                object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler(args)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void TheTripsSelectorReadsADownloadedDayOverThePeriod()
        {
            // 036's trips selector asks for the period only for a source of the format it names `actual`, which 037's
            // twin names BIN; it stood for Srv, so the downloaded days were read whole whatever the period
            var asked = new List<string>();
            var provider = OutFake<GarraTix.UI.ModuleProviders.ITripsSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetCurrentDeviceAndSourceInfo"] = a => { a[1] = new SourceInfo { binFormatType = BinFormatType.TKSERV_1x }; return Guid.NewGuid(); },
                ["GetTimeSpan"] = a => { asked.Add("period"); return ReportTimeSpan.Empty; },
            });
            var shell = OutFake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_TripsSelector"] = a => provider });
            var module = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
            typeof(ZennoDor.UI.Modules.TripsSelector.TripsSelector).GetField("schemeLoaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(module, true);
            try { module.InvalidSources(shell, SourceChangeType.RefreshUserInterface, Guid.NewGuid()); }
            catch (NullReferenceException) { } // the rest of the run needs the host's data handler
            Assert.Contains("period", asked);
        }

        [Fact]
        public void TheNeededDaysAreGivenNewestFirst()
        {
            // the report engine searches the sources newest first (035 ReportInfo.QuietLoad: the period's end source before its
            // start source), then runs its loaders oldest first; given oldest first, it took the last day for the period's
            // start and read the earlier one after it, whose records' times were held at the later day's last time
            var days = new[]
            {
                new SourceInfo { fileName = "0001001-261212.bin", fileLength = 144, binFormatType = BinFormatType.TKSERV_1x, dateTime = new DateTime(2026, 12, 12) },
                new SourceInfo { fileName = "0001001-261213.bin", fileLength = 144, binFormatType = BinFormatType.TKSERV_1x, dateTime = new DateTime(2026, 12, 13) },
                new SourceInfo { fileName = "0001001-261214.bin", fileLength = 144, binFormatType = BinFormatType.TKSERV_1x, dateTime = new DateTime(2026, 12, 14) },
            };
            var needed = ZennoDor.Extenders.IZennoDorExtenders.GetNeededSourceInfoArray(days, 13); // the last 13 records: two days
            Assert.Equal(new[] { "0001001-261214.bin", "0001001-261213.bin" }, Array.ConvertAll(needed, s => s.fileName));
        }

        [Fact]
        public void ThePlayerFollowsTheTripsSelectorsPosition()
        {
            // the trips selector's panel sends TripsSelector once it has set its current and reference times; the player
            // moved to the sender's current time only on ReportPosChanged, a value of its own that nothing sent
            var asked = new List<Guid>();
            var viewers = OutFake<GarraTix.UI.ModuleProviders.IViewersPlayerProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCurrentUDT"] = a => { asked.Add((Guid)a[0]); return DateTime.MinValue; } });
            var shell = OutFake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                { ["get_Viewers"] = a => viewers, ["GetMyPanels"] = a => new ModuleControl[1] });
            var tripsSelector = Guid.NewGuid();
            new ZennoDor.UI.Modules.ViewersPlayer.ViewersPlayer().InvalidSources(shell, SourceChangeType.TripsSelector, tripsSelector, false, false, true);
            Assert.Equal(new[] { tripsSelector }, asked);
        }
    }
}
