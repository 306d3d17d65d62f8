using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;
using DeviceSelectorProvider = GarraTix.UI.ModuleProviders.IDeviceSelectorProvider;
using TimeSpanViewSettings = ZennoDor.Modules.TimeSpanSelector.ViewSettings;

namespace Tests.Part036.Modules
{
	// The built-in modules' jobs, each through the module's own classes as the program joins them.
	public class ModuleJobsTests
	{
		// the device selector lists the scheme's group and its devices, and a device picked in its tree is the selection
		// the other panels are told of (the device selector's sources change)
		[Fact]
		public void DeviceSelectorListsTheSchemeAndTellsTheSelection()
		{
			var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
			var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", root);
			var car1 = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
			var car2 = new GroupOrElementInfo(GroupNodeType.Element, "Car1002", group);
			var changes = new List<Tuple<SourceChangeType, Guid>>();
			var moduleGuid = Guid.NewGuid();
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodes"] = args => new[] { root, group, car1, car2 },
				["GetElementNodeInfo"] = args => new[] { root, group, car1, car2 }.Single(n => n.GUID == (Guid)args[1]),
				["get_Guid"] = args => moduleGuid,
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
				["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
				["get_DeviceSelector"] = args => Fake<DeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
				{
					["InvalidSources"] = call => { changes.Add(Tuple.Create((SourceChangeType)call[0], (Guid)call[1])); return null; },
				}),
			});
			using (var panel = new ElementSelectorPanel(ElementType.Device) { Shell = shell })
			{
				panel.GetSettings(shell, new ViewSettings(), ElementType.Device, Guid.Empty);
				panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, car2.GUID, true);

				var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
				var rows = (List<ElementTreeListNode>)tree.DataSource;
				Assert.Equal(new[] { "Group1", "Car1001", "Car1002" }, rows.Skip(1).Take(3).Select(r => r.Name));
				Assert.Equal(rows[1].ID, rows[3].ParentID);
				Assert.Equal(car2.GUID, panel.GetActiveElementId());
				Assert.Contains(Tuple.Create(SourceChangeType.DeviceSelectionChanged, moduleGuid), changes);
			}
		}
		// the command sender's sheet is a device's group (common) settings page, where the elements form asks for it; it is no panel
		[Fact]
		public void CommandSenderGivesItsSheetWhereTheElementsFormAsks()
		{
			GarraTix.UI.IAutoGRAPHModule module = new ZennoDor.UI.Modules.DeviceCommandSender.DeviceCommandSender();

			var sheet = Assert.Single(module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null));
			Assert.IsType<ZennoDor.UI.Modules.DeviceCommandSender.Controls.CommandsSettingsForm>(sheet).Dispose();
			Assert.Null(module.GetModuleControls(null, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
		}

		// the properties registry's device sheet edits the group settings the host keeps for an element list (CommonSettings at
		// the list, 035 fillSettingsLists)
		[Fact]
		public void PropertiesRegistryAnswersTheElementListsGroupSettings()
		{
			var registry = new ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry();

			var settings = ((IAutoGRAPHModule)registry).GetSettingsObject(null, SettingsType.CommonSettings, ElementType.Device);

			Assert.IsType<ZennoDor.Modules.PropertiesRegistry.GrpComSettings>(Assert.Single(settings));
		}

		// the registry's sheet lists each element list's nodes for its look-ups, the tasks too (the shell refused them and the
		// sheet threw on load)
		[Fact]
		public void ShellListsTaskNodesAsTheOtherLists()
		{
			var settings = new ZennoDor.Classes.GlobalSettings();
			var plan = new ZennoDor.ElementNode(GroupNodeType.Group, "Plan", null);
			var harvest = new ZennoDor.ElementNode(GroupNodeType.Element, "Harvest", plan);
			settings.Tasks.Set(new[] { plan, harvest });

			var nodes = settings.GetElementNodes(ElementType.Task, Guid.Empty, ElementType.None, null, true);

			Assert.Equal(new[] { "Plan", "Harvest" }, nodes.Select(n => n.Name));
		}

		// the command sender's sheet lists a device's command menu items by their captions (the list's column reads Caption)
		[Fact]
		public void CommandSenderSheetListsTheCommandsByCaption()
		{
			var settings = new ZennoDor.Modules.DeviceCommandSender.Settings.DeviceCommandsSettings
			{
				ContextBarItems = new ZennoDor.Modules.DeviceCommandSender.Settings.IContextBarItem[]
				{
					new ZennoDor.Modules.DeviceCommandSender.Settings.ContextBarButton { Caption = "Stop engine", Commands = "ENGINE=0" },
				},
			};
			using (var sheet = new ZennoDor.UI.Modules.DeviceCommandSender.Controls.CommandsSettingsForm())
			{
				sheet.GetSettings(null, settings, ElementType.Device, Guid.Empty);

				var tree = Descendants(sheet).OfType<DevExpress.XtraTreeList.TreeList>().Single();
				Assert.Equal("Stop engine", tree.GetRowCellDisplayText(tree.Nodes.Single(), tree.Columns[0]));
			}
		}

		private static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control) =>
			control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

		// the implement selector answers the host's panel request (AGDocument at Device) with its implement list
		[Fact]
		public void ImplementSelectorGivesItsPanelWhereTheHostAsks()
		{
			GarraTix.UI.IAutoGRAPHModule module = new ZennoDor.UI.Modules.ElementSelector.ImplementSelector();

			var panel = Assert.Single(module.GetModuleControls(null, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
			Assert.IsType<ElementSelectorPanel>(panel).Dispose();
		}

		// the time span panel keeps the period it is given, which the viewers read through the module, and the view settings the
		// host loads into it before it is shown are what it saves back (the host saves them with the scheme)
		[Fact]
		public void TimeSpanPanelKeepsThePeriodAndSavesItsSettings()
		{
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var module = new ZennoDor.UI.Modules.TimeSpanSelector.TimeSpanSelector();
			var panel = Assert.Single(((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
			var start = new DateTime(2026, 12, 1, 8, 0, 0);
			var end = new DateTime(2026, 12, 3, 18, 30, 0);

			panel.GetSettings(shell, new TimeSpanViewSettings { mode = ZennoDor.Modules.TimeSpanSelector.TimeSpanMode.Fixed, startDateTime = start, endDateTime = end }, ElementType.Scheme, Guid.Empty);
			module.SetTimeSpan(shell, new ReportTimeSpan(start, end));
			var saved = new TimeSpanViewSettings();
			panel.SetSettings(shell, saved, ElementType.CanvasElement, Guid.Empty);

			var period = module.GetTimeSpan(shell);
			Assert.Equal(start, period.startDateTime);
			Assert.Equal(end, period.endDateTime);
			Assert.Equal(ZennoDor.Modules.TimeSpanSelector.TimeSpanMode.Fixed, saved.mode);
			Assert.Equal(end, saved.endDateTime);
			panel.Dispose();
		}

		// the main image selector's group settings are an option of the elements form, which lists only settings with a
		// description (its sheet for the form's request: MainImageSelectorTests)
		[Fact]
		public void MainImageIsListedInTheElementsForm()
		{
			GarraTix.UI.IAutoGRAPHModule module = new ZennoDor.UI.Modules.MainImageSelector.MainImageSelector();

			var settings = Assert.Single(module.GetSettingsObject(null, SettingsType.CommonSettings, ElementType.Device));
			Assert.NotEmpty(settings.Descriptions);
		}

		// technical control is one of a scheme's own modules (installed with every scheme, not offered in the constructor's
		// list); its panel comes for the host's panel request
		[Fact]
		public void TechControlGivesItsPanelWhereTheHostAsks()
		{
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			GarraTix.UI.IAutoGRAPHModule module = new ZennoDor.UI.Modules.TechControl.TechControlModule();

			var panel = Assert.Single(module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
			Assert.IsType<ZennoDor.UI.Modules.TechControl.TechControlPanel>(panel).Dispose();
		}
	}
}
