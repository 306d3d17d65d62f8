using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using AutoGRAPHDashboard;
using DevExpress.XtraGauges.Win;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.PluginCores
{
    public class DashboardGaugeTests
    {
        // An interface whose calls go to handlers by method name (out arguments stay null, others give defaults).
        private sealed class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object>> handlers;

            private Fake(Dictionary<string, Func<object>> handlers) : base(typeof(T)) => this.handlers = handlers;

            public static T Create(Dictionary<string, Func<object>> handlers) => (T)new Fake<T>(handlers).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler()
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void A_gauge_shows_the_current_value_of_its_parameter_through_its_divider()
        {
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object>>
            {
                ["GetCurrentTSGroupOrDevice"] = () => Guid.NewGuid(),
                ["GetDevPrmsGroupInfoArray"] = () => new DevPrmsGroupInfo[] { new DevPrmInfo { name = "Speed", addValueType = AddValueType.END } },
                ["GetParams"] = () => new SortedDictionary<string, object> { ["Speed END"] = 850.0, ["Speed"] = 1.0 },
            });
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object>> { ["get_Viewer"] = () => viewer });
            using (var panel = new DashboardPanel(shell))
            {
                var gauge = new GaugeControl();
                var circular = gauge.AddCircularGauge();
                circular.AddDefaultElements();
                gauge.Tag = new GaugeTag { Parameter = "Speed", MaxValue = 1000, Devider = 1 };

                // The panel learns the parameters of the current table, then the customization form asks it to show the gauge.
                typeof(DashboardPanel).GetMethod("UpdateParametersDictionary", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null);
                typeof(DashboardPanel).GetMethod("UpdateParameter", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(GaugeControl) }, null)
                                      .Invoke(panel, new object[] { gauge });

                Assert.Equal(85f, circular.Scales[0].Value);
            }
        }
    }
}
