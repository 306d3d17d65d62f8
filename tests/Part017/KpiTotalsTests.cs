// Part 017: the KPI bar chart totals a trip parameter over the trips of the period for each device (the handler's trip
// arrays, where its Speed list's creation indexes point; not the final values), and refuses
// parameters of two value kinds (one value axis) with its message, as its CheckParams does.
using System;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using GarraTix;
using Xunit;

namespace Tests.Part017
{
	public class KpiTotalsTests
	{
		[Fact]
		public void TheChartTotalsTheTripsOfEachDeviceAndRefusesParametersOfTwoKinds()
		{
			var bar = new AutoGRAPHKPI.ParameterBarElements();
			var distance = new DevPrmInfo { name = "Distance", caption = "Distance", returnType = ReturnType.Count, totalValueType = TotalValueType.tripBased, creationIndex = 0 };
			var duration = new DevPrmInfo { name = "Duration", caption = "Duration", returnType = ReturnType.Time, totalValueType = TotalValueType.tripBased, creationIndex = 1 };
			bar.LoadParameterGroups(new DevPrmsGroupInfo[] { distance, duration }, new DevPrmsGroupInfo[0]);
			// Car1001's two trips of the period
			var data = new Dictionary<GroupOrElementInfo, DataArrays>
			{
				[new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Car1001", Type = GroupNodeType.Element }] =
					new DataArrays { trip = new Array[] { new[] { 10.5, 4.5 }, new[] { TimeSpan.FromMinutes(20), TimeSpan.FromMinutes(5) } },
						final = new Array[] { new[] { 99.0 }, new[] { TimeSpan.Zero } } },
			};
			var chart = (ChartControl)Field(bar, "chartControl");
			// the parameters checked in the chart's list (its selection handler, as ShowData calls it)
			void Show(params string[] checkedNames) => bar.GetType().GetMethod("ParameterBarElements_OnSelectionParameterChanged",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bar, new object[] { data, AutoGRAPHKPI.ByType.ByDevice, checkedNames });

			Show("Distance");
			var point = Assert.Single(Assert.Single(chart.Series).Points);
			Assert.Equal(15.0, point.Values[0]);

			Show("Distance", "Duration");
			Assert.Empty(chart.Series);
			Assert.Equal(bar.str_InvalidParameters, chart.EmptyChartText.Text);
		}

		private static object Field(object owner, string name) =>
			owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
	}
}
