using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.MainImageSelector;

namespace Tests.Part036.Modules
{
	public class MainImageSelectorTests
	{
		private static GarraTix.UI.IZennoDor Shell() => Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());

		// a device group's sheet (the elements form asks CommonSettings) picks from the large device images; a module level gets none
		[Fact]
		public void MainImageSheetOfAGroupGetsTheLargeImagesOfItsElements()
		{
			var module = new MainImageSelector { largeDeviceImages = new GarraTix.Extenders.ImageCollection() };

			var controls = module.GetModuleControls(Shell(), SettingsType.CommonSettings, ElementType.Device, ModuleControlsFlags.None, null, null, null, null);

			var sheet = Assert.IsType<MainImageSelectorGrpComOptSheet>(Assert.Single(controls));
			Assert.Equal(ElementType.Device, sheet.ElementType);
			Assert.Same(module.largeDeviceImages, sheet.TypeTwoImages);
			Assert.Null(module.GetModuleControls(Shell(), SettingsType.CommonSettings, ElementType.None, ModuleControlsFlags.None, null, null, null, null));
		}

		// a group's image drop-down opens when the module has no images for its element type (its gallery was never filled)
		[Fact]
		public void ImageDropDownWithoutImagesOpens()
		{
			var sheet = (MainImageSelectorGrpComOptSheet)new MainImageSelector().GetModuleControls(Shell(), SettingsType.CommonSettings, ElementType.Device, ModuleControlsFlags.None, null, null, null, null)[0];
			sheet.LoadImagesForElementType();

			var edit = typeof(MainImageSelectorGrpComOptSheet).GetField("pgeImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheet);
			typeof(MainImageSelectorGrpComOptSheet).GetMethod("pgeImage_QueryPopUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheet, new[] { edit, new CancelEventArgs() });
		}
	}
}
