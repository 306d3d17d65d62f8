/*
 * Splits device data into trips and builds per-trip graph series for a module that plugs into the
 * shell through IAutoGRAPHModule, ITripsSelector and ISettingsValidators. Group settings hold one
 * or more splitter groups of TripSharer objects. ImportSettings builds such a group from key/value
 * text, SettingsObjectValidate migrates and checks it, and getSplitters reads it back, prefixed by
 * optional time-limit sharers. ShareTrips passes that list to TripSharer.getTripRanges to fill the
 * trip ranges of a DataArrays object. GetCurrentTripGraph then thins the samples of one parameter
 * inside one trip into a compact GraphArrays series. Initialize must run before ImportSettings,
 * because the shell reference it stores is used for the geofence lookup during import.
 */
using ZennoDor.Classes;
using GarraTix;
using GarraTix.Extenders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Diagnostics;
using System.Threading;

namespace ZennoDor.Modules.TripsSelector
{
    /// <summary>
    /// Registers the class with the shell as a module. The parameterless constructor takes nothing,
    /// and the only field is filled later by Initialize.
    /// </summary>
    [ModuleInfo("Trips","", "Displaying and selecting trips", "TripsSelector", false)]
    public class TripsSelector : ITripsSelector, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Holds the shell reference stored by Initialize; it stays null until then, and
        /// ImportSettings dereferences it when a geofence name has to be resolved.
        /// </summary>
        protected IZennoDor baseShellProvider;

        public TripsSelector()
        {

        }
        #region IAutoGRAPHModule Members
        /// <summary>
        /// Only stores the shell reference. The other selector methods use the shellProvider passed
        /// to them instead of this field.
        /// </summary>
        void IAutoGRAPHModule.Initialize(IZennoDor a)
        {
            baseShellProvider = a;
        }

        /// <summary>
        /// Offers a caption only when asked about ITimeSpanSelector, with an empty first element;
        /// every other type gets null.
        /// </summary>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t)
        {
            if (t == typeof(ITimeSpanSelector))
                return new Tuple<string, string>(String.Empty, "Отображение и выбор рейсов");
            return null;
        }

        /// <summary>
        /// Returns a fresh default settings object for the requested kind. View settings are given
        /// for any element type. ModGrp and ModInd are given only for module elements, and
        /// GrpDevInd only for group elements. Every mismatch and every other kind yields null.
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor a, SettingsType t, ElementType e)
        {
            switch (t)
            {
                case SettingsType.View:
                    return new IAutoGRAPHSettings[] { new ViewSettings() };
                case SettingsType.ModGrp:
                    if (e != ElementType.ModuleElement)
                        return null;
                    return new IAutoGRAPHSettings[] { new ModComSettings() };
                case SettingsType.ModInd:
                    if (e != ElementType.ModuleElement)
                        return null;
                    return new IAutoGRAPHSettings[] { new ModIndSettings() };
                case SettingsType.GrpDevInd:
                    if (e != ElementType.GroupElement)
                        return null;
                    return new IAutoGRAPHSettings[] { new GrpDevIndSettings() };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Normalizes settings objects in place before they are stored, examining only the first
        /// array element. Module common settings get their colour array rebuilt. Group settings
        /// have a legacy flat sharers array wrapped into one splitter group, and then each sharer
        /// is validated. The same source object is returned, with the flag left false.
        /// </summary>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor a, object source, List<string> s, Guid senderGuid)
        {
            bool ok = false;

            if (source is IAutoGRAPHSettings[] ss && ss.Length >= 1)
            {
                if (((IAutoGRAPHSettings[])source)[0] is ModComSettings)
                {
                    ModComSettings m = (ModComSettings)((IAutoGRAPHSettings[])source)[0];
                    // Rebuilds the colour array from the stored one through createColorArray and
                    // replaces the reference on the settings object.
                    m.colors = ModComSettings.createColorArray(m.colors);
                }
            }

            if (((source is IAutoGRAPHSettings[]) && ((IAutoGRAPHSettings[])source).Length >= 1)
                    && ((IAutoGRAPHSettings[])source)[0] is GrpDevIndSettings)
            {
                GrpDevIndSettings gr = (GrpDevIndSettings)((IAutoGRAPHSettings[])source)[0];

                // Migration step: a non-null legacy sharers array is moved into splittersArray
                // when it is non-empty and is then cleared, so after this block sharers is always
                // null.
                if (gr.sharers is not null)
                {
                    if (gr.sharers.Any())
                    {
                        // This new single group replaces any splittersArray already present, so
                        // existing splitter groups are dropped when legacy sharers exist. An empty
                        // legacy array only clears sharers and leaves splittersArray as it was.
                        gr.splittersArray = new TripSplitters[1]
                        {
                            new TripSplitters(
                                    "Year", //пространство имён + простое имя типа. Если точками разделяются несколько уровней, то первый должен совпадать с именем элемента
                                    "HasMove",
                                    "translate{Year}",
                                    "translate{HasMove}",
                                    "translateCommon{HasMove}",
                                    "translateCaption{HasMove}",
                                    gr.sharers)
                        };
                    }
                    gr.sharers = null;
                }
                if (gr.splittersArray is not null)
                {
                    // Flattens every group's Splitters and calls validateSettings on each sharer
                    // in turn.
                    foreach (TripSharer ts in gr.splittersArray.SelectMany(splitter => splitter.Splitters))
                        ts.validateSettings();
                }
                else if (gr.sharers is not null)
                {
                    TripSharer[] arr = gr.sharers;
                    for(int i=0;i<arr.Length;i++)
                        arr[i].validateSettings();
                }
            }
            return new SettingsValidateResult(ok, source);
        }

        /// <summary>
        /// No reaction to settings changes here; the method is virtual, so a subclass can add one.
        /// </summary>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) { }

        /// <summary>
        /// Builds trip-splitting settings for a group from imported key/value data of the Trips
        /// segment. Three sources feed one list of sharers: the Trip key gives time-of-day periods
        /// and a trip mode number, the CondGrp1 and CondGrp2 keys give geofence conditions, and the
        /// trip mode gives condition sharers. When any sharer results, splitterList is replaced by
        /// a one-element GrpDevIndSettings array holding all of them in one splitter group.
        /// Otherwise every ref argument stays untouched.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType type, string sourceSegment, Dictionary<string, string> sourceData, 
            object source, object parentSource, ref object settingLists, ref object splitterList, ref object viewList, ref object scriptList, int moduleCount)
        {
            if (type != ElementType.GroupElement)
                return;
            if (sourceSegment != "Trips")
                return;
            List<TripSharer> tripSharers = new List<TripSharer>();
            // Holds the trip mode number read first from the Trip key. It stays 0 when the key is
            // absent, which selects no condition sharers in the switch below.
            int trip = 0;
            if (sourceData.TryGetValue("Trip", out string s1))
            {
                int pos = 0;
                // Each period has an enable flag plus start and end hours and minutes, all
                // defaulting to zero.
                int period1 = 0, period1StartHours = 0, period1StartMinutes = 0, period1EndHours = 0, period1EndMinutes = 0;
                int period2 = 0, period2StartHours = 0, period2StartMinutes = 0, period2EndHours = 0, period2EndMinutes = 0;
                int period3 = 0, period3StartHours = 0, period3StartMinutes = 0, period3EndHours = 0, period3EndMinutes = 0;
                int otherPeriod = 0;
                int ignored = 0;
                // The Trip value is a comma-separated list, with colons between hours and minutes.
                // It holds the trip mode; then the flag and start time for periods 1 to 3; then
                // the end times for periods 1 to 3; then the flag for the remaining time; then
                // nine numbers that are read into ignored and not used. If any separator or number
                // is missing, the chain stops and no time-of-day sharer is built.
                if (s1.ScanNumber(ref pos, ref trip)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period1)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period1StartHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period1StartMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period2)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period2StartHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period2StartMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period3)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period3StartHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period3StartMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period1EndHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period1EndMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period2EndHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period2EndMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref period3EndHours)
                    && s1.PassColon(ref pos) && s1.ScanNumber(ref pos, ref period3EndMinutes)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref otherPeriod)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored)
                    && s1.PassComma(ref pos) && s1.ScanNumber(ref pos, ref ignored))
                {
                    // Each enabled period becomes one time-of-day child. Dividing by 60d keeps
                    // fractional hours: 7:30 gives 7 + 30/60 = 7.5 hours, where integer division
                    // would give 7.
                    List<TripSharerByTimeOfDay> timeOfDaySettings = new List<TripSharerByTimeOfDay>();
                    if (period1 != 0)
                        timeOfDaySettings.Add(new TripSharerByTimeOfDay("FromEnterInArea", "Period1", "translate{Period1}", "Period1", "translateCommon{Period1}", "translateCaption{Period1}",
                            TimeSpan.FromHours(period1StartHours + period1StartMinutes / 60d), TimeSpan.FromHours(period1EndHours + period1EndMinutes / 60d), false));
                    if (period2 != 0)
                        timeOfDaySettings.Add(new TripSharerByTimeOfDay("FromEnterInArea", "Period2", "translate{Period2}", "Period2", "translateCommon{Period2}", "translateCaption{Period2}",
                            TimeSpan.FromHours(period2StartHours + period2StartMinutes / 60d), TimeSpan.FromHours(period2EndHours + period2EndMinutes / 60d), false));
                    if (period3 != 0)
                        timeOfDaySettings.Add(new TripSharerByTimeOfDay("FromEnterInArea", "Period3", "translate{Period3}", "Period3", "translateCommon{Period3}", "translateCaption{Period3}",
                            TimeSpan.FromHours(period3StartHours + period3StartMinutes / 60d), TimeSpan.FromHours(period3EndHours + period3EndMinutes / 60d), false));
                    // The remaining-time child is built with zero bounds and with setStart and
                    // setEnd turned off.
                    if (otherPeriod != 0)
                        timeOfDaySettings.Add(new TripSharerByTimeOfDay("FromEnterInArea", "PeriodOther", "translate{PeriodOther}", "PeriodOther", "translateCommon{PeriodOther}", "translateCaption{PeriodOther}",
                            TimeSpan.Zero, TimeSpan.Zero, false) { setStart = false, setEnd = false });
                    // The parent time-of-day sharer is added only when at least one period flag
                    // was nonzero. Its colour is aqua, passed as an ARGB integer.
                    if (timeOfDaySettings.Any())
                        tripSharers.Add(new TripSharer(TripSharerType.ByTimeOfDay, "FromEnterInArea", "TimeOfDay", "translate{TimeOfDay}", "TimeOfDay",
                            "translateCommon{TimeOfDay}", "translateCaption{TimeOfDay}", 75, Color.Aqua.ToArgb(), timeOfDaySettings));
                }
            }

            // Adds two geofence children for a mode: mode 1 gives an Arrival and an Outside child,
            // and mode 2 gives a Departure and an Inside child. Either a geofence GUID or a status
            // filter id is passed, with the other empty or null. Any other mode adds nothing,
            // which later suppresses the parent sharer.
            void AddGeoFenceSharers(List<TripSharerByGeoFence> geoFencesSettings, int mode, Guid geoFenceGuid, int? filterId)
            {
                switch (mode)
                {
                    case 1:
                        geoFencesSettings.Add(new TripSharerByGeoFence("FromEnterInArea", "FromLeaveNoYes1", //пространство имён + простое имя типа
                            "translate{Arrival}", "translate{FromLeaveNoYes1}", "translateCommon{FromLeaveNoYes1}", "translateCaption{FromLeaveNoYes1}",
                            1, geoFenceGuid, filterId, GFShareCondition.Arrival));
                        geoFencesSettings.Add(new TripSharerByGeoFence("FromEnterInArea", "FromLeaveNoYes2",
                            "translate{Outside}", "translate{FromLeaveNoYes2}", "translateCommon{FromLeaveNoYes2}", "translateCaption{FromLeaveNoYes2}",
                            1, geoFenceGuid, filterId, GFShareCondition.Outside));
                        break;
                    case 2:
                        geoFencesSettings.Add(new TripSharerByGeoFence("FromEnterInArea", "FromLetInNoYes1", //пространство имён + простое имя типа
                            "translate{Departure}", "translate{FromLetInNoYes1}", "translateCommon{FromLetInNoYes1}", "translateCaption{FromLetInNoYes1}",
                            1, geoFenceGuid, filterId, GFShareCondition.Departure));
                        geoFencesSettings.Add(new TripSharerByGeoFence("FromEnterInArea", "FromLetInNoYes2",
                            "translate{Enter}", "translate{FromLetInNoYes2}", "translateCommon{FromLetInNoYes2}", "translateCaption{FromLetInNoYes2}",
                            1, geoFenceGuid, filterId, GFShareCondition.Inside));
                        break;
                }
            }

            // CondGrp1 and CondGrp2 are handled alike. The loop number becomes the suffix of the
            // resulting sharer names, so each key yields at most one geofence sharer.
            for (int i = 1; i <= 2; i++)
            {
                if (sourceData.TryGetValue("CondGrp" + i.ToString(), out s1))
                {
                    int geoFenceMode = 0;
                    int pos = 0;
                    List<TripSharerByGeoFence> geoFencesSettings = new List<TripSharerByGeoFence>();
                    // The first number is a mode carrying flag bit 128. The low bits pick the pair
                    // of conditions, and the flag tells whether the rest is a geofence name or a
                    // status code. For example, 130,5 gives 130 & ~128 = 2 with the flag set, so
                    // status code 5 is used with an empty GUID. 1,Zone A gives mode 1 and a lookup
                    // of the name Zone A.
                    if (s1.ScanNumber(ref pos, ref geoFenceMode))
                    {
                        int iTmp = geoFenceMode & ~128;
                        // A mode of zero after masking means no condition, so nothing is added for
                        // this key.
                        if (iTmp != 0)
                        {
                            if ((geoFenceMode & 128) == 0)
                            {
                                if (s1.PassComma(ref pos))
                                {
                                    // The name is everything after the comma, trimmed, and must
                                    // equal a geofence element name exactly. The first match wins,
                                    // and an unknown name adds nothing.
                                    string geoFenceName = s1.Substring(pos).Trim();
                                    if (!string.IsNullOrWhiteSpace(geoFenceName))
                                    {
                                        GroupOrElementInfo geoFence = baseShellProvider.GetElementNodes(ElementType.GeoFenceElement, Guid.Empty, true)
                                            .FirstOrDefault(x => x.Name == geoFenceName);
                                        if (geoFence is not null)
                                            AddGeoFenceSharers(geoFencesSettings, iTmp, geoFence.GUID, null);
                                    }
                                }
                            }
                            else if (s1.PassComma(ref pos))
                            {
                                int statusCode = 0;
                                // Negative status codes are rejected, while zero is accepted as a
                                // filter id.
                                if (s1.ScanNumber(ref pos, ref statusCode) && statusCode >= 0)
                                    AddGeoFenceSharers(geoFencesSettings, iTmp, Guid.Empty, statusCode);
                            }
                        }
                    }
                    if (geoFencesSettings.Any())
                        tripSharers.Add(new TripSharer(TripSharerType.ByGeoFence, 
                            "FromEnterInArea", "FromYes" + i.ToString(), "translate{FromYes}" + i.ToString(), 
                            "translateCommon{FromYes}" + i.ToString(), "translateCaption{FromYes}" + i.ToString(), "translateHint{FromYes}" + i.ToString(),
                            75, Color.Yellow.ToArgb(), geoFencesSettings));
                }
            }

            // Condition sharers depend only on the trip mode. Mode 2 uses fixed names with b = 0.
            // Modes 3 to 10 give b = trip - 2 and keep the ByChangeNoYes type, while 11 to 18
            // switch to ByCondition with b = trip - 10; each numbered range yields b from 1 to 8.
            // Trip 5 gives b = 3 and trip 12 gives b = 2. Any other value leaves the templates
            // null.
            List<TripSharerByCondition> conditionByLastImplTopSettings = new List<TripSharerByCondition>();
            string nameOfDisable = null, nameOfAvg = null, moreDetailedCaptionOfAvg = null, captionOfDisable = null, commonAvg = null, commonDisable = null, tooltipOfAvg = null;
            int b = 0;
            TripSharerType conditionSharerType = TripSharerType.ByChangeNoYes;
            switch (trip)
            {
                case 2:
                    nameOfDisable = "ShareTheLastNoYesDefValue";
                    moreDetailedCaptionOfAvg = "translate{ShareTheLastNoYesDefValueItem}";
                    commonDisable = "translateCommon{ShareTheLastNoYesDefValue}";
                    nameOfAvg = "ShareTheLastMeters{0}";
                    captionOfDisable = "translate{ShareTheLastNo}{0} {Meters}";
                    commonAvg = "ShareTheLastNoYesDefValue";
                    tooltipOfAvg = "translate{ShareTheLastNoYesDefValueItem}";
                    break;
                case >= 3 and <= 10:
                    b = trip - 2;
                    nameOfDisable = "ShareTheLastNoYes{0}";
                    moreDetailedCaptionOfAvg = "translate{ShareTheLastNoYes}{0} {Meters}";
                    commonDisable = "translateCommon{ShareTheLastNo}{0}";
                    nameOfAvg = "ShareTheLastMeters{0}";
                    captionOfDisable = "translate{ShareTheLastNo}{0} {Meters}";
                    commonAvg = "ShareTheLastNoYes{0}";
                    tooltipOfAvg = "translate{ShareTheLastNoYes}{0} {Meters}";
                    break;
                case >= 11 and <= 18:
                    conditionSharerType = TripSharerType.ByCondition;
                    b = trip - 10;
                    nameOfDisable = "ShareTheLastNoYes{0}";
                    moreDetailedCaptionOfAvg = "translate{ShareTheLastNoYes}{0} {Meters}";
                    commonDisable = "translateCommon{ShareTheLastNo}{0}";
                    nameOfAvg = "ShareTheLastNoYesSS{0}";
                    captionOfDisable = "translate{ShareTheLastNo}{0} {Seconds}";
                    commonAvg = "translateCommon{ShareTheLastNoYesS}{0}";
                    tooltipOfAvg = "translateCaption{ShareTheLastNoYesS}{0}";
                    break;
            }
            // commonDisable is set in every case of the switch, so a non-null value marks a
            // recognised mode. Each template is passed to string.Format with b.
            if (commonDisable != null)
            {
                conditionByLastImplTopSettings.Add(new TripSharerByCondition(conditionSharerType, "FromEnterInArea", string.Format(nameOfDisable, b), string.Format(moreDetailedCaptionOfAvg, b), null, null, null, string.Format(commonDisable, b), Operator.Equal, 0));
                conditionByLastImplTopSettings.Add(new TripSharerByCondition(conditionSharerType, "FromEnterInArea", string.Format(nameOfAvg, b), string.Format(captionOfDisable, b), null, null, null, string.Empty, Operator.Equal, 0));
            }
            if (conditionByLastImplTopSettings.Any())
                tripSharers.Add(new TripSharer(conditionSharerType, "FromEnterInArea", string.Format(commonAvg, b), string.Format(tooltipOfAvg, b), null, null, null, 75, Color.Brown.ToArgb(), conditionByLastImplTopSettings));

            // Everything collected goes into one splitter group inside a new GrpDevIndSettings.
            // The earlier content of splitterList is overwritten only in this case.
            if (tripSharers.Any())
            {
                splitterList = new IAutoGRAPHSettings[]{ new GrpDevIndSettings()
                {
                    splittersArray = new TripSplitters[1]
                    {
                        new TripSplitters(
                            "FromEnterInArea",
                            "PreparationAndShare",
                            "translate{Trip}",
                            "translate{PreparationAndShare}",
                            "translateCommon{PreparationAndShare}",
                            "translateCaption{PreparationAndShare}",
                            tripSharers)
                    }
                }};
            }
        }

        /// <summary>
        /// The overload taking dependency data does nothing for this module.
        /// </summary>
        void IAutoGRAPHModule.ImportSettings(ElementType type, string sourceSegment, Dictionary<string, Dictionary<string, ElementImportData>> depData, 
            object source, object parentSource, ref object settingLists, ref object splitterList, ref object viewList, ref object scriptList, int moduleCount) { }

        /// <summary>
        /// Close does nothing, and the stored shell reference is kept.
        /// </summary>
        public virtual void Close(IZennoDor shellProvider) { }
        /// <summary>
        /// Always returns null.
        /// </summary>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor a, Guid senderGuid) => null;

        #endregion IAutoGRAPHModule Members

        #region ITripsSelector
        /// <summary>
        /// No reaction to source changes here; the method is virtual, so a subclass can add one.
        /// </summary>
        public virtual void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) { }
        /// <summary>
        /// Looks only at the configured sharers of the chosen splitter group. No time spans and an
        /// empty report range are passed, so getSplitters adds no time-limit sharers. Returns true
        /// when any of them splits by areas.
        /// </summary>
        bool ITripsSelector.HasAreaSharer(IZennoDor shellProvider, DataArrays dataArrays, int splittersIndex, bool[] splitTripsArray)
        {
            IEnumerable<TripSharer> allSharing = getSplitters(shellProvider, dataArrays.computeInfo.guid, splittersIndex, splitTripsArray, null, ReportTimeSpan.Empty);
            if (allSharing is null)
                return false;
            return allSharing.Any(x => x.type == TripSharerType.ByAreas);
        }

        /// <summary>
        /// Uses the same selection as HasAreaSharer. Returns true when an area sharer's settings
        /// are a List&lt;TripSharerByAreas&gt; containing an entry with emptyImplFiltr set;
        /// settings of any other type are skipped.
        /// </summary>
        bool ITripsSelector.HasEmptyImplFiltrExists(IZennoDor shellProvider, DataArrays dataArrays, int splittersIndex, bool[] splitTripsArray)
        {
            IEnumerable<TripSharer> allSharing = getSplitters(shellProvider, dataArrays.computeInfo.guid, splittersIndex, splitTripsArray, null, ReportTimeSpan.Empty);
            if (allSharing is null)
                return false;
            return allSharing.Any(x => x.type == TripSharerType.ByAreas && x.settings is List<TripSharerByAreas> && ((List<TripSharerByAreas>)x.settings).Any(y => y.emptyImplFiltr));
        }

        /// <summary>
        /// Computes trip ranges for the loaded data and stores them on dataArrays. The sharers from
        /// getSplitters include time-limit sharers for a non-empty report range or for non-empty
        /// implement time spans. When no sharer info is set, a single range spans every sample. The
        /// elapsed time is reported on onlineInfo when one is given.
        /// </summary>
        void ITripsSelector.ShareTrips(IZennoDor shellProvider, DataArrays dataArrays, GarraTix.OnlineInfo onlineInfo, ReportTimeSpan rangeTimeSpan,
            int splittersIndex, bool[] splitTripsArray, ImplementTimeSpan[] timeSpans, CancellationToken ct, ReportProgressPercent onReportProgress)
        {
            System.Diagnostics.Stopwatch sw = new Stopwatch();
            sw.Start();
            IEnumerable<TripSharer> allSharing = getSplitters(shellProvider, dataArrays.computeInfo.guid, splittersIndex, splitTripsArray, timeSpans, rangeTimeSpan);
            // With no samples, maxDataIndex is -1. An empty range also reads udt[0], so udt must
            // then hold at least one sample.
            int maxDataIndex = dataArrays.udt.Length - 1;
            int lastStatusIndex = 0;
            // An empty range is replaced by the local times of the first and last samples.
            // getSplitters ran before this and saw the empty range, so it added no range sharer.
            // The filled range still goes to getTripRanges and to the fallback single range.
            if (rangeTimeSpan == ReportTimeSpan.Empty)
            {
                rangeTimeSpan.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(dataArrays.udt[0], dataArrays.computeInfo.initInfo.timeZoneInfo);
                rangeTimeSpan.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(dataArrays.udt[dataArrays.udt.Length - 1], dataArrays.computeInfo.initInfo.timeZoneInfo);
            }
            if (allSharing.Any())
            {
                // sharersInfo keeps one caption, width, colour and visibility entry per sharer, in
                // the same order as the array handed to getTripRanges.
                dataArrays.sharersInfo = allSharing.Select(x => new SharerInfo(x.caption, x.width, x.color, x.visible)).ToArray();
                // Sharers are applied over the full index range 0 to maxDataIndex. lastStatusIndex
                // is passed by reference for getTripRanges to update, and the cancellation token
                // and progress callback are handed on with it.
                dataArrays.tripRanges = TripSharer.getTripRanges(shellProvider, allSharing.ToArray(), 0, dataArrays, maxDataIndex, 0, maxDataIndex, false, rangeTimeSpan, ct, onReportProgress, ref lastStatusIndex);
            }
            // Only when no sharer info is present does the whole data set become one trip without
            // a sharer, from index 0 to maxDataIndex and bounded by the range times.
            if (dataArrays.sharersInfo == null)
            {
                dataArrays.tripRanges = new TripRange[1] { new TripRange(null, 0, maxDataIndex, rangeTimeSpan.startDateTime, rangeTimeSpan.endDateTime) };
            }
            sw.Stop();
            // Without onlineInfo, the measured time is discarded and no error flag is set.
            if (onlineInfo is null)
                return;
            // Raises areaCalcError when an area sharer uses the Inside geofence condition while
            // the implement data is null or the raw areas index is negative.
            if ((dataArrays.implement is null || dataArrays.gfRawAreasIndex < 0)
                    && allSharing.Where(t => t.type == TripSharerType.ByAreas && t.settings is List<TripSharerByAreas>).SelectMany(x => (List<TripSharerByAreas>)x.settings)
                .Any(t => t.condition == GFShareCondition.Inside))
                onlineInfo.areaCalcError = true;
            // The elapsed time covers getSplitters and getTripRanges, up to the stop before the
            // onlineInfo check.
            onlineInfo.finalFields.TripsSharingTime = sw.Elapsed;
        }

        /// <summary>
        /// Builds the ordered sharer list used by ShareTrips and by the Has checks. A non-empty
        /// report range adds a hidden range sharer first. Non-empty implement time spans add a
        /// visible implement-limit sharer next. A non-negative splittersIndex appends the
        /// configured sharers of that group. The list is never null; missing or mismatched settings
        /// just end it early.
        /// </summary>
        public static IEnumerable<TripSharer> getSplitters(IZennoDor shellProvider, Guid guid, int splittersIndex, bool[] splitTripsArray, 
            ImplementTimeSpan[] timeSpans, ReportTimeSpan reportTimeSpan)
        {
            List<TripSharer> res = new List<TripSharer>();

            if(reportTimeSpan != ReportTimeSpan.Empty)
            {
                // The hidden sharer's span ends half a second after the report end, so an end of
                // 18:00:00 becomes 18:00:00.5.
                res.Add(new TripSharer("TimeBegin", "RangeTimeLimits", "translate{TimeBegin}", "translate{RangeTimeLimits}", "translateCommon{RangeTimeLimits}", "translateCaption{RangeTimeLimits}", 50, Color.LimeGreen.ToArgb(),
                    new ImplementTimeSpan[]{new ImplementTimeSpan(reportTimeSpan.startDateTime, reportTimeSpan.endDateTime.AddSeconds(0.5))}, false)
                {visible=false});
            }
            if(timeSpans is not null)
            {
                if(timeSpans.Any())
                    res.Add(new TripSharer("TimeBegin", "ImplTimeLimits", "translate{ImplTimeBegin}", "translate{ImplTimeLimits}", "translateCommon{ImplTimeLimits}", "translateCaption{ImplTimeLimits}", 50, Color.Red.ToArgb(),timeSpans,true));
            }
            if (splittersIndex >= 0)
            {
                // Settings are read with InheritType.ThisFirst for the group GUID. A missing
                // array, or anything other than a GrpDevIndSettings in the first slot, ends the
                // list with only the time-limit sharers.
                IAutoGRAPHSettings[] s = shellProvider.GetMySettings(SettingsType.GrpDevInd, ElementType.GroupElement, guid, InheritType.ThisFirst);
                if (s == null || s.Length < 1) return res;
                if (!(s[0] is GrpDevIndSettings gr)) return res;
                TripSharer[] data = null;
                // splittersArray is used when the index is in range. Otherwise the legacy sharers
                // array is used, whatever the index.
                if (gr.splittersArray is not null && splittersIndex < gr.splittersArray.Length)
                    data = gr.splittersArray[splittersIndex].Splitters.ToArray();
                else if (gr.sharers is not null)
                    data = gr.sharers; //если от версии AG вдруг понадобится обратить на них внимание
                if (data == null) return res;
                // splitTripsArray acts as a per-sharer mask only when its length equals the sharer
                // count. The mask true, false, true over three sharers keeps the first and third,
                // while a null or wrong-length mask keeps them all.
                if (splitTripsArray == null || splitTripsArray.Length != data.Length) res.AddRange(data);
                else
                {
                    for (int i = 0; i < splitTripsArray.Length; i++)
                    {
                        if (splitTripsArray[i]) res.Add(data[i]);
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Returns the stage list stored for the parameter name on the trip. Returns null when the
        /// trip has no stage map or no entry for that name.
        /// </summary>
        protected GarraTix.StatusStage[] getStagesByOrdinateName(SharedTripInfo tripInfo, string ordinateName)
        {
            if (tripInfo.rangeStages is null)
                return null;
            if (!tripInfo.rangeStages.TryGetValue(ordinateName, out StageArrays stages))
                return null;
            return stages.stagesInfoArray;
        }
        /// <summary>
        /// Produces the graph series of one named parameter within one trip. The parameter's
        /// columns come from dataArray.tabular at fixed offsets from its creation index, and abs
        /// picks time or the run column as the abscissa. Null is returned when the trip or
        /// parameter is unavailable, when the run column is missing for a run abscissa, and for any
        /// other abscissa type.
        /// </summary>
        GraphArrays ITripsSelector.GetCurrentTripGraph(IZennoDor shellProvider, DataArrays dataArray, int tripIndex, string ordinateName, AbscissType abs)
        {
            // Only an upper bound is checked on tripIndex. The unavailable case is written to the
            // trace under the TripsSelector category.
            if (dataArray == null || dataArray.udt is null || dataArray.tripsInfo is null || dataArray.tripsInfo.Length <= tripIndex)
            {
                Trace.WriteLine("Trip graph is unavailable, trip index: " + tripIndex.ToString(), "TripsSelector");
                return null;
            }
            SharedTripInfo tripInfo = dataArray.tripsInfo[tripIndex];
            DevPrmInfo dev = DevPrmsGroupInfo.getPrmInfoByName(ordinateName, dataArray, out _);
            if (dev == null || dev.creationIndex < 0)
                return null;
            Array[] tab = dataArray.tabular;
            // Column layout relative to creationIndex: offset 0 holds the values, offset 1 the
            // update flags and offset 5 the status codes.
            ValueUpdateType[] up_arr = tab[dev.creationIndex + 1] as ValueUpdateType[];
            // Statuses are used only for changing-value parameters that have statuses and whose
            // return type is not Uint32. Otherwise the series is built without statuses, flags or
            // captions.
            int[] stat_arr = dev.hasStatuses && dev.type == DeviceParameterType.ChangingValue && dev.returnType != ReturnType.Uint32 ? tab[dev.creationIndex + 5] as int[] : null;
            Array arrY = tab[dev.creationIndex];
            GarraTix.StatusStage[] stagesArr = stat_arr != null ? getStagesByOrdinateName(tripInfo, ordinateName) : null;
            // This caption array only signals that captions are wanted: getCurrentTripGraph
            // allocates its own output arrays and reads only whether this one is null.
            string[] caption_arr = stagesArr != null ? new string[stat_arr.Length] : null;
            switch (abs)
            {
                case AbscissType.Time:
                    // For a time abscissa, udt is passed twice, which sends getCurrentTripGraph
                    // into its time branch through reference equality.
                    return getCurrentTripGraph(tripInfo.startPos, tripInfo.endPos, dataArray.computeInfo.initInfo.timeZoneInfo, dataArray.udt, up_arr, stat_arr, caption_arr, stagesArr, arrY, dev.returnType, dataArray.udt, ReturnType.Uint32, dev.maxLineDur);
                case AbscissType.RunString:
                    if (dataArray.run is null)
                        return null;
                    return getCurrentTripGraph(tripInfo.startPos, tripInfo.endPos, dataArray.computeInfo.initInfo.timeZoneInfo, dataArray.udt, up_arr, stat_arr, caption_arr, stagesArr, arrY, dev.returnType, dataArray.run, ReturnType.String, dev.maxLineDur);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Binary search for the last stage whose startPos is at or below dataIndex; the midpoint
        /// rounds up so each step narrows the range. For starts 0, 10, 25 and dataIndex 12: r=0 and
        /// m=2, mid 1 moves r to 1, then mid 2 moves m to 1, giving the stage that starts at 10. An
        /// index before the first start returns the first stage. The array must not be empty.
        /// </summary>
        private string getStatusStageCaption(GarraTix.StatusStage[] l, int statusCode, int dataIndex)
        {
            int r = 0, m = l.Length - 1;
            while (r < m)
            {
                int iter = (r + m + 1) >> 1;
                if (dataIndex < l[iter].startPos) m = iter - 1;
                else r = iter;
            }
            return l[r].caption;
        }
        /// <summary>
        /// Thins the samples from startPos to endPos inclusive into a polyline in two passes. The
        /// first pass counts output points and the second writes them under the same rules, so both
        /// passes must stay in step or the writes would overrun or underfill the arrays. A run of
        /// equal values keeps only its first and last samples. A time gap longer than maxLineDur
        /// reserves an extra slot that breaks the line.
        /// </summary>
        protected GraphArrays getCurrentTripGraph(int startPos, int endPos, TimeZoneInfo timeZoneInfo, DateTime[] udt, 
            ValueUpdateType[] updated_arr, int[] status_arr, string[] caption_arr, GarraTix.StatusStage[] stages,
            Array srcOrdinateArr, ReturnType ordinateReturnType, Array srcAbscissArr, ReturnType abscissReturnType, int maxLineDur)
        {
            // Per-type accessors chosen by the return type: orOp reads source values, and
            // orChanged compares a source element with the current reference value.
            BaseOperator orOp = ArrayOperations.operatorCreators[(int)ordinateReturnType].Invoke(srcOrdinateArr);
            OperandChangeChecker orChanged = ArrayOperations.changeCheckers[(int)ordinateReturnType];

            // maxLineDur is in minutes, and 0 disables gap breaks. A value of 10 allows up to 10
            // minutes between considered samples before a break slot is added.
            TimeSpan tsMaxLineDur = maxLineDur == 0 ? TimeSpan.MaxValue : TimeSpan.FromMinutes(maxLineDur);

            int newSize = 0;

            bool useCaptions = caption_arr is not null;

            // Counting pass with statuses. A sample extends the current flat run when its value,
            // its status compared with the previous raw sample, and the time gap all stay within
            // the rules. The pending run end in lastIndex is counted when the run breaks, and once
            // more at the end.
            if (status_arr is not null)
            {
                object pOr = null;
                DateTime pUDT = DateTime.MinValue;
                int lastIndex = -1;
                for (int i = startPos; i <= endPos; i++)
                {
                    int cStatus = status_arr[i];
                    int pStatus = i == startPos ? cStatus : status_arr[i - 1];
                    // Inner samples are considered only when the value, string array or recall
                    // flag was updated. The first and last samples of the trip are always taken.
                    if (startPos < i && i < endPos)
                        if ((updated_arr[i] & (ValueUpdateType.Doubleval | ValueUpdateType.StrValArrayChanged | ValueUpdateType.RecallValueUpdated)) == 0)
                            continue;
                    //столько же места необходимо и для вершин, предваряющих новый статус (независимо даже от значения маршрута - на этом месте идёт другой текст)
                    //Имеется в виду параметр. По сути остаётся добавить ещё одно место для строки статуса и информации о датах
                    //||       <-- это для нового несовпадающего статуса
                    //|||||    <-- это если параметр меняется
                    if (newSize == 0)
                    {
                        // The first considered sample always opens the series and becomes the
                        // reference value.
                        pOr = orOp.get(i);
                        ++newSize;
                    }
                    else if (!orChanged(srcOrdinateArr, i, pOr) && pStatus == cStatus && (udt[i] - pUDT <= tsMaxLineDur))
                        lastIndex = i;
                    else
                    {
                        if (lastIndex >= 0)
                        {
                            lastIndex = -1;
                            ++newSize;
                        }
                        // pUDT holds the time of the previous considered sample, including samples
                        // folded into a run, so the gap is measured between neighbours rather than
                        // from the run start.
                        if (udt[i] - pUDT > tsMaxLineDur)
                            ++newSize;
                        pOr = orOp.get(i);
                        ++newSize;
                    }
                    pUDT = udt[i];
                }
                if (lastIndex >= 0)
                    ++newSize;
            }
            else
            {
                // Counting pass without statuses: the same rules apply, but only the Doubleval
                // flag admits an inner sample, and statuses play no part. Take values 5, 5, 5, 7
                // at indices 0 to 3, all flagged and close in time. Index 0 opens; 1 and then 2
                // become the pending run end; 3 differs, so index 2 is counted and then index 3,
                // giving 3 points.
                object pOr = null;
                DateTime pUDT = DateTime.MinValue;
                int lastIndex = -1;
                for (int i = startPos; i <= endPos; i++)
                {
                    if (startPos < i && i < endPos)
                        if ((updated_arr[i] & ValueUpdateType.Doubleval) == 0)
                            continue;
                    if (newSize == 0)
                    {
                        pOr = orOp.get(i);
                        ++newSize;
                    }
                    else if (!orChanged(srcOrdinateArr, i, pOr) && (udt[i] - pUDT <= tsMaxLineDur))
                        lastIndex = i;
                    else
                    {
                        if (lastIndex >= 0)
                        {
                            lastIndex = -1;
                            ++newSize;
                        }
                        if (udt[i] - pUDT > tsMaxLineDur)
                            ++newSize;
                        pOr = orOp.get(i);
                        ++newSize;
                    }
                    pUDT = udt[i];
                }
                if (lastIndex >= 0)
                    ++newSize;
            }
            // When no sample is considered, for example when startPos is beyond endPos, no graph
            // is returned.
            if (newSize <= 0)
                return null;

            DateTime[] outUDT = new DateTime[newSize];
            // Output values go into a new array of the element type listed for the return type and
            // are written through a setter created over that array.
            Array outOr = Array.CreateInstance(DevPrmInfo.returnTypes[(int)ordinateReturnType], newSize);
            BaseOperator setOr = ArrayOperations.operatorCreators[(int)ordinateReturnType].Invoke(outOr);

            // Reference equality with udt selects the time branch, in which the output times also
            // serve as the abscissa array.
            if (srcAbscissArr == udt)
            {
                if (status_arr is not null)
                {
                    object pOr = null;
                    DateTime pUDT = DateTime.MinValue;
                    int t = 0, lastIndex = -1;
                    int[] outStatusArr = new int[newSize];
                    string[] outCaptionArr = useCaptions ? new string[newSize] : null;
                    ValueUpdateType[] outUpdatedArr = new ValueUpdateType[newSize];
                    // Writing pass with statuses. It mirrors the counting pass and stores time,
                    // update flags, value, status and the optional caption for each point. The
                    // break after each increment stops once all counted slots are filled.
                    for (int i = startPos; i <= endPos; i++)
                    {
                        int cStatus = status_arr[i];
                        int pStatus = i == startPos ? cStatus : status_arr[i - 1];
                        if (startPos < i && i < endPos)
                            if ((updated_arr[i] & (ValueUpdateType.Doubleval | ValueUpdateType.StrValArrayChanged | ValueUpdateType.RecallValueUpdated)) == 0)
                                continue;
                        //столько же места необходимо и для вершин, предваряющих новый статус (независимо даже от значения маршрута - на этом месте идёт другой текст)
                        //Имеется в виду параметр. По сути остаётся добавить ещё одно место для строки статуса и информации о датах
                        //||       <-- это для нового несовпадающего статуса
                        //|||||    <-- это если параметр меняется
                        //||||||   <-- это если это последняя вершина
                        if (t == 0)
                        {
                            pOr = orOp.get(i);
                            outUDT[t] = udt[i];
                            outUpdatedArr[t] = updated_arr[i];
                            setOr.set(pOr, t);
                            outStatusArr[t] = status_arr[i];
                            if (useCaptions)
                                outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], i);
                            if (++t >= newSize)
                                break;
                        }
                        else if (!orChanged(srcOrdinateArr, i, pOr) && pStatus == cStatus && (udt[i] - pUDT <= tsMaxLineDur))
                            lastIndex = i;
                        else
                        {
                            if (lastIndex >= 0)
                            {
                                // The pending run end is written with the run's reference value
                                // pOr, which orChanged found equal to the value at lastIndex.
                                outUDT[t] = udt[lastIndex];
                                outUpdatedArr[t] = updated_arr[lastIndex];
                                setOr.set(pOr, t);
                                outStatusArr[t] = status_arr[lastIndex];
                                if (useCaptions)
                                    outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], lastIndex);
                                lastIndex = -1;
                                if (++t >= newSize)
                                    break;
                            }
                            // A gap slot is skipped rather than written, so it keeps the default
                            // values of each output array.
                            if (udt[i] - pUDT > tsMaxLineDur)
                                ++t;
                            pOr = orOp.get(i);
                            outUDT[t] = udt[i];
                            outUpdatedArr[t] = updated_arr[i];
                            setOr.set(pOr, t);
                            outStatusArr[t] = status_arr[i];
                            if (useCaptions)
                                outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], i);
                            if (++t >= newSize)
                                break;
                        }
                        // Updated for every considered sample, matching the counting pass.
                        pUDT = udt[i];
                    }
                    // Flushes a run still open when the trip ends, filling the last counted slot.
                    if (lastIndex >= 0)
                    {
                        outUDT[t] = udt[lastIndex];
                        outUpdatedArr[t] = updated_arr[lastIndex];
                        setOr.set(pOr, t);
                        outStatusArr[t] = status_arr[lastIndex];
                        if (useCaptions)
                            outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], lastIndex);
                    }
                    // Time is passed both as the abscissa and as the time array, together with
                    // statuses, flags and captions.
                    return new GarraTix.GraphArrays(timeZoneInfo, outUDT, outOr, outUDT, outStatusArr, outUpdatedArr, outCaptionArr);
                }
                else
                {
                    // Time branch without statuses: only times and values are written, and the
                    // status, flag and caption arrays of the result are null.
                    object pOr = null;
                    DateTime pUDT = DateTime.MinValue;
                    int t = 0, lastIndex = -1;
                    for (int i = startPos; i <= endPos; i++)
                    {
                        if (startPos < i && i < endPos)
                            if ((updated_arr[i] & ValueUpdateType.Doubleval) == 0)
                                continue;
                        if (t == 0)
                        {
                            pOr = orOp.get(i);
                            outUDT[t] = udt[i];
                            setOr.set(pOr, t);
                            if (++t >= newSize)
                                break;
                        }
                        else if (!orChanged(srcOrdinateArr, i, pOr) && (udt[i] - pUDT <= tsMaxLineDur))
                            lastIndex = i;
                        else
                        {
                            if (lastIndex >= 0)
                            {
                                outUDT[t] = udt[lastIndex];
                                setOr.set(pOr, t);
                                lastIndex = -1;
                                if (++t >= newSize)
                                    break;
                            }
                            if (udt[i] - pUDT > tsMaxLineDur)
                                ++t;
                            pOr = orOp.get(i);
                            outUDT[t] = udt[i];
                            setOr.set(pOr, t);
                            if (++t >= newSize)
                                break;
                        }
                        pUDT = udt[i];
                    }
                    if (lastIndex >= 0)
                    {
                        outUDT[t] = udt[lastIndex];
                        setOr.set(pOr, t);
                    }
                    return new GarraTix.GraphArrays(timeZoneInfo, outUDT, outOr, outUDT, null, null, null);
                }

            }
            //абсцисса отлична от времени
            Array outAbs = Array.CreateInstance(DevPrmInfo.returnTypes[(int)abscissReturnType], newSize);
            // Other abscissa: values are read from srcAbscissArr at the same sample indices and
            // written to an output array of the abscissa type. gapSetters supplies the per-type
            // writer for break slots.
            BaseOperator abs = ArrayOperations.operatorCreators[(int)abscissReturnType].Invoke(srcAbscissArr);
            BaseOperator setAbs = ArrayOperations.operatorCreators[(int)abscissReturnType].Invoke(outAbs);
            GapSetter setAbsEq = ArrayOperations.gapSetters[(int)abscissReturnType];
            // Follows the same writing rules as the time branch with statuses, adding an abscissa
            // value for each point.
            if (status_arr is not null)
            {
                object pOr = null;
                DateTime pUDT = DateTime.MinValue;
                int t = 0, lastIndex = -1;
                int[] outStatusArr = new int[newSize];
                string[] outCaptionArr = useCaptions ? new string[newSize] : null;
                ValueUpdateType[] outUpdatedArr = new ValueUpdateType[newSize];
                for (int i = startPos; i <= endPos; i++)
                {
                    int cStatus = status_arr[i];
                    int pStatus = i == startPos ? cStatus : status_arr[i - 1];
                    if (startPos < i && i < endPos)
                        if ((updated_arr[i] & (ValueUpdateType.Doubleval | ValueUpdateType.StrValArrayChanged | ValueUpdateType.RecallValueUpdated)) == 0)
                            continue;
                    if (t == 0)
                    {
                        pOr = orOp.get(i);
                        outUDT[t] = udt[i];
                        outUpdatedArr[t] = updated_arr[i];
                        setOr.set(pOr, t);
                        setAbs.set(abs.get(i), t);
                        outStatusArr[t] = status_arr[i];
                        if (useCaptions)
                            outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], i);
                        if (++t >= newSize)
                            break;
                    }
                    else if (!orChanged(srcOrdinateArr, i, pOr) && pStatus == cStatus && (udt[i] - pUDT <= tsMaxLineDur))
                        lastIndex = i;
                    else
                    {
                        if (lastIndex >= 0)
                        {
                            outUDT[t] = udt[lastIndex];
                            outUpdatedArr[t] = updated_arr[lastIndex];
                            setOr.set(pOr, t);
                            setAbs.set(abs.get(lastIndex), t);
                            outStatusArr[t] = status_arr[lastIndex];
                            if (useCaptions)
                                outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], lastIndex);
                            lastIndex = -1;
                            if (++t >= newSize)
                                break;
                        }
                        if (udt[i] - pUDT > tsMaxLineDur)
                        {
                            // Here the gap slot is marked in the abscissa output through setAbsEq
                            // before being skipped; the other arrays keep defaults at that slot.
                            setAbsEq(outAbs, t);
                            ++t;
                        }
                        pOr = orOp.get(i);
                        outUDT[t] = udt[i];
                        outUpdatedArr[t] = updated_arr[i];
                        setOr.set(pOr, t);
                        setAbs.set(abs.get(i), t);
                        outStatusArr[t] = status_arr[i];
                        if (useCaptions)
                            outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], i);
                        if (++t >= newSize)
                            break;
                    }
                    pUDT = udt[i];
                }
                if (lastIndex >= 0)
                {
                    outUDT[t] = udt[lastIndex];
                    outUpdatedArr[t] = updated_arr[lastIndex];
                    setOr.set(pOr, t);
                    setAbs.set(abs.get(lastIndex), t);
                    outStatusArr[t] = status_arr[lastIndex];
                    if (useCaptions)
                        outCaptionArr[t] = getStatusStageCaption(stages, outStatusArr[t], lastIndex);
                }
                // The real times are returned alongside the separate abscissa, so each point keeps
                // both.
                return new GarraTix.GraphArrays(timeZoneInfo, outUDT, outOr, outAbs, outStatusArr, outUpdatedArr, outCaptionArr);
            }
            else
            {
                // Without statuses, only time, value and abscissa are written; statuses, flags and
                // captions stay null in the result.
                object pOr = null;
                DateTime pUDT = DateTime.MinValue;
                int t = 0, lastIndex = -1;
                for (int i = startPos; i <= endPos; i++)
                {
                    if (startPos < i && i < endPos)
                        if ((updated_arr[i] & ValueUpdateType.Doubleval) == 0)
                            continue;
                    if (t == 0)
                    {
                        pOr = orOp.get(i);
                        outUDT[t] = udt[i];
                        setOr.set(pOr, t);
                        setAbs.set(abs.get(i), t);
                        if (++t >= newSize)
                            break;
                    }
                    else if (!orChanged(srcOrdinateArr, i, pOr) && (udt[i] - pUDT <= tsMaxLineDur))
                        lastIndex = i;
                    else
                    {
                        if (lastIndex >= 0)
                        {
                            outUDT[t] = udt[lastIndex];
                            setOr.set(pOr, t);
                            setAbs.set(abs.get(lastIndex), t);
                            lastIndex = -1;
                            if (++t >= newSize)
                                break;
                        }
                        if (udt[i] - pUDT > tsMaxLineDur)
                        {
                            setAbsEq(outAbs, t);
                            ++t;
                        }
                        pOr = orOp.get(i);
                        outUDT[t] = udt[i];
                        setOr.set(pOr, t);
                        setAbs.set(abs.get(i), t);
                        if (++t >= newSize)
                            break;
                    }
                    pUDT = udt[i];
                }
                if (lastIndex >= 0)
                {
                    outUDT[t] = udt[lastIndex];
                    setOr.set(pOr, t);
                    setAbs.set(abs.get(lastIndex), t);
                }
                return new GarraTix.GraphArrays(timeZoneInfo, outUDT, outOr, outAbs, null, null, null);
            }
        }

        /// <summary>
        /// Collects the distinct parameter names that the configured sharers of one splitter group
        /// depend on. It uses the same group and mask selection as getSplitters but adds no
        /// time-limit sharers. A splittersIndex of -1 returns an empty set.
        /// </summary>
        public HashSet<string> GetPrmsNameFromTripSharer(IZennoDor shellProvider, Guid guid, int splittersIndex, bool[] splitTripsArray)
        {
            HashSet<string> ret = new HashSet<string>();
            if (splittersIndex == -1)
                return ret;
            List<TripSharer> res = new List<TripSharer>();
            IAutoGRAPHSettings[] s = shellProvider.GetMySettings(SettingsType.GrpDevInd, ElementType.GroupElement, guid, InheritType.ThisFirst);
            if (s != null && s.Length >= 1)
            {
                if ((s[0] is GrpDevIndSettings grDI))
                {
                    TripSharer[] data = null;
                    if (grDI.splittersArray is not null && splittersIndex < grDI.splittersArray.Length)
                        data = grDI.splittersArray[splittersIndex].Splitters.ToArray();
                    else if (grDI.sharers is not null)
                        data = grDI.sharers; //если от версии AG вдруг понадобится обратить на них внимание
                    if (data != null)
                    {
                        if (splitTripsArray == null || splitTripsArray.Length != data.Length)
                            res.AddRange(data);
                        else
                        {
                            for (int i = 0; i < splitTripsArray.Length; i++)
                            {
                                if (splitTripsArray[i])
                                    res.Add(data[i]);
                            }
                        }
                    }
                }
            }
            foreach(TripSharer tp in res)
                ret.UnionWith(tp.getParams());
            return ret;
        }

        /// <summary>
        /// Group elements get one validator for their GrpDevIndSettings, built from validatorPrm.
        /// Other element types get an empty sequence rather than null.
        /// </summary>
        public IEnumerable<ISettingsValidator> GetValidators(ElementType elementType, SettingsValidatorParams validatorPrm)
        {
            if (elementType == ElementType.GroupElement)
                return new ISettingsValidator[] { new GrpDevIndSettingsValidator(validatorPrm) };
            return Enumerable.Empty<ISettingsValidator>();
        }
        #endregion ITripsSelector
    }
}
