using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Polenter.Serialization;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part036.DataHandler
{
	/// <summary>
	/// The routes grid's paste (Ctrl+V) adds the route that its copy put on the clipboard, under new GUIDs; clipboard data
	/// that names a type no route holds (System.Version) is refused with the grid's "can't paste" message.
	/// </summary>
	public class RoutePasteTests
	{
		private static List<Route> Paste(object onClipboard, out int dialogs)
		{
			using (var ms = new MemoryStream())
			{
				new SharpSerializer(ZennoDor.Classes.GlobalSettings.serializerXmlSettings).Serialize(onClipboard, ms);
				Clipboard.SetData(DataFormats.Serializable, ms.ToArray());
			}
			var routes = new List<Route>();
			using var control = new RoutesListControl();
			typeof(RoutesListControl).GetField("RouteSettings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, routes);
			// the message box is closed as soon as it shows (forms other tests left open are not counted)
			var before = Application.OpenForms.Cast<Form>().ToList();
			var shown = 0;
			using var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) => { foreach (var open in Application.OpenForms.Cast<Form>().Except(before).ToList()) { shown++; open.Close(); } };
			timer.Start();

			typeof(RoutesListControl).GetMethod("PasteRoute", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);

			timer.Stop();
			dialogs = shown;
			return routes;
		}

		[Fact]
		public void ACopiedRoute_IsPastedUnderNewGuids()
		{
			var copied = new Route { RouteGuid = Guid.NewGuid(), RouteReserveGuid = Guid.NewGuid(), GeoFences = { Guid.NewGuid(), Guid.NewGuid() } };
			copied.description.IndividualCaption = "Depot - Port";

			var pasted = Assert.Single(Paste(copied, out var dialogs));

			Assert.Equal(0, dialogs);
			Assert.Equal("Depot - Port", pasted.caption);
			Assert.Equal(copied.GeoFences, pasted.GeoFences);
			Assert.NotEqual(copied.RouteGuid, pasted.RouteGuid);
		}

		[Fact]
		public void ClipboardDataNamingATypeNoRouteHolds_IsRefused()
		{
			Assert.Empty(Paste(new Version(1, 2), out var dialogs));

			Assert.Equal(1, dialogs);
		}
	}
}
