using System;
using System.Threading;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module that selects trips (stages) of the devices.
	/// </summary>
	public interface ITripsSelector : IAutoGRAPHModule
	{
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);
		HashSet<string> GetPrmsNameFromTripSharer(IZennoDor shellProvider, Guid guid, int splittersIndex, bool[] splitTripsArray);
		bool HasAreaSharer(IZennoDor shellProvider, DataArrays dataArrays, int splittersIndex, bool[] splitTripsArray);
		bool HasEmptyImplFiltrExists(IZennoDor shellProvider, DataArrays dataArrays, int splittersIndex, bool[] splitTripsArray);
		void ShareTrips(IZennoDor shellProvider, DataArrays dataArrays, OnlineInfo onlineInfo, ReportTimeSpan rangeTimeSpan,
			int splittersIndex, bool[] splitTripsArray, ImplementTimeSpan[] timeSpans, CancellationToken ct, ReportProgressPercent onReportProgress);
		GraphArrays GetCurrentTripGraph(IZennoDor shellProvider, DataArrays dataArray, int tripIndex, string ordinateName, AbscissType abs);
	}
}
