// Part 004's JSON converter that limits the digits of doubles (063's GeoJSON export writes coordinates through it).
using AutoGRAPH.Extensions.Extenders;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Part004
{
	public class LimitedPrecisionJsonTests
	{
		public class Point
		{
			public double Lat { get; set; } = 1.5;
			public double Lon { get; set; }
		}

		[Fact]
		public void DoublesAreWrittenRoundedAndReadBackAsWrittenWhileANullKeepsTheValue()
		{
			var settings = new JsonSerializerSettings();
			settings.Converters.Add(new LimitedPrecisionJsonConverter(3));

			string json = JsonConvert.SerializeObject(new Point { Lat = 55.7558261, Lon = 37.61729 }, settings);
			Assert.Equal("{\"Lat\":55.756,\"Lon\":37.617}", json);

			var read = JsonConvert.DeserializeObject<Point>("{\"Lat\":null,\"Lon\":37.6172999}", settings);
			Assert.Equal(1.5, read.Lat);
			Assert.Equal(37.6172999, read.Lon);
		}
	}
}
