// Parts 028/029: the options window asks the property card for the page of its module settings (the card's design
// sheet) and tells it of their change as CommonSettings at Module; the change reloads the cards shown.
using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part029
{
	public class PropertyCardDesignTests
	{
		[Fact]
		public void TheOptionsWindowGetsTheDesignSheetAndItsChangeReloadsTheCards()
		{
			var card = new BeldaNo.UI.PropertyCard();
			var settings = ((IAutoGRAPHModule)card).GetSettingsObject(null, SettingsType.Common, ElementType.Module);
			int panelsAsked = 0;
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = _ => settings,
				["GetMyPanels"] = _ => { panelsAsked++; return new ModuleControl[0]; },
			});

			// as 036 OptionsForm.ShowNodeControls asks (the form is opened for Detectors, the module level)
			var page = Assert.Single(((GarraTix.UI.IAutoGRAPHModule)card).GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Detectors, default, settings, null, null, null));
			using (page)
				Assert.IsType<BeldaNo.UI.UCProps>(page);

			// as its OK announces the changed module settings
			card.FireChanges(shell, SettingsType.CommonSettings, ElementType.Detectors, null, Guid.Empty);
			Assert.Equal(1, panelsAsked);
		}
	}
}
