using GarraTix;
using Xunit;

namespace Tests.Part036.Modules
{
    /// <summary>
    /// The host asks each module for its own settings as Common at Module (035 ModuleConstructor); the properties registry
    /// answered only its own name for them, so it had none and the elements form threw on a scheme with devices
    /// (GlobalSettings.GetPropsTableInternal reads its CommonSettings[0]).
    /// </summary>
    public class PropertiesRegistrySettingsTests
    {
        [Fact]
        public void TheHostsCommonSettingsRequest_GivesThePropertiesRegistryItsSettings()
        {
            IAutoGRAPHModule registry = new ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry();

            var settings = registry.GetSettingsObject(null, SettingsType.Common, ElementType.Module);

            Assert.IsType<ZennoDor.Modules.PropertiesRegistry.ModComSettings>(Assert.Single(settings));
        }
    }
}
