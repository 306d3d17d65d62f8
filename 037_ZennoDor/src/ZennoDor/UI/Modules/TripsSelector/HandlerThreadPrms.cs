/*
 * Bundles a shell reference, several Guids, three counters, source and report-span objects, split
 * and Guid arrays, and flags into one object with public fields. Callers either construct it empty
 * and set the fields one by one, or use the full constructor, which copies each argument into its
 * matching field.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using System;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public class HandlerThreadPrms
    {
        public IZennoDor shellProvider = null;


        public Guid mainSelectorModuleGuid = new Guid();
        public MultiTripInfo currMultiTripInfo = null;
        public bool viewSettingsChanged = false;
        public int updateDevicesChangedCounter = 0;
        public int computeSettingsChangedCounter = 0;
        public int canStartPlayingCounter = 0;
        public Guid deviceGuid = new Guid();
        public SourceInfo sourceInfo;
        public ReportTimeSpan reportTimeSpan;
        /// <summary>
        /// Neither constructor accepts a value for this, so each instance starts with its own new
        /// DataArrays.
        /// </summary>
        public DataArrays arrays = new DataArrays();
        public int splittersIndex = 0;
        public bool[] splitTripsArray = null;
        public Guid[] slaveGuidsArray = null;
        public Guid[] areaGuidsArray = null;
        public bool areaMode = false;
        /// <summary>
        /// No constructor sets this, so it stays false until it is assigned directly.
        /// </summary>
        public bool modified = false;

        /// <summary>
        /// Leaves every field at its initializer value, for callers that assign fields
        /// individually.
        /// </summary>
        public HandlerThreadPrms()
        {
        } // HandlerThreadPrms()

        public HandlerThreadPrms(IZennoDor shellProvider, Guid mainSelectorModuleGuid, MultiTripInfo currMultiTripInfo, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid, SourceInfo sourceInfo,
            ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray, Guid[] slaveGuids, Guid[] areaGuids, bool areaMode)
        {
            this.shellProvider = shellProvider;
            this.mainSelectorModuleGuid = mainSelectorModuleGuid;
            this.currMultiTripInfo = currMultiTripInfo;
            this.updateDevicesChangedCounter = updateDevicesChangedCounter;
            this.computeSettingsChangedCounter = computeSettingsChangedCounter;
            this.canStartPlayingCounter = canStartPlayingCounter;
            this.deviceGuid = deviceGuid;
            this.sourceInfo = sourceInfo;
            this.reportTimeSpan = reportTimeSpan;
            this.splittersIndex = splittersIndex;
            // All three arrays are stored by reference, not copied, so later changes to the
            // caller's arrays show through here.
            this.splitTripsArray = splitTripsArray;
            this.slaveGuidsArray = slaveGuids;
            this.areaGuidsArray = areaGuids;
            this.areaMode = areaMode;
            // The constructor takes no argument for this flag, so it always starts false here.
            this.viewSettingsChanged = false;
        } // HandlerThreadPrms()
    } // class HandlerThreadPrms
} // namespace ZennoDor.UI.Modules.TripsSelector
