using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Walk88
{
    /// <summary>
    /// A new scheme's default modules are installed (035 GlobalSettingsConstructor.installModuleAsync) and, unlike a
    /// scheme's modules at its load, were not asked for their panels: the technical control makes its data with its panel,
    /// so in the session a scheme was made in the data handler's runs (the records list's) threw on it and showed no rows.
    /// </summary>
    public class DefaultModulePanelsTests
    {
        [Fact]
        public async System.Threading.Tasks.Task InstalledTechControl_GivesItsNotifications()
        {
            // the program's constructor (036) as the shell's, for this test only (the tests run one at a time)
            var instance = typeof(GlobalSettingsConstructor).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            var previous = instance.GetValue(null);
            var constructor = (GlobalSettingsConstructor)FormatterServices.GetUninitializedObject(typeof(ZennoDor.UI.Classes.GlobalSettingsConstructor));
            var added = new List<ModuleClassInfo>();
            instance.SetValue(null, constructor);
            try
            {
                var settings = new GlobalSettings();
                settings.deviceDataHandlerModule = await constructor.installModuleAsync(settings,
                    Info(typeof(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler), ModuleType.Normal, added), new Dictionary<InstalledModule, string>());
                var module = await constructor.installModuleAsync(settings,
                    Info(typeof(ZennoDor.UI.Modules.TechControl.TechControlModule), ModuleType.TechControl, added), new Dictionary<InstalledModule, string>());

                Assert.Equal(InspectionNotification.NORMAL, ((ITechControl)module.Module).GetNotification(Guid.NewGuid()));
            }
            finally
            {
                instance.SetValue(null, previous);
                lock (GlobalSettingsConstructor.availableModules)
                    added.ForEach(info => GlobalSettingsConstructor.availableModules.Remove(info));
            }
        }

        // the class as the program's scan lists it
        private static ModuleClassInfo Info(Type type, ModuleType kind, List<ModuleClassInfo> added)
        {
            lock (GlobalSettingsConstructor.availableModules)
            {
                var info = GlobalSettingsConstructor.availableModules.Find(a => a.Type == type);
                if (info == null)
                {
                    added.Add(info = new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), kind, type, type.Assembly, type.Assembly));
                    GlobalSettingsConstructor.availableModules.Add(info);
                }
                return info;
            }
        }
    }
}
