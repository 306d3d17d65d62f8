/*
 * Gives each device record a usable timestamp, a filtration code and an error bit, and stores the
 * code, error and interval arrays in the shared HandlerArrays. A first pass over all device
 * loaders classifies records by type, cloning, CRC, time validity and distance from the loader's
 * date. Later passes repair too-early times, optionally suppress times until a coordinate fix
 * follows a flagged start, and fill gaps from neighbouring good times. Windows around backward
 * time jumps are then marked and refilled. A final clamp makes the returned times non-decreasing.
 */
using System;
using System.Collections;
using System.Linq;

using GarraTix;
using ZennoDor.Extenders;
using BINParser;

namespace ZennoDor.Modules.DeviceDataHandler;

#region DeviceDataHandler

public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
    /// <summary>
    /// The returned array and arrays.interval, arrays.dtf and arrays.err all share one index,
    /// running across the records of every Device loader in order; arrays.firstIndex and
    /// arrays.lastIndex are also written.
    /// </summary>
    private static DateTime[] FiltrationDT(
        TimeFiltrationSettings tfs, LoaderInfo[] loaders, HandlerArrays arrays)
    {
        // itemsCount must cover the records of all Device loaders, because the running index i
        // walks every one of them into these arrays.
        int n = arrays.itemsCount;
        DateTime[] datetimes = new DateTime[n];
        // The interval array holds one slot more than there are records; only slots 0 to n-1 are
        // written here.
        TimeSpan[] intervals = arrays.interval = new TimeSpan[n + 1];
        DTFiltration[] dtf = arrays.dtf = new DTFiltration[n];
        BitArray err = arrays.err = new BitArray(n);
        // begin skip time until FCT
        bool fft, firstft, ftft;
        // firstft starts true so that a flagged first record is not treated as a rising edge of
        // input bit 1024.
        fft = firstft = true;
        ftft = false;
        // end skip time until FCT
        int i = 0;
        DeviceRecord? r, rl = null;
        // The loader filter here must match the one in the second skip pass, because index k there
        // has to hit the same slots as i does here.
        foreach (var l in loaders.Where(_ => _.recType == FileType.Device))
        {
            var records = l.items;
            // Records stamped more than eight days after their loader's date are rejected when
            // timeFiltrationByFCT is on.
            DateTime dtBegin = l.dateTime.AddDays(8);
            for (int j = 0, m = records.Count; j < m; j++)
            {
                r = records[j];
                // Checks run in priority order and the first match sets the code. A record equal
                // to its predecessor is marked SimpleClone, yet it still gets the error bit from
                // the later checks. A Main record with HDOP zero keeps its code and only has its
                // error bit set.
                if (r.TypeId == RecordType.Unknown)
                {
                    dtf[i] = DTFiltration.UnknownType;
                }
                else if (r.TypeId == RecordType.Incomplete)
                {
                    dtf[i] = DTFiltration.Incomplete;
                    err[i] = true;
                }
                else if (rl is not null && rl.Cloned(r))
                {
                    dtf[i] = DTFiltration.SimpleClone;
                    if (!r.CRCValid)
                        err[i] = true;
                    else if (r.DT == DateTime.MinValue)
                        err[i] = true;
                    else if (!r.TimeValid)
                        err[i] = true;
                    else if (tfs.timeFiltrationByFCT && r.DT > dtBegin)
                        err[i] = true;
                    else if (r.TypeId == RecordType.Main && ((DeviceMainRecord)r).HDOP == 0)
                        err[i] = true;
                }
                else if (!r.CRCValid)
                {
                    dtf[i] = DTFiltration.CRCInvalid;
                    err[i] = true;
                }
                else if (r.DT == DateTime.MinValue)
                {
                    dtf[i] = DTFiltration.MinDTValue;
                    err[i] = true;
                }
                else if (!r.TimeValid)
                {
                    dtf[i] = DTFiltration.InvalidTime;
                    err[i] = true;
                }
                else if (tfs.timeFiltrationByFCT && r.DT > dtBegin)
                {
                    dtf[i] = DTFiltration.FromFCT;
                    err[i] = true;
                }
                else if (r.TypeId == RecordType.Main && ((DeviceMainRecord)r).HDOP == 0)
                    err[i] = true;

                // Only non-clone Main-or-higher records with a valid CRC feed the skip state. A
                // rising edge of input bit 1024 clears ftft, and a Main record with HDOP above
                // zero and a valid time sets it again. Example: bit off, then on with HDOP 0 gives
                // skip; a later HDOP 5 record clears the skip.
                if (r.TypeId >= RecordType.Main && dtf[i] != DTFiltration.SimpleClone && r.CRCValid)
                {
                    fft = (r.Inputs & 1024) != 0;
                    if (!firstft && fft)
                    {
                        ftft = false;
                    }
                    firstft = fft;
                    if (r is DeviceMainRecord dmr && dmr.HDOP > 0 && r.TimeValid)
                    {
                        ftft = true;
                    }
                }
                else if (r.TypeId != RecordType.Unknown && (r.TypeId == RecordType.Incomplete || !r.CRCValid))
                {
                    // Incomplete or CRC-broken records also clear ftft, so times stay skipped
                    // until the next valid fix.
                    ftft = false;
                }
                // SkipTimeUntilCD overrides whatever code the record already had.
                if (tfs.skipTimeUntilCD && !ftft)
                {
                    dtf[i] = DTFiltration.SkipTimeUntilCD;
                }
                // Only records still carrying Undefined take their own DT. All others keep
                // default(DateTime) until the forward fill further down.
                if (dtf[i] == DTFiltration.Undefined)
                {
                    datetimes[i] = r.DT;
                }
                i++;
                rl = r;
            }
        }
        // Times earlier than this floor are treated as unset. Each run of such records lying
        // between two good times is repaired by AlignDatesToPeriod.
        DateTime minDate = new DateTime(2004, 1, 1);
        // lastGoodDateTime stays MinValue until a time at or after minDate appears. It is used as
        // the lower bound when a run of early times is aligned.
        DateTime lastGoodDateTime = DateTime.MinValue;
        // errKnownFirstIndex of -1 means no run of too-early times is open. The run's last index
        // is tracked separately, so other codes may lie inside the run.
        int errKnownFirstIndex = -1, errKnownLastIndex = 0;
        for (int j = 0; j < n; j++)
        {
            if (dtf[j] == DTFiltration.Undefined)
            {
                DateTime dt = datetimes[j];
                if (dt >= minDate)
                {
                    if (errKnownFirstIndex >= 0)
                    {
                        // A run at the very start has no earlier good time, so its lower bound
                        // becomes one day before the first good time.
                        if (lastGoodDateTime == DateTime.MinValue)
                            lastGoodDateTime = dt.AddDays(-1);
                        AlignDatesToPeriod(datetimes, dtf, lastGoodDateTime, dt, errKnownFirstIndex, errKnownLastIndex);
                        errKnownFirstIndex = -1;
                    }
                    lastGoodDateTime = dt;
                }
                else
                {
                    if (errKnownFirstIndex < 0)
                        errKnownFirstIndex = j;
                    errKnownLastIndex = j;
                }
            }
        }
        // A trailing run is aligned into the day after the last good time. If no good time was
        // ever seen, the run is left as it is.
        if (errKnownFirstIndex >= 0 && lastGoodDateTime > DateTime.MinValue)
            AlignDatesToPeriod(datetimes, dtf,
                lastGoodDateTime, lastGoodDateTime.AddDays(1), errKnownFirstIndex, errKnownLastIndex);

        // begin skip time until FCT
        if (tfs.skipTimeUntilCD)
        {
            // The second skip pass redoes the decision using repaired times. A flagged start also
            // counts as new when two consecutive qualifying flagged records are more than one hour
            // apart.
            ftft = false;
            bool sftft = true;
            int k = 0, pk = -1;
            foreach (var l in loaders.Where(_ => _.recType == FileType.Device))
            {
                var records = l.items;
                for (int j = 0, m = records.Count; j < m; j++)
                {
                    r = records[j];
                    if (r.TypeId >= RecordType.Main && dtf[k] != DTFiltration.SimpleClone && r.CRCValid)
                    {
                        fft = (r.Inputs & 1024) != 0;
                        if (!fft)
                        {
                            pk = -1;
                        }                        
                        // Codes with byte value 0 or 1 count as usable times. pk points at the
                        // previous qualifying record and is reset when the current record's flag
                        // bit is clear.
                        if ((byte)dtf[k] <= 1 && pk >= 0 && (byte)dtf[pk] <= 1)
                        {
                            TimeSpan interval = datetimes[k] - datetimes[pk];
                            if (interval.TotalHours > 1)
                            {
                                sftft = false;
                            }
                        }
                        if (!sftft && fft)
                        {
                            ftft = false;
                        }
                        sftft = fft;
                        pk = k;
                        if (r is DeviceMainRecord dmr && dmr.HDOP > 0 && r.TimeValid)
                        {
                            ftft = true;
                        }
                    }
                    else if (r.TypeId != RecordType.Unknown && (r.TypeId == RecordType.Incomplete || !r.CRCValid))
                    {
                        ftft = false;
                    }
                    if (!ftft)
                    {
                        dtf[k] = DTFiltration.SkipTimeUntilCD;
                    }
                    k++;
                }
            }
        }
        // end skip time until FCT

        int firstIndex = Array.FindIndex(dtf, _ => (byte)_ <= 1);
        // Leading unusable records take the first usable time, and each later one takes the last
        // usable time before it. If none is usable, candidate stays MinValue.
        DateTime candidate = firstIndex >= 0 ? datetimes[firstIndex] : DateTime.MinValue;
        for (int j = 0; j < n; j++)
        {
            if ((byte)dtf[j] <= 1)
            {
                candidate = datetimes[j];
            }
            else
            {
                datetimes[j] = candidate;
            }
        }
        // begin skip time until FCT
        if (tfs.skipTimeUntilCD)
        {
            // Skipped records are then overwritten backward with the next non-skipped time. A
            // trailing run keeps the value candidate holds after the forward fill.
            for (int j = n - 1; j >= 0; j--)
            {
                if (dtf[j] != DTFiltration.SkipTimeUntilCD)
                {
                    candidate = datetimes[j];
                }
                else
                {
                    datetimes[j] = candidate;
                }
            }
        }
        // end skip time until FCT
        if (n > 0)
        {
            // With experimentalFiltration, the first interval is measured from loaders[0].firstDT.
            // Otherwise it is measured from MinValue, so it is large and positive.
            var firstDT = tfs.experimentalFiltration && loaders.Length > 0 ? loaders[0].firstDT ?? DateTime.MinValue : DateTime.MinValue;
            intervals[0] = datetimes[0] - firstDT;

            int j = 0;
            // intervals[k] is the gap from record k-1 to record k.
            for (int ni = 1; ni < n; ni++, j++)
            {
                intervals[ni] = datetimes[ni] - datetimes[j];
            }
            j = 0;

            // Each negative interval opens a window that is widened one step on each side, never
            // below j or above max, until its intervals sum to zero or more. Example: gaps +10,
            // -30, +40 at indexes 2 to 4 sum to +20 and then +10. The window [2,4) is marked
            // TimeEqualsToPrev.
            for (int max = n - 1, currI = j; currI < max; currI++)
			{
                if (intervals[currI] < TimeSpan.Zero)
                {
                    int neighborI = currI, nextI = currI;
                    long currTotalSeconds = (long)intervals[currI].TotalSeconds;
                    while (j <= neighborI && nextI <= max)
                    {
                        bool incrementRes = false;
                        if (neighborI > j)
                        {
                            currTotalSeconds += (long)intervals[neighborI = neighborI - 1].TotalSeconds;
                            incrementRes = true;
                        }
                        if (nextI < max)
                        {
                            currTotalSeconds += (long)intervals[nextI = nextI + 1].TotalSeconds;
                            incrementRes = true;
                        }
                        if (currTotalSeconds >= 0L || !incrementRes)
                            break;
                    }
                    // If the sum stays negative after the window can grow no further, nothing in
                    // the window is changed.
                    if (currTotalSeconds >= 0L)
                    {
                        // A surplus is trimmed by dropping edge intervals that are smaller than
                        // the remaining sum. This keeps the marked window as tight as possible.
                        if (currTotalSeconds > 0L)
                        {
                            bool cont;
                            do
                            {
                                cont = false;
                                if (neighborI < currI)
                                {
                                    if (currTotalSeconds > intervals[neighborI].TotalSeconds)
                                    {
                                        currTotalSeconds -= (long)intervals[neighborI++].TotalSeconds;
                                        cont = true;
                                    }
                                }
                                if (nextI > currI)
                                {
                                    if (currTotalSeconds > intervals[nextI].TotalSeconds)
                                    {
                                        currTotalSeconds -= (long)intervals[nextI--].TotalSeconds;
                                        cont = true;
                                    }
                                }
                            } while (cont);
                        }
                        // In experimental mode the marked intervals are zeroed. The interval just
                        // after the window is then recomputed from the nearest earlier record
                        // without an error bit, or set to zero if the scan reaches index 0.
                        if (tfs.experimentalFiltration)
						{
                            currI = neighborI;
                            while (currI < nextI)
                            {
                                intervals[currI] = TimeSpan.Zero;
                                dtf[currI] = DTFiltration.TimeEqualsToPrev;
                                err[currI] = true;
                                currI++;
                            }
                            if (nextI < max)
                            {
                                while (neighborI > 0 && err[neighborI])
                                    neighborI--;
                                if (neighborI > 0)
                                    intervals[nextI] = datetimes[nextI] - datetimes[neighborI];
                                else
                                    intervals[nextI] = TimeSpan.Zero;
                            }
                        }
                        else
						{
                            currI = neighborI;
                            while (currI < nextI)
                            {
                                dtf[currI] = DTFiltration.TimeEqualsToPrev;
                                err[currI] = true;
                                currI++;
                            }
                            // Outside experimental mode, j moves past the window, so later windows
                            // cannot reach back into records already marked.
                            j = currI;
                        }
                    }
                }
            }

            // Runs marked TimeEqualsToPrev are handed to FillFilteredDates with the good times
            // around them. A trailing run is bounded above by MaxValue.
            DateTime prevDT = DateTime.MinValue;
            // prevDT is MinValue when a marked run begins at index 0.
            int prevEqI = -1, lastEqI = 0;
            for (int ni = 0; ni < n; ni++)
            {
                if (dtf[ni] != DTFiltration.TimeEqualsToPrev)
                {
                    DateTime currentDT = datetimes[ni];
                    if (prevEqI >= 0)
                    {
                        FillFilteredDates(datetimes, dtf, prevDT, currentDT, prevEqI, lastEqI);
                        prevEqI = -1;
                    }
                    prevDT = currentDT;
                }
                else
                {
                    if (prevEqI < 0)
                        prevEqI = ni;
                    lastEqI = ni;
                }
            }
            if (prevEqI >= 0)
            {
                FillFilteredDates(datetimes, dtf,
                    prevDT, DateTime.MaxValue, prevEqI, lastEqI);
            }

            DateTime firstDateTime = DateTime.MinValue;
            // firstIndex and lastIndex bound the records whose code sorts at or below
            // JumpCorrectedMinSeconds. lastIndex is only assigned when such a record exists.
            arrays.firstIndex = Array.FindIndex(dtf, d => d <= DTFiltration.JumpCorrectedMinSeconds);
            if (arrays.firstIndex >= 0)
            {
                firstDateTime = datetimes[arrays.firstIndex];
                arrays.lastIndex = Array.FindLastIndex(dtf, d => d <= DTFiltration.JumpCorrectedMinSeconds);
            }
            // Running clamp: each interval is taken from the latest accepted time. Example: 10:00
            // followed by 09:58 gives a negative interval, so that record becomes 10:00 with a
            // zero interval and is marked TimeEqualsToPrev with an error.
            for (int ni = 0; ni < n; ni++)
            {
                intervals[ni] = datetimes[ni] - firstDateTime;
                if (intervals[ni] >= TimeSpan.Zero)
                {
                    firstDateTime = datetimes[ni];
                }
                else
                {
                    intervals[ni] = TimeSpan.Zero;
                    datetimes[ni] = firstDateTime;
                    dtf[ni] = DTFiltration.TimeEqualsToPrev;
                    err[ni] = true;
                }
            }
        }
        // The same array is stored nowhere else. The interval, code and error arrays reach callers
        // only through arrays.
        return datetimes;
    }
}

#endregion
