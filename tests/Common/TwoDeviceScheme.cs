// A scheme of devices 1001 and 1002 under one root group over a data folder, as the program makes it: the program's
// services the run resolves (036 RegisterServices), the devices' time zone UTC; each module installed in one host's
// settings (036 GlobalSettings) with its settings at the root and the devices (035 fillSettingsLists,
// UpdateElementsSettings) and started with its shell; the modules linked by the host's getPossibleLinks.
using System;
using System.Linq;
using System.Reflection;
using DryIoc;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Common
{
	internal sealed class TwoDeviceScheme
	{
		public readonly ZennoDor.UI.Classes.GlobalSettings Settings = new ZennoDor.UI.Classes.GlobalSettings();
		public readonly ElementNode Root = new ElementNode(GroupNodeType.Group, "Group1", null);
		public readonly ElementNode[] Cars;
		public readonly InstalledModule DataBase, Handler, Selector, Trips, Viewer;

		// viewer: the module the test looks through, installed last
		public TwoDeviceScheme(string data, IAutoGRAPHModule viewer)
		{
			var container = GlobalSettings.Container;
			container.RegisterInstance(new MsgPack.Serialization.SerializationContext());
			container.RegisterInstance<IStorage>(new ZennoDor.UI.Storage.LocalDiskStorage(NLog.LogManager.GetLogger("test"), null, null, null, 0, data));
			container.RegisterInstance<GarraTix.Classes.ITimeZoneProvider>(new FixedTimeZoneProvider(TimeZoneInfo.Utc));
			container.Register<ZennoDor.Classes.Storage.IFileTimeSpanLoader, FileTimeSpanLoader>(Reuse.Singleton);
			container.Register<IDeviceComputeCollector, DeviceComputeCollectorStub>(Reuse.Singleton);
			container.Register<IAreaPolygonStore, AreaPolygonStore>(Reuse.Singleton);
			container.Register<IMapAdapter, ZennoDor.UI.Classes.MapAdapter>(Reuse.Singleton);

			AppBootstrap.AppSettings = Settings;
			Cars = new[] { new ElementNode(GroupNodeType.Element, "Car1001", Root), new ElementNode(GroupNodeType.Element, "Car1002", Root) };
			Settings.Devices.Set(new[] { Root }.Concat(Cars).ToArray());
			Settings.serialNumberSelectorModule = Install(new ZennoDor.Modules.SerialNumberSelector.SerialNumberSelector());
			Settings.techControlModule = Install(new ZennoDor.Modules.TechControl.TechControlModule());
			DataBase = Install(new ZennoDor.UI.Modules.DeviceDataBase.DeviceDataBase());
			((IDeviceDataBase)DataBase.Module).SetDataFolder(data);
			Handler = Settings.deviceDataHandlerModule = Install(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler());
			Selector = Install(new ZennoDor.UI.Modules.ElementSelector.DeviceSelector());
			Trips = Install(new ZennoDor.UI.Modules.TripsSelector.TripsSelector());
			Viewer = Install(viewer);
			foreach (var links in GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructor>().getPossibleLinks(Settings))
				foreach (var link in links.Value)
					Settings.installedModules[links.Key].LinkedModules[link.Item1] = link.Item3;
			Settings.SetSerialNo(1001, Cars[0].GUID, ElementType.None);
			Settings.SetSerialNo(1002, Cars[1].GUID, ElementType.None);
			// Monitoring objects' cursor images, which its panel makes from the main image selector's (none here)
			var images = (ZennoDor.UI.Modules.ElementSelector.ImagesContainer)typeof(ZennoDor.UI.Modules.ElementSelector.DeviceSelector)
				.GetField("imagesContainer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Selector.Module);
			images.smallBackImages = new GarraTix.Extenders.ImageCollection();
			images.smallForeImages = new GarraTix.Extenders.ImageCollection();
		}

		private InstalledModule Install(IAutoGRAPHModule module)
		{
			var type = module.GetType();
			var info = new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), ModuleType.Normal, type, type.Assembly, type.Assembly);
			var installed = new ZennoDor.UI.Classes.InstalledModule(type.Name, Guid.NewGuid(), module, info, null, null, Settings);
			Settings.installedModules.Add(installed);
			installed.CommonSettings = module.GetSettingsObject(installed.ShellProvider, SettingsType.Common, ElementType.Module);
			installed.IndividualSettings = module.GetSettingsObject(installed.ShellProvider, SettingsType.Individual, ElementType.Module);
			Root.GrpComSettings.addNewSettings(installed, SettingsType.CommonSettings, ElementType.Device, true);
			Root.GrpIndSettings.addNewSettings(installed, SettingsType.IndividualSettings, ElementType.Device, true);
			foreach (var car in Cars)
			{
				car.ElmComSettings.addNewSettings(installed, SettingsType.ElementCommon, ElementType.Device, false);
				car.ElmIndSettings.addNewSettings(installed, SettingsType.ElementIndividual, ElementType.Device, false);
			}
			module.Initialize(installed.ShellProvider);
			return installed;
		}
	}
}
