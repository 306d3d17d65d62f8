using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The online provider makes its settings under the kinds the host asks for them: its own common and individual
    /// settings at Module (035 ModuleConstructor), its view settings at AGDocument/Device (036 GlobalSettingsConstructor),
    /// a device list's group settings as IndividualSettings (035 fillSettingsLists).
    /// </summary>
    public class OnlineProviderKindsTests
    {
        [Fact]
        public void Settings_AreMadeUnderTheHostsKinds()
        {
            IAutoGRAPHModule module = new ZennoDor.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider();
            Assert.IsType<ModComSettings>(module.GetSettingsObject(null, SettingsType.Common, ElementType.Module).Single());
            Assert.IsType<ModIndSettings>(module.GetSettingsObject(null, SettingsType.Individual, ElementType.Module).Single());
            Assert.IsType<ModIndViewSettings>(module.GetSettingsObject(null, SettingsType.AGDocument, ElementType.Device).Single());
            Assert.Equal(new[] { typeof(DataSortSettings), typeof(DataSourceSettings) },
                module.GetSettingsObject(null, SettingsType.IndividualSettings, ElementType.Device).Select(s => s.GetType()));
        }
    }
}
