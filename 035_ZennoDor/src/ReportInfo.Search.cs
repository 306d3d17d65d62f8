using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;

namespace ZennoDor
{
    // The source searches of QuietLoad (ReportInfo.QuietLoad.cs): the start is LoadCasheFilesTimeInfo's search (ReportInfo.ReportValues.cs), which
    // gives the file by name; the end, in no file, is the same search towards the other end. The sources run newest
    // first, the records of a source oldest first.
    public partial class ReportInfo
    {
        // The source holding the first record at or after the start of the period, and that record's index.
        private static bool SearchStart(IZennoDor parent, IDeviceDataBase plugin, IZennoDor trace, IDeviceDataHandler handler, int devNumber, bool loadNotIn,
            List<SearchSourceInfo> sources, TimeZoneInfo timeZoneInfo, Dictionary<string, FileTimeSpanCache> sourcesInfoDict, CacheFilesInfo cacheInfo, string root,
            DateTime begin, ref SearchSourceInfo startSource, ref int startRecord, CancellationToken cancellationToken, ReportProgressPercent progress,
            ref int searchStep, int searchStepsMax)
        {
            string firstFile = null;
            if (!LoadCasheFilesTimeInfo(parent, plugin, trace, handler, devNumber, loadNotIn, sources, timeZoneInfo, sourcesInfoDict, cacheInfo, root, begin,
                ref firstFile, ref startRecord, cancellationToken, progress, ref searchStep, searchStepsMax))
                return false;
            startSource = firstFile == null ? null : sources.FirstOrDefault(s => s.fileName == firstFile);
            return startSource != null && !cancellationToken.IsCancellationRequested;
        }

        // The source holding the last record at or before the end of the period, and that record's index.
        private static bool SearchEnd(IZennoDor parent, IDeviceDataBase plugin, IZennoDor trace, IDeviceDataHandler handler, int devNumber, bool loadNotIn,
            List<SearchSourceInfo> sources, TimeZoneInfo timeZoneInfo, Dictionary<string, FileTimeSpanCache> sourcesInfoDict, CacheFilesInfo cacheInfo, string root,
            DateTime end, ref SearchSourceInfo endSource, ref int endRecord, CancellationToken cancellationToken, ReportProgressPercent progress,
            ref int searchStep, int searchStepsMax)
        {
            // The end in UTC, as LoadCasheFilesTimeInfo takes the start; an empty period (an online request's
            // ReportTimeSpan.Empty, whose start the start search takes as the oldest record) has no end: the newest record.
            if (end == DateTime.MinValue)
                end = DateTime.MaxValue;
            else
            {
                end = new DateTime(end.Ticks, DateTimeKind.Unspecified);
                if (timeZoneInfo.IsInvalidTime(end))
                    end = end.Date.AddHours(end.Hour + 1);
                end = TimeZoneInfo.ConvertTimeToUtc(end, timeZoneInfo);
            }

            while (sources.Count > 0)
            {
                int min = 0, max = sources.Count - 1;
                bool removed = false;
                while (min < max)
                {
                    int index = (min + max) >> 1;
                    SearchSourceInfo ssi = sources[index];
                    if (!LoadCore(parent, plugin, trace, handler, devNumber, loadNotIn, ssi, sourcesInfoDict, cacheInfo, root))
                        return false;
                    progress?.Invoke(100 * ++searchStep / searchStepsMax);
                    if (!(ssi.firstDT.HasValue && ssi.lastDT.HasValue))
                    {
                        sources.Remove(ssi);
                        removed = true;
                        break;
                    }
                    // A source that begins after the end lies wholly after it: the end is in an older one.
                    if (end < ssi.firstDT.Value)
                        min = index + 1;
                    else
                        max = index;
                    if (cancellationToken.IsCancellationRequested)
                        return false;
                }
                if (removed)
                    continue;

                SearchSourceInfo info = sources[min];
                if (!LoadCore(parent, plugin, trace, handler, devNumber, loadNotIn, info, sourcesInfoDict, cacheInfo, root))
                    return false;
                progress?.Invoke(100 * ++searchStep / searchStepsMax);
                if (!(info.firstDT.HasValue && info.lastDT.HasValue))
                {
                    sources.Remove(info);
                    continue;
                }
                if (end < info.firstDT.Value)
                    return false;
                if (info.udt == null && !SetDeviceTimes(parent, plugin, trace, handler, devNumber, info, cacheInfo.affectTimeSettings))
                    return false;

                int first = 0, last = info.udt.Length - 1;
                while (first < last)
                {
                    int median = (first + last + 1) >> 1;
                    if (info.udt[median] > end)
                        last = median - 1;
                    else
                        first = median;
                }
                endSource = info;
                endRecord = first;
                return !cancellationToken.IsCancellationRequested;
            }
            return false;
        }
    }
}
