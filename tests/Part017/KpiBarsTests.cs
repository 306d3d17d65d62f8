// Part 017: the KPI chart by device shows, for the parameter checked in its list, a bar a device with the total of the
// device's trips over the period (ShowData, as the panel's run ends): the walk's Dist adds one value (its difference)
// to each trip, as the data handler's totals page lets a user choose.
using System;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;

namespace Tests.Part017
{
	public class KpiBarsTests
	{
		[Fact]
		public void TheCheckedParameter_ShowsABarOfEachDevicesTripTotal()
		{
			var bar = new AutoGRAPHKPI.ParameterBarElements();
			var dist = new DevPrmInfo { name = "Dist", caption = "Dist", returnType = ReturnType.Double, totalValueType = TotalValueType.tripBased, creationIndex = 0 };
			bar.LoadParameterGroups(new DevPrmsGroupInfo[] { dist }, new DevPrmsGroupInfo[0]);
			var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			((CheckedComboBoxEdit)bar.GetType().GetField("comboParm", flags).GetValue(bar)).EditValue = "Dist";
			var car = new GroupOrElementInfo { GUID = Guid.NewGuid(), Name = "Car1001", Type = GroupNodeType.Element };

			bar.ShowData(new Dictionary<GroupOrElementInfo, DataArrays> { [car] = new DataArrays { trip = new Array[] { new[] { 12.5, 7.5 } } } }, AutoGRAPHKPI.ByType.ByDevice);

			var series = Assert.Single(((ChartControl)bar.GetType().GetField("chartControl", flags).GetValue(bar)).Series);
			Assert.IsType<SideBySideBarSeriesView>(series.View);
			var point = Assert.Single(series.Points);
			Assert.Equal(("Car1001", 20.0), (point.Argument, point.Values[0]));
		}
	}
}
