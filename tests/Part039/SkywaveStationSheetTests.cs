// Part 039: the group's sheet edits the station's login and the gateway the panel posts to (GrpComSettings), which
// the send reads and no editor set; a station number that does not parse keeps the one the settings hold.
using System;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;

namespace Tests.Part039
{
	public class SkywaveStationSheetTests
	{
		[Fact]
		public void TheSheetSavesTheStationAndGatewayTypedIntoIt()
		{
			var module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer"), true);
			var sheet = (AutoGRAPHSkywave.UI.GrpComSheet)module.GetModuleControls(null, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(null, new GrpComSettings { StationID = 1234, StationPassword = "secret" }, ElementType.Device, Guid.Empty);
				Control Editor(string name) => sheet.Controls.Find(name, true).Single();
				Assert.Equal("1234", Editor("textStationId").Text);

				Editor("textStationId").Text = "77x";
				Editor("textStationPassword").Text = "other";
				Editor("textGateway").Text = "http://localhost:8089/";
				var saved = new GrpComSettings { StationID = 1234 };
				sheet.SetSettings(null, saved, ElementType.Device, Guid.Empty);

				Assert.Equal(1234, saved.StationID);
				Assert.Equal("other", saved.StationPassword);
				Assert.Equal("http://localhost:8089/", saved.Gateway);
			}
		}
	}
}
