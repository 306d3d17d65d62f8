// A geofence's area and perimeter, as the host stores them among its properties (GlobalSettings.SetAreaProps, called by the
// elements form, the scheme's opening, the map's edits and the service's import with the geofence list): they go to the
// properties registry's settings of that geofence, under the names the scheme's opening looks for (036
// GlobalSettingsConstructor.plus_or_minus). The comments read the language's words (the program's container).
using System;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.PropertiesRegistry;

namespace Tests.Part035.Host
{
	public class GeoFenceAreaTests : Common.ComputedParameters
	{
		private static (GlobalSettings, ElementNode, InstalledModule) Geofence()
		{
			var settings = new GlobalSettings();
			var root = new ElementNode(GroupNodeType.Group, "Fields", null);
			var field = new ElementNode(GroupNodeType.Element, "Field 1", root);
			settings.GeoFences.Set(new[] { root, field });
			IAutoGRAPHModule module = new PropertiesRegistry();
			var registry = settings.propertiesRegistryModule = Common.InstalledModules.Install(module, settings);
			registry.CommonSettings = module.GetSettingsObject(null, SettingsType.Common, ElementType.Module);
			root.GrpComSettings.addNewSettings(registry, SettingsType.CommonSettings, ElementType.GeoFence, true);
			return (settings, field, registry);
		}

		private static RegistryProperty[] Stored(GlobalSettings settings, ElementNode field, InstalledModule registry) =>
			((GrpComSettings)settings.GetMySettings(SettingsType.CommonSettings, ElementType.GeoFence, field.GUID, InheritType.Individual, registry)[0]).properties;

		[Fact]
		public void AGeofencesAreaAndPerimeterAreStoredInItsProperties()
		{
			var (settings, field, registry) = Geofence();

			Assert.True(settings.SetAreaProps(ElementType.GeoFence, field.GUID, ElementType.None, Tuple.Create(25000.0, 1500.0), true));

			Assert.Equal(new object[] { "", 2.5, 1.5 }, Stored(settings, field, registry).Select(p => p.value));
		}

		// a changed shape (the map's edits) gives the geofence its new area and perimeter in place of the old
		[Fact]
		public void AChangedShapeUpdatesTheStoredAreaAndPerimeter()
		{
			var (settings, field, registry) = Geofence();
			settings.SetAreaProps(ElementType.GeoFence, field.GUID, ElementType.None, Tuple.Create(25000.0, 1500.0), true);

			Assert.True(settings.SetAreaProps(ElementType.GeoFence, field.GUID, ElementType.None, Tuple.Create(30000.0, 1600.0), true));

			Assert.Equal(new object[] { "", 3.0, 1.6 }, Stored(settings, field, registry).Select(p => p.value));
		}
	}
}
