// Part 019: the geofence layer's check of the edited figures (the map view's check command) finds an outline that
// crosses itself, at the crossing point, and passes an outline that doesn't; its save keeps two shapes of one name apart
// and writes a polygon's style as one quoted value under its key.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using JallaDex;
using JallaDex.UI;
using KML;
using Xunit;

namespace Tests.Part019
{
	public class GeofenceCheckTests
	{
		private static Table Check(params KMLSinglePoint[] outline)
		{
			var polygon = new KMLPolygon { Name = "zone", Points = new List<KMLSinglePoint>(outline) };
			var editor = new GeometryEditMode();
			var selected = (List<EditRecord>)typeof(KmlSelectionEditor).GetField("SelectedItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
			selected.Add(new EditRecord(0, polygon, new KMLStyle()));
			var layer = new CarSettings();
			typeof(CarSettings).GetField("EditState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(layer, editor);
			return layer.GetActiveView();
		}

		[Fact]
		public void AnOutlineCrossingItselfIsReportedAtTheCrossing()
		{
			Table bowTie = Check(new KMLSinglePoint(0, 0), new KMLSinglePoint(0, 1), new KMLSinglePoint(1, 0), new KMLSinglePoint(1, 1));

			Assert.False(bowTie.Succeeded);
			Entry fault = Assert.Single(bowTie.Entries);
			Assert.Equal(("zone: Intersection", 0.5, 0.5), (fault.ToString(), fault.Point.Lat, fault.Point.Lng));

			Table square = Check(new KMLSinglePoint(0, 0), new KMLSinglePoint(0, 1), new KMLSinglePoint(1, 1), new KMLSinglePoint(1, 0));
			Assert.True(square.Succeeded);
			Assert.Empty(square.Entries);
		}

		[Fact]
		public void ShapesOfOneNameAreSavedToFilesOfTheirOwn()
		{
			string folder = Path.Combine(Path.GetTempPath(), "kml-save-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				var editor = new GeometryEditMode();
				var selected = (List<EditRecord>)typeof(KmlSelectionEditor).GetField("SelectedItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
				foreach (double lat in new[] { 0d, 5d })
					selected.Add(new EditRecord(0, new KMLPolygon { Name = "zone", Points = new List<KMLSinglePoint> { new KMLSinglePoint(lat, 0), new KMLSinglePoint(lat, 1), new KMLSinglePoint(lat + 1, 1) } }, new KMLStyle()));

				Assert.True(editor.SaveShapesToFolder(folder));
				Assert.Equal(2, Directory.GetFiles(folder).Length);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void APolygonsStyleIsWrittenAsOneQuotedValue()
		{
			string file = Path.GetTempFileName();
			try
			{
				var polygon = new KMLPolygon { Name = "zone", Points = new List<KMLSinglePoint> { new KMLSinglePoint(0, 0), new KMLSinglePoint(0, 1), new KMLSinglePoint(1, 1) } };

				Assert.True(ControlIdSource.SaveAsKml(file, polygon, null));
				string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1251));
				Assert.Equal(("\"style\":", "\"3;8323298;zone;2021376;\","), (lines[3], lines[4]));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
