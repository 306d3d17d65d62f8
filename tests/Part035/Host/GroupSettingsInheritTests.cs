// A module's group settings as a node holds them: each slot of the root's array read from the node itself or, unless
// asked for the node's own only (InheritType.Individual), from the nearest parent that holds it.
using System.Collections.Generic;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using Xunit;
using RegistrySettings = ZennoDor.Modules.PropertiesRegistry.GrpComSettings;

namespace Tests.Part035.Host
{
	public class GroupSettingsInheritTests
	{
		[Fact]
		public void AGroupHoldingFewerSlotsThanTheRoot_GivesItsOwnAndNoneForTheRest()
		{
			var settings = new GlobalSettings();
			var fleet = new ElementNode(GroupNodeType.Group, "Fleet", null);
			var city = new ElementNode(GroupNodeType.Group, "City", fleet);
			settings.Devices.Set(new[] { fleet, city });
			var registry = Common.InstalledModules.Install(new ZennoDor.Modules.PropertiesRegistry.PropertiesRegistry(), settings);
			fleet.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>
			{
				[registry.ModuleInfo] = new IAutoGRAPHSettings[] { new RegistrySettings { Name = "Fleet 1" }, new RegistrySettings { Name = "Fleet 2" } },
			};
			city.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>
			{
				[registry.ModuleInfo] = new IAutoGRAPHSettings[] { new RegistrySettings { Name = "City 1" } },
			};

			var own = settings.GetMySettings(SettingsType.CommonSettings, ElementType.Group, city.GUID, InheritType.Individual, registry);

			Assert.Equal("City 1", ((RegistrySettings)own[0]).Name);
			Assert.Null(own[1]);
		}
	}
}
