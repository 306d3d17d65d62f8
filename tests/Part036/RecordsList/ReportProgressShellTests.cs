using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using GarraTix;
using Xunit;

namespace Tests.Part036.RecordsList
{
    /// <summary>
    /// The report engine's progress for the online reads (035 ReportInfo.SetReportValues, the records list's run) is made
    /// per request with no shell; the records list's progress handler reads its panels from the report's shell and threw
    /// on each such report. SetReportValues hands the requests' progress the shell it is given.
    /// </summary>
    public class ReportProgressShellTests
    {
        private sealed class Stop : Exception { }

        [Fact]
        public void AnOnlineReadsProgress_CarriesTheAskingShell()
        {
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
            var handler = (ZennoDor.InstalledModule)FormatterServices.GetUninitializedObject(typeof(ZennoDor.InstalledModule));
            handler.Module = Fake<IDeviceDataHandler>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetAffectTimeSettings"] = a => Fake<ITimeFiltrationSettings>.Create(new Dictionary<string, Func<object[], object>>()) });
            var computeInfo = (InitComputeInfo)FormatterServices.GetUninitializedObject(typeof(InitComputeInfo));
            computeInfo.initInfo = new ExpressionBaseInitInfo();
            var request = new ZennoDor.Classes.SetReportValuesRequest(1001, new SourceInfo[0], new SourceInfo[0], new DataArrays { computeInfo = computeInfo },
                null, ReportTimeSpan.Empty, ReportTimeSpan.Empty, false, -1, null, null, 0, true, false, false);
            ReportProgressInfo reported = null;

            Assert.Throws<Stop>(() => { ZennoDor.ReportInfo.SetReportValues(shell, null, null, shell, handler, null, null, null, null,
                new[] { request }, CancellationToken.None, (percent, info) => { reported = (ReportProgressInfo)info; throw new Stop(); }, false); });
            Assert.Same(shell, reported.shellProvider);
        }
    }
}
