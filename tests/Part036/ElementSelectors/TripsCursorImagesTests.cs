using System;
using System.Reflection;
using GarraTix;
using GarraTix.Extenders;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.ElementSelector;

namespace Tests.Part036.ElementSelectors
{
    /// <summary>
    /// The trips selector's run reads a device only when Monitoring objects gives its cursor images (035
    /// TripsSelectorProvider.GetReportInfo skips the device otherwise). It asks them as ImagesSize.Size16x16, the small
    /// (16x16) set, which 036's DeviceSelector answered only as Standart: no device was read, no trip listed.
    /// </summary>
    public class TripsCursorImagesTests
    {
        [Fact]
        public void TheTripsProvidersSmallImages_AreTheSelectorsStandartOnes()
        {
            var settings = new GlobalSettings();
            var root = new ElementNode(GroupNodeType.Group, "Group1", null);
            var car = new ElementNode(GroupNodeType.Element, "Car1001", root);
            settings.Devices.Set(new[] { root, car });
            var selectorModule = new DeviceSelector();
            var selector = Common.InstalledModules.Install(selectorModule, settings);
            // as the host's install gives a module its own common settings (035 ModuleConstructor)
            selector.CommonSettings = selector.Module.GetSettingsObject(selector.ShellProvider, SettingsType.Common, ElementType.Module);
            root.GrpComSettings.addNewSettings(selector, SettingsType.CommonSettings, ElementType.Device, true);
            var images = (ImagesContainer)typeof(DeviceSelector).GetField("imagesContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(selectorModule);
            images.smallBackImages = new ImageCollection();
            images.smallForeImages = new ImageCollection();

            Assert.NotNull(selectorModule.GetCursorImaging(selector.ShellProvider, car.GUID, ImagesSize.Standart));
            Assert.NotNull(selectorModule.GetCursorImaging(selector.ShellProvider, car.GUID, ImagesSize.Size16x16));
        }
    }
}
