using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part006
{
    /// <summary>
    /// 006: the charts viewer takes a source's data as loaded on SourceRequestUploadingCacheFinished (its parameters tree
    /// read again from the trips selector's charts, the chart redrawn); the trips selector tells its viewers a run done as
    /// DevicesInitInfo. The two were distinct values, so a trip's run never reached the charts.
    /// </summary>
    public class ChartsTripRunTests
    {
        [Fact]
        public void TheTripsSelectorsRun_MakesTheChartsReadTheTripsCharts()
        {
            int asked = 0;
            var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetCharts"] = a => { asked++; return null; } });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = a => viewer });
            var module = new IxdeLin.UI.ChartsViewer();
            module.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null);
            int before = asked;

            module.InvalidSources(shell, SourceChangeType.DevicesInitInfo, Guid.Empty);
            Assert.Equal(before + 1, asked);
        }
    }
}
