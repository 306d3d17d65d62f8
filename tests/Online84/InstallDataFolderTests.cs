using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Online84
{
    /// <summary>
    /// A module installed in the constructor (035 GlobalSettingsConstructor.installModuleAsync) is told of its own
    /// settings as a scheme load tells it: the data base gets its data folder in the session the scheme is made in.
    /// </summary>
    public class InstallDataFolderTests
    {
        [Fact]
        public async System.Threading.Tasks.Task InstalledDataBaseHasItsDataFolder()
        {
            var type = typeof(ZennoDor.Modules.DeviceDataBase.DeviceDataBase);
            var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
            var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
            var constructor = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>();
            var module = await constructor.installModuleAsync(new GlobalSettings(), info, new Dictionary<InstalledModule, string>());

            Assert.False(string.IsNullOrEmpty(((IDeviceDataBase)module.Module).GetDataFolder(null)));
        }
    }
}
