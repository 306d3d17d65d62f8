using System;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part036.ElementSelectors
{
    /// <summary>
    /// The records list reads a device only when Monitoring objects gives its cursor colouring and the data handler its
    /// processing settings (035 ViewerProvider.GetOnlineInfo skips the device otherwise). Both are a device's group
    /// settings, which the host makes at the devices' root as CommonSettings (035 fillSettingsLists) and a device inherits:
    /// the selector answered no such kind, the handler answered them as Processing, and the selector read its colouring
    /// without inheriting (ThisItem was the element's own settings only).
    /// </summary>
    public class DeviceGroupSettingsTests
    {
        [Fact]
        public void ADeviceUnderTheRoot_GetsTheCursorColouringAndTheProcessingSettings()
        {
            var settings = new GlobalSettings();
            var root = new ElementNode(GroupNodeType.Group, "Group1", null);
            var car = new ElementNode(GroupNodeType.Element, "Car1001", root);
            settings.Devices.Set(new[] { root, car });
            var selectorModule = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
            var selector = Common.InstalledModules.Install(selectorModule, settings);
            var handler = Common.InstalledModules.Install(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), settings);
            root.GrpComSettings.addNewSettings(selector, SettingsType.CommonSettings, ElementType.Device, true);
            root.GrpComSettings.addNewSettings(handler, SettingsType.CommonSettings, ElementType.Device, true);

            Assert.NotNull(selectorModule.GetCursorColoring(selector.ShellProvider, car.GUID));
            var processing = handler.ShellProvider.GetMySettings(SettingsType.CalcPrms, ElementType.Device, car.GUID, InheritType.Maximum);
            Assert.Equal(6, processing.Length);
        }
    }
}
