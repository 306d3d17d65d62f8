/*
 * Routes device-data queries to installed modules that implement the handler, database and
 * signal-map interfaces. Each public method does its work through the base Invoker, tagged with
 * typeof(IDeviceDataHandler). Inside, it enumerates the matching installed modules, makes a
 * per-module shell with CreateAutoGRAPHShel, and calls the module with that shell and its
 * InstalledModule. Route, street and platon queries return the first non-null module answer, while
 * photo folders and speed limits combine results from several modules. GetMCHPDataArrays returns
 * the same two dictionary types that GetOnlineInfo takes, and GetOnlineInfo passes
 * ViewDataBaseOnlineInfo to the view provider as the callback that builds online info for each
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
	public class DeviceDataHandlerProvider : ModuleProvider, IDeviceDataHandlerProvider
	{
		/// <summary>
		/// Built once for the type; its length bounds the source-index loop in
		/// ViewDataBaseOnlineInfo, which starts at index 1, so the first enum value never gets its
		/// own online info.
		/// </summary>
		private static readonly SourceType[] allSourceTypes = (SourceType[])Enum.GetValues(typeof(SourceType));
		private readonly IComparer<SourceInfo> compareSourceInfos = new SourceInfoComparer();

		//---------------------------------------------------------------------

		internal DeviceDataHandlerProvider(IZennoDor zennoDor, InstalledModule installedModule)
			: base(zennoDor, installedModule)
		{
		}

		//---------------------------------------------------------------------

		public SourceInfo[] GetSourcesInfo(Guid guid)
		{
			// Only MinUnitInstalled entries are scanned, and the match uses the entry's
			// Value.Guid, while children are looked up by the dictionary Key of that entry.
			return Invoker(() =>
			{
				IZennoDor zennoDorDeviceDataHandler = null;
				InstalledModule installedModuleDeviceDataHandler = null;
				foreach(KeyValuePair<Guid, GroupOrElementInfo> groupOrMinUnitInstalled in
					ZennoDor.GetGroupsOrElementsInfo().Where(a => a.Value.Type == GroupNodeType.MinUnitInstalled))
				{
					if(groupOrMinUnitInstalled.Value.Guid == guid)
					{
						// If several handler children exist under the matched element, each pass
						// overwrites the pair, so the last one enumerated is the one queried.
						foreach(KeyValuePair<Guid, InstalledModule> minUnitInstalledPair
							in ZennoDor.GetChildInstalledModuleInGroupOrMinUnit(groupOrMinUnitInstalled.Key,
								typeof(IDeviceDataHandler)))
						{
							installedModuleDeviceDataHandler = minUnitInstalledPair.Value;
							zennoDorDeviceDataHandler =
								ZennoDor.CreateAutoGRAPHShel(installedModuleDeviceDataHandler);
						}
					}
					// The search stops at the first matching element that yielded a handler; a
					// matching element with no handler children lets the scan go on.
					if(zennoDorDeviceDataHandler != null)
						break;
				}
				// Returns null when no element matches or none has a handler child, so callers
				// must handle null rather than an empty array.
				if(zennoDorDeviceDataHandler == null)
					return null;

				return ((IDeviceDataHandler)installedModuleDeviceDataHandler.Module).GetSourcesInfo(zennoDorDeviceDataHandler,
					installedModuleDeviceDataHandler);
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
		{
			Invoker(() =>
			{
				// Only handler modules that also implement IDeviceDataBase are notified, and each
				// gets its own shell.
				foreach(InstalledModule installedModule in ZennoDor.EnumeratedInstalledModules(typeof(IDeviceDataHandler)).
					Where(m => (m.Module is IDeviceDataBase)))
				{
					IZennoDor zennoDor = ZennoDor.CreateAutoGRAPHShel(installedModule);
					((IDeviceDataHandler)installedModule.Module).InvalidSources(changeType, senderGuid, zennoDor,
						installedModule);
				}
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public string[] GetPhotoFolders()
		{
			return Invoker(() =>
			{
				var folders = new List<string>();
				foreach(InstalledModule installedModuleDeviceDataBase in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is IDeviceDataBase))
				{
					IZennoDor zennoDorDeviceDataBase =
						ZennoDor.CreateAutoGRAPHShel(installedModuleDeviceDataBase);
					string folder = ((IDeviceDataBase)installedModuleDeviceDataBase.Module).GetPhotoFolder(zennoDorDeviceDataBase);
					// Null or empty folder strings from a module are dropped rather than added.
					if(!string.IsNullOrEmpty(folder))
						folders.Add(folder);
				}
				// An empty result is reported as null, not as a zero-length array.
				if(!folders.Any())
					return null;

				return folders.ToArray();
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(ImagesSize mainImageSize,
			ImagesSize statusImagesSize, CancellationPending cancellationPending)
		{
			Invoker(typeof(IDeviceDataHandler));
			var slavesDataArrays = new Dictionary<Guid, DataArrays>();
			Invoker(() =>
			{
				// The closure assigns the captured variable, so the dictionary created above is
				// replaced by whatever the view provider returns.
				slavesDataArrays = ViewProvider.GetMCHPDataArrays(typeof(IDeviceDataHandler), mainImageSize, statusImagesSize,
					cancellationPending);
			}, null);
			var slavesSourcesInfo = new Dictionary<Guid, SlaveSourcesInfo>();
			foreach(InstalledModule installedModule in ZennoDor.EnumeratedInstalledModules(typeof(IDeviceDataHandler))
				.Where(m => (m.Module is IDeviceDataBase)))
			{
				// Fresh lookup dictionaries per database module, filled by CreateSlavesDataArrays
				// for the returned slave guids under SourceType.MCHP.
				var tmpSourceIndicesDict = AGTools.CreateEmptySourceGuidIndices();
				var tmpSlaveOfGuidToSourceInfoDict = AGTools.CreateEmptySourceGuidToSourceInfos();
				var tmpMasterOfGuidToSourceInfoDict = AGTools.CreateEmptySourceGuidToSourceInfos();

				AGTools.CreateSlavesDataArrays(ZennoDor.CreateAutoGRAPHShel(installedModule),
					installedModule, slavesDataArrays.Keys.ToArray(), SourceType.MCHP, tmpSourceIndicesDict,
					tmpSlaveOfGuidToSourceInfoDict, tmpMasterOfGuidToSourceInfoDict);

				if(slavesDataArrays != null && slavesDataArrays.Any())
				{
					foreach(KeyValuePair<Guid, DataArrays> pair in slavesDataArrays)
					{
						int slaveIndex;
						// A slave guid is kept only when this module gave it an index and a
						// non-empty slave-of list; a missing master-of list becomes an empty array
						// instead.
						if(!tmpSourceIndicesDict.TryGetValue(pair.Key, out slaveIndex))
							continue;

						SourceInfo[] slaveOfSourceInfos;
						if(!tmpSlaveOfGuidToSourceInfoDict.TryGetValue(pair.Key, out slaveOfSourceInfos))
							continue;
						if(slaveOfSourceInfos.Length == 0)
							continue;

						SourceInfo[] masterOfSourceInfos;
						if(!tmpMasterOfGuidToSourceInfoDict.TryGetValue(pair.Key, out masterOfSourceInfos))
							masterOfSourceInfos = new SourceInfo[0];

						SlaveSourcesInfo sourcesInfo = AGTools.CreateSlaveSourcesInfo(slaveIndex,
							AGTools.OptimizedSourcesInfo(slaveOfSourceInfos), AGTools.OptimizedSourcesInfo(masterOfSourceInfos));
						
						// When two storage modules both describe the same slave guid, the later
						// module's entry replaces the earlier one.
						slavesSourcesInfo[pair.Key] = sourcesInfo;
					}
				}
			}

			return Tuple.Create(slavesDataArrays, slavesSourcesInfo);
		}

		//---------------------------------------------------------------------

		public OnlineInfo[] GetOnlineInfo(Guid guid, OnlineInfo[] curOnlineInfoArray, IDisposable aga2GlobalObj,
			bool fullUpdate, ref bool updated, TimeZoneInfo alternateTimeZoneInfo, Dictionary<Guid, DataArrays> slavesDataArrays,
			Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo)
		{
			Invoker(typeof(IDeviceDataHandler));
			// Pre-sizes the list to the previous result's length when there was one.
			List<OnlineInfo> onlineInfos = curOnlineInfoArray != null && curOnlineInfoArray.Length != 0 ?
				new List<OnlineInfo>(curOnlineInfoArray.Length) : new List<OnlineInfo>();
			Invoker(() =>
			{
				OnlineInfo[] viewOnlineInfos = ViewProvider.EnumerOnlineInfo(ZennoDor, typeof(IDeviceDataHandler), guid,
					curOnlineInfoArray, aga2GlobalObj, fullUpdate, alternateTimeZoneInfo, slavesDataArrays, slavesSourcesInfo,
					ViewDataBaseOnlineInfo);
				if(viewOnlineInfos != null)
					onlineInfos.AddRange(viewOnlineInfos);
			}, null);

			// The fixed ordering by source type, format and database guid lets the change check
			// below compare the old and new arrays position by position.
			OnlineInfo[] resArray = onlineInfos.OrderBy(o => o.sourceType).ThenBy(o => o.binFormatType)
				.ThenBy(o => o.dataBaseGuid).ToArray();
			// Empty results become null, matching the null a caller may pass in as the previous
			// array.
			if(resArray.Length == 0)
				resArray = null;

			// The same array instance, or both null, counts as unchanged without looking at
			// elements.
			if(curOnlineInfoArray != resArray)
			{
				int op1Length = curOnlineInfoArray != null ? curOnlineInfoArray.Length : 0;
				int op2Length = resArray != null ? resArray.Length : 0;
				// The method only ever sets updated to true and never resets it, so the caller
				// must start it false. For example, 3 previous entries and 2 new ones set it on
				// the length alone.
				if(op1Length != op2Length)
					updated = true;
				else
					for(int i = 0; i < op2Length; i++)
					{
						// Same lengths are compared element by element with OnlineInfo.Equals, and
						// the first difference ends the scan.
						if(!OnlineInfo.Equals(curOnlineInfoArray[i], resArray[i]))
						{
							updated = true;
							break;
						}
					}
			}
			return resArray;
		}

		//---------------------------------------------------------------------

		private OnlineInfo[] ViewDataBaseOnlineInfo(IZennoDor zennoDorDeviceDataBase,
			InstalledModule installedModuleDeviceDataBase, IZennoDor zennoDorDeviceSelector,
			InstalledModule installedModuleDeviceSelector, IZennoDor zennoDorDeviceDataHandler,
			InstalledModule installedModuleDeviceDataHandler, InitComputeInfo initComputeInfo, IDisposable aga2GlobalObj,
			OnlineInfo[] curOnlineInfoArray, int radius, int extendedRadius, ReportTimeSpan curReportTimeSpan,
			Dictionary<Guid, DataArrays> slavesDataArrays, Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo)
		{
			// Builds the index and source-info lookups for the single guid in initComputeInfo,
			// then reads that guid's entries back out of them.
			var sourceIndicesDict = AGTools.CreateEmptySourceGuidIndices();
			var slaveOfGuidToSourceInfoDict = AGTools.CreateEmptySourceGuidToSourceInfos();
			var masterOfGuidToSourceInfoDict = AGTools.CreateEmptySourceGuidToSourceInfos();
			AGTools.CreateSlavesDataArrays(zennoDorDeviceDataBase, installedModuleDeviceDataBase,
				new Guid[] { initComputeInfo.guid }, sourceIndicesDict, slaveOfGuidToSourceInfoDict, masterOfGuidToSourceInfoDict);

			int slaveIndex;
			// No index or no slave-of entry for the guid means no online info at all.
			if(!sourceIndicesDict.TryGetValue(initComputeInfo.guid, out slaveIndex))
				return null;

			SourceInfo[] slaveOfSourceInfos;
			if(!slaveOfGuidToSourceInfoDict.TryGetValue(initComputeInfo.guid, out slaveOfSourceInfos))
				return null;

			SourceInfo[] masterOfSourceInfos;
			if(!masterOfGuidToSourceInfoDict.TryGetValue(initComputeInfo.guid, out masterOfSourceInfos))
				masterOfSourceInfos = new SourceInfo[0];

			int sourceTypeCount = allSourceTypes.Length;
			var onlineInfos = new List<OnlineInfo>(sourceTypeCount - 1);

			// One online info per source index, from 1 up to the number of SourceType values minus
			// one.
			for(int sourceIndex = 1; sourceIndex < sourceTypeCount; sourceIndex++)
			{
				// Entries for this index are sorted by time and then by format, so Last() below is
				// the latest entry. Indices with no entries are skipped.
				SourceInfo[] slaveOfAlreadySourcesInfo = slaveOfSourceInfos.Where(s => s.sourceIndex == sourceIndex)
					.OrderBy(s => s.dateTime).ThenBy(s => s.binFormatType).ToArray();
				if(slaveOfAlreadySourcesInfo.Length == 0)
					continue;

				// Master-of entries are not filtered by source index, so each iteration works with
				// the same sorted set.
				SourceInfo[] masterAlreadySourcesInfo = masterOfSourceInfos.OrderBy(s => s.dateTime).ToArray();

				// The extended radius is used only when the latest entry's format equals
				// (BinFormatType)16; any other format uses the normal radius.
				int sourceRadius = slaveOfAlreadySourcesInfo.Last().binFormatType == (BinFormatType)16 ? extendedRadius : radius;

				SourceInfo[] slaveOfSourcesInfo = AGTools.OptimizedSourcesInfo(slaveOfAlreadySourcesInfo, sourceRadius);
				SourceInfo[] masterOfSourcesInfo = AGTools.OptimizedSourcesInfo(masterAlreadySourcesInfo);

				// A previous online info with the same source index is reused when
				// OptimizedAlreadySourcesInfo accepts it against the new slave and master lists,
				// which skips ViewOnlineInfo.
				OnlineInfo alreadyOnlineInfo = curOnlineInfoArray != null ? curOnlineInfoArray.FirstOrDefault(o => o.sourceIndex == sourceIndex) : null;
				bool onlyRegisterPart = false;
				OnlineInfo onlineInfo;
				if((alreadyOnlineInfo != null) && AGTools.OptimizedAlreadySourcesInfo(alreadyOnlineInfo, slaveOfSourcesInfo, masterOfSourcesInfo))
					onlineInfo = alreadyOnlineInfo;
				else
				{
					// The first build always uses ReportTimeSpan.Empty.
					onlineInfo = ViewProvider.ViewOnlineInfo(ZennoDor, zennoDorDeviceDataBase,
						installedModuleDeviceDataBase, zennoDorDeviceSelector, installedModuleDeviceSelector, null, null,
						zennoDorDeviceDataHandler, installedModuleDeviceDataHandler, slaveIndex, slaveOfSourcesInfo,
						masterOfSourcesInfo, new DataArrays { computeInfo = initComputeInfo }, aga2GlobalObj, ReportTimeSpan.Empty,
						false, -1, null, null, sourceRadius, false, null, null, onlyRegisterPart, false, slavesDataArrays,
						slavesSourcesInfo, null);
					// With a report span, the first final date time decides the outcome. For a
					// 10:00–12:00 span, a final time of 11:30 rebuilds the info with the span
					// (bounds inclusive), while 12:05 keeps the first build and marks it
					// outOfOnlinePeriod.
					if((onlineInfo != null) && curReportTimeSpan != ReportTimeSpan.Empty)
					{
						DateTime onlineFinalDateTime = AGBinaryFormat.GetFirstFinalDateTime(onlineInfo.finalFields);
						if(curReportTimeSpan.startDateTime <= onlineFinalDateTime && onlineFinalDateTime <= curReportTimeSpan.endDateTime)
						{
							onlineInfo = ViewProvider.ViewOnlineInfo(ZennoDor, zennoDorDeviceDataBase,
								installedModuleDeviceDataBase, zennoDorDeviceSelector, installedModuleDeviceSelector, null, null,
								zennoDorDeviceDataHandler, installedModuleDeviceDataHandler, slaveIndex, slaveOfSourcesInfo,
								masterOfSourcesInfo, new DataArrays { computeInfo = initComputeInfo }, aga2GlobalObj, curReportTimeSpan,
								false, -1, null, null, sourceRadius, false, null, null, onlyRegisterPart, false, slavesDataArrays,
								slavesSourcesInfo, null);
						}
						else
							onlineInfo.outOfOnlinePeriod = true;
					}
				}
				// Null results and results flagged outOfMemory are left out.
				if(onlineInfo != null && !onlineInfo.outOfMemory)
					onlineInfos.Add(onlineInfo);
			}
			if(onlineInfos.Count <= 0)
				return null;

			return onlineInfos.ToArray();
		}

		//---------------------------------------------------------------------

		public void MapMatching(Coordinates[] arrayTrack, double capture, CancellationPending cancellationPending)
		{
			Invoker(() =>
			{
				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);
					((ISignalModuleMap)installedModuleSignalMap.Module).MapMatching(zennoDorSignalMap,
						installedModuleSignalMap, arrayTrack, capture);

					// Cancellation is checked only after a module's call returns, so the module in
					// progress always finishes.
					if(cancellationPending != null && cancellationPending())
						break;
				}
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public int[] GetArraySpeedLimit(Coordinates[] arrayTrack, double capture, int maxSpeed,
			CancellationPending cancellationPending)
		{
			return Invoker(() =>
			{
				int resArrayLength = arrayTrack.Length;
				// -1 marks a point whose limit is still unknown.
				var resArray = new int[resArrayLength];
				for(int i = 0; i < resArrayLength; i++)
					resArray[i] = -1;

				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);

					int[] arraySpeeds = ((ISignalModuleMap)installedModuleSignalMap.Module).GetArraySpeeds(zennoDorSignalMap,
						installedModuleSignalMap, arrayTrack, capture);
					// A module returning null adds nothing. A non-null array is indexed up to the
					// track length, so it must have at least that many entries.
					if(arraySpeeds == null)
						continue;

					// The first module giving a value other than -1 for a point wins, and later
					// modules only fill the remaining gaps.
					for(int i = 0; i < resArrayLength; i++)
						if(resArray[i] == -1)
						{
							int speed = arraySpeeds[i];
							if(speed == -1)
								continue;
							resArray[i] = speed;
						}
				}

				// Gaps left after all modules become maxSpeed. For example, with 3 points, module
				// A giving [50,-1,-1], module B giving [60,70,-1] and maxSpeed 90, the result is
				// [50,70,90].
				for(int i = 0; i < resArrayLength; i++)
					if(resArray[i] == -1)
					{
						resArray[i] = maxSpeed;
					}
				return resArray;
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public int[] GetSpeedLimitMapMatching(Coordinates[] arrayTrack, double capture, int maxSpeed,
			CancellationPending cancellationPending)
		{
			return Invoker(() =>
			{
				int resArrayLength = arrayTrack.Length;
				// Entries start at 0 here, not -1, and stay 0 for points no module fills.
				var resArray = new int[resArrayLength];

				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);

					// Each module first matches the track, then computes speeds over the matched
					// track, with the original point count passed as the expected length.
					Coordinates[] matchingArrayTrack = ((ISignalModuleMap)installedModuleSignalMap.Module).GetMatchingTrack(
						zennoDorSignalMap, installedModuleSignalMap, arrayTrack, capture);

					int[] arraySpeeds = ((ISignalModuleMap)installedModuleSignalMap.Module).GetArraySpeeds(zennoDorSignalMap,
						installedModuleSignalMap, matchingArrayTrack, resArrayLength, capture);
					if(arraySpeeds == null)
						continue;

					// Unlike GetArraySpeedLimit, a later module's value overwrites an earlier one,
					// and -1 leaves the previous value in place. A gives [40,-1] and B gives
					// [-1,55], so the result is [40,55]. Points equal to Coordinates.Empty are
					// forced to -1.
					for(int i = 0; i < resArrayLength; i++)
					{
						if(Equals(arrayTrack[i], Coordinates.Empty))
							resArray[i] = -1;
						else
						{
							int speed = arraySpeeds[i];
							if(speed == -1)
								continue;
							resArray[i] = speed;
						}
					}
				}
				return resArray;
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public string[] ReportPlaton(Coordinates[] arrayTrack, double capture, CancellationPending cancellationPending)
		{
			return Invoker(() =>
			{
				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);
					string[] platon = ((ISignalModuleMap)installedModuleSignalMap.Module).ReportPlaton(zennoDorSignalMap,
						installedModuleSignalMap, arrayTrack, capture);
					// The first module with a non-null result answers the call, and later modules
					// are not asked.
					if(platon != null)
					{
						for(int i = 0; i < platon.Length; i++)
						{
							// Each string missing the ordinal closing "</platon>" suffix gets it
							// appended in the module's own array before it is returned.
							if(!platon[i].EndsWith("</platon>", StringComparison.Ordinal))
							{
								platon[i] += "</platon>";
							}
						}
						return platon;
					}
				}
				return null;
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public string[] ReportStreets(Coordinates[] arrayTrack, double capture, CancellationPending cancellationPending)
		{
			return Invoker(() =>
			{
				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(
					typeof(IDeviceDataHandler)).Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);
					string[] streets = ((ISignalModuleMap)installedModuleSignalMap.Module).ReportStreets(zennoDorSignalMap,
						installedModuleSignalMap, arrayTrack, capture);
					// The first non-null street list in enumeration order is returned; null means
					// no module answered.
					if(streets != null)
						return streets;
				}
				return null;
			}, typeof(IDeviceDataHandler));
		}

		//---------------------------------------------------------------------

		public Coordinates[] GetRouteVectorMap(double startLat, double startLng, double endLat, double endLng,
			SettingsRouteVectorMap settingsRouteVectorMap, CancellationPending cancellationPending)
		{
			return Invoker(() =>
			{
				foreach(InstalledModule installedModuleSignalMap in ZennoDor.EnumeratedInstalledModules(typeof(IDeviceDataHandler)).
					Where(m => m.Module is ISignalModuleMap))
				{
					IZennoDor zennoDorSignalMap = ZennoDor.CreateAutoGRAPHShel(installedModuleSignalMap);
					Coordinates[] vectorMap = ((ISignalModuleMap)installedModuleSignalMap.Module).GetRouteVectorMap(zennoDorSignalMap,
						installedModuleSignalMap, startLat, startLng, endLat, endLng, settingsRouteVectorMap);
					// The first non-null route from the enumerated map modules is returned as is;
					// null means no module produced one.
					if(vectorMap != null)
						return vectorMap;
				}
				return null;
			}, typeof(IDeviceDataHandler));
		}
	}
}
