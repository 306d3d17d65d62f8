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
    /// The service's web channels: the web service channel sends the notice to the rule's own URL by the rule's method
    /// and data type; the web channel posts the alert to the web application.
    /// </summary>
    public class WebServiceTests
    {
        static readonly DevPrmInfo speed = new DevPrmInfo { name = "Speed", returnType = ReturnType.rtFloat, creationIndex = 0 };

        static HttpListener listen(out int port)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            return listener;
        }

        /// <summary>The notice of a switch of the device's Speed above 60, as the rule checker makes it.</summary>
        static NotifyContainer notice(RuleAction action)
        {
            var device = new ItemContainer(Guid.NewGuid(), "org", Guid.NewGuid(), 1001, TimeSpan.FromMinutes(15),
                RuleExecuteType.Start, new Dictionary<string, object>(), new string[0]);
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 60.0, Action = action };
            var helpers = new GetValueHelpers(null, c => "", null, null, null);
            var data = new DataArrays { udt = new[] { DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow }, crds = new[] { Coordinates.Empty, Coordinates.Empty },
                final = new Array[] { new[] { 80.0 }, new[] { (byte)ValueUpdateType.Active } }, finalPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed } };
            var seen = new RuleValueAccumulator();
            seen.SetValue(rule.ID, 40.0, DateTime.UtcNow.AddMinutes(-2));
            var ruleContainer = new RuleContainer(rule, null, speed, null);
            var switched = rule.GetSwitchIndexesTabular(new SwitchIndexesParams(seen, data, true), new object[] { 40.0, 80.0 }, data.final[1], 0,
                new ComparerParams(ruleContainer, speed, helpers), Array.Empty<ValidatorDelegate>(), true, null);
            return new NotifyContainer(device, ruleContainer, new NotifyInfo(switched, switched.Items[0], null, helpers, new NotifyInfoRaw()));
        }

        /// <summary>The program's scheme container, whose scheme knows the device by the given settings' members.</summary>
        static Container schemes(Dictionary<string, Func<object[], object>> settings)
        {
            var container = new Container();
            var scheme = Fake<IGlobalSettings>.Create(settings);
            container.RegisterInstance(Fake<IGlobalSettingsContainer>.Create(new Dictionary<string, Func<object[], object>> { ["Get"] = a => scheme }));
            return container;
        }

        [Fact]
        public async Task A_raw_json_rule_posts_its_filled_template_to_the_rules_url()
        {
            var listener = listen(out var port);
            try
            {
                var action = new RuleAction { IsWS = true, WSUrl = $"http://localhost:{port}/alerts", WSMethod = (int)MRuleWSMethod.POST,
                    WSDataType = (int)MRuleWSDataType.RawJSON, MessageTemplate = "ElementName: ParameterName ValueCurrent" };
                var nc = notice(action);
                // the scheme's device list holds the device (the channel takes its name from there)
                var devices = (ZennoDor.Classes.Elements)FormatterServices.GetUninitializedObject(typeof(ZennoDor.Classes.Elements));
                typeof(ZennoDor.Classes.Elements).GetField("actualElementGuids", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(devices, new Dictionary<Guid, GroupOrElementInfo> { [nc.container.ElementID] = new GroupOrElementInfo(GroupNodeType.Element, nc.container.ElementID, "Truck 1001") });
                var container = schemes(new Dictionary<string, Func<object[], object>> { ["get_Devices"] = a => devices });

                var received = listener.GetContextAsync();
                var result = Task.Run(() => new NotifyChannelWebService(container).Send(action.WSUrl, nc));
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

        [Fact]
        public async Task The_web_channel_posts_the_alert_with_the_devices_name_to_the_web_application()
        {
            var listener = listen(out var port);
            var web = new Config.WebElement();
            web.Host = $"http://localhost:{port}";
            try
            {
                var nc = notice(new RuleAction());
                nc.msg = new PreparedMessage("Speeding: Truck 1001", "Truck 1001: Speed 80");
                // the scheme's data handler finds the notice's device
                var handler = (ZennoDor.InstalledModule)FormatterServices.GetUninitializedObject(typeof(ZennoDor.InstalledModule));
                handler.ShellProvider = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["GetElementNodeInfo"] = a => (ElementType)a[0] == ElementType.Device && (Guid)a[1] == nc.container.ElementID
                        ? new GroupOrElementInfo(GroupNodeType.Element, nc.container.ElementID, "Truck 1001") : null
                });
                var container = schemes(new Dictionary<string, Func<object[], object>> { ["get_CurrentDataHandler"] = a => handler });
                var channel = new NotifyChannelWeb(container, web);
                // what its Start takes (without starting its worker)
                typeof(NotifyChannelWeb).GetField("settingsContainer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(channel, container.Resolve<IGlobalSettingsContainer>());

                var received = listener.GetContextAsync();
                var result = Task.Run(() => channel.Send("driver", nc, 7));
                var ctx = await received;
                var form = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd().Split('&').Select(p => p.Split('='))
                    .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
                ctx.Response.Close();

                Assert.Equal(SendResult.OK, await result);
                Assert.Equal("/Web/alert", ctx.Request.Url.AbsolutePath);
                Assert.Equal("7", form["idUser"]);
                var alert = Newtonsoft.Json.Linq.JObject.Parse(form["data"]);
                Assert.Equal("Truck 1001", (string)alert["Name"]);
                Assert.Equal("Truck 1001: Speed 80", (string)alert["Msg"]);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
