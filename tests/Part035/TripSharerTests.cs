using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Modules.TripsSelector;

namespace Tests.Part035
{
	// The rule the trips selector splits a track by (its sharers, as its sharer sheet names their kinds and operators):
	// a trip is a run of points whose parameter meets the condition.
	public class TripSharerTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public TripSharerTests()
		{
			// a sharer's caption is read in the program's language, which the scheme opening registers
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		private static readonly DateTime Start = new DateTime(2026, 12, 1, 8, 0, 0, DateTimeKind.Utc);

		private static (int, int)[] Trips(string parameter, double[] values, Operator oper, double threshold)
		{
			var prm = new DevPrmInfo { name = parameter, creationIndex = 0, returnType = ReturnType.Double, kind = DeviceParameterKind.Move };
			var da = new DataArrays
			{
				udt = values.Select((_, i) => Start.AddMinutes(i)).ToArray(),
				tabular = new Array[] { values },
				tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { prm },
				computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } },
			};
			var sharer = new TripSharer
			{
				type = TripSharerType.BySingleCondition,
				settings = new List<TripSharerByCondition> { new TripSharerByCondition(TripSharerType.BySingleCondition) { parameter = parameter, oper = oper, value = threshold } },
			};
			int progress = 0;
			TripRange[] ranges = TripSharer.getTripRanges(null, new[] { sharer }, 0, da, 0, 0, values.Length - 1, false,
				new ReportTimeSpan(Start, Start.AddMinutes(values.Length)), CancellationToken.None, null, ref progress);
			return (ranges ?? new TripRange[0]).Select(r => (r.startPos, r.endPos)).ToArray();
		}

		[Fact]
		public void TripsAreTheRunsWhereTheSpeedIsAboveTheThreshold()
		{
			var trips = Trips("Speed", new double[] { 0, 12, 15, 0, 0, 20, 18, 0 }, Operator.Greater, 5);

			Assert.Equal(2, trips.Length);
			Assert.Equal(1, trips[0].Item1);
			Assert.Equal(5, trips[1].Item1);
			Assert.True(trips[0].Item2 < 5);
		}

		// the sheet's bit-mask operator: a point is in a trip while any of the mask's bits is set
		[Fact]
		public void ABitMaskConditionKeepsThePointsWithTheBitSet()
		{
			var trips = Trips("Inputs", new double[] { 1, 5, 6, 2, 4, 12, 0 }, Operator.BitMask, 4);

			Assert.Equal(2, trips.Length);
			Assert.Equal(1, trips[0].Item1);
			Assert.Equal(4, trips[1].Item1);
		}
	}
}
