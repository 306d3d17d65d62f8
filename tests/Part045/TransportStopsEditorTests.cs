// Parts 044/045: the transport stops editor's panel. It takes the stops of the group chosen in the geofence selector as one
// layer; the kind chosen for the selected stop goes into the stop's metadata and the layer back to the shell; a route's group
// picked where a stop is meant gives no stop to edit (the kinds stay off, nothing goes to the shell). A stop's stored
// settings fill the editor; a stop without them clears it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using GarraTix;
using KML;
using Xunit;

namespace Tests.Part045
{
	public class TransportStopsEditorTests
	{
		static object Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

		static T Field<T>(object target, string name) =>
			(T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

		// the editor's panel as the module makes it for a shell whose geofence selector has the stop "Market" of the group
		// "Route 5" (or the group itself) picked, once the user has picked it there (another module's change); the layer
		// handed back to the shell goes to applied
		static (ModuleControl panel, KMLPoint point, Func<List<KMLBaseObject>> applied) Editor(bool pickTheGroup)
		{
			var route = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Route 5");
			var stop = new GroupOrElementInfo(GroupNodeType.GroupPoint, Guid.NewGuid(), "Market") { Parent = route };
			route.Children = new[] { stop };
			var point = new KMLPoint(new KMLStyle { ID = "stop" }, stop.GUID, "Market", 55.75, 37.62);
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentGSGroupOrGeoFence"] = _ => pickTheGroup ? route.GUID : stop.GUID,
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
			((GarraTix.IViewer)module).InvalidSources(shell, SourceChangeType.User, Guid.NewGuid());
			return (panel, point, () => applied);
		}

		[Fact]
		public void TheStopsKindIsStoredInTheStopAndHandedToTheShell()
		{
			var (panel, point, applied) = Editor(pickTheGroup: false);
			using (panel)
			{
				var kinds = Field<RadioGroup>(panel, "rgTransportStops");
				Assert.True(kinds.Enabled);

				kinds.SelectedIndex = 2;

				Assert.Same(point, Assert.Single(applied()));
				Assert.Contains("<indexTransportStops>2</indexTransportStops>", point.Metadata["TransportStopsParam"].Value);
			}
		}

		[Fact]
		public void AGroupPickedInsteadOfAStopLeavesTheKindsOff()
		{
			var (panel, point, applied) = Editor(pickTheGroup: true);
			using (panel)
			{
				Assert.False(Field<RadioGroup>(panel, "rgTransportStops").Enabled);
				Assert.Null(applied());
				Assert.False(point.Metadata.ContainsKey("TransportStopsParam"));
			}
		}

		/// <summary>045: a stop's stored settings fill the editor; a stop without them clears it.</summary>
		[Fact]
		public void A_stop_shows_its_stored_announcements_and_a_stop_without_settings_clears_the_editor()
		{
			using (var panel = new AutoGRAPHTransportStopsEditor.UI.ucMainForm())
			{
				var param = new AutoGRAPHTransportStopsEditor.TransportStopsParam { indexTransportStops = 2 };
				param.listAnnouncement.Add(new AutoGRAPHTransportStopsEditor.AnnouncementParam { nameFile = "stop1.wav" });
				var xml = new StringWriter();
				new XmlSerializer(typeof(AutoGRAPHTransportStopsEditor.TransportStopsParam)).Serialize(xml, param);
				var stop = new KMLPoint { Name = "Stop 1" };
				stop.Metadata.Add("TransportStopsParam", new KMLMetaItem("TransportStopsParam", xml.ToString()));
				var file = new KMLFile("stops", stop, new KMLPoint { Name = "Stop 2" });

				Call(panel, "LoadNode", file, stop, true);
				var list = Field<List<AutoGRAPHTransportStopsEditor.AnnouncementParam>>(panel, "listAnnouncement");
				Assert.Equal((2, "stop1.wav"), (Field<RadioGroup>(panel, "rgTransportStops").SelectedIndex, list.Single().nameFile));

				Call(panel, "LoadNode", file, file.Items[1], true);
				Assert.Equal((0, 0, false), (Field<RadioGroup>(panel, "rgTransportStops").SelectedIndex, list.Count,
					Field<DevExpress.XtraGrid.GridControl>(panel, "gcAnnouncement").Enabled));
			}
		}

		/// <summary>045: a stop whose stored settings are empty shows no kind and no announcements.</summary>
		[Fact]
		public void A_stop_with_empty_stored_settings_shows_no_kind()
		{
			using (var panel = new AutoGRAPHTransportStopsEditor.UI.ucMainForm())
			{
				var stop = new KMLPoint { Name = "Stop 1" };
				stop.Metadata.Add("TransportStopsParam", new KMLMetaItem("TransportStopsParam", ""));

				Call(panel, "LoadNode", new KMLFile("stops", stop), stop, true);

				Assert.Equal((0, 0), (Field<RadioGroup>(panel, "rgTransportStops").SelectedIndex,
					Field<List<AutoGRAPHTransportStopsEditor.AnnouncementParam>>(panel, "listAnnouncement").Count));
			}
		}
	}
}
