// Part 012 in the options window (Ctrl+O): the device data loader's own pages (panel view, loading schedule, extra
// folders) are asked as the node's kind, IndividualSettings, at the window's element type (Detectors = Module).
using System.Linq;
using GarraTix;
using RennoNo.UI.Module;
using Xunit;

namespace Tests.Part012
{
	public class DataLoaderOptionsTests
	{
		[Fact]
		public void The_options_window_gets_the_loaders_own_pages()
		{
			var pages = new DeviceDataLoaderModule().GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Detectors, default, null, null, null, null);

			Assert.Equal(new[] { "PanelViewModeForm", "LoadingSettingsForm", "AdditionalPathsSettingsForm" }, pages.Select(page => page.GetType().Name));
			foreach (var page in pages)
				page.Dispose();
		}

		// the elements form's pages of a device's loading (its common settings: data sorting, then the additional loading)
		[Fact]
		public void The_elements_form_gets_a_devices_loading_pages()
		{
			var pages = new DeviceDataLoaderModule().GetModuleControls(null, SettingsType.LoadingComSettings, ElementType.Device, default, null, null, null, null);

			Assert.Equal(new[] { "DevDataSortSettingsForm", "AdditionalLoadingDevSettingsForm" }, pages.Select(page => page.GetType().Name));
			foreach (var page in pages)
				page.Dispose();
		}
	}
}
