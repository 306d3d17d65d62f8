// Parts 048/049: the user toolbar's settings are the module's individual settings, as the host makes them for a
// module and as its options form asks for their page.
using System;
using AutoGRAPHUserPanel.Settings;
using AutoGRAPHUserPanel.UI.Form;
using GarraTix;
using Xunit;

namespace Tests.Part049
{
	public class UserToolbarOptionsTests
	{
		[Fact]
		public void The_options_form_gets_the_toolbars_settings_and_their_page()
		{
			var module = new AutoGRAPHUserPanel.UI.UserPanelModule();

			// 035 ModuleConstructor: Individual at Module; 036 OptionsForm: a node per caption, its page as IndividualSettings at Module
			var settings = Assert.IsType<ModIndSettings>(Assert.Single(((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.Individual, ElementType.Module)));
			Assert.NotEmpty(settings.Descriptions);
			var page = Assert.Single(module.GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Module, default, null, settings, null, null));
			Assert.IsType<UserPanelSettingsForm>(page);
			page.Dispose();
		}
	}
}
