// Parts 028/029: the property card's module settings are the ones the host asks a module for (Common at Module);
// their ApplyTo names the element list whose card the main window's panel shows.
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;

namespace Tests.Part029
{
	public class PropertyCardModuleTests
	{
		[Fact]
		public void TheHostsModuleSettingsGiveTheDevicesCardPanel()
		{
			var card = new BeldaNo.UI.PropertyCard();
			var settings = ((IAutoGRAPHModule)card).GetSettingsObject(null, SettingsType.Common, ElementType.Module);
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["GetMySettings"] = _ => settings });

			var panel = Assert.Single(((GarraTix.UI.IAutoGRAPHModule)card).GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, settings, null, null, null));
			using (panel)
				Assert.Equal(card.DefaultCaptionDevices, panel.Text);
			// an element of another list than the card's gets no element settings
			Assert.Null(((IAutoGRAPHModule)card).GetSettingsObject(shell, SettingsType.Common, ElementType.GeoFence));
		}
	}
}
