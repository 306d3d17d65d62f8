using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.MainImageSelector;

namespace Tests.Part035.Host
{
    /// <summary>
    /// A new scheme's modules come in through 035 GlobalSettingsConstructor (createDefaultSettingsAsync, installModuleAsync),
    /// and a module installed there is told of its own settings as a scheme load tells it.
    /// </summary>
    public class DefaultModulesTests
    {
        private static ModuleClassInfo Info(Type type, ModuleType kind) =>
            new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), kind, type, type.Assembly, type.Assembly);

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

        // the data base gets its data folder in the session the scheme is made in
        [Fact]
        public async System.Threading.Tasks.Task InstalledDataBaseHasItsDataFolder()
        {
            var info = Info(typeof(ZennoDor.Modules.DeviceDataBase.DeviceDataBase), ModuleType.Normal);
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var module = await constructor.installModuleAsync(new GlobalSettings(), info, new Dictionary<InstalledModule, string>());

            Assert.False(string.IsNullOrEmpty(((IDeviceDataBase)module.Module).GetDataFolder(null)));
        }

        // the tech control (036) makes its TechControl only when asked for its panels, so an install that asked none left
        // the records list's run without online info in the scheme's first session (GetNotification threw)
        [Fact]
        public async System.Threading.Tasks.Task InstalledTechControlGivesNotifications()
        {
            var info = Info(typeof(ZennoDor.UI.Modules.TechControl.TechControlModule), ModuleType.TechControl);
            var handlerInfo = Info(typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler), ModuleType.DeviceDataHandler);
            var host = (ZennoDor.UI.Classes.GlobalSettingsConstructor)FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor));
            var instance = typeof(GlobalSettingsConstructor).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            object previous = instance.GetValue(null);
            instance.SetValue(null, host);
            GlobalSettingsConstructor.availableModules.Add(info);
            GlobalSettingsConstructor.availableModules.Add(handlerInfo);
            try
            {
                var settings = new GlobalSettings();
                settings.deviceDataHandlerModule = await host.installModuleAsync(settings, handlerInfo, new Dictionary<InstalledModule, string>());
                var module = await host.installModuleAsync(settings, info, new Dictionary<InstalledModule, string>());

                Assert.Equal(InspectionNotification.NORMAL, ((ITechControl)module.Module).GetNotification(Guid.NewGuid()));
            }
            finally
            {
                GlobalSettingsConstructor.availableModules.Remove(info);
                GlobalSettingsConstructor.availableModules.Remove(handlerInfo);
                instance.SetValue(null, previous);
            }
        }
    }
}
