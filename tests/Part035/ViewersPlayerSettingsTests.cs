using GarraTix;
using ZennoDor.Modules.ViewersPlayer;
using Xunit;

namespace Tests.Part035
{
    // The shell asks the viewers player for the settings it keeps: view settings for any element,
    // and its own ModIndSettings only for the module's own individual settings (at ElementType.Module,
    // as ModuleConstructor asks).
    public class ViewersPlayerSettingsTests
    {
        [Fact]
        public void GetSettingsObject_OffersViewSettingsAndTheModulesOwnIndividualSettings()
        {
            IAutoGRAPHModule player = new ViewersPlayer();

            Assert.IsType<ViewSettings>(Assert.Single(player.GetSettingsObject(null, SettingsType.ElementSettings, ElementType.Device)));

            Assert.IsType<ModIndSettings>(Assert.Single(player.GetSettingsObject(null, SettingsType.IndividualSettings, ElementType.Module)));
            Assert.Null(player.GetSettingsObject(null, SettingsType.IndividualSettings, ElementType.Device));
        }
    }
}
