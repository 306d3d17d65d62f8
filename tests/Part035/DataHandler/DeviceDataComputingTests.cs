using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    // The device-data handler's computing rules: the per-type tables of ArrayOperations under the names the handler
    // calls them (accumulation, differencing, weighted sums, trip totals), the order in which the parameters are
    // computed, and the lookup of a parameter's columns by name and return type.
    public class DeviceDataComputingTests
    {
        private const int Dbl = (int)ReturnType.Double;

        [Fact]
        public void Accumulation_RunsTheSum_AndDifferencing_UndoesIt()
        {
            double[] values = { 3, 5, 9 };
            var acc = new double[1];
            for (int i = 0; i < values.Length; i++) ArrayOperations.addToHandlers[Dbl](values, acc, i);
            Assert.Equal(new double[] { 3, 8, 17 }, values);
            Assert.Equal(17d, acc[0]);

            values = new double[] { 3, 5, 9 };
            acc[0] = 0;
            for (int i = 0; i < values.Length; i++) ArrayOperations.subtractToHandlers[Dbl](values, acc, i);
            Assert.Equal(new double[] { 3, 2, 4 }, values);
            Assert.Equal(9d, acc[0]);
        }

        // on at 0, off at 10, on at 30 and 60 (axis in seconds)
        [Theory]
        [InlineData(DeviceParameterKind.Alarm, new double[] { 0, 5, 15, 45 })]       // trapezoid: each on end counts half
        [InlineData(DeviceParameterKind.On_Off, new double[] { 0, 0, 20, 50 })]      // the interval's right sample
        [InlineData(DeviceParameterKind.On_Event, new double[] { 0, 10, 10, 40 })]   // the interval's left sample
        public void WeightedSum_OfAFlag_FollowsTheKind(DeviceParameterKind kind, double[] expected)
        {
            bool[] flags = { true, false, true, true };
            double[] axis = { 0, 10, 30, 60 };
            var integral = new double[4];
            ArrayOperations.WeightedSums[(int)ReturnType.Bool](flags, 0, 3, null, -1, null, integral, axis, kind);
            Assert.Equal(expected, integral);
            // the average is the integral over the axis
            Assert.Equal(expected[3] / 60, (double)ArrayOperations.avg[(int)ReturnType.Bool](flags, 0, 3, null, -1, null, integral, axis, kind));
        }

        [Fact]
        public void TripTotals_OfDoubles_SkipNaNAndInfinity()
        {
            double[] values = { 1, double.NaN, 5, double.PositiveInfinity, 3, double.NegativeInfinity };
            Assert.Equal(9d, ArrayOperations.summ[Dbl](values, 0, 5, null, -1));
            Assert.Equal(3d, ArrayOperations.aver[Dbl](values, 0, 5, null, -1));
            Assert.Equal(1d, ArrayOperations.min[Dbl](values, 0, 5, null, -1, null, null, null, DeviceParameterKind.Instant));
            Assert.Equal(5d, ArrayOperations.max[Dbl](values, 0, 5, null, -1, null, null, null, DeviceParameterKind.Instant));
            // nothing finite: no average
            Assert.True(double.IsNaN((double)ArrayOperations.aver[Dbl](new[] { double.NaN }, 0, 0, null, -1)));
        }

        private static DeviceParameterPresort Prm(string name, params string[] reads)
        {
            var prm = new DeviceParameter { name = name };
            prm.Dependencies.UnionWith(reads);
            return new DeviceParameterPresort(prm);
        }

        [Fact]
        public void Presort_PutsEachParameterAfterThoseItReads_OtherwiseKeepsTheOrder()
        {
            // D reads B, B reads C, C reads A; E reads nothing; X reads a parameter of another split
            var prms = new List<DeviceParameterPresort> { Prm("D", "B"), Prm("E"), Prm("B", "C"), Prm("X", "Other"), Prm("C", "A"), Prm("A") };
            DeviceParameterPresort.createDependences(prms);
            var sorted = DeviceParameterPresort.sort(prms);
            Assert.Equal(new[] { "A", "C", "B", "D", "E", "X" }, sorted.Select(p => p.name));
        }

        [Fact]
        public void Presort_ParametersReadingEachOther_AreEachTakenOnce()
        {
            var prms = new List<DeviceParameterPresort> { Prm("P", "Q"), Prm("Q", "P") };
            DeviceParameterPresort.createDependences(prms);
            Assert.Equal(new[] { "Q", "P" }, DeviceParameterPresort.sort(prms).Select(p => p.name));
        }

        // a report that names its parameters and no columns (as its template's fields give them) computes those and what they read
        [Fact]
        public void ReportParameters_AreTheNamedOnesAndThoseTheyRead()
        {
            DeviceParameter prm(string name, params string[] reads)
            {
                var p = new DeviceParameter { name = name };
                p.Dependencies.UnionWith(reads);
                return p;
            }
            var settings = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { prm("Speed"), prm("Fuel"), prm("Overspeed", "Speed") } };

            var needed = settings.GetAllNamesDependentPrmsFast(new HashSet<string> { "Overspeed" }, new HashSet<string>());

            Assert.Equal(new[] { "Overspeed", "Speed" }, needed.OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ReadingInfo_FindsTheColumnsByName_OnlyForTheParametersReturnType()
        {
            var speed = new DeviceParameter { name = "Speed", returnType = ReturnType.Double };
            var ignition = new DeviceParameter { name = "Ignition", returnType = ReturnType.Bool };
            var tabular = new Array[speed.length + ignition.length];
            tabular[0] = new double[] { 40, 60 };
            tabular[1] = new ValueUpdateType[2];
            tabular[speed.length] = new[] { false, true };
            tabular[speed.length + 1] = new ValueUpdateType[2];
            var info = new DevPrmInfoExpData(null, null, null, null, null, null, null, null) { tabularCrdIndParameters = new[] { speed, ignition } };
            var arrays = new DataArrays { tabular = tabular, computeInfo = new InitComputeInfo { prmsInfo = info } };

            var found = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(arrays, "Ignition", ReturnType.Bool);
            Assert.Same(ignition, found.parameter);
            Assert.Same(tabular[speed.length], found.arr);
            Assert.Same(tabular[speed.length + 1], found.updated_arr);
            Assert.Equal(1d, found.arrGetter(found.arr, 1));

            Assert.Null(DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(arrays, "Ignition", ReturnType.Double));
            Assert.Null(DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(arrays, "Speed", ReturnType.Int32));
        }
    }
}
