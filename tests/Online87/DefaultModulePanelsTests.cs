using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Online87
{
    /// <summary>
    /// A new scheme's default modules come in through 035 GlobalSettingsConstructor.installModuleAsync: the tech
    /// control (036) makes its TechControl only when asked for its panels, so an install that asked none left the
    /// records list's run without online info in the scheme's first session (GetNotification threw).
    /// </summary>
    public class DefaultModulePanelsTests
    {
        private static ModuleClassInfo Info(Type type, ModuleType kind) =>
            new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), kind, type, type.Assembly, type.Assembly);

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
