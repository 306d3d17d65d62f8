using System;
using System.Drawing;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Modules036
{
	public class DataHandlerSheetsTests
	{
		private static GFStyleSettings Style(Color fill, Color line, double width) => new GFStyleSettings(new AgGeoFenceStyle(fill, line, width));

		// the geofence style sheet writes what it shows into a style that differs from it, which then gets a new id
		[Fact]
		public void StyleSheetWritesItsColoursIntoAnotherStyleWithANewId()
		{
			using (var sheet = new DeviceDataHandlerGrpComOptGFStyleSheet())
			{
				sheet.GetSettings(null, Style(Color.FromArgb(128, Color.Red), Color.Blue, 3), ElementType.GeoFence, Guid.Empty);
				var other = Style(Color.Green, Color.Green, 1);
				var id = other.Style.ID;

				sheet.SetSettings(null, other, ElementType.GeoFence, Guid.Empty);

				Assert.Equal(Color.FromArgb(128, Color.Red).ToArgb(), other.Style.FillColor.ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), other.Style.LineColor.ToArgb());
				Assert.Equal(3, other.Style.LineWidth);
				Assert.NotEqual(id, other.Style.ID);
			}
		}

		// a style the sheet shows unchanged keeps its id
		[Fact]
		public void StyleSheetLeavesAnUnchangedStyleItsId()
		{
			using (var sheet = new DeviceDataHandlerGrpComOptGFStyleSheet())
			{
				var style = Style(Color.FromArgb(200, Color.Yellow), Color.Black, 2);
				var id = Guid.NewGuid();
				style.Style.ID = id;
				sheet.GetSettings(null, style, ElementType.GeoFence, Guid.Empty);

				sheet.SetSettings(null, style, ElementType.GeoFence, Guid.Empty);

				Assert.Equal(id, style.Style.ID);
			}
		}
	}
}
