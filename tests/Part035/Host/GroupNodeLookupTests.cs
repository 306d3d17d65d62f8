// The host's node lookup as the plug-ins call it (010's dashboard, 031's reports, 043's tasks editor, 023's monitor):
// they name a group or an element by kinds of their own (Group, Element); the host finds it in the list that holds it.
using System;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using Xunit;

namespace Tests.Part035.Host
{
	public class GroupNodeLookupTests
	{
		[Fact]
		public void AGroupNamedByTheKindGroupIsFoundInTheDeviceList()
		{
			var settings = new GlobalSettings();
			var fleet = new ElementNode(GroupNodeType.Group, "Fleet", null);
			var city = new ElementNode(GroupNodeType.Group, "City", fleet);
			var truck = new ElementNode(GroupNodeType.Element, "Truck 7", city);
			settings.Devices.Set(new[] { fleet, city, truck });

			var found = settings.GetElementInfo(ElementType.Group, city.GUID, ElementType.None, null);

			Assert.Equal("City", found.Name);
			Assert.Equal(fleet.GUID, found.Parent.GUID);
			Assert.Equal("Truck 7", settings.GetElementInfo(ElementType.Element, truck.GUID, ElementType.None, null).Name);
		}
	}
}
