// Parts 022/023: the monitor's own settings and a device's rules are given where the host asks them, and its panel is
// made with its string reader's table absent (placeholders) and its resource sets present.
using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part023
{
	public class MonitorModuleTests
	{
		[Fact]
		public void SettingsAreGivenWhereTheHostAsksAndThePanelIsMade()
		{
			var module = new AutoGRAPHMonitor.UI.MonitorModule();
			var core = (GarraTix.IAutoGRAPHModule)module;
			// the constructor's and the scheme load's requests for the module's own settings (the module reads them as Individual)
			Assert.IsType<AutoGRAPHMonitor.ModIndSettings>(Assert.Single(core.GetSettingsObject(null, SettingsType.Individual, ElementType.Module)));
			Assert.IsType<AutoGRAPHMonitor.ModIndSettings>(Assert.Single(core.GetSettingsObject(null, SettingsType.individualSettings, ElementType.module)));
			// the elements form's request for a device's individual options: the device's rules
			var rules = Assert.IsType<AutoGRAPHMonitor.ElmIndSettings>(Assert.Single(core.GetSettingsObject(null, SettingsType.IndividualOptionSettings, ElementType.Device)));
			Assert.Empty(rules.Rules);

			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var panel = Assert.Single(((GarraTix.UI.IAutoGRAPHModule)module).GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
			using (panel)
				Assert.IsType<AutoGRAPHMonitor.UI.MonitorPanel>(panel);
		}
	}
}
