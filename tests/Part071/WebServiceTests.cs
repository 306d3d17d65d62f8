using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;
using DBLayer;
using DryIoc;
using GarraTix;
using WebMapRSNET;
using WebMapRSNET.Notify;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The web service channel (issue 20): the rule's own URL gets the notice by the rule's method and data type, here a
    /// POST of the message from the rule's template, with the service's version and time zone headers.
    /// </summary>
    public class WebServiceTests
    {
        static readonly DevPrmInfo speed = new DevPrmInfo { name = "Speed", returnType = ReturnType.rtFloat, creationIndex = 0 };

        [Fact]
        public async Task A_raw_json_rule_posts_its_filled_template_to_the_rules_url()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            try
            {
                // the notice: a switch of the device's Speed above 60, as the rule checker makes it
                var device = new ItemContainer(Guid.NewGuid(), "org", Guid.NewGuid(), 1001, TimeSpan.FromMinutes(15),
                    RuleExecuteType.Start, new Dictionary<string, object>(), new string[0]);
                var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 60.0,
                    Action = new RuleAction { IsWS = true, WSUrl = $"http://localhost:{port}/alerts", WSMethod = (int)MRuleWSMethod.POST,
                        WSDataType = (int)MRuleWSDataType.RawJSON, MessageTemplate = "ElementName: ParameterName ValueCurrent" } };
                var helpers = new GetValueHelpers(null, c => "", null, null, null);
                var data = new DataArrays { udt = new[] { DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow }, crds = new[] { Coordinates.Empty, Coordinates.Empty },
                    final = new Array[] { new[] { 80.0 }, new[] { (byte)ValueUpdateType.Active } }, finalPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed } };
                var seen = new RuleValueAccumulator();
                seen.SetValue(rule.ID, 40.0, DateTime.UtcNow.AddMinutes(-2));
                var ruleContainer = new RuleContainer(rule, null, speed, null);
                var switched = rule.GetSwitchIndexesTabular(new SwitchIndexesParams(seen, data, true), new object[] { 40.0, 80.0 }, data.final[1], 0,
                    new ComparerParams(ruleContainer, speed, helpers), Array.Empty<ValidatorDelegate>(), true, null);
                var notice = new NotifyContainer(device, ruleContainer, new NotifyInfo(switched, switched.Items[0], null, helpers, new NotifyInfoRaw()));

                // the scheme's device list holds the device (the channel takes its name from there)
                var devices = (ZennoDor.Classes.Elements)FormatterServices.GetUninitializedObject(typeof(ZennoDor.Classes.Elements));
                typeof(ZennoDor.Classes.Elements).GetField("actualElementGuids", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(devices, new Dictionary<Guid, GroupOrElementInfo> { [device.ElementID] = new GroupOrElementInfo(GroupNodeType.Element, device.ElementID, "Truck 1001") });
                var settings = Fake<IGlobalSettings>.Create(new Dictionary<string, Func<object[], object>> { ["get_Devices"] = a => devices });
                var container = new Container();
                container.RegisterInstance(Fake<IGlobalSettingsContainer>.Create(new Dictionary<string, Func<object[], object>> { ["Get"] = a => settings }));

                var received = listener.GetContextAsync();
                var result = Task.Run(() => new NotifyChannelWebService(container).Send(rule.Action.WSUrl, notice));
                var ctx = await received;
                var body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                ctx.Response.Close();

                Assert.Equal(SendResult.OK, await result);
                Assert.Equal("POST", ctx.Request.HttpMethod);
                Assert.Equal("/alerts", ctx.Request.Url.AbsolutePath);
                Assert.Equal("text/json", ctx.Request.ContentType);
                Assert.NotNull(ctx.Request.Headers["AutoGRAPH-TZ-Offset"]);
                Assert.Equal("Truck 1001: Speed 80", body);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
