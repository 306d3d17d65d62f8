using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using GarraTix;
using Xunit;

namespace Tests.Part035
{
    /// <summary>
    /// A scheme device the server has no files for (an unknown serial) has no sources: 035's data handler provider asks
    /// the report for it with null sources and an empty route list, which sends it to the loading pass with sources
    /// (ReportInfo.QuietLoad). That pass threw on the null, and the handler's online worker lost every device's online
    /// info with it (the records list then had none). It now loads nothing for it, as for an empty source list.
    /// </summary>
    public class DeviceWithoutDataTests
    {
        [Fact]
        public void TheLoad_OfADeviceWithoutSources_GivesNothing()
        {
            var report = typeof(ZennoDor.ReportInfo);
            var bundleType = report.GetNestedType("RouteReportData", BindingFlags.NonPublic);
            var bundle = Activator.CreateInstance(bundleType, 1999, null, new SourceInfo[0], new DataArrays(), ReportTimeSpan.Empty,
                true, 0, false, null, new ReportProgressInfo((IZennoDor)null), false, false, null);
            var load = report.GetMethod("QuietLoad", BindingFlags.Static | BindingFlags.NonPublic);
            var args = load.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            args[4] = bundle; args[5] = TimeZoneInfo.Utc; args[8] = CancellationToken.None;

            Assert.Null(load.Invoke(null, args));
        }
    }
}
