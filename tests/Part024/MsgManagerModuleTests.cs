// Part 024: the message manager module hands its panel a loader for each server the program signs in to (through the
// program's proxy, for the message manager) and takes that server's loader off again when it disconnects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoGRAPHMsgManager;
using DataLoader;
using GarraTix;
using Xunit;

namespace Tests.Part024
{
	public class MsgManagerModuleTests
	{
		[Fact]
		public void SignedInServersGetAProxiedLoaderOnThePanelUntilTheyDisconnect()
		{
			var targets = new List<ProxyTarget>();
			var proxy = Fake<GarraTix.UI.IProxyProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["AttachProxy"] = a => { targets.Add((ProxyTarget)a[1]); return a[0]; },
			});
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_ProxyProvider"] = _ => proxy });
			GarraTix.UI.IAutoGRAPHModule module = new MsgManagerModule();
			var panel = (MsgManagementPanel)module.GetModuleControls(shell, SettingsType.ViewItem, ElementType.Global, default, null, null, null, null).Single();
			IDataLoader Loader(string host) =>
				(IDataLoader)typeof(MsgManagementPanel).GetMethod("VerifyConnection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { host });
			var host = new HostSetting { Host = "127.0.0.1", Port = 5155, Login = "ivan", Password = "secret" };
			var other = new HostSetting { Host = "localhost", Port = 5156, Login = "olga", Password = "secret" };

			using (panel)
			{
				module.ServerLog(shell, ServerLog.AuthSucess, host, Guid.Empty);
				module.ServerLog(shell, ServerLog.AuthSucess, other, Guid.Empty);
				module.ServerLog(shell, ServerLog.AuthSucess, host, Guid.Empty);

				Assert.Equal("ivan", Loader("127.0.0.1").UserLogin);
				Assert.Equal(new[] { ProxyTarget.MsgManager, ProxyTarget.MsgManager }, targets.ToArray());
				Assert.Null(Loader("10.0.0.1"));

				module.ServerLog(shell, ServerLog.Disconnect, other, Guid.Empty);

				Assert.Null(Loader("localhost"));
				Assert.Equal("ivan", Loader("127.0.0.1").UserLogin);
			}
		}
	}
}
