// Parts 042/043: a task (geofences dropped into the editor, a name) is packed as "<name>.gmf" and handed to the chat
// modules; a name with a character a file name cannot hold is refused with the module's message, and nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using GarraTix;
using KML;
using Xunit;

namespace Tests.Part043
{
	public class TasksEditorTests
	{
		// the chat module as the editor reaches it: a module that is also an IChat
		private sealed class ChatModule : RealProxy, IRemotingTypeInfo
		{
			public Dictionary<string, byte[]> Sent;
			public ChatModule() : base(typeof(GarraTix.IAutoGRAPHModule)) { }
			public string TypeName { get; set; }
			public bool CanCastTo(Type type, object o) => type.IsInterface;
			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				if (call.MethodName == "ExternalSendingFiles" && call.Args.Length == 1 && call.Args[0] is Dictionary<string, byte[]> files)
					Sent = files;
				return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void AnInvalidNameIsRefusedAndAValidTaskGoesToTheChat()
		{
			var group = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Zones");
			var zone = new GroupOrElementInfo(GroupNodeType.Element, Guid.NewGuid(), "Depot") { Parent = group };
			var chat = new ChatModule();
			var chatProvider = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_module"] = _ => chat.GetTransparentProxy() });
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodeInfo"] = a => (Guid)a[1] == zone.GUID ? zone : null,
				["GetKMLStyle"] = _ => new KMLStyle { ID = "zone" },
				["GetKMLObjectWithStyle"] = _ => new KMLPoint(new KMLStyle { ID = "zone" }, 55.75, 37.62) { Name = "Depot" },
				["GetModulesGuidArray"] = _ => new[] { Guid.NewGuid() },
				["ExecuteByAnotherProvider"] = a => ((Func<GarraTix.IZennoDor, object>)a[0])(chatProvider),
				["GetModuleInfo"] = _ => new ModuleInfo { Caption = "Tasks editor" },
			});
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHTasksEditor.UI.AutoGRAPHTasksEditor1();
			var editor = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(editor);
				form.Show();
				Call(editor, "gridControl1_DragDrop", null, new DragEventArgs(new DataObject(zone), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				var name = (Control)editor.GetType().GetField("txtTaskName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);

				name.Text = "Route/5";
				var refusal = CloseDialogsWhile(form, () => Call(editor, "btnSaveToFile_ItemClick", null, null));
				Assert.Equal("Tasks editor", refusal);
				Assert.Null(chat.Sent);

				name.Text = "Route 5";
				Assert.Null(CloseDialogsWhile(form, () => Call(editor, "btnSaveToFile_ItemClick", null, null)));
				Assert.Equal(new[] { "Route 5.gmf" }, chat.Sent.Keys);
				using (var zip = Ionic.Zip.ZipFile.Read(new System.IO.MemoryStream(chat.Sent["Route 5.gmf"])))
					Assert.Equal(new[] { "Route 5.ws", "Route 5.xml" }, zip.EntryFileNames.OrderBy(n => n));
			}
		}

		private static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

		// runs the action, closing any window it shows modally; gives the caption of the one closed, if any
		private static string CloseDialogsWhile(Form owner, Action action)
		{
			string shown = null;
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != owner).ToList())
					{
						shown = dialog.Text;
						dialog.Close();
					}
				};
				timer.Start();
				action();
			}
			return shown;
		}
	}
}
