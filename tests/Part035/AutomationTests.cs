// The OLE server's automation object (035 AutoGRAPHAutomation, built in 036) over the program's state: it reads the
// devices of the loaded scheme through the OLE module's shell (AppBootstrap.AppSettings.oleServerModule).
using System;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.OleServer;

namespace Tests.Part035
{
	public class AutomationTests : IDisposable
	{
		private readonly ZennoDor.UI.Classes.GlobalSettings previous = AppBootstrap.AppSettings;

		public void Dispose() => AppBootstrap.AppSettings = previous;

		private static AutoGRAPHAutomation Create()
		{
			var type = typeof(ZennoDor.UI.Modules.OLEServer.OLEServer);
			var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
			var info = new ModuleClassInfo(attribute, ModuleType.OLEServer, type, type.Assembly, type.Assembly);
			var settings = new ZennoDor.UI.Classes.GlobalSettings();
			var root = new ElementNode(GroupNodeType.Group, "Vehicles", null);
			var depot = new ElementNode(GroupNodeType.Group, "Depot", root);
			var bus100 = new ElementNode(GroupNodeType.Element, "BUS-100", depot);
			var bus101 = new ElementNode(GroupNodeType.Element, "BUS-101", depot);
			var devices = new[] { root, depot, bus100, bus101 };
			devices.FillChildrens(); // as the scheme's load links its nodes
			settings.Devices.Set(devices);
			var fences = new ElementNode(GroupNodeType.Group, "Fences", null);
			var gate = new ElementNode(GroupNodeType.Element, "Gate", fences) { kmlObject = new KML.KMLPoint { Lat = 55.75, Lng = 37.61, Radius = 150 } };
			var geoFences = new[] { fences, gate };
			geoFences.FillChildrens();
			settings.GeoFences.Set(geoFences);
			settings.oleServerModule = new ZennoDor.UI.Classes.InstalledModule("OLE", Guid.NewGuid(), new ZennoDor.UI.Modules.OLEServer.OLEServer(), info, null, null, settings);
			AppBootstrap.AppSettings = settings;
			return new AutoGRAPHAutomation();
		}

		[Fact]
		public void TheSchemesGroupsAndTheirCarsAreRead()
		{
			var ole = Create();

			Assert.Equal(2, ole.GroupsNum);
			ole.GroupIndex = 2;
			Assert.Equal(2, ole.GroupCarsNum);
			ole.CarIndex = 2;
			Assert.Equal("BUS-101", ole.CarModel);
			Assert.Equal(-777d, ole.CarLatitude);
		}

		[Fact]
		public void ACarOutsideTheGroupIsRefused()
		{
			var ole = Create();

			Assert.Equal(2, ole.GroupsNum);
			ole.GroupIndex = 1;
			Assert.Throws<ArgumentOutOfRangeException>(() => ole.CarIndex = 1);
		}

		[Fact]
		public void ACheckpointIsReadFromItsPoint()
		{
			var ole = Create();

			Assert.Equal(1, ole.CheckPointsNum);
			ole.CheckPointIndex = 1;
			Assert.Equal("Gate", ole.CheckPointName);
			Assert.Equal(55.75, ole.CheckPointLatitude);
			Assert.Equal(37.61, ole.CheckPointLongitude);
			Assert.Equal(150, ole.CheckPointRadius);
		}
	}
}
