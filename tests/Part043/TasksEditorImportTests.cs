// Parts 042/043: a task file's geofences are matched to the scheme's by their ids (the editor's import and its load of a
// saved task); one the scheme lacks is left out with the editor's message, the others make the task's points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using KML;
using Xunit;

namespace Tests.Part043
{
	public class TasksEditorImportTests
	{
		[Fact]
		public void AGeofenceTheSchemeLacksIsLeftOutWithTheMessage()
		{
			var group = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "fences");
			var stop = new GroupOrElementInfo(GroupNodeType.Element, Guid.NewGuid(), "Stop1") { Parent = group };
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodeInfo"] = a => (Guid)a[1] == stop.GUID ? stop : null,
				["GetKMLStyle"] = _ => new KMLStyle { ID = "zone" },
				["GetKMLObjectWithStyle"] = _ => new KMLPoint(new KMLStyle { ID = "zone" }, stop.GUID, "Stop1", 55.74, 37.63),
			});
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHTasksEditor.UI.AutoGRAPHTasksEditor1();
			var editor = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null).Single();
			var task = new KMLFile("Route5",
				new KMLPoint(new KMLStyle { ID = "a" }, stop.GUID, "Stop1", 55.74, 37.63),
				new KMLPoint(new KMLStyle { ID = "b" }, Guid.NewGuid(), "elsewhere", 55.70, 37.60));
			using (var form = new Form())
			{
				form.Controls.Add(editor);
				form.Show();
				var shown = new List<string>();
				var before = Application.OpenForms.Cast<Form>().ToList(); // forms other tests left open
				using (var timer = new Timer { Interval = 100 })
				{
					timer.Tick += (s, e) =>
					{
						foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && !before.Contains(f)).ToList())
						{
							shown.Add(dialog.GetType().Name);
							dialog.Close();
						}
					};
					timer.Start();
					editor.GetType().GetMethod("AddToForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { task });
				}

				var entries = (IList)editor.GetType().GetField("dics", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
				Assert.Equal(1, entries.Count);
				Assert.Single(shown); // the editor's message (strNoAllAddGF) in a message box
			}
		}
	}
}
