using System;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part035.Host
{
    /// <summary>
    /// The links the constructor makes for installed modules (035 GlobalSettingsConstructor.getPossibleLinks, used as a
    /// module is added and by the constructor's link wizard): the online provider's data base slot takes the one data base
    /// installed, where nothing was ever linked, so the provider had no data folder to download into.
    /// </summary>
    public class ModuleLinkTests
    {
        static InstalledModule Install(GlobalSettings settings, string name, Type type)
        {
            var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
            var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
            var module = new InstalledModule(name, Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type), info, null, null, settings);
            settings.installedModules.Add(module);
            return module;
        }

        [Fact]
        public void TheProvidersDataBaseSlot_IsOfferedTheInstalledDataBase()
        {
            var settings = new GlobalSettings();
            var db = Install(settings, "Database", typeof(ZennoDor.UI.Modules.DeviceDataBase.DeviceDataBase));
            var provider = Install(settings, "Onlinedeviceprovider", typeof(ZennoDor.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider));

            var links = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>().getPossibleLinks(settings);

            var link = Assert.Single(links[settings.installedModules.IndexOf(provider)], l => l.Item2.Property == typeof(IDeviceDataBase));
            Assert.Same(db, link.Item3);
            provider.LinkedModules[link.Item1] = link.Item3;
            Assert.Same(db, provider.GetModuleWhichLinkTo(typeof(IDeviceDataBase)));
        }
    }
}
