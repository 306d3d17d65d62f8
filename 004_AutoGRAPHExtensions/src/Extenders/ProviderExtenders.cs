namespace AutoGRAPH.Extensions.Extenders
{
  using System;
  using System.Collections.Generic;
  using System.Threading;

  using GarraTix;
  using GarraTix.ModuleProviders;

  using ZennoDor;
  using ZennoDor.Classes;
  using ZennoDor.Classes.ModuleProviders;

  /// <summary>
  /// The provider calls of the settings service and the track builders in the forms they make them: each goes to 035's
  /// provider (the one the scheme's shell hands out), whose members take a CancellationToken where these callers pass a
  /// CancellationPending (none, here) and more arguments, given as "not used".
  /// </summary>
  public static class ProviderExtenders
  {
    public static DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(this ITripsSelectorProvider p, Guid selectorGuid, Guid guid, DevPrmsType type, ImagesSize imagesSize)
      => ((TripsSelectorProvider)p).GetDevPrmsGroupInfoArray(selectorGuid, guid, type, imagesSize);

    /// <summary>One device's trips over the period (CarTrackResultBuilder).</summary>
    public static MultiTripInfo GetReportInfo(this ITripsSelectorProvider p, Guid selectorGuid, Guid guid, DataArrays arrays, SourceInfo sourceInfo,
      ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray, Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans,
      TimeZoneInfo alternateTimeZoneInfo, Guid[] slaveGuids, Guid[] areaGuids)
      => p.GetReportInfo(selectorGuid, guid, null, true, arrays, sourceInfo, reportTimeSpan, splittersIndex, splitTripsArray, getShareTimeSpans,
        ImagesSize._16x16, ImagesSize._16x16, alternateTimeZoneInfo, null, null, null, slaveGuids, areaGuids, false, null, false);

    /// <summary>Several devices' trips over the period (CarTracksResultBuilder).</summary>
    public static Dictionary<Guid, MultiTripInfo> GetReportInfo(this ITripsSelectorProvider p, Guid selectorGuid,
      Dictionary<Guid, MultiTripInfo> curMultiTripInfoDict, bool fullUpdate, Dictionary<Guid, DataArrays> arraysDict,
      Dictionary<Guid, SourceInfo> sourceInfoDict, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray,
      Func<HandlerArrays, Guid, ImplementTimeSpan[]> getShareTimeSpans, ImagesSize mainImageSize, ImagesSize statusImagesSize,
      TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, ReportProgress reportProgress,
      ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids)
      => p.GetReportInfo(selectorGuid, curMultiTripInfoDict, fullUpdate, arraysDict, sourceInfoDict, reportTimeSpan, splittersIndex, splitTripsArray,
        getShareTimeSpans, mainImageSize, statusImagesSize, alternateTimeZoneInfo, cancellationPending, reportProgress, areaReportProgress,
        slaveGuids, areaGuids, false, null, false);

    /// <summary>The same, with the last arguments the settings service gives (its online info over a limited period).</summary>
    public static Dictionary<Guid, MultiTripInfo> GetReportInfo(this ITripsSelectorProvider p, Guid selectorGuid,
      Dictionary<Guid, MultiTripInfo> curMultiTripInfoDict, bool fullUpdate, Dictionary<Guid, DataArrays> arraysDict,
      Dictionary<Guid, SourceInfo> sourceInfoDict, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray,
      Func<HandlerArrays, Guid, ImplementTimeSpan[]> getShareTimeSpans, ImagesSize mainImageSize, ImagesSize statusImagesSize,
      TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, ReportProgress reportProgress,
      ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids, bool disableMultithread,
      Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode)
      => ((TripsSelectorProvider)p).GetReportInfo(selectorGuid, curMultiTripInfoDict, fullUpdate, arraysDict, sourceInfoDict, reportTimeSpan,
        splittersIndex, splitTripsArray, getShareTimeSpans, mainImageSize, statusImagesSize, alternateTimeZoneInfo, CancellationToken.None,
        reportProgress, areaReportProgress, disableMultithread, slaveGuids, areaGuids, setNeededArrays, areaMode, false, null);

    public static Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(this IDeviceDataHandlerProvider p,
      ImagesSize mainImageSize, ImagesSize statusImagesSize, CancellationPending cancellationPending)
      => ((DeviceDataHandlerProvider)p).GetMCHPDataArrays(mainImageSize, statusImagesSize, CancellationToken.None);

    public static Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(this IDeviceDataHandlerProvider p, GetOnlineInfoRequest[] requests, bool fullUpdate,
      ref bool updated, TimeZoneInfo alternateTimeZoneInfo)
      => ((DeviceDataHandlerProvider)p).GetOnlineInfo(requests, fullUpdate, ref updated, alternateTimeZoneInfo);
  }
}
