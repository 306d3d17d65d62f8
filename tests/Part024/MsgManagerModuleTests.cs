// Part 024: the message manager module hands its panel a loader for each server the program signs in to (through the
// program's proxy, for the message manager) and takes that server's loader off again when it disconnects; the device
// data loader (012) announces a server whose user signed in as ServerUpdate, which gives a loader too (the manager took
// one only for AuthSucess, so in the program its server list stayed empty, "not signed in"), a removed one none.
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
		// the module's panel as the host asks it, on a shell whose proxy provider attaches a loader's proxy as given;
		// loader gives the panel's loader of a host (null where it has none)
		static (GarraTix.UI.IAutoGRAPHModule module, GarraTix.UI.IZennoDor shell, MsgManagementPanel panel, Func<string, IDataLoader> loader) Panel(Func<object[], object> attachProxy)
		{
			var proxy = Fake<GarraTix.UI.IProxyProvider>.Create(new Dictionary<string, Func<object[], object>> { ["AttachProxy"] = attachProxy });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_ProxyProvider"] = _ => proxy });
			GarraTix.UI.IAutoGRAPHModule module = new MsgManagerModule();
			var panel = (MsgManagementPanel)module.GetModuleControls(shell, SettingsType.ViewItem, ElementType.Global, default, null, null, null, null).Single();
			IDataLoader Loader(string host) =>
				(IDataLoader)typeof(MsgManagementPanel).GetMethod("VerifyConnection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { host });
			return (module, shell, panel, Loader);
		}

		[Fact]
		public void SignedInServersGetAProxiedLoaderOnThePanelUntilTheyDisconnect()
		{
			var targets = new List<ProxyTarget>();
			var (module, shell, panel, Loader) = Panel(a => { targets.Add((ProxyTarget)a[1]); return a[0]; });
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

		[Fact]
		public void AServerTheLoaderModuleAnnouncesGetsALoaderAndARemovedOneNone()
		{
			var (module, shell, panel, Loader) = Panel(a => a[0]);

			using (panel)
			{
				module.ServerLog(shell, ServerLog.ServerRemove, new HostSetting { Host = "localhost", Port = 5131, Login = "olga", Password = "x" }, Guid.Empty);
				module.ServerLog(shell, ServerLog.ServerUpdate, new HostSetting { Host = "127.0.0.1", Port = 5130, Login = "ivan", Password = "secret" }, Guid.Empty);

				Assert.Equal("ivan", Loader("127.0.0.1")?.UserLogin);
				Assert.Null(Loader("localhost"));
			}
		}
	}
}
