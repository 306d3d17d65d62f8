// Parts 048/049: the user toolbar makes the machine's toolbar from its settings; a button whose program cannot be
// started reports that to the program's log instead of throwing.
using System;
using System.Collections.Generic;
using AutoGRAPHUserPanel.Settings;
using GarraTix;
using Xunit;

namespace Tests.Part049
{
	public class UserToolbarTests
	{
		[Fact]
		public void TheMachinesButtonsAreTheToolbarAndAFailedStartIsLogged()
		{
			var settings = new ModIndSettings
			{
				Items = new List<ItemSettingsBase> { new ButtonItemSettings(null, "Route sheet", false, new ApplicationActionSettings { ApplicationPath = string.Empty }) },
			};
			string logged = null;
			var logger = Fake<ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["LogError"] = a => { logged = (string)a[0]; return null; } });
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => (SettingsType)a[0] == SettingsType.IndividualSettings ? new IAutoGRAPHSettings[] { settings } : null,
				["get_Logger"] = _ => logger,
			});
			var module = new AutoGRAPHUserPanel.UI.UserPanelModule();
			var changed = 0;
			module.BarItemsChanged += (s, e) => changed++;

			module.FireChanges(shell, SettingsType.IndividualSettings, ElementType.Module, null, Guid.Empty);

			Assert.Equal(1, changed);
			var button = Assert.IsType<AGBarButton>(Assert.Single(module.GetModuleBarItems(shell, default, 0)));
			Assert.Equal("Route sheet", button.Caption);
			// a button given no program: the start fails and the module logs it
			button.OnItemClick();
			Assert.NotNull(logged);
		}
	}
}
