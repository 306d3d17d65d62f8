using System.Linq;
using GarraTix;
using Xunit;

namespace Tests.Part036.Start
{
    public class ModulePanelKindsTests
    {
        // The host gives a module its common and individual settings as Common and Individual at Module (035
        // ModuleConstructor, GlobalSettingsConstructor); the element selectors' panels read them back (LoadSettings).
        [Fact]
        public void SelectorsAnswerTheHostsModuleSettingsRequest()
        {
            IAutoGRAPHModule devices = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
            IAutoGRAPHModule drivers = new ZennoDor.UI.Modules.ElementSelector.DriverSelector();

            Assert.IsType<ZennoDor.Modules.ElementSelector.ModDevComSettings>(Assert.Single(devices.GetSettingsObject(null, SettingsType.Common, ElementType.Module)));
            Assert.IsType<ZennoDor.Modules.ElementSelector.ModDevIndSettings>(Assert.Single(devices.GetSettingsObject(null, SettingsType.Individual, ElementType.Module)));
            Assert.IsType<ZennoDor.Modules.ElementSelector.ModComSettings>(Assert.Single(drivers.GetSettingsObject(null, SettingsType.Common, ElementType.Module)));
        }

        // The main window asks for a module's panel as AGDocument at Device (036 GetPanels): the KPI charts, the
        // property card and the tasks editor answer it with their panels.
        [Fact]
        public void PluginsAnswerTheHostsPanelRequest()
        {
            GarraTix.UI.IAutoGRAPHModule[] modules = { new AutoGRAPHKPI.ChartsViewer(), new BeldaNo.UI.PropertyCard(), new AutoGRAPHTasksEditor.UI.AutoGRAPHTasksEditor1() };
            var panels = modules.Select(m => Assert.Single(m.GetModuleControls(null, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null))).ToArray();

            Assert.Equal(new[] { typeof(AutoGRAPHKPI.MainPanel), typeof(BeldaNo.UI.PropertyCardPanel), typeof(AutoGRAPHTasksEditor.UI.ucMainForm) }, panels.Select(p => p.GetType()));
            foreach (var panel in panels)
                panel.Dispose();
        }
    }
}
