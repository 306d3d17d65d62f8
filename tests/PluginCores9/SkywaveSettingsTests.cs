using AutoGRAPHSkywave;
using GarraTix;
using Xunit;

namespace Tests.PluginCores9
{
    public class SkywaveSettingsTests
    {
        /// <summary>038: the module hands its station settings (GrpComSettings) for devices only, and nothing for other kinds.</summary>
        [Fact]
        public void Station_settings_are_handed_for_devices_only()
        {
            IAutoGRAPHModule module = new PropertyCard();

            var settings = module.GetSettingsObject(null, SettingsType.Settings, ElementType.Devices);

            Assert.IsType<GrpComSettings>(Assert.Single(settings));
            Assert.Null(module.GetSettingsObject(null, SettingsType.Settings, ElementType.Module));
            Assert.Null(module.GetSettingsObject(null, SettingsType.Common, ElementType.Devices));
        }
    }
}
