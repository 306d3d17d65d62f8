using System;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part014
{
    /// <summary>
    /// 014: the fields processing panel computes for the devices and geofences picked in the selectors the host puts into
    /// its panel (035 InstalledModule.CanLinkTo, asked by 036's GlobalSettingsConstructor as the module's panels are made).
    /// </summary>
    public class FieldsSelectorLinkTests
    {
        static InstalledModule Module(Type type)
        {
            var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
            var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
            return new InstalledModule(type.Name, Guid.NewGuid(), (IAutoGRAPHModule)Activator.CreateInstance(type), info, null, null, new GlobalSettings());
        }

        [Fact]
        public void FieldsProcessingTakesADeviceAndAGeofenceSelector_ASelectorTakesNone()
        {
            var fields = Module(typeof(AutoGRAPHFieldsProcessing.UI.FieldsProcessingModule));
            var selector = Module(typeof(ZennoDor.UI.Modules.ElementSelector.DeviceSelector));

            Assert.True(fields.CanLinkTo(typeof(IDeviceSelector)));
            Assert.True(fields.CanLinkTo(typeof(IGeoFenceSelector)));
            Assert.False(selector.CanLinkTo(typeof(IDeviceSelector)));
        }
    }
}
