using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    /// <summary>
    /// The dashboard (010) asks the data handler for a device's parameters as DevPrmsType.Group, the KPI charts (017) for
    /// the trip ones as Speed and the tabular ones as NKD; the handler lists by its own lists (Final, Cumulative, the tabular
    /// Individual/CrossMeasurement/TaskDependent), so each of those asks listed nothing.
    /// </summary>
    public class DevicePrmsKindsTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;

        public DevicePrmsKindsTests()
        {
            // the parameters' captions read the program's language, which the scheme opening registers
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;

        static string[] Listed(DevPrmsType kind)
        {
            var settings = new GlobalSettings();
            var root = new ElementNode(GroupNodeType.Group, "Group1", null);
            var car = new ElementNode(GroupNodeType.Element, "Car1001", root);
            settings.Devices.Set(new[] { root, car });
            var module = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler();
            var handler = Common.InstalledModules.Install(module, settings);
            handler.CommonSettings = ((IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.Common, ElementType.AInter);
            root.GrpComSettings.addNewSettings(handler, SettingsType.CommonSettings, ElementType.Device, true);
            var calc = (CalcPrmsSettings)handler.ShellProvider.GetMySettings(SettingsType.CalcPrms, ElementType.Device, car.GUID, InheritType.Maximum)[0];
            // the speed of each record, its last value in the final row and its difference in the trip; the ignition of each record
            var speed = new DeviceParameter { name = "Speed", list = DevPrmsType.crdIndepTabPrm, order = "1",
                settings = new DisplaySettings { usingInTotal = true, addToFinal = AddToTotal.LastVal, addToTrip = AddToTotal.DiffVal } };
            var ignition = new DeviceParameter { name = "Ignition", list = DevPrmsType.crdIndepTabPrm, order = "2", settings = new DisplaySettings() };
            calc.parameters = new DeviceParametersGroup[] { speed, ignition };

            var groups = ((IDeviceDataHandler)module).GetDevPrmsGroupInfoArray(handler.ShellProvider, car.GUID, kind, ImagesSize.Small);
            return groups?.SelectMany(g => g is DevPrmInfo p ? new[] { p } : g.devPrmInfoArray).Select(p => p.name).ToArray() ?? new string[0];
        }

        [Fact]
        public void TheDashboardGetsTheDevicesFinalValues() => Assert.Equal(new[] { "Speed" }, Listed(DevPrmsType.Group));

        [Fact]
        public void TheKpiGetsTheTripAndTheTabularParameters()
        {
            Assert.Equal(new[] { "Speed" }, Listed(DevPrmsType.Speed).Distinct());
            Assert.Equal(new[] { "Ignition", "Speed" }, Listed(DevPrmsType.NKD).OrderBy(n => n));
        }

        [Fact]
        public void TheTechControlGetsTheEngineOnVelocityAtItsOwnPlace()
        {
            // the average velocity is the second tabular parameter, the engine-on one the first trip parameter
            var calc = new CalcPrmsSettings
            {
                designerParamsList = new List<DesignerParam>(),
                parameters = new DeviceParametersGroup[]
                {
                    new DeviceParameter { name = "Speed", list = DevPrmsType.crdIndepTabPrm, order = "1", settings = new DisplaySettings() },
                    new DeviceParameter { name = "!VELOCITYAVG", list = DevPrmsType.crdIndepTabPrm, order = "2", settings = new DisplaySettings() },
                    new DeviceParameter { name = "!VELOCITYAVGENGINEON", list = DevPrmsType.indepTripPrm, order = "1", returnType = ReturnType.Double, settings = new DisplaySettings() },
                },
            };
            var moving = Assert.Single(ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler.getTechControlPrms(calc, "months", "hours"), p => p.alias == "!VELOCITYMOVING");
            Assert.Equal("!VELOCITYAVGENGINEON", moving.name);
            Assert.Equal(0, moving.creationIndex);
        }
    }
}
