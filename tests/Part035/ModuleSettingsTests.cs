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
    }
}
