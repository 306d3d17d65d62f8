using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
    /// <summary>
    /// The data handler's chart list and parameter lists of a run (the trips selector's and the online info's): a group of
    /// parameters is one entry holding its trends or rows; the lists were sized by the trends or rows, so a group of two
    /// left a null entry and the handler's status images (SetImages, every run) threw on it: the run ended with no trips.
    /// A listed parameter's creation index is its place in the value arrays (the second parameter's column read the first
    /// one's update flags).
    /// </summary>
    public class ChartGroupsTests : Tests.Common.ComputedParameters
    {
        // group Main with two trip parameters (their first, last and difference go into the trips)
        static CalcPrmsSettings TwoInAGroup()
        {
            DeviceParameter Prm(string name)
            {
                var p = new DeviceParameter { name = name, list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed", groupName = "Main" };
                p.validateSettings();
                p.settings.usingInTotal = true;
                p.settings.addToTrip = AddToTotal.FirstVal | AddToTotal.LastVal | AddToTotal.DiffVal;
                return p;
            }
            return new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "Main" }, Prm("Speed"), Prm("Dist") } };
        }

        [Fact]
        public void TheTripParametersOfAGroupAreOneEntry()
        {
            var result = typeof(ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler)
                .GetMethod("inspect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), new object[] { Guid.NewGuid(), DevPrmsType.Cumulative, new ModComSettings(), TwoInAGroup(), null });

            var main = Assert.Single(((Tuple<DevPrmsGroupInfo[], DevPrmTreeListNode[]>)result).Item1);
            // each one's first value, last value and difference per trip, at their places in the trip arrays (a value array and
            // its added ones each, as the handler's SetTripValues makes them: 035 DeviceDataHandler.TripValues addArrays)
            Assert.Equal(new[] { "Speed", "Speed", "Speed", "Dist", "Dist", "Dist" }, Array.ConvertAll(main.devPrmInfoArray, p => p.name));
            int length = ((DeviceParameter)TwoInAGroup().parameters[1]).length;
            Assert.Equal(new[] { 0, length, 2 * length, 3 * length, 4 * length, 5 * length }, Array.ConvertAll(main.devPrmInfoArray, p => p.creationIndex));
        }

        [Fact]
        public void AGroupOfTwoParametersIsOneEntry()
        {
            var calc = TwoInAGroup();
            var arrays = new DataArrays
            {
                computeInfo = new InitComputeInfo
                {
                    initInfo = new ExpressionBaseInitInfo(),
                    prmsInfo = new DevPrmInfoExpData(new ModComSettings(), calc, null, null, null, null, null, new ElmDevComSettings()),
                },
            };
            var charts = (DevPrmsGroupChartInfo[])typeof(ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler)
                .GetMethod("getDevPrmsChartInfoArray", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), new object[] { arrays });

            var main = Assert.Single(charts);
            Assert.Equal(new[] { "Speed", "Dist" }, Array.ConvertAll(main.devPrmInfoArray, p => p.name));
        }

        // each trend carries its group's caption (a group without a description is captioned by its name)
        [Fact]
        public void AGroupsTrendsCarryTheGroupsCaption()
        {
            var calc = TwoInAGroup();
            var arrays = new DataArrays
            {
                computeInfo = new InitComputeInfo
                {
                    initInfo = new ExpressionBaseInitInfo(),
                    prmsInfo = new DevPrmInfoExpData(new ModComSettings(), calc, null, null, null, null, null, new ElmDevComSettings()),
                },
            };
            var charts = (DevPrmsGroupChartInfo[])typeof(ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler)
                .GetMethod("getDevPrmsChartInfoArray", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler(), new object[] { arrays });

            Assert.Equal(new[] { "Main", "Main" }, Array.ConvertAll(Assert.Single(charts).devPrmInfoArray, p => p.group));
        }
    }
}
