/*
 * Builds the multi-trip information a report needs for each data-arrays guid, reusing a previous
 * entry when its sources still match. GetReportInfo first asks the base shell provider for ordered
 * source and route info for every master and slave guid. It turns the slave results into
 * SlaveSourcesInfo and collects a RouteReportData for each master that needs recomputing. All of
 * those routes go to CalculateRouteReport in one batch. Each route is then processed in order:
 * SetReportRes copies loader offsets and lengths back, trips are computed, tag arrays are loaded,
 * unused data is released and the result report is computed. The returned dictionary holds either
 * the reused MultiTripInfo or a new one built from the route's online info.
 */
using System;
using System.Linq;
using System.Drawing.Imaging;
using BrariNo;
using Maler;
using BINParser;
using GarraTix;
using System.Collections.Generic;
using ZennoDor.Extenders;
using ZennoDor.Classes;
using System.Threading;
using DryIoc;

namespace ZennoDor
{
  public partial class ReportInfo
  {
    /// <summary>
    /// Bounds of the record type range: the lower bound is fixed at -2, and the upper bound is the
    /// largest RecordType value, set in the static constructor.
    /// </summary>
    protected static readonly int minType;
    protected static readonly int maxType;

    private static readonly DateTime EarliestDataTime;

    static ReportInfo()
    {
      EarliestDataTime = new DateTime(2000, 1, 1);

      // Enum.GetValues returns every defined member, so Max gives the highest defined RecordType
      // even when the values are not contiguous.
      RecordType[] recordTypeArray = ((RecordType[])Enum.GetValues(typeof(RecordType)));

      minType = -2;
      maxType = (int)recordTypeArray.Max();
    }

    public static Dictionary<Guid, MultiTripInfo> GetReportInfo(ShellProvider shellProvider, GarraTix.IZennoDor baseShellProvider, InstalledModule baseModule, GarraTix.IZennoDor handlerShellProvider, InstalledModule handlerModule, GarraTix.IZennoDor tSelectorShellProvider, InstalledModule tSelectorModule, GarraTix.IZennoDor dSelectorShellProvider, InstalledModule dSelectorModule, Dictionary<Guid, MultiTripInfo> curMultiTripInfoDict, Dictionary<Guid, DataArrays> arraysDict, Dictionary<Guid, SourceInfo[]> sourcesInfoDict, Guid dataBaseGuid, SourceType sourceType, Dictionary<Guid, ReportTimeSpan> reportTimeSpanDict, int splittersIndex, bool[] splitTripsArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> getTimeSpans, CancellationToken cancellationToken, ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles, Dictionary<Guid, DataArrays> slavesDataArrays = null, Action<SourceInfo[], SourceInfo[]> setNeededArrays = null, Guid[] areaGuids = null)
    {
      // One entry per route that is reused or recomputed. Arrays whose guid has no report time
      // span, no sourcesInfoDict entry or an excluded source get no entry at all.
      Dictionary<Guid, MultiTripInfo> restMultiTripInfoDict = new Dictionary<Guid, MultiTripInfo>();

      // These three are filled by the GetOrderedSourcesAndRoutesInfo call below: per guid, a
      // source file key, the master source list and the slave source list.
      Dictionary<Guid, int> srcIdFileKeyDictDict = new Dictionary<Guid, int>();
      Dictionary<Guid, SourceInfo[]> masterSourcesInfoDictDict = new Dictionary<Guid, SourceInfo[]>();
      Dictionary<Guid, SourceInfo[]> slaveSourcesInfoDictDict = new Dictionary<Guid, SourceInfo[]>();

      ReportInfo.ReportData reportData = new ReportInfo.ReportData();

      reportData.databaseGuid = dataBaseGuid;
      reportData.sourceType = sourceType;
      reportData.reportProgress = reportProgress;

      // The HashSet removes guids that appear both as masters and as slaves, so each guid is
      // requested once.
      baseShellProvider.GetOrderedSourcesAndRoutesInfo(baseModule, new HashSet<Guid>(slavesDataArrays == null ? arraysDict.Keys : arraysDict.Keys.Concat(slavesDataArrays.Keys)).ToArray(), reportData.sourceType, srcIdFileKeyDictDict, masterSourcesInfoDictDict, slaveSourcesInfoDictDict);

      Dictionary<Guid, SlaveSourcesInfo> slaveSourcesInfoDict = new Dictionary<Guid, SlaveSourcesInfo>();

      if (slavesDataArrays != null)
      {
        // Each slave with a file key and a non-empty master source list gets a SlaveSourcesInfo.
        // The others are marked Unlaoded or No_Track and left out of slaveSourcesInfoDict, which
        // the later comparisons and computations use.
        if (slavesDataArrays.Any())
        {
          foreach (KeyValuePair<Guid, DataArrays> slavesDataArraysItem in slavesDataArrays)
          {
            Guid guid = slavesDataArraysItem.Key;

            int srcIdFileKey;

            if (!srcIdFileKeyDictDict.TryGetValue(guid, out srcIdFileKey))
            {
              slavesDataArraysItem.Value.ComputeResult = ComputeResult.Unlaoded;
              continue;
            }

            SourceInfo[] masterSourcesInfoArray;

            if (!masterSourcesInfoDictDict.TryGetValue(guid, out masterSourcesInfoArray))
            {
              slavesDataArraysItem.Value.ComputeResult = ComputeResult.No_Track;
              continue;
            }

            if (masterSourcesInfoArray.Length == 0)
            {
              slavesDataArraysItem.Value.ComputeResult = ComputeResult.No_Track;
              continue;
            }

            SourceInfo[] slaveSourcesInfoArray;

            // A missing slave list is treated as empty rather than as an error.
            if (!slaveSourcesInfoDictDict.TryGetValue(guid, out slaveSourcesInfoArray))
              slaveSourcesInfoArray = new SourceInfo[0];

            SlaveSourcesInfo slaveSourcesInfo = new SlaveSourcesInfo(srcIdFileKey, masterSourcesInfoArray.GetNeededSourceInfoArray(2000000000), slaveSourcesInfoArray.GetNeededSourceInfoArray(2000000000));

            slaveSourcesInfoDict.Add(guid, slaveSourcesInfo);
          }
        }
      }

      List<ReportInfo.RouteReportData> routesReportDataList = new List<ReportInfo.RouteReportData>();

      // With no sourcesInfoDict no route is collected, so the batch below runs on an empty array
      // and the returned dictionary stays empty.
      if (sourcesInfoDict != null)
      {
        foreach (KeyValuePair<Guid, DataArrays> curArrayPair in arraysDict)
        {
          DataArrays dataArrays = curArrayPair.Value;

          ReportInfo.ArraysData arraysData = new ReportInfo.ArraysData();

          arraysData.dataArraysGuid = curArrayPair.Key;

          ReportTimeSpan curRTimeSpan;
          if (reportTimeSpanDict.TryGetValue(arraysData.dataArraysGuid, out curRTimeSpan))
          {
            SourceInfo[] masterSourcesInfoArrayDictResult;

            if (sourcesInfoDict.TryGetValue(arraysData.dataArraysGuid, out masterSourcesInfoArrayDictResult))
            {
              // A master is skipped entirely if its requested sources include any excluded source
              // or excluded source type.
              if ((!masterSourcesInfoArrayDictResult.Any(reportData.IsExcludedSource)) && (!masterSourcesInfoArrayDictResult.Any(reportData.IsExcludedSourceType)))
              {
                int srcIdFileKey;

                if (!srcIdFileKeyDictDict.TryGetValue(arraysData.dataArraysGuid, out srcIdFileKey))
                {
                  dataArrays.ComputeResult = ComputeResult.Unlaoded;
                  continue;
                }

                SourceInfo[] masterSourcesInfoArray;

                if (!masterSourcesInfoDictDict.TryGetValue(arraysData.dataArraysGuid, out masterSourcesInfoArray))
                {
                  dataArrays.ComputeResult = ComputeResult.No_Track;
                  continue;
                }

                if (masterSourcesInfoArray.Length == 0)
                {
                  dataArrays.ComputeResult = ComputeResult.No_Track;
                  continue;
                }

                SourceInfo[] slaveSourcesInfoArray;

                if (!slaveSourcesInfoDictDict.TryGetValue(arraysData.dataArraysGuid, out slaveSourcesInfoArray))
                  slaveSourcesInfoArray = new SourceInfo[0];

                SourceInfo[] neededMasterSourcesInfoArray;

                // With a non-empty time span, sources are picked by the same limit used for
                // slaves. With ReportTimeSpan.Empty, only the sources whose file names the caller
                // listed in sourcesInfoDict are kept.
                if (curRTimeSpan != ReportTimeSpan.Empty)
                  neededMasterSourcesInfoArray = masterSourcesInfoArray.GetNeededSourceInfoArray(2000000000);
                else
                  neededMasterSourcesInfoArray = masterSourcesInfoArray.GetNeededSourceInfoArray(masterSourcesInfoArrayDictResult.Select(x => x.fileName).ToArray());

                SourceInfo[] neededSlaveSourcesInfoArray = slaveSourcesInfoArray.GetNeededSourceInfoArray(2000000000);

                bool masterEqual = false;
                bool slaveEqual = false;

                MultiTripInfo curMultiTripInfo = null;

                if (curMultiTripInfoDict != null)
                {
                  if (curMultiTripInfoDict.TryGetValue(arraysData.dataArraysGuid, out curMultiTripInfo))
                  {
                    // Both flags stay false when there is no previous entry or it has no master
                    // online info, and that forces a recomputation.
                    if (curMultiTripInfo?.masterOnlineInfo != null)
                    {
                      masterEqual = curMultiTripInfo.masterOnlineInfo.SourceEquals(neededMasterSourcesInfoArray, neededSlaveSourcesInfoArray);
                      slaveEqual = curMultiTripInfo.SlaveSourceEquals(slaveSourcesInfoDict);
                    }

                    // On a full match the old entry is kept and no route data is built, so this
                    // guid also skips the batch computation.
                    if (masterEqual && slaveEqual)
                    {
                      restMultiTripInfoDict.Add(arraysData.dataArraysGuid, curMultiTripInfo);
                      continue;
                    }
                  }
                }

                // Only slaves linked to this arrays data are passed on. The result is null when no
                // slaves were given.
                Dictionary<Guid, DataArrays> slavesDataArraysDictResult = slavesDataArrays?.Where(arraysData.IsLinkedSlave).ToDictionary(x => x.Key, x => x.Value);

                ReportProgressInfo routeReportProgressInfo = new ReportProgressInfo(shellProvider);

                // One progress step for the master plus one per linked slave; for example, two
                // linked slaves give stepsAll = 3.
                routeReportProgressInfo.stepsAll = 1;

                if (slavesDataArraysDictResult != null)
                  routeReportProgressInfo.stepsAll += slavesDataArraysDictResult.Count;

                routesReportDataList.Add(new RouteReportData(srcIdFileKey, neededMasterSourcesInfoArray, neededSlaveSourcesInfoArray, dataArrays, curRTimeSpan, true, 2000000000, GetNeedToLoadGapsFiles(shellProvider, dataArrays.computeInfo.guid), slavesDataArraysDictResult, routeReportProgressInfo, masterEqual, slaveEqual, curMultiTripInfo));
              }
            }
          }
        }
      }

      // Set before the batch call because the batch reports progress through
      // reportData.OnReportProgress.
      reportData.reportProgressInfo = new ReportProgressInfo(shellProvider);

      Dictionary<ReportInfo.RouteReportData, RouteReportResult> routesReportDataDict = CalculateRouteReport(shellProvider, baseShellProvider, baseModule, handlerShellProvider, handlerModule, tSelectorShellProvider, tSelectorModule, routesReportDataList.ToArray(), cancellationToken, new ReportProgress(reportData.OnReportProgress), preloadCasheFiles);

      foreach (ReportInfo.RouteReportData curRouteRD in routesReportDataList)
      {
        ReportInfo.ReportSettings reportSettings = new ReportInfo.ReportSettings();

        reportSettings.reportData = reportData;

        int srcIdFileKey = curRouteRD.srcIdFileKey;

        SourceInfo[] masterSourcesInfoArray = curRouteRD.masterSourcesInfoArray;

        SourceInfo[] slaveSourcesInfoArray = curRouteRD.slaveSourcesInfoArray;

        DataArrays dataArrays = curRouteRD.dataArrays;

        Guid curGUID = dataArrays.computeInfo.guid;

        Dictionary<Guid, DataArrays> slavesDataArraysDictResult = curRouteRD.slavesDataArrays;

        reportSettings.routeReportProgressInfo = curRouteRD.reportProgressInfo;

        bool masterEqual = curRouteRD.masterSourceEqual;

        bool slaveEqual = curRouteRD.slaveSourceEqual;

        MultiTripInfo curMultiTripInfo = curRouteRD.multiTripInfo;

        ReportTimeSpan curRTimeSpan;

        // A route whose compute guid has no time span is skipped here and gets no entry in the
        // result.
        if (!reportTimeSpanDict.TryGetValue(curGUID, out curRTimeSpan))
          continue;

        RouteReportResult routeReportResult = null;

        // SetReportRes writes into the result's online info, so it runs only when the batch
        // returned a result for this route.
        if (routesReportDataDict != null)
        {
          if (routesReportDataDict.TryGetValue(curRouteRD, out routeReportResult))
          {
            SetReportRes(routeReportResult, dataArrays, masterSourcesInfoArray, slaveSourcesInfoArray);
          }
        }

        if (!masterEqual)
        {
          if (curMultiTripInfo != null)
          {
            if (curMultiTripInfo.masterOnlineInfo != null)
            {
              // A partial match counts as reuse only if the slaves matched exactly in the first
              // pass. What only the computation used is still let go of before the reused result
              // is kept.
              masterEqual = curMultiTripInfo.masterOnlineInfo.SourcePartEquals(masterSourcesInfoArray, slaveSourcesInfoArray);
              if (masterEqual && slaveEqual)
              {
                DeleteUnnecessaryElements(dataArrays);
                restMultiTripInfoDict.Add(curGUID, curMultiTripInfo);
                continue;
              }
            }
          }
        }

        // Lets the caller learn which sources this route will use before the per-route computation
        // starts.
        if (setNeededArrays != null)
          setNeededArrays(masterSourcesInfoArray, slaveSourcesInfoArray);

        if (!cancellationToken.IsCancellationRequested)
        {
          // Area mode comes from the compute info or, when a trip selector module is given, from
          // its HasAreaSharer check. Without a selector, only the compute info counts.
          bool areaMode = dataArrays.computeInfo.areaMode || (tSelectorModule != null ? ((ITripsSelector)tSelectorModule.Module).HasAreaSharer(shellProvider, dataArrays, splittersIndex, splitTripsArray) : false);

          // The area track dictionary exists only in area mode; otherwise null is passed.
          Dictionary<Guid, ImplementTrack[]> areaTracksDict = areaMode ? new Dictionary<Guid, ImplementTrack[]>() : null;

          // Linked slaves are passed only when area mode or the handler's mobile detection needs
          // them.
          Dictionary<Guid, DataArrays> neededSlavesDataArrays = (areaMode || ((IDeviceDataHandler)handlerModule.Module).NeedDetectMobileCHP(dataArrays)) ? slavesDataArraysDictResult : null;

          ComputeMultiTripInfo(shellProvider, routeReportResult, baseShellProvider, baseModule, handlerShellProvider, handlerModule, tSelectorShellProvider, tSelectorModule, dSelectorShellProvider, dSelectorModule, srcIdFileKey, dataArrays, null, curRTimeSpan, true, splittersIndex, splitTripsArray, getTimeSpans, false, cancellationToken, new ReportProgress(reportSettings.OnReportProgress), disableMultithread, preloadCasheFiles, false, neededSlavesDataArrays, slaveSourcesInfoDict, areaTracksDict);
        }

        if (!cancellationToken.IsCancellationRequested)
        {
          // Tag arrays are loaded only when the batch produced a result for this route.
          if (routeReportResult != null)
            LoadTagArrays(shellProvider, baseShellProvider, dataArrays, areaGuids, routeReportResult, cancellationToken, reportSettings.reportData.reportProgress);
        }

        if (!cancellationToken.IsCancellationRequested)
          GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IAreaPolygonStore>().DeleteUnusedAreaMaps(dataArrays);

        // This runs even after cancellation, so what only the computation used is always let go
        // of before the vehicle's entry is added.
        DeleteUnnecessaryElements(dataArrays);

        // This count runs even after cancellation, so the route's progress step is always
        // completed.
        reportSettings.routeReportProgressInfo.stepCompleted++;

        // This is null when the batch gave no result, and the new MultiTripInfo stored below is
        // then built with null online info.
        OnlineInfo resultOnlineInfo = routeReportResult?.onlineInfo;

        if (!cancellationToken.IsCancellationRequested)
          ComputeResultReport(shellProvider, baseShellProvider, baseModule, handlerShellProvider, handlerModule, tSelectorShellProvider, tSelectorModule, dSelectorShellProvider, dSelectorModule, dataArrays, curRTimeSpan, disableMultithread, slavesDataArraysDictResult, resultOnlineInfo, slaveSourcesInfoDict, cancellationToken, reportSettings.reportData.reportProgress, reportSettings.routeReportProgressInfo, preloadCasheFiles);

        // If the master matched in either pass but the slaves did not, the slaves get a partial
        // check after the result report, and a match reuses the old entry.
        if (masterEqual)
        {
          if (!slaveEqual)
          {
            slaveEqual = curMultiTripInfo.SlaveSourcePartEquals(slaveSourcesInfoDict);
            if (slaveEqual)
            {
              restMultiTripInfoDict.Add(curGUID, curMultiTripInfo);
              continue;
            }
          }
        }

        // Otherwise a fresh entry is stored. Dictionary.Add throws if this guid already has an
        // entry.
        restMultiTripInfoDict.Add(curGUID, new MultiTripInfo(resultOnlineInfo, slaveSourcesInfoDict));
      }

      return restMultiTripInfoDict;
    }

    /// <summary>
    /// Copies each loader's offset and length into the master and route source entries at the same
    /// offset, and into the same index of the result's online info arrays. The index found in a
    /// source array is reused for the matching online info array, so both must list sources in the
    /// same order.
    /// </summary>
    private static void SetReportRes(RouteReportResult rauteReportResult, DataArrays dataArrays, SourceInfo[] curSourceArray, SourceInfo[] curRouteSourceArray)
    {
      int j;

      if (dataArrays.loadersInfo != null)
      {
        foreach (LoaderInfo curLoader in dataArrays.loadersInfo)
        {
          j = 0;

          // Only the first source at the loader's offset is updated. Example: a source at offset
          // 100 with length 50 and a loader at offset 100 with length 80 both end with length 80;
          // the offset write leaves the value unchanged.
          for (; j < curSourceArray.Length; j++)
          {
            LoaderInfo resLoader = curLoader;

            if (curSourceArray[j].offset == resLoader.offset)
            {
              curSourceArray[j].offset = resLoader.offset;
              curSourceArray[j].length = resLoader.length;
              rauteReportResult.onlineInfo.sourceInfoArray[j].offset = resLoader.offset;
              rauteReportResult.onlineInfo.sourceInfoArray[j].length = resLoader.length;
              break;
            }
          }
        }
      }

      // Without route loaders, only the master sources are updated.
      if (dataArrays.routeLoadersInfo == null)
        return;

      foreach (LoaderInfo curRouteLoader in dataArrays.routeLoadersInfo)
      {
        LoaderInfo resRouteLoaderInfo = curRouteLoader;

        int routeIdx = Array.FindIndex(curRouteSourceArray, x => x.offset == resRouteLoaderInfo.offset);
        // A route loader with no route source at its offset is ignored.
        if (routeIdx < 0)
          continue;

        curRouteSourceArray[routeIdx].offset = curRouteLoader.offset;
        curRouteSourceArray[routeIdx].length = curRouteLoader.length;
        rauteReportResult.onlineInfo.routeInfoArray[routeIdx].offset = curRouteLoader.offset;
        rauteReportResult.onlineInfo.routeInfoArray[routeIdx].length = curRouteLoader.length;
      }
    }
  }
}
