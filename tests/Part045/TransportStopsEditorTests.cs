// Parts 044/045: the transport stops editor takes the stops of the group chosen in the geofence selector as one layer;
// the kind chosen for the selected stop goes into the stop's metadata and the layer back to the shell.
using System;
using System.Collections.Generic;
using System.Reflection;
using GarraTix;
using KML;
using Xunit;

namespace Tests.Part045
{
	public class TransportStopsEditorTests
	{
		[Fact]
		public void TheStopsKindIsStoredInTheStopAndHandedToTheShell()
		{
			var route = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Route 5");
			var stop = new GroupOrElementInfo(GroupNodeType.GroupPoint, Guid.NewGuid(), "Market") { Parent = route };
			route.Children = new[] { stop };
			var point = new KMLPoint(new KMLStyle { ID = "stop" }, stop.GUID, "Market", 55.75, 37.62);
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentGSGroupOrGeoFence"] = _ => stop.GUID,
			});
			ModuleControl panel = null;
			List<KMLBaseObject> applied = null;
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				// the host lists the device, geofence, driver and implement nodes and refuses other kinds
				["GetElementNodeInfo"] = a => (ElementType)a[0] != ElementType.GeoFence ? throw new System.ComponentModel.InvalidEnumArgumentException()
					: (Guid)a[1] == route.GUID ? route : stop,
				["GetKMLObjectWithStyle"] = _ => point,
				["GetMyPanels"] = _ => new[] { panel },
				["ApplyNodeChanges"] = a => { applied = (List<KMLBaseObject>)a[1]; return null; },
			});

			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHTransportStopsEditor.UI.TransportStopsEditor();
			panel = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null)[0];
			using (panel)
			{
				// the user picks the stop in the geofence selector (another module's change)
				((GarraTix.IViewer)module).InvalidSources(shell, SourceChangeType.User, Guid.NewGuid());
				var kinds = (DevExpress.XtraEditors.RadioGroup)panel.GetType().GetField("rgTransportStops", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
				Assert.True(kinds.Enabled);

				kinds.SelectedIndex = 2;

				Assert.Same(point, Assert.Single(applied));
				Assert.Contains("<indexTransportStops>2</indexTransportStops>", point.Metadata["TransportStopsParam"].Value);
			}
		}
	}
}
