using System;
using System.Linq;
using AutoGRAPHKPI;
using GarraTix;
using Xunit;

namespace Tests.Part017
{
    public class KpiSegmentsTests
    {
        [Fact]
        public void A_status_series_splits_into_runs_of_equal_code_each_ending_where_the_code_changes()
        {
            var start = new DateTime(2024, 5, 1, 8, 0, 0);
            var times = Enumerable.Range(0, 6).Select(i => start.AddMinutes(i)).ToArray();
            var moving = new DevSwitchPrmStatusInfo { description = "moving" };

            var runs = new ParameterBarElementsDT().BuildSegments(new byte[] { 0, 0, 1, 1, 1, 0 }, times, new[] { moving });

            Assert.Equal(new[] { (0, 0, 2.0, (string)null), (1, 2, 3.0, "moving"), (0, 5, 0.0, (string)null) },
                runs.Select(r => ((int)r.Code, (int)(r.Start - start).TotalMinutes, r.Span.TotalMinutes, r.Status?.description)));
        }
    }
}
