// Part 024: the device data loader (012) announces a server whose user signed in as ServerUpdate; the message manager
// took a loader only for AuthSucess, so in the program its server list stayed empty ("not signed in").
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
	public class MsgManagerServerUpdateTests
	{
		[Fact]
		public void AServerTheLoaderModuleAnnouncesGetsALoaderAndARemovedOneNone()
		{
			var proxy = Fake<GarraTix.UI.IProxyProvider>.Create(new Dictionary<string, Func<object[], object>> { ["AttachProxy"] = a => a[0] });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_ProxyProvider"] = _ => proxy });
			GarraTix.UI.IAutoGRAPHModule module = new MsgManagerModule();
			var panel = (MsgManagementPanel)module.GetModuleControls(shell, SettingsType.ViewItem, ElementType.Global, default, null, null, null, null).Single();
			IDataLoader Loader(string host) =>
				(IDataLoader)typeof(MsgManagementPanel).GetMethod("VerifyConnection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { host });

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
