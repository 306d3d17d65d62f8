/*
 * Bundles the inputs for one handler run into a single mutable object. The constructor copies ten
 * arguments into public fields, and the remaining fields start from an initializer or their
 * defaults, so callers set those directly after construction.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using System;

namespace ZennoDor.UI.Modules.DataViewer
{
    public sealed class HandlerThreadPrms
    {
        public IZennoDor shellProvider;
        /// <summary>
        /// Each instance gets its own DataArrays object, so two parameter sets never share it.
        /// </summary>
        public DataArrays arrays = new DataArrays();
        public SourceModuleInfo sourceModuleInfo;
        public OnlineInfo currOnlineInfo;
        public bool viewSettingsChanged;
        public bool computeSettingsChanged;
        public bool needUpdateHeaders;
        public Guid tsDeviceGuid;
        public SourceInfo tsSourceInfo;
        public Guid dsDeviceGuid;
        public SourceType sourceType;
        public int entriesLimit;
        /// <summary>
        /// Neither this nor modified is set by the constructor, so both stay at their type's
        /// default until a caller assigns them.
        /// </summary>
        public ReportTimeSpan reportTimeSpan;
        public bool modified;

        public HandlerThreadPrms(
                IZennoDor shellProvider,
                SourceModuleInfo sourceModuleInfo,
                OnlineInfo currOnlineInfo,
                bool computeSettingsChanged,
                bool needUpdateHeaders,
                Guid tsDeviceGuid,
                SourceInfo tsSourceInfo,
                Guid dsDeviceGuid,
                SourceType sourceType,
                int entriesLimit)
        {
            this.shellProvider = shellProvider;
            this.sourceModuleInfo = sourceModuleInfo;
            this.currOnlineInfo = currOnlineInfo;
            // View changes always start cleared here, unlike computeSettingsChanged, which the
            // caller supplies.
            this.viewSettingsChanged = false;
            this.computeSettingsChanged = computeSettingsChanged;
            this.needUpdateHeaders = needUpdateHeaders;
            this.tsDeviceGuid = tsDeviceGuid;
            this.tsSourceInfo = tsSourceInfo;
            this.dsDeviceGuid = dsDeviceGuid;
            this.sourceType = sourceType;
            this.entriesLimit = entriesLimit;
        }
    }
}
