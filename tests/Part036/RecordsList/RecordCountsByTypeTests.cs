using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using BINParser;
using GarraTix;
using Xunit;

namespace Tests.Part036.RecordsList
{
    /// <summary>
    /// The records list builds its rows from the online info's record counts by type (finalFields.TypifiedEntriesNumArray),
    /// which 035 ReportInfo.SumDevRecsByTypes gives and nothing started: the grid got no rows. The device's computation
    /// (ComputeMultiTripInfo) now takes them after the tabular values.
    /// </summary>
    public class RecordCountsByTypeTests
    {
        [Fact]
        public void TheComputation_CountsTheRecordsByType()
        {
            var records = Enumerable.Range(0, 3).Select(i => new DeviceRecord { TypeId = RecordType.Main }).ToList();
            var computeInfo = (InitComputeInfo)FormatterServices.GetUninitializedObject(typeof(InitComputeInfo));
            computeInfo.initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc };
            var arrays = new DataArrays { computeInfo = computeInfo, intermedArray = new BitArray(3),
                loadersInfo = new[] { new LoaderInfo(1001, null, 0, 3, records) } };
            var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
            var module = (ZennoDor.InstalledModule)FormatterServices.GetUninitializedObject(typeof(ZennoDor.InstalledModule));
            module.Module = Fake<IDeviceDataHandler>.Create(new Dictionary<string, Func<object[], object>>());
            var dataBase = (ZennoDor.InstalledModule)FormatterServices.GetUninitializedObject(typeof(ZennoDor.InstalledModule));
            dataBase.Module = Fake<IDeviceDataBase>.Create(new Dictionary<string, Func<object[], object>>());
            var lineType = typeof(ZennoDor.ReportInfo).GetNestedType("RouteReportResult", BindingFlags.NonPublic);
            var line = Activator.CreateInstance(lineType, online, new ReportProgressInfo((IZennoDor)null), new HandlerArrays(3), ReportTimeSpan.Empty);
            var compute = typeof(ZennoDor.ReportInfo).GetMethod("ComputeMultiTripInfo", BindingFlags.Static | BindingFlags.NonPublic);
            var args = compute.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            args[1] = line; args[3] = dataBase; args[5] = module; args[10] = 1001; args[11] = arrays;
            args[13] = ReportTimeSpan.Empty; args[19] = CancellationToken.None;

            // the later steps (photos, final values) want the host's container, which a test has not: their throw is let go
            try { compute.Invoke(null, args); } catch (TargetInvocationException) { }

            Assert.Equal(3, online.finalFields.TypifiedEntriesNumArray?.Sum());
        }
    }
}
