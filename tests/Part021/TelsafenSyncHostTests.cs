// Part 020/021 through the host (035 ShellProvider): the sync hands SetElementNodes its new route groups with what stands
// under them, and reads the whole list with GetElementNodes' default arguments (its delete step removes what it did not touch).
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part021
{
	public class TelsafenSyncHostTests
	{
		private class Shell : ZennoDor.ShellProvider
		{
			public List<ElementNode> Applied;
			public Shell(InstalledModule module) : base(module) { }
			public override void apply(ElementType elementType, SettingsType modifiedTypes, List<ElementNode> newNodes) => Applied = newNodes;
		}

		private static Shell Create(out ElementNode root, out ElementNode group, out ElementNode car)
		{
			var type = typeof(SelriMex.UI.TELSAFENSynchronizer);
			var attribute = (ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true);
			var info = new ModuleClassInfo(attribute, ModuleType.Normal, type, type.Assembly, type.Assembly);
			var settings = new GlobalSettings();
			root = new ElementNode(GroupNodeType.Group, "Vehicles", null);
			group = new ElementNode(GroupNodeType.Group, "Depot", root);
			car = new ElementNode(GroupNodeType.Element, "BUS-100", group);
			settings.Devices.Set(new[] { root, group, car });
			return new Shell(new InstalledModule("TELSAFEN", Guid.NewGuid(), new SelriMex.UI.TELSAFENSynchronizer(), info, null, null, settings));
		}

		[Fact]
		public void NewGroupsAndTheirVehiclesReachTheList()
		{
			var shell = Create(out var root, out _, out _);
			var route = new GroupOrElementInfo(GroupNodeType.Group, "Route 1", root);
			var bus = new GroupOrElementInfo(GroupNodeType.Item, "BUS-101", route);

			Assert.True(((IZennoDor)shell).SetElementNodes(ElementType.Vehicle, new[] { route, bus }));

			var added = shell.Applied.Single(n => n.GUID == route.GUID);
			Assert.Equal(GroupNodeType.Group, added.Type);
			Assert.Equal(root.GUID, added.Parent.GUID);
			Assert.Same(added, shell.Applied.Single(n => n.GUID == bus.GUID).Parent);
		}

		[Fact]
		public void DefaultArgumentsGiveTheWholeTree()
		{
			var shell = Create(out _, out _, out var car);

			Assert.Contains(((IZennoDor)shell).GetElementNodes(ElementType.Vehicle), n => n.GUID == car.GUID);
		}
	}
}
