// Part 019: a car of the map view whose record's trip has no track points yet is made, without a marker.
using System;
using System.Drawing;
using GarraTix;
using JallaDex.UI;
using Xunit;

namespace Tests.Part019
{
	public class CarInfoForMapTests
	{
		[Fact]
		public void ACarWhoseTripHasNoTrackPointsIsMadeWithoutAMarker()
		{
			var trip = new TripInfo(null, null, new TrackPoint[0], null, Color.Red, null, null, null);
			var record = new CarPosition(55.7, 37.6, 0d, true, DateTime.UtcNow, TimeSpan.Zero, trip, 0d, 0d);

			var car = new CarInfoForMap(record, null, false, Guid.NewGuid(), Guid.Empty, Guid.Empty, -1, "car", null, null, null, false);

			Assert.Null(car.Marker);
		}
	}
}
