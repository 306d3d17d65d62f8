// Parts 038/039: the Skywave panel posts a station's message to the gateway its group's settings name and reads the
// gateway's answer (here a listener on this machine that answers a fault).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;

namespace Tests.Part039
{
	public class SkywaveGatewayTests
	{
		[Fact]
		public void TheMessageGoesToTheGroupsGatewayAndItsFaultIsRead()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			var gateway = new HttpListener();
			gateway.Prefixes.Add($"http://localhost:{port}/gateway/");
			gateway.Start();
			try
			{
				string posted = null;
				var served = gateway.GetContextAsync().ContinueWith(t =>
				{
					using (var reader = new StreamReader(t.Result.Request.InputStream))
						posted = reader.ReadToEnd();
					var reply = Encoding.UTF8.GetBytes("<Fault><Fault>401</Fault><FaultString>Station refused</FaultString></Fault>");
					t.Result.Response.OutputStream.Write(reply, 0, reply.Length);
					t.Result.Response.Close();
				});
				var settings = new GrpComSettings
				{
					StationID = 1234, StationPassword = "wrong", Gateway = $"http://localhost:{port}/gateway/",
					Messages = new[] { new MessageItem { ID = Guid.NewGuid(), Name = "Stop", Content = "Return to depot", Category = 1 } },
				};
				var context = Activator.CreateInstance(typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("ElementContext"), BindingFlags.Instance | BindingFlags.NonPublic, null,
					new object[] { settings, settings.Messages[0], new GroupOrElementInfo(GroupNodeType.Perspective, Guid.NewGuid(), "Truck 7"), 5551 }, null);
				using (var panel = new AutoGRAPHSkywave.UI.SkywavePanel())
				{
					var result = typeof(AutoGRAPHSkywave.UI.SkywavePanel).GetMethod("CreateMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new[] { context });
					var reply = (string)result.GetType().GetProperty("Item2").GetValue(result);
					served.Wait(5000);

					Assert.Contains("<ND Username=\"1234\" Password=\"wrong\">", posted);
					Assert.Contains(">Return to depot</Content>", posted);
					Assert.Equal("401:Station refused", typeof(AutoGRAPHSkywave.UI.SkywavePanel).GetMethod("GetError", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { reply }));
				}
			}
			finally
			{
				gateway.Close();
			}
		}
	}
}
