// Parts 048/049 with 035's scheme load: the user toolbar shows its saved buttons once the scheme is loaded.
using System;
using System.Collections.Generic;
using AutoGRAPHUserPanel.Settings;
using GarraTix;
using GarraTix.UI;
using Xunit;

namespace Tests.Part049
{
	public class UserToolbarLoadTests
	{
		[Fact]
		public void The_schemes_load_gives_the_toolbar_its_saved_button()
		{
			var saved = new ModIndSettings { Items = new List<ItemSettingsBase> { new ButtonItemSettings(null, "Route sheet", false, null) } };
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { saved },
				["GetElementNodes"] = a => new GroupOrElementInfo[0],
			});
			var module = new AutoGRAPHUserPanel.UI.UserPanelModule();
			var changed = 0;
			module.BarItemsChanged += (s, e) => changed++;

			// 035 GlobalSettingsConstructor.LoadModuleAsync: kinds from none, | individualSettings for stored settings, at module
			var kinds = SettingsType.none;
			kinds |= SettingsType.individualSettings;
			module.FireChanges(shell, kinds, ElementType.module, null, Guid.Empty);

			Assert.Equal(1, changed);
			var button = Assert.IsType<AGBarButton>(Assert.Single(module.GetModuleBarItems(shell, default, 0)));
			Assert.Equal("Route sheet", button.Caption);
		}
	}
}
