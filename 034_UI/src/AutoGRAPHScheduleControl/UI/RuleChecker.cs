/*
 * Computes schedule rule states for a list of containers from per-device report data.
 * UpdateStatesAsync picks modules from the shell, then runs GetIndexesListForDevice on a worker
 * thread. For each container, that method finds the named parameter, requests the report and
 * groups the parameter's values into runs by key. CalcBeginAndEnd then matches rules to those
 * runs. OnUpdateStateProgress receives progress and can stop the loop by returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;

namespace AutoGRAPHScheduleControl.UI;

public class RuleChecker
{
    /// <summary>
    /// _devModule and _tripsModule are assigned in UpdateStatesAsync and read in
    /// GetIndexesListForDevice, so the latter needs the former to have run first.
    /// </summary>
    private ModuleInfo _devModule;
    private ModuleInfo _tripsModule;
    private SourceInfo _tr;
    private readonly IZennoDor _shellProvider;
    public event UpdateStateProgressDelegate OnUpdateStateProgress;

    private bool _InProgress;
    public bool InProgress { get => _InProgress; set => _InProgress = value; }

    public RuleChecker(IZennoDor shellProvider) => _shellProvider = shellProvider;

    public void CancelAsync() { }

    /// <summary>
    /// Checks the rules of the containers over the period against the runs of the named parameter, on a
    /// worker thread; the result is false when a progress handler stopped the check. The device data
    /// handler and the trips selector are the first modules of their kinds that the shell holds.
    /// </summary>
    public Task<bool> UpdateStatesAsync(List<SCContainer> containers, DateTime start, DateTime end, string parameterName)
    {
        InProgress = true;
        // First() throws InvalidOperationException when the shell holds no module of the requested
        // kind.
        _devModule = _shellProvider.GetModuleInfo(_shellProvider.GetModulesGuidArray(m => m is IDeviceDataHandler).First());
        _tripsModule = _shellProvider.GetModuleInfo(_shellProvider.GetModulesGuidArray(m => m is ITripsSelector).First());
        return Task.Run(() => GetIndexesListForDevice(containers, parameterName, new ReportTimeSpan(start, end)));
    }

    public bool GetIndexesListForDevice(List<SCContainer> indexesList, string curCalcIndex, ReportTimeSpan reportTimeSpan)
    {
        CancellationTokenSource cancellationToken = new CancellationTokenSource();
        int j = 0, count;
        count = indexesList.Count();
        var data = _shellProvider.GetFormatters();
        foreach (var index in indexesList)
        {
            if(cancellationToken.IsCancellationRequested)
                break;
            // Only the first value of the returned dictionary is used. Its entries may be groups
            // holding child arrays or standalone DevPrmInfo items.
            var groups = _shellProvider.GetDeviceDataHandlersDevPrmInfo(index.IDDevice, DevPrmsType.Params, ImagesSize.Big)
                .Values.First();
            // Takes the children of non-DevPrmInfo groups that have arrays, adds the DevPrmInfo
            // entries that have no array, and picks the first whose name equals curCalcIndex. The
            // result is null when none matches.
            var prm = groups.Where(x => !(x is DevPrmInfo) && x.devPrmInfoArray != null).SelectMany(x => x.devPrmInfoArray)
                .Concat<DevPrmsGroupInfo>(
                    groups.Where(x => x is DevPrmInfo && x.devPrmInfoArray == null).Select(x => x))
                .OfType<DevPrmInfo>().FirstOrDefault(x => x.name == curCalcIndex);

            // With no handler attached, ?.Invoke yields null rather than false, so the loop
            // carries on. On a false return, a closing call with count, count reports completion
            // before the method returns.
            if (OnUpdateStateProgress?.Invoke(index, j, count) == false)
            {
                OnUpdateStateProgress?.Invoke(index, count, count);
                return false;
            }
            // Resetting before the lookup means a container without the parameter or report data
            // shows no position from an earlier check.
            index.LastAddress = string.Empty;
            index.Location = new Coordinates();
            if (prm != null)
            {
                DataArrays reportData = new DataArrays();
                Dictionary<Guid, DataArrays> repData = new Dictionary<Guid, DataArrays>();
                repData.Add(index.IDDevice, reportData);
                Dictionary<Guid, SourceInfo> trs = new Dictionary<Guid, SourceInfo>();
                trs.Add(index.IDDevice,_tr);
                ((GarraTix.UI.IZennoDor)_devModule.shellProvider).TripsSelector.GetReportInfo(_tripsModule.GUID, index.IDDevice, null, true, reportData, _tr, reportTimeSpan, -1, null, null, ImagesSize.Big, ImagesSize.Big, null, () => cancellationToken.Token.IsCancellationRequested, null, null, null, null, false, null, false);
                // This continue also skips the j++ at the loop's end, so the progress index does
                // not advance for this container.
                if (reportData.final == null)
                    continue;
                var end = reportTimeSpan.endDateTime;
                // Rules are judged up to the current time, not a future period end. For a period
                // ending tomorrow, the cutoff becomes now.
                if (end > DateTime.Now) end = DateTime.Now;
                // The tabular column is chosen by the parameter's creationIndex and paired with
                // the udt timestamps.
                var list = GuidRunGrouper.GroupByGuid(reportData.tabular[prm.creationIndex], reportData.udt);
                var rulesBatch = index.Rules.OfType<SCRuleBatch>().ToArray();
                // Each batch is matched on its own, so a run claimed by one batch stays available
                // to other batches and to the simple rules.
                for (var i = 0; i < rulesBatch.Length; i++)
                {
                    var rule = rulesBatch[i];
                    CalcBeginAndEnd(rule.Rules.ToArray(), list, end);
                }
                CalcBeginAndEnd(index.Rules.OfType<SCRuleSimple>().ToArray(), list, end);
                if (reportData.crds != null)
                {
                    if (reportData.crds.Length > 0)
                    {
                        // The last coordinate becomes the container's location, and the last
                        // address is formatted with the shell's formatters.
                        index.Location = reportData.crds.Last();
                        if (reportData.address != null)
                            index.LastAddress = data.ToCustomString(reportData.address.Last(), null);
                    }
                }
            }
            j++;
        }

        if (OnUpdateStateProgress != null)
            OnUpdateStateProgress(null, count, count);
        InProgress = false;
        return true;
    }

    /// <summary>
    /// Rules are handled in three passes: both dates set, neither set, exactly one set. Each pass
    /// starts from a full copy of the runs, and within a pass a run goes to at most one rule, the
    /// first in order that fits.
    /// </summary>
    void CalcBeginAndEnd(SCRuleSimple[] rules, List<GuidRun> list, DateTime date)
    {
        var freeRuns = new List<GuidRun>(list);
        var unmatched = rules.ToList();
        foreach (var rule in rules.Where(x => x.StartDate.HasValue && x.EndDate.HasValue).ToArray())
        {
            rule.ClearState();
            // A rule that starts after the cutoff is not yet due. It leaves the unmatched list and
            // keeps the state ClearState gave it.
            if (rule.StartDate > date)
            {
                unmatched.Remove(rule);
                continue;
            }
            var tmp = freeRuns.FirstOrDefault(x => rule.IsActiveInWindow(x.Key, x.StartTime, x.EndTime));
            if (tmp == null)
                continue;
            rule.UpdateLocalDates(tmp.StartTime, tmp.EndTime, date);
            freeRuns.Remove(tmp);
            unmatched.Remove(rule);
        }

        freeRuns = new List<GuidRun>(list);
        foreach (var rule in rules.Where(x => !x.StartDate.HasValue && !x.EndDate.HasValue))
        {
            rule.ClearState();
            var tmp = freeRuns.FirstOrDefault(x => rule.IsActiveInWindow(x.Key, x.StartTime, x.EndTime));
            if (tmp != null)
            {
                rule.UpdateLocalDates(tmp.StartTime, tmp.EndTime, date);
                freeRuns.Remove(tmp);
                unmatched.Remove(rule);
            }
        }

        freeRuns = new List<GuidRun>(list);
        foreach (var rule in rules.Where(x => x.StartDate.HasValue != x.EndDate.HasValue))
        {
            rule.ClearState();
            // A comparison with a null date is false, so only the date that is set decides. For
            // example, StartDate null and EndDate after the cutoff skips the rule.
            if (rule.EndDate > date || rule.StartDate > date)
            {
                unmatched.Remove(rule);
                continue;
            }
            var tmp = freeRuns.FirstOrDefault(x => rule.IsActiveInWindow(x.Key, x.StartTime, x.EndTime));
            if (tmp != null)
            {
                rule.UpdateLocalDates(tmp.StartTime, tmp.EndTime, date);
                freeRuns.Remove(tmp);
                unmatched.Remove(rule);
            }
        }

        // Rules that found no free run in their pass are marked failed.
        foreach (var rule in unmatched)
            rule.State = RuleState.Fail;
    }
}
