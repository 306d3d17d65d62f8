using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataLoader;
using GarraTix.Classes;
using Xunit;

namespace Tests.Part036.Modules
{
	// The informer reads a user's message files by the single-user file list, which a version 4
	// loader answered with the empty base list (it listed users' files only in the many-user form)
	public class InformerMessagesTests
	{
		[Fact]
		public void InformerListsTheUsersCurrentMessageFromAVersion4Server_SkipsAnExpiredOne_AndMarksItRead()
		{
			using (var server = new TrackingServer.TrackingServer(TrackingServer.TrackingProtocol.Version4))
			{
				server.AddUser("ivan", "secret", 0);
				var loader = DataLoaderFactory.Create(DataLoader.ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
				var now = DateTime.UtcNow;
				var current = new Msg(false, true, TimeSpan.FromSeconds(30), "Return to base") { User = "ivan" };
				current.SetPeriod(now.AddHours(-1), now.AddHours(4));
				var expired = new Msg(false, false, TimeSpan.FromSeconds(30), "Old") { User = "ivan" };
				expired.SetPeriod(now.AddDays(-2), now.AddDays(-1));
				loader.PutFile(new[] { current, expired }.Select(m => new RequestPutFile("ivan", m.FileName, Msg.ToBytes(new[] { m }))).ToArray());

				var informer = new ZennoDor.UI.Modules.Informer.Informer(Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>()));
				informer.AddLoader(loader);
				typeof(ZennoDor.Modules.Informer.Informer).GetField("_loader", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(informer, loader);

				var msg = informer.GetUserMessages(loader.UserLogin).Single();
				Assert.Equal("Return to base", msg.Text);
				informer.ReadMessage(msg);
				Assert.Empty(informer.GetUserMessages(loader.UserLogin));
			}
		}
	}
}
