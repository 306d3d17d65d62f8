// Part 019: the map view reuses its last picture only while the map source's view is the one it recorded at the
// last render (MapSource.IsComplete, read by the view's paint after SaveLastPosition).
using Xunit;

namespace Tests.Part019
{
	public class MapViewCacheTests
	{
		// the view's paint after the geo-fence form's jump to an entry (ucModulMap.ProcessMapTrackPoint)
		private static bool JumpAndCheck(BackgroundMapPanel map, double lat, double lng)
		{
			map.SetZoomLevel(0.000005);
			map.IsInsideRegion(lat, lng);
			map.UpdateCenteredPosition();
			map.Refresh();
			return map.IsComplete();
		}

		[Fact]
		public void AnInternetMapMovedToAnotherPointIsNotTakenForTheLastRender()
		{
			var map = new BackgroundMapPanel(800, 600);
			map.LoadMapsForServer("osm");
			JumpAndCheck(map, 55.75, 37.62);
			map.SaveLastPosition();

			Assert.True(JumpAndCheck(map, 55.75, 37.62));
			Assert.False(JumpAndCheck(map, 55.80, 37.70));
		}
	}
}
