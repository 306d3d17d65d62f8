using System.Linq;
using GarraTix;
using Xunit;

namespace Tests.Part036.Start
{
    public class PanelsTests
    {
        // The main window asks each module for its panels as AGDocument at Device (036 GlobalSettingsConstructor.GetPanels);
        // a module answers that request under its own name of it (the RSS reader's ViewItem) with its panel.
        [Fact]
        public void ModuleAnswersTheHostsPanelRequestWithItsPanel()
        {
            GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHRSSReader.UI.RSSReaderModule();
            var controls = module.GetModuleControls(null, SettingsType.AGDocument, ElementType.Device, default, null,
                new AutoGRAPHRSSReader.ModIndSettings(), null, null);

            Assert.IsType<AutoGRAPHRSSReader.UI.RSSReaderPanel>(Assert.Single(controls)).Dispose();
        }
    }
}
