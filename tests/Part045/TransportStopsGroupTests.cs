// Parts 044/045: a route's group picked in the geofence selector, where a stop is meant, gives no stop to edit: the
// editor keeps its stop kinds off and hands nothing to the shell.
using System;
using System.Collections.Generic;
using System.Reflection;
using GarraTix;
using KML;
using Xunit;

namespace Tests.Part045
{
	public class TransportStopsGroupTests
	{
		[Fact]
		public void AGroupPickedInsteadOfAStopLeavesTheKindsOff()
		{
			var route = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Route 5");
			var stop = new GroupOrElementInfo(GroupNodeType.GroupPoint, Guid.NewGuid(), "Market") { Parent = route };
			route.Children = new[] { stop };
			var point = new KMLPoint(new KMLStyle { ID = "stop" }, stop.GUID, "Market", 55.75, 37.62);
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentGSGroupOrGeoFence"] = _ => route.GUID,
			});
			ModuleControl panel = null;
			List<KMLBaseObject> applied = null;
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				["GetElementNodeInfo"] = a => (Guid)a[1] == route.GUID ? route : stop,
				["GetKMLObjectWithStyle"] = _ => point,
				["GetMyPanels"] = _ => new[] { panel },
				["ApplyNodeChanges"] = a => { applied = (List<KMLBaseObject>)a[1]; return null; },
			});

			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHTransportStopsEditor.UI.TransportStopsEditor();
			panel = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null)[0];
			using (panel)
			{
				((GarraTix.IViewer)module).InvalidSources(shell, SourceChangeType.User, Guid.NewGuid());
				var kinds = (DevExpress.XtraEditors.RadioGroup)panel.GetType().GetField("rgTransportStops", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
				Assert.False(kinds.Enabled);
				Assert.Null(applied);
				Assert.False(point.Metadata.ContainsKey("TransportStopsParam"));
			}
		}
	}
}
