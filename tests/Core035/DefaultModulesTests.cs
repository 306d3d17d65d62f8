using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.MainImageSelector;

namespace Tests.Core035
{
    public class DefaultModulesTests
    {
        // A new scheme gets its default modules: an empty slot is filled by installing the module of the
        // slot's class, a slot the scheme already holds keeps its module.
        [Fact]
        public async System.Threading.Tasks.Task EmptySlotGetsItsDefaultModuleAndFilledSlotStays()
        {
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var settings = new GlobalSettings();
            await constructor.createDefaultSettingsAsync(settings, new Dictionary<InstalledModule, string>());
            Assert.IsType<MainImageSelector>(settings.mainImageSelectorModule.Module);

            var kept = settings.mainImageSelectorModule;
            await constructor.createDefaultSettingsAsync(settings, new Dictionary<InstalledModule, string>());
            Assert.Same(kept, settings.mainImageSelectorModule);
        }
    }
}
