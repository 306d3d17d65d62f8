using System;
using System.Collections.Generic;
using ECompiler.Dynamic;
using GarraTix;
using Xunit;

namespace Tests.Part035.DataHandler
{
    // The device-data expressions (the generated classes of 067 on 001's expression base): the handler loads an
    // entry's inputs through SetValues, runs ___Invoke into the parameter's array and reads back which inputs
    // the value used.
    public class DeviceExpressionTests
    {
        private static readonly List<int> Offsets = new List<int> { 0, 1, 2 };

        [Fact]
        public void Overspeed_IsComputedPerEntry_FromTheSpeedAndItsLimits()
        {
            var min = new double[] { 0, 0, 30, 0 };
            var max = new double[] { 90, 90, 90, 90 };
            var speed = new double[] { 105, 50, 20, 120 };
            bool?[] reg = { true, true, true, null };
            var expr = new C_Overspeed_CrdDependentFields_expression(new ExpressionBaseInitInfo(), new ParameterInitInfo(null), null);
            var result = new double[4];
            for (int i = 0; i < 4; i++)
            {
                expr.u.SetValues(new Array[] { min, max, speed }, Offsets, i);
                expr.CrdReg = reg[i];
                expr.___Invoke(result, i, null);
            }
            Assert.Equal(new double[] { 15, 0, -10, 0 }, result);
            Assert.Equal(0d, expr.___Result);
            // without coordinates registered the speeds are not read, so the value does not depend on them
            Assert.False(expr.u.ReadStatus()[2]);
        }

        [Fact]
        public void SpeedLimit_IsTheDeviceProperty_OrTheDefault()
        {
            var table = new PropertyTable();
            table.addEntry(new PropertyTableItem(new DateTime(2020, 1, 1), null, 110));
            var withProperty = new ExpressionBaseInitInfo { properties = new Dictionary<string, object> { ["SpeedMax"] = table } };
            var result = new double[2];
            new C_SpeedLimitMax_CrdDependentFields_expression(withProperty, new ParameterInitInfo(null), null).___Invoke(result, 0, null);
            new C_SpeedLimitMax_CrdDependentFields_expression(new ExpressionBaseInitInfo(), new ParameterInitInfo(null), null).___Invoke(result, 1, null);
            Assert.Equal(new double[] { 110, 90 }, result);
        }

        [Fact]
        public void TripField_IsTheDifferenceBetweenItsEnds()
        {
            var moved = new TimeSpan[] { TimeSpan.FromMinutes(40), TimeSpan.FromMinutes(70) };
            var start = new C_MoveDuration_TripFields_expression(new ExpressionBaseInitInfo(), new ParameterInitInfo(null), null);
            var end = new C_MoveDuration_TripFields_expression(new ExpressionBaseInitInfo(), new ParameterInitInfo(null), null);
            start.duration.SetValues(new Array[] { moved }, Offsets, 0);
            end.duration.SetValues(new Array[] { moved }, Offsets, 1);
            var result = new TimeSpan[1];
            end.___Invoke(result, 0, start);
            Assert.Equal(TimeSpan.FromMinutes(30), result[0]);
        }
    }
}
