/*
 * Holds the inputs for one handler run as a single object with public, mutable fields. The
 * constructor copies its arguments into the matching fields. Fields the constructor does not take
 * keep their initial values until callers set them: arrays starts as a new DataArrays,
 * viewSettingsChanged starts false, and reportTimeSpan and modified start at their defaults.
 */
using System;


namespace ZennoDor.Modules.DataViewer
{
	public sealed class HandlerThreadPrms
	{
		public GarraTix.IZennoDor shellProvider;
		public SourceModuleInfo sourceModuleInfo;
		public GarraTix.OnlineInfo currOnlineInfo;

		/// <summary>
		/// Created with each instance, so arrays is never null unless a caller replaces it.
		/// </summary>
		public GarraTix.DataArrays arrays = new GarraTix.DataArrays();

		public bool viewSettingsChanged = false;
		public bool computeSettingsChanged;

		public Guid tsDeviceGuid;
		public GarraTix.SourceInfo tsSourceInfo;

		public Guid dsDeviceGuid;
		public GarraTix.SourceType sourceType;

		public int entriesLimit;

		public GarraTix.ReportTimeSpan reportTimeSpan;

		/// <summary>
		/// Not set by the constructor, so it starts false.
		/// </summary>
		public bool modified;

		public HandlerThreadPrms(GarraTix.IZennoDor shellProvider, SourceModuleInfo sourceModuleInfo,
			GarraTix.OnlineInfo currOnlineInfo, bool computeSettingsChanged,
			Guid tsDeviceGuid, GarraTix.SourceInfo tsSourceInfo,
			Guid dsDeviceGuid,
			GarraTix.SourceType sourceType, int entriesLimit)
		{
			this.shellProvider = shellProvider;
			this.sourceModuleInfo = sourceModuleInfo;
			this.currOnlineInfo = currOnlineInfo;
			viewSettingsChanged = false;
			this.computeSettingsChanged = computeSettingsChanged;
			this.tsDeviceGuid = tsDeviceGuid;
			this.tsSourceInfo = tsSourceInfo;
			this.dsDeviceGuid = dsDeviceGuid;
			this.sourceType = sourceType;
			this.entriesLimit = entriesLimit;
		}
	}
}
