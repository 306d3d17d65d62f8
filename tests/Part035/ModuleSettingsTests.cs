using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035
{
    public class ModuleSettingsTests
    {
        // A module's whole settings pasted on a node that holds that module's settings (the elements form pastes with
        // no index) take their place; the store added them under the key it held already and the paste failed.
        [Fact]
        public void WholeSettingsAddedAgain_ReplaceTheNodesSettings()
        {
            var handler = Common.InstalledModules.Install(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), new GlobalSettings());
            var node = new ElementNode("Depot");
            node.GrpComSettings.addSettings(handler, new IAutoGRAPHSettings[] { new GFStyleSettings(new AgGeoFenceStyle(Color.Red, Color.Blue, 2)) });

            node.GrpComSettings.addSettings(handler, new IAutoGRAPHSettings[] { new GFStyleSettings(new AgGeoFenceStyle(Color.Red, Color.Blue, 5)) });

            Assert.Equal(5, ((GFStyleSettings)node.GrpComSettings.Settings[handler.ModuleInfo][0]).Style.LineWidth);
        }

        // a data source's plotted track details that read as no numbers are no import: the source's settings stay as they were
        [Fact]
        public void UnreadablePlottedTrackDetails_LeaveTheSourcesSettings()
        {
            IAutoGRAPHModule handler = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler();
            var entries = new Dictionary<string, Dictionary<string, ElementImportData>> { ["GlobalSection"] = new Dictionary<string, ElementImportData> { ["PlottedTrackDetails"] = new ElementImportData("") } };
            object settings = null, defSettings = null, items = null, props = null;

            handler.ImportSettings(ElementType.DataSource, "SourceSettings", entries, null, null, ref settings, ref defSettings, ref items, ref props, 0);

            Assert.Null(settings);
        }
    }
}
