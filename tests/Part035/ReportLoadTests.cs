using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using BINParser;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes.Storage;

namespace Tests.Part035
{
    // ReportInfo.QuietLoad, as the report (ReportInfo.ResultReport) and route (ReportInfo.RouteReport) loads call it: it finds the first record
    // at or after the period's start and the last at or before its end over the device's sources (newest first, records
    // oldest first; their times known from the cache here) and asks the data base for exactly the records between.
    public class ReportLoadTests
    {
        private static readonly DateTime Day = new DateTime(2026, 3, 1);

        // two files of three hourly records: "b" 10:00-12:00 (the newest, first) and "a" 07:00-09:00
        private static readonly Dictionary<string, DateTime[]> Files = new Dictionary<string, DateTime[]>
        {
            ["b"] = new[] { 10, 11, 12 }.Select(h => Day.AddHours(h)).ToArray(),
            ["a"] = new[] { 7, 8, 9 }.Select(h => Day.AddHours(h)).ToArray(),
        };

        private static ReportInfo.LoadResult Load(double fromHour, double toHour)
        {
            var sources = Files.Keys.Select(f => new SourceInfo { fileName = f, fullFileName = f, fileLength = 3, binFormatType = BinFormatType.Hst }).ToArray();
            var cache = new CacheFilesInfo(null);
            foreach (var source in sources)
            {
                var udt = Files[source.fileName];
                cache.sourcesInfoDict[source.fileName] = new SearchSourceInfo(source) { firstDT = udt.First(), lastDT = udt.Last(), udt = udt };
            }
            var database = (InstalledModule)FormatterServices.GetUninitializedObject(typeof(InstalledModule));
            database.Module = new DataBase();
            var handler = (InstalledModule)FormatterServices.GetUninitializedObject(typeof(InstalledModule));
            var bundle = new ReportInfo.RouteReportData(5, sources, null, null, new ReportTimeSpan(Day.AddHours(fromHour), Day.AddHours(toHour)),
                false, 0, false, null, null, false, false, null);
            var quietLoad = typeof(ReportInfo).GetMethod("QuietLoad", BindingFlags.NonPublic | BindingFlags.Static);
            return (ReportInfo.LoadResult)quietLoad.Invoke(null, new object[]
            {
                null, database, null, handler, bundle, TimeZoneInfo.Utc, new Dictionary<string, FileTimeSpanCache>(), cache,
                CancellationToken.None, null, null
            });
        }

        [Fact]
        public void QuietLoad_ReadsTheRecordsFromTheFirstAtOrAfterTheStart_ToTheLastAtOrBeforeTheEnd()
        {
            var result = Load(8.5, 11.5);

            Assert.True(result.success);
            Assert.Equal(3, result.entryCount);
            var read = result.loaderByRequest.ToDictionary(r => r.Key.fileName, r => (r.Key.entriesOffset, r.Key.entriesToRead));
            Assert.Equal((2, 1), read["a"]);
            Assert.Equal((0, 2), read["b"]);
            Assert.Equal(new[] { 9, 10, 11 }, result.loaderByRequest.Values.SelectMany(l => l.items).Select(r => r.DT.Hour).OrderBy(h => h));

            // bounds that fall on records take them
            Assert.Equal(5, Load(8, 12).entryCount);
        }

        [Fact]
        public void QuietLoad_GivesNull_WhenThePeriodIsOutsideTheData()
        {
            Assert.Null(Load(13, 14));
            Assert.Null(Load(5, 6));
        }

        // The data base as QuietLoad reads it: the records a request asks for, from its file.
        private sealed class DataBase : IDeviceDataBase
        {
            public string GetDataFolder(IZennoDor shellProvider) => "data";

            public Dictionary<ReadRecordRequest, List<DeviceRecord>> LoadDeviceData(IZennoDor shellProvider, ReadRecordRequest[] requests)
                => requests.ToDictionary(r => r, r => Files[r.fileName].Skip(r.entriesOffset).Take(r.entriesToRead).Select(dt => new DeviceRecord { DT = dt }).ToList());

            public string GetPhotoFolder(IZennoDor shellProvider) => throw new NotSupportedException();
            public List<PhotoInfo> GetPhotoFilesList(IZennoDor shellProvider, int serialNumber, ReportTimeSpan reportTimeSpan) => throw new NotSupportedException();
            public void SetDataFolder(string dataFolder) => throw new NotSupportedException();
            public bool CheckDeviceAccess(int serialNo) => throw new NotSupportedException();
            public Dictionary<Guid, SourceInfo[]> GetSourcesInfo(IZennoDor shellProvider, Guid[] sourceGuids) => throw new NotSupportedException();
            public Dictionary<Guid, SourceInfo[]> GetRoutesInfo(IZennoDor shellProvider, Guid[] sourceGuids) => throw new NotSupportedException();
            public DraftItems GetDraftItems(IZennoDor shellProvider, ReadRecordRequest request) => throw new NotSupportedException();
            public void Initialize(IZennoDor shellProvider) => throw new NotSupportedException();
            public Tuple<string, string> RecommendedClassName(Type iType) => throw new NotSupportedException();
            public IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module) => throw new NotSupportedException();
            public SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, Guid guid) => throw new NotSupportedException();
            public void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) => throw new NotSupportedException();
            public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, object modIndSettingsObject,
                ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo) => throw new NotSupportedException();
            public void ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict, object modComSettingsObject, object modIndSettingsObject,
                ref object grpComSettingsObject, ref object grpIndSettingsObject, ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo) => throw new NotSupportedException();
            public void Close(IZennoDor shellProvider) => throw new NotSupportedException();
            public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, Guid guid) => throw new NotSupportedException();
        }
    }
}
