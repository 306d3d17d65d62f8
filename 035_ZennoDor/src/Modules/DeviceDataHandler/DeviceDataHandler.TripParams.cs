/*
 * Splits one trip's point range into status stages for each status parameter and adds up the
 * count, duration and run per status. When stage info is requested, it also builds per-stage
 * parameter data, addresses and captions. sortData is the entry point: it calls sortDataArray for
 * each DataPackCalcInitObject, in parallel when mvnd is set and there is more than one. For stage
 * info it then calls getAddrNoSurface, setAddrAndTripendVals and fillTripParams in that order.
 * sortDataArray writes stages into a list of 1024-slot chunks, extractSuitablePoints places one
 * point per stage, and getStageInfo copies the stages into a single array. setAddrAndTripendVals
 * then replaces stage point indexes with file values, so address lookups must come before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes;
using DataLoader;
using DryIoc;

// ReSharper disable LoopCanBeConvertedToQuery
// ReSharper disable LocalizableElement
// ReSharper disable lock
// ReSharper disable once CheckNamespace
namespace ZennoDor.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
	{
		/// <summary>
		/// Walks points beginIndex..endIndex, reads each point's status from dpcio.filePelriMex and
		/// records stages: statuses 1..n belong to curve statuses, 0 to the rest. Returns null when
		/// there are no status types, when no usable stage is found, or on cancellation. Otherwise
		/// it returns one TrackStatuses per curve status plus one for status 0, and stage arrays
		/// when needsStageInfo is set.
		/// </summary>
		private static Tuple<TrackStatusesInfo, StageArrays> sortDataArray(DataPackCalcInitObject dpcio,
			int beginIndex, int endIndex, DevPrmInfoExpData mdb, DataArrays data, CancellationToken ct, int tripIndex,
			List<StatusStage[]> stagesList, bool needsStageInfo)
		{
			DeviceParameter statusParameter = dpcio.statusPRM; //status things
			// Only the first switch status is used, and status value 0 is its slot, so at most one
			// entry is built for it.
			int curveStatusTypesCount = dpcio.curveStatuses?.Length ?? 0, switchStatusTypesCount = dpcio.switchStatuses?.Length ?? 0;
			if (switchStatusTypesCount > 1) switchStatusTypesCount = 1;
			if (curveStatusTypesCount + switchStatusTypesCount == 0) return null;
			// udt holds point times and run holds optional per-point run values; when run is null,
			// covered stays zero.
			DateTime[] udt = data.udt;
			double[] udv = data.run;
			// count, duration and covered are indexed by status value: 0 for the switch or gap
			// status, 1..curveStatusTypesCount for curve statuses.
			int[] count = new int[curveStatusTypesCount + 2];
			TimeSpan[] duration = new TimeSpan[curveStatusTypesCount + 2];
			double[] covered = new double[curveStatusTypesCount + 2];
			ValueUpdateType[] uut = dpcio.valueUpdateTypes;
			int[] fileID = dpcio.filePelriMex, stageIndexInfo = dpcio.absStageIndexes, absolutePointIndex = dpcio.absolutePointIndex;
			// from is the first point of the current run (-1 before any run), lastStart is the end
			// of the last recorded stage, and stageAbsIndex is the next free stage slot.
			int from = -1, lastStart = beginIndex, lastStatus = -1, stageAbsIndex = 0;
			bool isStatusSwitch = statusParameter.kind == DeviceParameterKind.Switch;
			// For Switch parameters, the status of point fi is read from the next element of
			// fileID.
			int basa = isStatusSwitch ? 1 : 0;
			bool curveExceeded = statusParameter.kind != DeviceParameterKind.Undefined && statusParameter.kind != DeviceParameterKind.Curve && statusParameter.kind != DeviceParameterKind.Table;
			// When curveExceeded is false, the loop also visits endIndex and a run closes at fi -
			// 1, the last point before the change. Otherwise it closes at fi itself.
			int end = !curveExceeded ? 1 : 0;
			for (int fi = beginIndex, ii = endIndex + end; fi < ii; fi++)
			{
				int fli = fileID[fi + basa];
				if (lastStatus != fli)
				{// статус сменился
					// For Curve, Table and Undefined kinds, a run of status 0 is not recorded
					// here; it becomes part of the gap stage written before the next non-zero run.
					if (from >= 0 && (curveExceeded || lastStatus != 0))
					{// а до этого был curveExceeded или не авращение
						// Stages live in 1024-slot chunks addressed by index >> 10 and index &
						// 1023 (e.g. 1500 → chunk 1, slot 476). A new chunk is added when fewer
						// than 10 free slots remain.
						if (((stagesList.Count << 10) - stageAbsIndex) < 10) stagesList.Add(new StatusStage[1 << 10]);
						int basala = from;
						// A one-point gap whose point begins an array is folded into the new run,
						// so no status-0 stage is written for it.
						if (from - lastStart == 1 && (uut[lastStart] & ValueUpdateType.BeginArray) == ValueUpdateType.BeginArray)
						{
							// в предыдущей точке начало массива
							from = lastStart;
						}
						else if (from - lastStart == 1 && (uut[basala] & ValueUpdateType.EndArray) == ValueUpdateType.EndArray)
						{
							// в предыдущей точке конец массива
							if (stageAbsIndex == 0)
							{ // если в начале неизвестные данные
								// If no stage exists yet, one is first created at lastStart with
								// that point's status, so the one-point gap has a stage to extend.
								StatusStage[] firstStages = stagesList[stageAbsIndex >> 10];
								int fsi = stageAbsIndex & 1023;
								firstStages[fsi].startFileID = lastStart;
								firstStages[fsi].index = (stageIndexInfo[lastStart] + 1) / 2;
								firstStages[fsi].absIndex = stageAbsIndex;
								firstStages[fsi].Status = fileID[lastStart];
								stageAbsIndex++;
								count[fileID[lastStart]]++;
							}
							// A one-point gap that ends an array is appended to the previous
							// stage: its end moves to from, and the gap's time and run go to that
							// stage's status. Setting lastStart = from then suppresses the gap
							// stage below.
							int cbsindex = stageAbsIndex - 1;
							int st = (stagesList[cbsindex >> 10])[cbsindex & 1023].Status;
							(stagesList[cbsindex >> 10])[cbsindex & 1023].endFileID = from;
							duration[st] += udt[from] - udt[lastStart];
							if (udv != null)
							{
								covered[st] += udv[from] - udv[lastStart];
							}
							lastStart = from;
						}
						// Any remaining gap between the last stage and the new run becomes a
						// status-0 stage.
						if (lastStart < from)
						{
							// запись данных о начале области в общий массив
							StatusStage[] stages = stagesList[stageAbsIndex >> 10];
							int si = stageAbsIndex & 1023;
							stages[si].startFileID = lastStart;
							stages[si].endFileID = from;
							// The stage index is (stageIndexInfo + 1) / 2 with integer division,
							// e.g. 3 → 2 and 4 → 2.
							stages[si].index = (stageIndexInfo[lastStart] + 1) / 2;
							stages[si].absIndex = stageAbsIndex;
							stages[si].Status = 0;
							stageAbsIndex++;
							count[0]++;
							duration[0] += udt[from] - udt[lastStart];
							if (udv != null)
							{
								covered[0] += udv[from] - udv[lastStart];
							}
						}
						lastStart = fi - end;
						// The run is skipped only when it both starts at beginIndex and is empty.
						if (beginIndex < from || from < lastStart)
						{
							// запись данных о неподходящей области в общий массив
							StatusStage[] stages = stagesList[stageAbsIndex >> 10];
							int si = stageAbsIndex & 1023;
							stages[si].startFileID = from;
							stages[si].endFileID = lastStart;
							// For Switch parameters the index comes from absolutePointIndex at the
							// run end; otherwise it comes from stageIndexInfo at the run start.
							stages[si].index = (isStatusSwitch ? absolutePointIndex[lastStart] : (stageIndexInfo[basala] + 1)) / 2;
							stages[si].absIndex = stageAbsIndex;
							stages[si].Status = lastStatus;
							stageAbsIndex++;
							count[lastStatus]++;
							duration[lastStatus] += udt[lastStart] - udt[from];
							if (udv != null)
							{
								covered[lastStatus] += udv[lastStart] - udv[from];
							}
						}
					}
					// Every status change starts a new run at fi, whether or not the previous run
					// was recorded.
					lastStatus = fli;
					from = fi;
				}
			}
			// Closes the last open run the same way as inside the loop, except that the run always
			// ends at endIndex.
			if (from >= 0 && (curveExceeded || lastStatus != 0))
			{
				int ded = from;
				if (from - lastStart == 1 && (uut[lastStart] & ValueUpdateType.BeginArray) == ValueUpdateType.BeginArray)
				{
					// в предыдущей точке начало массива
					from = lastStart;
				}
				else if (from - lastStart == 1 && (uut[from] & ValueUpdateType.EndArray) == ValueUpdateType.EndArray)
				{
					// в предыдущей точке конец массива
					if (stageAbsIndex == 0)
					{ // если в начале неизвестные данные
						StatusStage[] firstStages = stagesList[stageAbsIndex >> 10];
						int fsi = stageAbsIndex & 1023;
						firstStages[fsi].startFileID = lastStart;
						firstStages[fsi].index = (stageIndexInfo[lastStart] + 1) / 2;
						firstStages[fsi].absIndex = stageAbsIndex;
						firstStages[fsi].Status = fileID[lastStart];
						stageAbsIndex++;
						count[fileID[lastStart]]++;
					}
					int cbsindex = stageAbsIndex - 1;
					int st = (stagesList[cbsindex >> 10])[cbsindex & 1023].Status;
					(stagesList[cbsindex >> 10])[cbsindex & 1023].endFileID = from;
					duration[st] += udt[from] - udt[lastStart];
					if (udv != null)
					{
						covered[st] += udv[from] - udv[lastStart];
					}
					lastStart = from;
				}
				if (lastStart < from)
				{
					// запись данных о начале области в общий массив
					StatusStage[] stages = stagesList[stageAbsIndex >> 10];
					int si = stageAbsIndex & 1023;
					stages[si].startFileID = lastStart;
					stages[si].endFileID = from;
					stages[si].index = (stageIndexInfo[lastStart] + 1) / 2;
					stages[si].absIndex = stageAbsIndex;
					stages[si].Status = 0;
					stageAbsIndex++;
					count[0]++;
					duration[0] += udt[from] - udt[lastStart];
					if (udv != null)
					{
						covered[0] += udv[from] - udv[lastStart];
					}
				}
				lastStart = endIndex;
				if (from < lastStart)
				{
					// запись данных о неподходящей области в общий массив
					StatusStage[] stages = stagesList[stageAbsIndex >> 10];
					int si = stageAbsIndex & 1023;
					stages[si].startFileID = from;
					stages[si].endFileID = lastStart;
					stages[si].index = (isStatusSwitch ? absolutePointIndex[lastStart] : (stageIndexInfo[ded] + 1)) / 2;
					stages[si].absIndex = stageAbsIndex;
					stages[si].Status = lastStatus;
					stageAbsIndex++;
					count[lastStatus]++;
					duration[lastStatus] += udt[lastStart] - udt[from];
					if (udv != null)
					{
						covered[lastStatus] += udv[lastStart] - udv[from];
					}
				}
			}
			// Whatever follows the last recorded stage up to endIndex becomes a status-0 stage.
			// For example, when every point of a Curve parameter has status 0, lastStart is still
			// beginIndex and the whole range becomes one status-0 stage.
			if (lastStart < endIndex)
			{
				// запись данных о начале области в общий массив
				StatusStage[] stages = stagesList[stageAbsIndex >> 10];
				int si = stageAbsIndex & 1023;
				stages[si].startFileID = lastStart;
				stages[si].endFileID = endIndex;
				stages[si].index = (stageIndexInfo[lastStart] + 1) / 2;
				stages[si].absIndex = stageAbsIndex;
				stages[si].Status = 0;
				stageAbsIndex++;
				count[0]++;
				duration[0] += udt[endIndex] - udt[lastStart];
				if (udv != null)
				{
					covered[0] += udv[endIndex] - udv[lastStart];
				}
			}
			// cnbr counts curve stages. If there are none, a result is still built only when a
			// switch status exists and status-0 stages were found.
			int cnbr = 0;
			for (int i = 1; i <= curveStatusTypesCount; i++)
			{
				cnbr += count[i];
			}
			if (curveStatusTypesCount == 0 || cnbr == 0)
			{
				if (switchStatusTypesCount == 0 || count[0] == 0) return null;
			}
			var stat = new TrackStatuses[curveStatusTypesCount + switchStatusTypesCount];
			// First and last stage. Every count increment comes with a new stage, so passing the
			// check above guarantees stageAbsIndex ≥ 1.
			StatusStage floor = (stagesList[0])[0], ceil = (stagesList[stageAbsIndex - 1 >> 10])[stageAbsIndex - 1 & 1023];
			int q = 0, foundCurveStatus = -1, foundSwitchStatus = -1;
			// Curve status q maps to stage status q + 1. extractSuitablePoints runs here, before
			// getStageInfo, so the copied stages already carry pointIndex and coordinates.
			for (int statusIndex = 1; q < curveStatusTypesCount; q++, statusIndex++)
			{
				var currStatus = dpcio.curveStatuses[q];
				stat[q] = CreateTrackStatusesFunc(true, currStatus.description, currStatus.color,
					currStatus.imageNames, currStatus.imageAlignment,
					extractSuitablePoints(data, stagesList, stageAbsIndex, count[statusIndex], statusIndex, currStatus.imagePosition, ct),
					duration[statusIndex], covered[statusIndex]);
				// foundCurveStatus receives the entry whose stage covers the range start, and
				// foundSwitchStatus the entry whose stage covers the range end.
				if (floor.Status == statusIndex && floor.startFileID == beginIndex) foundCurveStatus = q;
				if (ceil.Status == statusIndex && ceil.endFileID == endIndex) foundSwitchStatus = q;
				if (ct.IsCancellationRequested) return null;
			}
			// The status-0 entry is always last in stat; setAddrAndTripendVals relies on this when
			// it maps status 0 to trackStatuses.Length - 1.
			if (switchStatusTypesCount > 0)
			{
				var currStatus = dpcio.switchStatuses[0];
				stat[q] = CreateTrackStatusesFunc(false, currStatus.description, currStatus.color,
					currStatus.imageNames, currStatus.imageAlignment,
					extractSuitablePoints(data, stagesList, stageAbsIndex, count[0], 0, currStatus.imagePosition, ct),
					duration[0], covered[0]);
				if (floor.Status == 0 && floor.startFileID == beginIndex) foundCurveStatus = q;
				if (ceil.Status == 0 && ceil.endFileID == endIndex) foundSwitchStatus = q;
				if (ct.IsCancellationRequested) return null;
			}
			return new Tuple<TrackStatusesInfo, StageArrays>(new TrackStatusesInfo(stat,
				statusParameter.name, statusParameter.caption, statusParameter.onStatusesDefined,
				foundCurveStatus, foundSwitchStatus), needsStageInfo ? getStageInfo(tripIndex, stagesList, stageAbsIndex, curveStatusTypesCount, switchStatusTypesCount, cnbr, count[0], mdb, data.computeInfo) : null);
		}
		/// <summary>
		/// Builds one TrackStatusesInfo per status parameter, keyed by parameter name. When
		/// stageInfo is given, it also fills stageInfo and merges per-stage switch info into
		/// prmInfos. Returns null when dpcqq is null or nothing matched, and also on cancellation
		/// in the sequential path.
		/// </summary>
		private static SortedDictionary<string, TrackStatusesInfo> sortData(IZennoDor sh, int tripIndex, int beginIndex, int endIndex, DevPrmInfoExpData mdb, DataArrays data,
			ValueUpdateType[] uut, Array[] udq, DataPackCalcInitObject[] dpcqq, SortedDictionary<string, StageArrays> stageInfo, CancellationToken ct, bool mvnd,
			ValuatorInstance<TripFields>[] tripStartParameters, ValuatorInstance<TripFields>[] tripEndParameters, ValuatorInstance<TripFields>[] tripStartTechControlParameters, ValuatorInstance<TripFields>[] tripEndTechControlParameters, string[] typeStage3Renderers, string nameStatusChanger, Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> prmInfos)
		{
			if (dpcqq == null) return null;
			SortedDictionary<string, TrackStatusesInfo> rs = new SortedDictionary<string, TrackStatusesInfo>();
			bool needsStageInfo = stageInfo != null;
			// With mvnd set and several status parameters, each sortDataArray call gets its own
			// stage list, so workers share no stage storage.
			if (mvnd && dpcqq.Length > 1)
			{
				ValInfoLists accVals = new ValInfoLists();
				var startTripParams = new ValuatorInstance<TripFields>[dpcqq.Length][];
				var endTripParams = new ValuatorInstance<TripFields>[dpcqq.Length][];
				var startTechControlTripParams = new ValuatorInstance<TripFields>[dpcqq.Length][];
				var endTechControlTripParams = new ValuatorInstance<TripFields>[dpcqq.Length][];
				var trackStatusesInfos = new TrackStatusesInfo[dpcqq.Length];
				var stageInfoArrays = new StageArrays[dpcqq.Length];

				var results = new Tuple<TrackStatusesInfo, StageArrays>[dpcqq.Length];
				var exceptionWasThrown = false;
				Parallel.For(0, dpcqq.Length, new ParallelOptions
				{
					MaxDegreeOfParallelism = MaxDegreeOfParallelism.CreateTrackStatuses
				}, i =>
				{
					try
					{
						var result = sortDataArray(dpcqq[i], beginIndex, endIndex, mdb,
							data, 
							ct, tripIndex, new List<StatusStage[]>(1024) { new StatusStage[1024] }, needsStageInfo);
						if (result != null)
						{
							results[i] = result;
						}
					}
					catch (OutOfMemoryException)
					{
						// An out-of-memory error in any worker is rethrown after the loop; any
						// other exception just leaves that worker's result null.
						exceptionWasThrown = true;
					}
					catch //когда пользователь нетерпелив
					{ }
				});
				if (exceptionWasThrown){
					throw new OutOfMemoryException();
				}
				// Results are added in dpcqq order, and SortedDictionary.Add throws if two status
				// parameters share a name. getAddrNoSurface runs here, before the second pass,
				// because setAddrAndTripendVals replaces the point indexes it reads.
				for (int i = 0; i < dpcqq.Length; i++)
				{
					if (results[i] != null)
					{
						rs.Add(dpcqq[i].statusPRM.name, results[i].Item1);
						if (needsStageInfo && !ct.IsCancellationRequested)
						{
							getAddrNoSurface(results[i].Item2, data);
							trackStatusesInfos[i] = results[i].Item1;
							stageInfoArrays[i] = results[i].Item2;
						}
					}
				}
				// The second pass runs only when stage info is wanted and no cancellation has been
				// requested so far.
				if (needsStageInfo && !ct.IsCancellationRequested)
				{
					// Each worker gets its own switch-info dictionary; they are merged on one
					// thread below because fillTripParams writes into the shared prmInfos.
					var bs = new Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>>[dpcqq.Length];
					var prprsc = GetInspObjs(mdb.calcPrmsSettings);
					var des = mdb.tabularCrdIndParameters;
					var ddde = mdb.tabularCrdDepParameters;
					var ddd = mdb.tabularTskDepParameters;
					var dsds = mdb.tripParameters;
					// A worker that throws leaves its bs entry and its captured parameter entries
					// null.
					Parallel.For(0, dpcqq.Length, new ParallelOptions
					{
						MaxDegreeOfParallelism = MaxDegreeOfParallelism.CreateTrackStatuses
					}, i =>
						{
							try
							{
								if (trackStatusesInfos[i] != null)
								{
									bs[i] = setAddrAndTripendVals(sh, trackStatusesInfos[i], stageInfoArrays[i], mdb, data, data.aga2Obj, uut, udq, 
										data.usingInTripValues, ct, tripStartParameters, tripEndParameters, tripStartTechControlParameters, tripEndTechControlParameters, 
										typeStage3Renderers, nameStatusChanger, accVals);
									// accVals and the trip calculation arrays are shared by all
									// workers, so these reads take whatever they hold when read.
									startTripParams[i] = tripStartParameters;
									endTripParams[i] = tripEndParameters;
									startTechControlTripParams[i] = tripStartTechControlParameters;
									endTechControlTripParams[i] = tripEndTechControlParameters;
								}
							}
							catch { }
						});
					// Merging, stageInfo registration and valuator disposal all run on one thread
					// after every worker has finished.
					for (int i = 0; i < dpcqq.Length; i++)
					{
						if (stageInfoArrays[i] is not null)
						{
							fillTripParams(prmInfos, bs[i]);
							stageInfo.Add(dpcqq[i].statusPRM.name, stageInfoArrays[i]);
							// Each captured valuator has both its instance and itself disposed.
							for (int j = 0; j < tripStartParameters.Length; j++)
							{
								if (startTripParams[i][j] != null)
								{
									startTripParams[i][j].instance.Dispose();
									startTripParams[i][j].dispose();
								}
								if (endTripParams[i][j] != null)
								{
									endTripParams[i][j].instance.Dispose();
									endTripParams[i][j].dispose();
								}
								if (startTechControlTripParams[i][j] != null)
								{
									startTechControlTripParams[i][j].instance.Dispose();
									startTechControlTripParams[i][j].dispose();
								}
								if (endTechControlTripParams[i][j] != null)
								{
									endTechControlTripParams[i][j].instance.Dispose();
									endTechControlTripParams[i][j].dispose();
								}
							}
						}
					}
				}
			}
			else
			{
				// The sequential path reuses one stage list for every parameter. Each
				// sortDataArray call restarts at slot 0 and overwrites it, and getStageInfo builds
				// a separate array before the next call.
				List<StatusStage[]> stagesList = new List<StatusStage[]>(1024);
				stagesList.Add(new StatusStage[1024]);
				// tfa and tfa2 are passed as outList and outListTCPs, while the parallel path
				// passes only outList.
				var tfa = new ValInfoLists();
				var tfa2 = new ValInfoLists();
				foreach (var dpcio in dpcqq)
				{
					Tuple<TrackStatusesInfo, StageArrays> res = sortDataArray(dpcio, beginIndex, endIndex, mdb, data,
						ct, tripIndex, stagesList, needsStageInfo);
					if (res != null)
					{
						rs.Add(dpcio.statusPRM.name, res.Item1);
						if (needsStageInfo)
						{
							getAddrNoSurface(res.Item2, data);
							var bs = setAddrAndTripendVals(sh, res.Item1, res.Item2, mdb, data, data.aga2Obj, uut, udq, 
								data.usingInTripValues, ct, tripStartParameters, tripEndParameters, tripStartTechControlParameters, tripEndTechControlParameters, 
								typeStage3Renderers, nameStatusChanger, tfa, tfa2);
							fillTripParams(prmInfos, bs);
							stageInfo.Add(dpcio.statusPRM.name, res.Item2);
						}
					}
					// Cancellation here discards everything collected so far, including earlier
					// parameters.
					if (ct.IsCancellationRequested) return null;
				}
			}
			if (rs.Count <= 0) return null;
			return rs;
		}
		/// <summary>
		/// Merges bs into bsm. An unknown outer key takes bs's inner dictionary itself; a known key
		/// gains only the Guid entries it lacks, so existing entries win.
		/// </summary>
		private static void fillTripParams(Dictionary<string, Dictionary<System.Guid, DevSwitchPrmStatusInfo>> bsm, Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> bs)
		{
			foreach(var bse in bs)
			{
				if (bsm.TryGetValue(bse.Key, out Dictionary<Guid, DevSwitchPrmStatusInfo> dic))
				{
					foreach (var bse2 in bse.Value)
					{
						if (!dic.ContainsKey(bse2.Key))
						{
							dic.Add(bse2.Key, bse2.Value);
						}
					}
				}
				else
				{
					bsm.Add(bse.Key, bse.Value);
				}
			}
		}

		/// <summary>
		/// Returns null when there are no stages. Without a switch status only non-zero stages are
		/// kept, and without curve statuses only status-0 stages; in both cases absIndex is
		/// renumbered from 0. With both kinds of status, all stages are copied in order.
		/// </summary>
		private static StageArrays getStageInfo(int index, List<StatusStage[]> stagesList, int stageAbsIndex, int curveStatusTypesCount, int switchStatusTypesCount, int countCurveStatusType, int countMainStatusType, DevPrmInfoExpData mdb, InitComputeInfo valInfo)
		{
			if (stageAbsIndex == 0) return null;
			//список ссылок на файлы каждого этапа
			StatusStage[] sts;
			if (switchStatusTypesCount == 0)
			{
				if (countCurveStatusType == 0)
					return null; //на этом все
				sts = new StatusStage[countCurveStatusType];
				int i = 0, j = 0;
				for (; i < stageAbsIndex; i++)
				{
					if ((stagesList[i >> 10])[i & 1023].Status != 0)
					{
						sts[j] = (stagesList[i >> 10])[i & 1023];
						sts[j].absIndex = j;
						if (++j >= countCurveStatusType) break;
					}
				}
			}
			else
			{
				if (curveStatusTypesCount == 0)
				{
					if (countMainStatusType == 0)
						return null;
					sts = new StatusStage[countMainStatusType];
					int i = 0, j = 0;
					for (; i < stageAbsIndex; i++)
					{
						if ((stagesList[i >> 10])[i & 1023].Status == 0)
						{
							sts[j] = (stagesList[i >> 10])[i & 1023];
							sts[j].absIndex = j;
							if (++j >= countMainStatusType) break;
						}
					}
				}
				else
				{
					sts = new StatusStage[stageAbsIndex];
					int i, j = 0;
					// Copies whole chunks while more stages follow, then the remainder. For
					// example, 1500 stages copy chunk 0 in full and then 476 slots from chunk 1 at
					// offset 1024; 1024 stages skip the loop and give k = 1024.
					for (i = 0; ((i + 1) << 10) < stageAbsIndex; i++)
					{
						Array.Copy((stagesList[i]), 0, sts, j, 1024);
						j += 1024;
					}
					int k = stageAbsIndex - (i << 10);
					if (k > 0)
						Array.Copy(stagesList[i], 0, sts, i * 1024, k);
				}
			}

			InspectedObject[] dsdfds = GetInspObjs(mdb.calcPrmsSettings);
			var tabularCrdIndParameters = mdb.tabularCrdIndParameters;
			var tabularCrdDepParameters = mdb.tabularCrdDepParameters;
			var tabularTskDepParameters = mdb.tabularTskDepParameters;
			var tripParameters = mdb.tripParameters;
			// One slot per parameter: the three tabular groups are counted with the UsingInTrip
			// filter and trip parameters with AllButUsing. addArrays fills the slots in the same
			// order, with k1 as the running position and k2 as the stage count.
			Array[] stagesParams = new Array[
					getParamsNumber(tabularCrdIndParameters, ParametersAddFilter.UsingInTrip) +
					getParamsNumber(tabularCrdDepParameters, ParametersAddFilter.UsingInTrip) +
					getParamsNumber(tabularTskDepParameters, ParametersAddFilter.UsingInTrip) +
					getParamsNumber(tripParameters, ParametersAddFilter.AllButUsing)];
			int k1 = 0;
			int k2 = sts.Length;
			addArrays(tabularCrdIndParameters, stagesParams, dsdfds, valInfo.techControlPrms, ref k1, k2, ParametersAddFilter.UsingInTrip);
			addArrays(tabularCrdDepParameters, stagesParams, dsdfds, valInfo.techControlPrms, ref k1, k2, ParametersAddFilter.UsingInTrip);
			addArrays(tabularTskDepParameters, stagesParams, dsdfds, valInfo.techControlPrms, ref k1, k2, ParametersAddFilter.UsingInTrip);
			addArrays(tripParameters, stagesParams, dsdfds, valInfo.techControlPrms, ref k1, k2, ParametersAddFilter.AllButUsing);
			return new StageArrays()
			{
				tripIndex = index,
				stagesInfoArray = sts,
				stage = stagesParams
			};
		}
		/// <summary>
		/// Fills data.address at each stage's start and end point while the entry is still
		/// LocationAddr.Empty, so a point shared by adjacent stages is looked up once. Does nothing
		/// without addresses or when searchAddrTrip is off. It reads startFileID and endFileID as
		/// point indexes.
		/// </summary>
		private static void getAddrNoSurface(StageArrays stages, DataArrays data)
		{
			if (data.address == null || !data.searchAddrTrip) return;
			var mstDb = (DevPrmInfoExpData)data.computeInfo.prmsInfo;
			LocationAddr[] adr = data.address;
			StatusStage[] ss = stages.stagesInfoArray;
			double dis = mstDb.modComSettings.ABaseThreshold;
			var aa = (AddressBaseAga2.SettingsFindAddressCollection)data.aga2Obj;
			for (int i = 0, length = ss.Length; i < length; i++)
			{
				int start = ss[i].startFileID, end = ss[i].endFileID;
				if (adr[start] == LocationAddr.Empty)
				{
					// The indexed search within ABaseThreshold fills the entry, then
					// trySearchAddress gets that entry and its return value replaces it.
					adr[start].addrID = aa.SearchAddressByLocationIndex(data.crds[start].latitude, data.crds[start].longitude, dis, out adr[start].distance, out adr[start].baseID);
					adr[start] = trySearchAddress(data, start, adr[start], dis);
				}
				if (adr[end] == LocationAddr.Empty)
				{
					adr[end].addrID = aa.SearchAddressByLocationIndex(data.crds[end].latitude, data.crds[end].longitude, dis, out adr[end].distance, out adr[end].baseID);
					adr[end] = trySearchAddress(data, end, adr[end], dis);
				}
			}
		}

		/// <summary>
		/// For each stage, computes the parameter values, stores positions, and swaps point indexes
		/// for file PelriMex. Then it renders captions and copies them to the status points. Afterward
		/// startFileID and endFileID hold file PelriMex, not point indexes.
		/// </summary>
		private static Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> setAddrAndTripendVals(IZennoDor sh, TrackStatusesInfo trackStatuses, StageArrays stageInfoArray, DevPrmInfoExpData ModuleDB, DataArrays data, IDisposable reportManager, ValueUpdateType[] valUpdTypes,
			Array[] uqasto, Array[][] prmsUITArrays, CancellationToken ct, ValuatorInstance<TripFields>[] tripStartParameters, ValuatorInstance<TripFields>[] tripEndParameters, ValuatorInstance<TripFields>[] tripStartTechControlParameters, ValuatorInstance<TripFields>[] tripEndTechControlParameters, string[] typeStage3Renderers, string nameStatusChanger, ValInfoLists outList = null, ValInfoLists outListTCPs = null)
		{
			var prmInfos = new Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>>();
			var tabularCrdIndParameters = ModuleDB.tabularCrdIndParameters;
			var tabularCrdDepParameters = ModuleDB.tabularCrdDepParameters;
			var tabularTskDepParameters = ModuleDB.tabularTskDepParameters;
			var tripParameters = ModuleDB.tripParameters;
			DateTime[] vsdvrv = data.udt;
			int[] filePelriMex = data.fileID;
			StatusStage[] ss = stageInfoArray.stagesInfoArray;
			Array[] stage = stageInfoArray.stage;
			var rendeRenderer = ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<IStageHintRenderer>();
			// Init binds the renderer to this data and status parameter before Render is called in
			// the caption loop.
			rendeRenderer.Init(data, typeStage3Renderers, trackStatuses.name);

			for (int gggg = 0, su = ss.Length; gggg < su; gggg++)
			{
				// start and end are still point indexes here; they index data.address, the update
				// types and the statistics arrays.
				int start = ss[gggg].startFileID, end = ss[gggg].endFileID;
				LocationAddr sAdr = LocationAddr.Empty, eAdr = LocationAddr.Empty;
				if (data.address != null)
				{
					sAdr = data.address[start];
					eAdr = data.address[end];
				}
				UpdateTabularUpdTypes(data, valUpdTypes, start, end);
				// The index returned by CalcStatistics, together with the stage number gggg and
				// the stage count su, is passed to handleSubTripForArea for the trip parameters of
				// this stage.
				int tabularIndex = CalcStatistics(sh, tabularCrdIndParameters, tabularCrdDepParameters, tabularTskDepParameters, true, data, valUpdTypes, start, end, stage, gggg, data.tripWeightSumArrays, data.tripWeightArrays, prmsUITArrays, null, null, null, null, null, null, true);
				handleSubTripForArea(sh, start, end, sAdr, eAdr, tripParameters, data, valUpdTypes, stage, tabularIndex, gggg, su, uqasto, prmsUITArrays, tripStartParameters, tripEndParameters, tripStartTechControlParameters, tripEndTechControlParameters, prmInfos, null, null, ct, outList, outListTCPs);
				// On cancellation the loop stops before rewriting this stage, so this stage and
				// all later ones keep point indexes.
				if (ct.IsCancellationRequested) break;
				ss[gggg].startPos = start;
				ss[gggg].endPos = end;
				// From here on, startPos and endPos keep the point indexes, while startFileID and
				// endFileID hold file values.
				ss[gggg].startFileID = filePelriMex[start];
				ss[gggg].endFileID = filePelriMex[end];
				ss[gggg].startDateTime = vsdvrv[start];
				ss[gggg].endDateTime = vsdvrv[end];
			}
			var sukb3 = ModuleDB.templatesSettings.stagesCaptionTemplate;
			if (!string.IsNullOrWhiteSpace(sukb3))
			{
				for (int i = 0, length = ss.Length; i < length; i++)
				{
					ss[i].caption = rendeRenderer.Render(sh, reportManager, stage, i, sukb3, nameStatusChanger);
					// Status s ≥ 1 maps to entry s - 1 and status 0 to the last entry. statuses is
					// null when extractSuitablePoints created no points, for example with
					// NoPosition.
					var ee = trackStatuses.trackStatuses[ss[i].Status >= 1 ? ss[i].Status - 1 : trackStatuses.trackStatuses.Length - 1].statuses;
					if(ee != null)
					{
						// pointIndex was set by extractSuitablePoints, so the caption lands on
						// this stage's own point.
						ref StatusPoint sp = ref ee[ss[i].pointIndex];
						sp.caption = ss[i].caption?.Trim();
					}
					if (ct.IsCancellationRequested) break;
				}
			}
			return prmInfos;
		}

		/// <summary>
		/// Chooses a stage's coordinate between points first and last: the start, the end, or a
		/// point interpolated at the time or run midpoint.
		/// </summary>
		private static Coordinates calculateCoordinate(DateTime[] dt, double[] dist, Coordinates[] coo, int first, int last, ImagePosition method)
		{
			switch (method)
			{
				case ImagePosition.InStart:
					return coo[first];
				case ImagePosition.Inclusive:
					ref DateTime start = ref dt[first];
					DateTime half = start.AddSeconds((dt[last] - dt[first]).TotalSeconds / 2d);
					int floor = first, ceil = last;
					// найти время между floor и ceil, которое >= half
					while (floor < ceil)
					{
						// The midpoint rounds up so that floor = m always advances; the search
						// ends at the last index whose time is ≤ half.
						int m = floor + ceil + 1 >> 1;
						if (half < dt[m]) ceil = m - 1;
						else floor = m;
					}
					Coordinates floorCoord = new Coordinates(coo[floor].longitude, coo[floor].latitude, coo[floor].altitude);
					int ceiling = floor + 1;
					if (ceiling <= last)
					{
						// Linear interpolation toward the next point by time. For example, points
						// at 4 s and 8 s with half at 5 s move a quarter of the way; equal times
						// keep the floor point.
						double diffF = (dt[ceiling] - dt[floor]).TotalSeconds;
						if (diffF > 0)
						{
							var ceilingCoord = coo[ceiling];
							double diffX = ceilingCoord.longitude - floorCoord.longitude;
							double diffY = ceilingCoord.latitude - floorCoord.latitude;
							double diffZ = ceilingCoord.altitude - floorCoord.altitude;
							double diffH = (half - dt[floor]).TotalSeconds;
							floorCoord.longitude += diffX * diffH / diffF;
							floorCoord.latitude += diffY * diffH / diffF;
							floorCoord.altitude += diffZ * diffH / diffF;
						}
					}
					return floorCoord;
				case ImagePosition.InDistanceMidlePoint:
					// Same search and interpolation, but over data.run values, at the midpoint
					// between the run at first and at last.
					double half3 = (dist[first] + dist[last]) / 2d;
					int floor3 = first, ceil3 = last;
					while (floor3 < ceil3)
					{
						int m = floor3 + ceil3 + 1 >> 1;
						if (half3 < dist[m]) ceil3 = m - 1;
						else floor3 = m;
					}
					Coordinates floorCoord3 = new Coordinates(coo[floor3].longitude, coo[floor3].latitude, coo[floor3].altitude);
					int ceiling3 = floor3 + 1;
					if (ceiling3 <= last)
					{
						double diffF3 = dist[ceiling3] - dist[floor3];
						if (diffF3 > 0)
						{
							var ceilingCoord = coo[ceiling3];
							double diffX = ceilingCoord.longitude - floorCoord3.longitude;
							double diffY = ceilingCoord.latitude - floorCoord3.latitude;
							double diffZ = ceilingCoord.altitude - floorCoord3.altitude;
							double diffH = half3 - dist[floor3];
							floorCoord3.longitude += diffX * diffH / diffF3;
							floorCoord3.latitude += diffY * diffH / diffF3;
							floorCoord3.altitude += diffZ * diffH / diffF3;
							return floorCoord3;
						}
					}
					return floorCoord3;
				case ImagePosition.InEnd:
					return coo[last];
				// Any other position falls back to the start point.
				default:
					return coo[first];
			}
		}

		/// <summary>
		/// Извлечение информации, необходимой для расчёта статусов, но не принадлежащей конкретной реализации расчета
		/// </summary>
		private static StatusPoint[] extractSuitablePoints(DataArrays data,
			List<StatusStage[]> stagesList, int allRelevantTypeStagesInfo,
			int countMainStatusType, int statusValueID,
			ImagePosition imagePositioner, CancellationToken ct)
		{
			// Returns null when no stage has this status.
			if (countMainStatusType == 0) return null;
			Coordinates[] coordinates = data.crds;
			StatusPoint[] basis;
			// NoPosition only stores the start point's coordinate on each matching stage and
			// returns no points.
			if (imagePositioner == ImagePosition.NoPosition)
			{
				if (coordinates != null)
				{
					int i = 0, j = 0;
					for (; i < allRelevantTypeStagesInfo; i++)
					{
						var currStatus = stagesList[i >> 10];
						// 01023 is decimal 1023 because C# has no octal literals, so this is the
						// same slot mask as & 1023.
						int ss = i & 01023;
						if (currStatus[ss].Status == statusValueID)
						{
							int startIndex = currStatus[ss].startFileID;
							currStatus[ss].coordinates = coordinates[startIndex];
							if (++j >= countMainStatusType || ct.IsCancellationRequested) break;
						}
					}
				}
				return null;
			}
			// One point per stage of statusValueID, in stage order; the scan stops after
			// countMainStatusType matches.
			basis = new StatusPoint[countMainStatusType];
			DateTime[] time = data.udt;
			double[] dist = data.run;
			int i2 = 0, j2 = 0;
			for (; i2 < allRelevantTypeStagesInfo; i2++)
			{
				var stage = stagesList[i2 >> 10];
				int ss = i2 & 01023;
				if (stage[ss].Status == statusValueID)
				{
					int beginIndex = stage[ss].startFileID, endIndex = stage[ss].endFileID;
					if (coordinates != null)
					{
						basis[j2].coordinates = stage[ss].coordinates =
							calculateCoordinate(time, dist, coordinates, beginIndex, endIndex, imagePositioner);
					}
					basis[j2].start = time[beginIndex];
					basis[j2].end = time[endIndex];
					basis[j2].index = stage[ss].index;
					// pointIndex links the stage to its point; setAddrAndTripendVals uses it to
					// put the rendered caption on that point.
					stage[ss].pointIndex = j2;
					if (++j2 >= countMainStatusType || ct.IsCancellationRequested) break;
				}
			}
			return basis;
		}
	}
}
