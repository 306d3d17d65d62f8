// Part 024 with 054/069: the message manager's panel keeps a user's messages in the user's common files on a version 4
// server (the stand-in tracking server): it lists the signed-in user, saves a message into the file of its period and
// reads it back; a refused login saves nothing. The message editor answers a save on its own (the window's) thread, and
// opens again after it was closed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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

		private sealed class EditorContext : SynchronizationContext
		{
			private readonly Control editor;
			public EditorContext(Control editor) { this.editor = editor; }
			public override void Post(SendOrPostCallback d, object state) => editor.BeginInvoke(d, state);
		}

		[Fact]
		public void TheEditorTellsOfASaveOnItsOwnThreadAndCloses()
		{
			using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
			{
				server.AddUser("ivan", "secret", 0);
				var loader = DataLoaderFactory.Create(DataLoader.ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
				var kept = SynchronizationContext.Current;
				try
				{
					using (var panel = Panel(loader))
					{
						var creator = MsgCreator.GetInstance(panel, new[] { "ivan" }, form => { });
						T Field<T>(string name) => (T)typeof(MsgCreator).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(creator);
						creator.Show();
						// the context the program's message loop runs the editor's click in (Mono's own posts to the
						// thread that first made one, which may be another test's)
						SynchronizationContext.SetSynchronizationContext(new EditorContext(creator));
						Field<DevExpress.XtraRichEdit.RichEditControl>("RichEditControl_Preview").Text = "Return to base";
						Field<DevExpress.XtraTreeList.TreeList>("TreeEdit_Destinations").Nodes[0].Checked = true;
						// each message box that the save shows: whether it came up on the editor's thread; closed on its own thread
						var open = Application.OpenForms.Cast<Form>().ToList();
						var boxes = new Dictionary<Form, bool>();
						using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
						{
							timer.Tick += (s, e) =>
							{
								foreach (var box in Application.OpenForms.Cast<Form>().Where(f => !open.Contains(f) && !boxes.ContainsKey(f) && f.Visible).ToArray())
								{
									boxes[box] = !box.InvokeRequired;
									box.BeginInvoke(new Action(box.Close));
								}
							};
							timer.Start();
							Field<DevExpress.XtraEditors.SimpleButton>("Button_OK").PerformClick();
							for (var until = DateTime.Now.AddSeconds(20); (boxes.Count == 0 || !creator.IsDisposed) && DateTime.Now < until; Thread.Sleep(10))
								Application.DoEvents();
						}

						Assert.Equal(new[] { true }, boxes.Values);
						Assert.True(creator.IsDisposed);
						Assert.Single(loader.GetFileList(new[] { "ivan" })["ivan"].Items);
					}
				}
				finally
				{
					SynchronizationContext.SetSynchronizationContext(kept);
				}
			}
		}

		[Fact]
		public void TheEditorOpensAgainAfterItWasCancelled()
		{
			using (var panel = Panel(null))
			{
				var first = MsgCreator.GetInstance(panel, new[] { "ivan" }, form => { });
				first.Show();
				((Button)typeof(MsgCreator).GetField("Button_Cancel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(first)).PerformClick();

				var again = MsgCreator.GetInstance(panel, new[] { "olga" }, form => { });
				again.Show();
				Assert.True(again.Visible);
				again.Close();
			}
		}
	}
}
