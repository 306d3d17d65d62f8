// Part 036 (the options window, Ctrl+O) asks a module's own pages as the node's kind at the window's element type
// (IndividualSettings at Detectors = Module): the charts viewer (006) gives its appearance pages.
using System.Linq;
using GarraTix;
using Xunit;

namespace Tests.Part006
{
	public class ModulePagesTests
	{
		[Fact]
		public void The_options_window_gets_the_charts_viewers_appearance_pages()
		{
			var pages = new IxdeLin.UI.ChartsViewer().GetModuleControls(null, SettingsType.IndividualSettings, ElementType.Detectors, default, null, null, null, null);

			Assert.Equal(new[] { "ChartsAppearanceModIndOptSheet", "ChartsTechModIndOptSheet" }, pages.Select(page => page.GetType().Name));
			foreach (var page in pages)
				page.Dispose();
		}
	}
}
