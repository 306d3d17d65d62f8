// The period a report over several devices gives back with its data (035 ViewerProvider.GetClassicDataLists, whose period
// 030's ReportCoreGenerator puts in the report's begin and end when no period was asked): the period of all the devices'
// data, from the earliest first record to the latest last, whichever device is computed last. The scheme as the program
// makes it (036 GlobalSettings, its modules linked by the host's getPossibleLinks), the records list asking; one
// calculation thread, the program's default.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BINParser;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035
{
	public class ReportPeriodTests : Tests.Common.ComputedParameters, IDisposable
	{
		private readonly string data = Path.Combine(Path.GetTempPath(), "reportperiod_" + Guid.NewGuid().ToString("N"));
		private readonly ZennoDor.UI.Classes.GlobalSettings previous = AppBootstrap.AppSettings;

		public new void Dispose()
		{
			AppBootstrap.AppSettings = previous;
			base.Dispose();
			Directory.Delete(data, true);
		}

		private static readonly DateTime Day = new DateTime(2024, 3, 14, 0, 0, 0, DateTimeKind.Utc);

		// device 1001's days are the first and second, 1002's the second and third
		private static readonly ReportTimeSpan Both = new ReportTimeSpan(Day.AddHours(1), Day.AddDays(2).AddHours(1).AddMinutes(55));

		// a day of 12 records from 01:00 every 5 minutes, each 0.001 degrees north and east of the one before
		private void WriteDay(int serial, DateTime day)
		{
			var dir = Path.Combine(data, serial.ToString("D7"));
			Directory.CreateDirectory(dir);
			var file = Path.Combine(dir, serial.ToString("D7") + "-" + day.ToString("yyMMdd") + ".bin");
			using (var fs = File.Create(file))
				for (int i = 0; i < 12; i++)
					new DeviceRecord { TypeId = RecordType.Main, DT = day.AddHours(1).AddMinutes(5 * i), DATA_1 = (long)Math.Round((55.75 + i / 1000.0) * 1e6), DATA_2 = (long)Math.Round((37.61 + i / 1000.0) * 1e6) }.WriteEntireRecord(fs);
			File.SetLastWriteTimeUtc(file, day.AddDays(1));
		}

		// the records list's viewer in a scheme of devices 1001 and 1002, with the data base's guid
		private (GarraTix.ModuleProviders.IViewerProvider, Guid[], Guid) Scheme()
		{
			WriteDay(1001, Day.AddDays(1));
			WriteDay(1001, Day);
			WriteDay(1002, Day.AddDays(2));
			WriteDay(1002, Day.AddDays(1));
			GlobalSettings.Container.RegisterInstance<AddressBaseAga2.IAddressBaseCollectionAdapter>(new AddressBaseAga2.AddressBaseCollectionAdapter(null));
			var scheme = new Tests.Common.TwoDeviceScheme(data, new ZennoDor.UI.Modules.DataViewer.DataViewer());
			scheme.Settings.CalculationThreadsCount = 1;
			return (scheme.Viewer.ShellProvider.Viewer, scheme.Cars.Select(c => c.GUID).ToArray(), scheme.DataBase.GUID);
		}

		private static ImplementTimeSpan[] Days(HandlerArrays arrays, Guid device) => new[] { new ImplementTimeSpan(Day, Day.AddDays(3)) };

		[Fact]
		public void TheClassicListsPeriodCoversTheDataOfAllTheDevices()
		{
			var (viewer, cars, dataBase) = Scheme();

			var lists = viewer.GetClassicDataLists(new[] { nameof(AGDataFields) }, cars, SourceType.Original, new ReportTimeSpan(Day, Day.AddDays(3)),
				new SourceInfo { sourceType = SourceType.Original, dataBaseGuid = dataBase }, -1, Days);

			Assert.Equal(Both, lists.Item3);
		}

		// a device's properties hold more than the reports' tables and guids (here a text): its compute info is made all the same
		[Fact]
		public void TheComputeInfoOfADeviceWithATextProperty_IsMade()
		{
			var (_, cars, _) = Scheme();
			var settings = (ZennoDor.UI.Classes.GlobalSettings)AppBootstrap.AppSettings;
			IAutoGRAPHModule module = new ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry();
			var registry = settings.propertiesRegistryModule = Common.InstalledModules.Install(module, settings);
			registry.CommonSettings = module.GetSettingsObject(null, SettingsType.Common, ElementType.Module);
			settings.SetProps(ElementType.Device, cars[0], ElementType.None, new RegistryProperty("Model") { type = PropType.String, value = "KAMAZ" }, false);
			var handler = settings.deviceDataHandlerModule;

			var info = ((IDeviceDataHandler)handler.Module).GetInitComputeInfo(handler.ShellProvider, cars[0], new DataArrays(), null, null, ImagesSize.Small, ImagesSize.Small,
				null, null, null, null, System.Threading.CancellationToken.None, null, false, null, null, null, false, null, null);

			Assert.Equal("KAMAZ", info.initInfo.properties["Model"]);
		}
	}
}
