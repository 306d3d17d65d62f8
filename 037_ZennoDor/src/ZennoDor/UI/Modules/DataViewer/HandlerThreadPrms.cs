/*
 * Bundles what a handler thread needs for one pass into a single object: shell provider, source
 * module and online info, the two device GUIDs, source type, entries limit and change flags.
 */
using System;

namespace ZennoDor.UI.Modules.DataViewer
{
	public sealed class HandlerThreadPrms
	{
		public GarraTix.DataArrays arrays = new GarraTix.DataArrays();

		public GarraTix.UI.IZennoDor shellProvider;

		public SourceModuleInfo sourceModuleInfo;

		public GarraTix.OnlineInfo currOnlineInfo;

		public bool viewSettingsChanged;

		public bool computeSettingsChanged;

		public bool needUpdateHeaders;

		public Guid tsDeviceGuid;

		public GarraTix.SourceInfo tsSourceInfo;

		public Guid dsDeviceGuid;

		public GarraTix.SourceType sourceType;

		public int entriesLimit;

		public GarraTix.ReportTimeSpan reportTimeSpan;

		public bool modified;

		/// <summary>
		/// Copies each argument into its field and starts viewSettingsChanged as false; arrays gets
		/// a fresh DataArrays, while reportTimeSpan and modified keep their default values until a
		/// caller assigns them.
		/// </summary>
		public HandlerThreadPrms(GarraTix.UI.IZennoDor shellProvider, SourceModuleInfo sourceModuleInfo, GarraTix.OnlineInfo currOnlineInfo, bool computeSettingsChanged, bool needUpdateHeaders, Guid tsDeviceGuid, GarraTix.SourceInfo tsSourceInfo, Guid dsDeviceGuid, GarraTix.SourceType sourceType, int entriesLimit)
		{
			this.shellProvider = shellProvider;
			this.sourceModuleInfo = sourceModuleInfo;
			this.currOnlineInfo = currOnlineInfo;
			this.computeSettingsChanged = computeSettingsChanged;
			this.needUpdateHeaders = needUpdateHeaders;
			this.tsDeviceGuid = tsDeviceGuid;
			this.tsSourceInfo = tsSourceInfo;
			this.dsDeviceGuid = dsDeviceGuid;
			this.sourceType = sourceType;
			this.entriesLimit = entriesLimit;
			viewSettingsChanged = false;
		}
	}
}
