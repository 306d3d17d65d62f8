using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using Xunit;

namespace Tests.Part036.Modules
{
	// The time span panel's list of periods, the node of a task list's group (the main image sheet)
	// and the main image's icon sets
	public class PeriodAndTasksTests
	{
		private static IEnumerable<Control> All(Control control) =>
			control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		// the list shows each period's text, and the one picked sets its own period (it listed blank rows, bound to "Mode",
		// and "Previous day" set the current month)
		[Fact]
		public void PeriodPickedFromTheListSetsThatPeriod()
		{
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var module = new ZennoDor.UI.Modules.TimeSpanSelector.TimeSpanSelector();
			var panel = ((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null)[0];
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				var list = All(panel).OfType<DevExpress.XtraEditors.LookUpEdit>().Single();
				var box = All(list).OfType<ComboBox>().Single();

				box.SelectedIndex = box.Items.IndexOf("Предшествующий день");
				ReportTimeSpan span = module.GetTimeSpan(shell);
				module.Close(shell);

				Assert.Equal(DateTime.Today.AddDays(-1), span.startDateTime);
				Assert.Equal(DateTime.Today, span.endDateTime);
			}
		}

		// the host's load fires a module's own settings as Common at Module: the main image module then loads its icon
		// folders through the shell (it heard only ModCom at Common, which nothing sends, and its gallery stayed empty)
		[Fact]
		public void MainImageLoadsItsIconFoldersWhenTheHostFiresItsSettings()
		{
			var folders = new List<string>();
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ZennoDor.Modules.MainImageSelector.ModComSettings() },
				["updateImageCollections"] = args => { folders.Add((string)args[0]); return null; },
			});
			var previous = new PrevSettingsDelegates { getMyPrevSettings = (type, element, guid, inherit) => null };

			new ZennoDor.UI.Modules.MainImageSelector.MainImageSelector().FireChanges(shell, SettingsType.Common | SettingsType.Individual, ElementType.Module, previous, Guid.Empty);

			Assert.Contains("Devices", folders);
			Assert.Contains("Tasks", folders);
		}

		// a group of the task list names its node (the lookup refused the task list, and the main image sheet threw on it)
		[Fact]
		public void TaskGroupNamesItsNode()
		{
			var settings = new ZennoDor.Classes.GlobalSettings();
			var group = new ZennoDor.ElementNode(GroupNodeType.Elements, "Tasks1", null);
			settings.Tasks.Set(new[] { group });

			Assert.Equal("Tasks1", settings.GetElementInfo(ElementType.Task, group.GUID, ElementType.None, null)?.Name);
		}
	}
}
