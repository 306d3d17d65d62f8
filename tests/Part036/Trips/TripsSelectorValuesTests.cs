using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;

namespace Tests.Part036.Trips
{
	// What the trips selector tells the viewers of the current trips' data at a moment (its ITripsSelector answers): a
	// standard parameter between two points is interpolated, a status is the one of the point at or before the moment.
	public class TripsSelectorValuesTests
	{
		private sealed class Selector : ZennoDor.UI.Modules.TripsSelector.TripsSelector
		{
			public Selector(DataArrays arrays) => currArrays = arrays;
		}

		private static readonly DateTime Start = new DateTime(2026, 12, 1, 8, 0, 0, DateTimeKind.Utc);

		[Fact]
		public void AParameterIsInterpolatedAndAStatusIsThePointsBefore()
		{
			var speed = new DevPrmInfo { name = "Speed", creationIndex = 0, returnType = ReturnType.Double, kind = DeviceParameterKind.Standard };
			var ignition = new DevPrmInfo
			{
				name = "Ignition", creationIndex = 1, returnType = ReturnType.Double, kind = DeviceParameterKind.First,
				onStatusesDefined = StatusesDefinedType.Condition,
				onStatusesInfo = new[] { new DevSwitchPrmStatusInfo { description = "off" }, new DevSwitchPrmStatusInfo { description = "on" } },
			};
			var tabular = new Array[7];
			tabular[0] = new double[] { 10, 20, 40 };
			tabular[1] = new double[] { 0, 1, 1 };
			tabular[6] = new int[] { 0, 1, 1 };
			var selector = (GarraTix.UI.ITripsSelector)new Selector(new DataArrays
			{
				udt = new[] { Start, Start.AddMinutes(1), Start.AddMinutes(2) },
				tabular = tabular,
				tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed, ignition },
				computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo() },
			});

			using (var aga2 = new System.IO.MemoryStream())
			{
				SortedDictionary<string, object> values = selector.GetParams(null, Start.AddSeconds(90), false, aga2);
				SortedDictionary<string, DevSwitchPrmStatusInfo> statuses = selector.GetStatuses(null, Start.AddSeconds(30), false, aga2);

				Assert.Equal(30.0, values.Single(v => v.Key.StartsWith("Speed")).Value);
				Assert.Equal("off", statuses.Single(s => s.Key.StartsWith("Ignition")).Value.description);
			}
		}
	}
}
