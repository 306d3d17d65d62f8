using System;
using System.Collections.Generic;
using BINParser;

namespace GarraTix
{
	/// <summary>
	/// The module that keeps the devices' data base.
	/// </summary>
	public interface IDeviceDataBase : IAutoGRAPHModule
	{
		string GetDataFolder(IZennoDor shellProvider);
		string GetPhotoFolder(IZennoDor shellProvider);
		List<PhotoInfo> GetPhotoFilesList(IZennoDor shellProvider, int serialNumber, ReportTimeSpan reportTimeSpan);
		void SetDataFolder(string dataFolder);
		bool CheckDeviceAccess(int serialNo);
		Dictionary<Guid, SourceInfo[]> GetSourcesInfo(IZennoDor shellProvider, Guid[] sourceGuids);
		Dictionary<Guid, SourceInfo[]> GetRoutesInfo(IZennoDor shellProvider, Guid[] sourceGuids);
		// the records the requests ask for, and the headers of a request's records
		Dictionary<ReadRecordRequest, List<DeviceRecord>> LoadDeviceData(IZennoDor shellProvider, ReadRecordRequest[] requests);
		DraftItems GetDraftItems(IZennoDor shellProvider, ReadRecordRequest request);
	}
}
