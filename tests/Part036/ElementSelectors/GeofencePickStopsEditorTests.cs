// Parts 036/045: a geofence picked in the Geo-fences panel (its tree's focused node) is announced to the linked
// modules as the selector's change; the transport stops editor then takes the picked stop. The panel announced
// GeofenceSelectionChanged and the editor (and the tasks editor, 043) waited for another value under the name User.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarraTix;
using KML;
using Xunit;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;

namespace Tests.Part036.ElementSelectors
{
	public class GeofencePickStopsEditorTests
	{
		[Fact]
		public void AStopPickedInTheGeofencePanelIsTheStopTheEditorEdits()
		{
			var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
			var route = new GroupOrElementInfo(GroupNodeType.Group, "fences", root);
			var stop = new GroupOrElementInfo(GroupNodeType.GroupPoint, "Depot", route);
			route.Children = new[] { stop };
			var announced = new List<SourceChangeType>();
			var selectorShell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodes"] = a => new[] { root, route, stop },
				["GetElementNodeInfo"] = a => new[] { root, route, stop }.Single(n => n.GUID == (Guid)a[1]),
				["get_Guid"] = a => Guid.NewGuid(),
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { new ModComSettings() },
				["get_PropertiesRegistry"] = a => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
				["get_GeofenceSelector"] = a => Fake<GarraTix.UI.ModuleProviders.IGeofenceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
				{
					["InvalidSources"] = call => { announced.Add((SourceChangeType)call[0]); return null; },
				}),
			});
			var point = new KMLPoint(new KMLStyle { ID = "stop" }, stop.GUID, "Depot", 55.75, 37.62);
			ModuleControl editor = null;
			var editorShell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetCurrentGSGroupOrGeoFence"] = _ => stop.GUID }),
				["GetElementNodeInfo"] = a => (Guid)a[1] == route.GUID ? route : stop,
				["GetKMLObjectWithStyle"] = _ => point,
				["GetMyPanels"] = _ => new[] { editor },
			});
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHTransportStopsEditor.UI.TransportStopsEditor();
			editor = module.GetModuleControls(editorShell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null)[0];

			using (editor)
			using (var panel = new ElementSelectorPanel(ElementType.GeoFence) { Shell = selectorShell })
			{
				panel.GetSettings(selectorShell, new ViewSettings(), ElementType.GeoFence, Guid.Empty);
				panel.FireChanges(SettingsType.All, ElementType.GeoFence, selectorShell, null, false, false, Guid.Empty, true);
				var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
				var rows = (List<ElementTreeListNode>)tree.DataSource;
				tree.ExpandAll();

				tree.FocusedNode = tree.FindNodeByDataRecord(rows.Single(r => r.Name == "Depot")); // the user's pick
				foreach (var change in announced) // the selector's provider hands each announcement to the linked modules
					((GarraTix.IViewer)module).InvalidSources(editorShell, change, Guid.NewGuid());

				var stopName = (DevExpress.XtraBars.BarStaticItem)editor.GetType().GetField("bsiFileName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
				Assert.Equal("Depot", stopName.Caption);
			}
		}
	}
}
