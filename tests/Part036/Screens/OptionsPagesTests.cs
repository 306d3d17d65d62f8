using GarraTix;
using Xunit;

namespace Tests.Part036.Screens
{
	public class OptionsPagesTests
	{
		// the options window (opened by the main window as Detectors) asks each module for the pages of its own settings as
		// CommonSettings and IndividualSettings at its element kind: the data viewer answers the common request with its
		// module page and the trips selector the individual one with its; at a device (the elements form's level) neither
		[Fact]
		public void ModulesAnswerTheOptionsWindowsPageRequest()
		{
			GarraTix.UI.IAutoGRAPHModule records = new ZennoDor.UI.Modules.DataViewer.DataViewer();
			GarraTix.UI.IAutoGRAPHModule trips = new ZennoDor.UI.Modules.TripsSelector.TripsSelector();
			ModuleControl[] Ask(GarraTix.UI.IAutoGRAPHModule module, SettingsType kind, ElementType element) =>
				module.GetModuleControls(null, kind, element, default, null, null, null, null);

			var common = Assert.Single(Ask(records, SettingsType.CommonSettings, ElementType.Detectors));
			var individual = Assert.Single(Ask(trips, SettingsType.IndividualSettings, ElementType.Detectors));

			Assert.IsType<ZennoDor.UI.Modules.DataViewer.DataViewerModComOptSheet>(common);
			Assert.IsType<ZennoDor.Modules.TripsSelector.TripsSelectorModIndOptSheet>(individual);
			Assert.Null(Ask(records, SettingsType.CommonSettings, ElementType.Device));
			Assert.Null(Ask(trips, SettingsType.IndividualSettings, ElementType.Device));
			common.Dispose();
			individual.Dispose();
		}
	}
}
