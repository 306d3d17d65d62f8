using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ModIndSettings = ZennoDor.Modules.DeviceDataBase.ModIndSettings;

namespace Tests.Part036.Modules
{
    /// <summary>
    /// The data base module's data folder as the running program hands it (the online provider's loaders write into it):
    /// the host asks a module without stored settings for them as individualSettings and announces them so after the
    /// install (035 GlobalSettingsConstructor's LoadModuleAsync), where the module names them Independent.
    /// </summary>
    public class DataBaseFolderTests
    {
        [Fact]
        public void TheHostsIndividualSettings_GiveTheDataBaseItsFolder()
        {
            IAutoGRAPHModule db = new ZennoDor.Modules.DeviceDataBase.DeviceDataBase();
            var settings = db.GetSettingsObject(null, SettingsType.individualSettings, ElementType.module);
            Assert.IsType<ModIndSettings>(Assert.Single(settings));
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetMySettings"] = a => settings,
                ["get_UserDataFolder"] = a => "/home/user",
                ["GetAbsoluteFileName"] = a => (string)a[0] + "/" + ((string)a[1]).TrimStart('.', '\\'),
            });

            db.FireChanges(shell, SettingsType.none | SettingsType.individualSettings, ElementType.module,
                new PrevSettingsDelegates { getMyPrevSettings = (t, e, g, i) => null }, Guid.Empty);

            Assert.Equal("/home/user/Data", ((IDeviceDataBase)db).GetDataFolder(shell));
        }
    }
}
