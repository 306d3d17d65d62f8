// Part 024 with 054/069: the message manager's panel keeps a user's messages in the user's common files on a version 4
// server (the stand-in tracking server): it lists the signed-in user, saves a message into the file of its period and
// reads it back; a refused login saves nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoGRAPHMsgManager;
using DataLoader;
using GarraTix.Classes;
using TrackingServer;
using Xunit;

namespace Tests.Part024
{
	public class MsgManagerFilesTests
	{
		private static MsgManagementPanel Panel(IDataLoader loader)
		{
			var panel = new MsgManagementPanel(Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>()));
			typeof(MsgManagementPanel).GetField("_loader", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, loader);
			return panel;
		}

		[Fact]
		public void AMessageIsSavedInTheUsersFileOnTheServer_AndReadBack_ARefusedLoginSavesNothing()
		{
			using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
			{
				server.AddUser("ivan", "secret", 0);
				var loader = DataLoaderFactory.Create(DataLoader.ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
				var from = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc);
				using (var panel = Panel(loader))
				{
					var users = (List<string>)typeof(MsgManagementPanel).GetMethod("LoadUserList", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null);
					Assert.Equal(new[] { "ivan" }, users);

					Assert.True(panel.SaveMessage(new Msg(false, true, TimeSpan.FromSeconds(30), "Return to base"), from, from.AddHours(4), new List<Msg> { new Msg("ivan") }));

					var file = loader.GetFileList(new[] { "ivan" })["ivan"].Items.Single();
					Assert.Equal("ivan", file.User);
					var read = panel.LoadMessages(new[] { file }).Single();
					Assert.Equal("Return to base", read.Text);
					Assert.True(read.Important);
					Assert.Equal(file.FileName, read.FileName);
				}

				using (var panel = Panel(DataLoaderFactory.Create(DataLoader.ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "wrong")))
					Assert.False(panel.SaveMessage(new Msg(false, false, TimeSpan.FromSeconds(30), "Lost"), from, from.AddHours(1), new List<Msg> { new Msg("ivan") }));
				Assert.Single(loader.GetFileList(new[] { "ivan" })["ivan"].Items);
			}
		}
	}
}
