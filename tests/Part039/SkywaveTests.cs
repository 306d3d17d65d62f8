// Part 039 (Skywave UI): the group's message list sheet and the module binding its panel to the
// selected device, as the program gets them from the module (windows under Xvfb).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;

namespace Tests.Part039
{
	public class SkywaveTests
	{
		private static GarraTix.UI.IAutoGRAPHModule NewModule()
			=> (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer"), true);

		[Fact]
		public void GroupSheetShowsAndSavesTheGroupsMessages()
		{
			var module = NewModule();
			Assert.Null(module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Group, default, null, null, null, null));
			var sheet = (AutoGRAPHSkywave.UI.GrpComSheet)module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null).Single();
			var messages = new[] { new MessageItem { ID = Guid.NewGuid(), Name = "Alarm", Content = "Stop" }, new MessageItem { ID = Guid.NewGuid(), Name = "Info", Content = "Go" } };
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(null, new GrpComSettings { Messages = messages }, ElementType.Group, Guid.Empty);
				var saved = new GrpComSettings();
				sheet.SetSettings(null, saved, ElementType.Group, Guid.Empty);
				Assert.Equal(messages.Select(m => m.ID), saved.Messages.Select(m => m.ID));
			}
		}

		[Fact]
		public void ModuleBindsItsPanelToTheSelectedDeviceAndClearsItForAGroup()
		{
			var module = NewModule();
			var panel = (AutoGRAPHSkywave.UI.SkywavePanel)module.GetModuleControls(null, SettingsType.Show, ElementType.Group, default, null, null, null, null).Single();
			var device = new GroupOrElementInfo(GroupNodeType.Perspective, Guid.NewGuid(), "Truck 7");
			var group = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Fleet");
			Guid current = device.GUID;
			var viewer = Fake<GarraTix.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetCurrentDSGroupOrDevice"] = a => current });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMyPanels"] = a => new ModuleControl[] { panel },
				["get_Viewer"] = a => viewer,
				["GetElementNodes"] = a => new[] { device, group },
				["GetSerialNumber"] = a => (int?)7,
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { new GrpComSettings { Messages = new[] { new MessageItem { ID = Guid.NewGuid(), Name = "Alarm" } } } },
			});
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				var target = (Control)panel.Controls.Find("TargetDeviceShowTextEdit", true).Single();

				((AutoGRAPHSkywave.PropertyCard)module).FireChanges(shell, SettingsType.CommonSettings, ElementType.Device, null, Guid.Empty);
				Assert.Equal(device.FullName, target.Text);

				current = group.GUID;
				((AutoGRAPHSkywave.PropertyCard)module).InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.Empty);
				Assert.Null(panel.Controls.Find("MessageTypeList", true).OfType<DevExpress.XtraEditors.LookUpEdit>().Single().Properties.DataSource);
			}
		}
	}
}
