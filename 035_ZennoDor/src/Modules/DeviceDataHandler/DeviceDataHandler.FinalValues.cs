/*
 * Turns a device's computed arrays into a final, latest-state summary for online display, and
 * answers settings queries about the device's parameters and routes. SetFinalValues sizes and
 * fills the final array from the parameter lists and computes statistics over the whole range.
 * When the data is real and has coordinates, it then derives into onlineInfo.finalFields the
 * times, last position, a trail of interpolated points, current park or motion duration,
 * online-track coloring, address and geofence location. It ends by passing everything to
 * handleDevParametersForTrip and publishing the collected per-parameter dictionaries. The query
 * members read settings through the shell provider and return null when settings are short or any
 * step throws.
 */
using GarraTix;
using ZennoDor;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using AddressBaseAga2;
using static ZennoDor.Extenders.MathematicExtenders;

namespace ZennoDor.Modules.DeviceDataHandler;

public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
	/// <summary>
	/// The times of the trail's points behind the last coordinate: the last position and one every 10 seconds
	/// back over a minute.
	/// </summary>
	private static readonly TimeSpan[] trailTimeOffsets =
	{
		TimeSpan.Zero, TimeSpan.FromSeconds(-10), TimeSpan.FromSeconds(-20), TimeSpan.FromSeconds(-30),
		TimeSpan.FromSeconds(-40), TimeSpan.FromSeconds(-50), TimeSpan.FromSeconds(-60)
	};

	#region interface IDeviceDataHandler

	#region SetFinalValues

	/// <summary>
	/// Besides onlineInfo, this writes arrays.final, arrays.searchAddrFinal and possibly
	/// arrays.aga2Obj, and, on request, the color fields of arrays. With fake data no
	/// position-based field of finalFields is touched, but parameters are still computed.
	/// </summary>
	public virtual void SetFinalValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable? aga2GlobalObj, CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancellationToken, ReportProgressPercent? reportProgress, bool disableMultithread) //формирование объекта final
	{

		var sw = new System.Diagnostics.Stopwatch();
		sw.Start();

		var prmsInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;

		// Used both as the exclusive end of the statistics range and as the index read from
		// arrays.address and arrays.crds for the address lookup.
		var itemsCount = harrays.itemsCount - 1; //число эелементов в окончательных данных (может увеличиться, в случае включения расчета серединок)

		var gfArray = GetInspObjs(prmsInfo.calcPrmsSettings); //перегруппированные геозоны

		var tabularCrdIndParameters = prmsInfo.tabularCrdIndParameters;
		var tabularCrdDepParameters = prmsInfo.tabularCrdDepParameters;
		var tabularTskDepParameters = prmsInfo.tabularTskDepParameters;

		var finalParameters = prmsInfo.finalParameters;

		// One slot per parameter passing its filter: the three tabular lists count only those used
		// in final, the final list counts all but those. The addArrays calls below fill the slots
		// in this same order through pos, so their order must match this sum.
		arrays.final = new Array[getParamsNumber(tabularCrdIndParameters, ParametersAddFilter.UsingInFinal) + getParamsNumber(tabularCrdDepParameters, ParametersAddFilter.UsingInFinal) + getParamsNumber(tabularTskDepParameters, ParametersAddFilter.UsingInFinal) + getParamsNumber(finalParameters, ParametersAddFilter.AllButUsing)];

		var pos = 0;

		addArrays(tabularCrdIndParameters, arrays.final, gfArray, arrays.computeInfo.techControlPrms, ref pos, 1, ParametersAddFilter.UsingInFinal);
		addArrays(tabularCrdDepParameters, arrays.final, gfArray, arrays.computeInfo.techControlPrms, ref pos, 1, ParametersAddFilter.UsingInFinal);
		addArrays(tabularTskDepParameters, arrays.final, gfArray, arrays.computeInfo.techControlPrms, ref pos, 1, ParametersAddFilter.UsingInFinal);
		addArrays(finalParameters, arrays.final, gfArray, arrays.computeInfo.techControlPrms, ref pos, 1, ParametersAddFilter.AllButUsing);

		// Values, switch statuses and extra status info, keyed by name and by alias.
		// CalcStatistics and handleDevParametersForTrip fill them, and they are published at the
		// end only if non-empty.
		var final_parametersIndependent = new SortedDictionary<string, object>();
		var final_statusesIndependent = new SortedDictionary<string, DevSwitchPrmStatusInfo>();
		var final_paramsAddInfoIndependent = new SortedDictionary<string, DevPrmAddStatusInfo>();

		var final_parametersIndependentByAlias = new SortedDictionary<string, object>();
		var final_statusesIndependentByAlias = new SortedDictionary<string, DevSwitchPrmStatusInfo>();
		var final_paramsAddInfoIndependentByAlias = new SortedDictionary<string, DevPrmAddStatusInfo>();

		var tabInitValues = CalcWeightArrays(tabularCrdIndParameters, tabularCrdDepParameters, tabularTskDepParameters, arrays, harrays, instance, false); //начальные (по умолчанию) значения параметров, обновляемых при расчете - типо bool? y = null;
		var tabCrdIndInitValues = tabInitValues[0];
		var tabCrdDepInitValues = tabInitValues[1];

		var idIndependentMap = getUsingClassesIndexes(tabularCrdIndParameters, tabularCrdDepParameters, tabularTskDepParameters, false);
		var idIndividualMap = createUsingClassesArrays(idIndependentMap);

		var valueUpdateTypes = new ValueUpdateType[arrays.tabular.Length];

		UpdateTabularUpdTypes(arrays, valueUpdateTypes, 0, itemsCount);

		// Covers items 0 to itemsCount and writes into arrays.final from slot 0; the returned
		// value is passed on unchanged to handleDevParametersForTrip.
		var pos_step = CalcStatistics(shellProvider, tabularCrdIndParameters, tabularCrdDepParameters, tabularTskDepParameters, false, arrays, valueUpdateTypes, 0, itemsCount, arrays.final, 0, tabCrdIndInitValues, tabCrdDepInitValues, idIndividualMap, final_parametersIndependent, final_statusesIndependent, final_paramsAddInfoIndependent, final_parametersIndependentByAlias, final_statusesIndependentByAlias, final_paramsAddInfoIndependentByAlias, true);

		var finalFields = onlineInfo.finalFields;

		var addr = LocationAddr.Empty;

		if (!harrays.fakeData)
		{
			// A negative first index means no items in the range, so only a position is set, taken
			// from the latest DeviceMainRecord among the raw records, with altitude 0.
			if (harrays.firstIndex < 0)
			{
				var devMainRecord = (BINParser.DeviceMainRecord?)arrays.records.LastOrDefault(r => r is BINParser.DeviceMainRecord);

				if (devMainRecord != null)
				{
					finalFields.Coords = new Coordinates(devMainRecord.Longitude, devMainRecord.Latitude, 0.0);
				}
			}
			else
			{
				var udt = arrays.udt;
				finalFields.FirstUDT = udt[harrays.firstIndex];
				finalFields.LastUDT = udt[harrays.lastIndex];
				// the same times in the device's time zone, which the viewers compare with their (local) periods
				var timeZone = arrays.computeInfo.initInfo.timeZoneInfo;
				finalFields.FirstDT = TimeZoneInfo.ConvertTimeFromUtc(finalFields.FirstUDT, timeZone);
				finalFields.LastDT = TimeZoneInfo.ConvertTimeFromUtc(finalFields.LastUDT, timeZone);
				var crdPos = harrays.crdPos;
				if (crdPos != null)
				{
					// crdPos maps coordinate item numbers to indexes in udt and crds;
					// lastItemIndex is the newest coordinate item.
					var lastItemIndex = harrays.crdItemsNum - 1;
					finalFields.FirstCrdUDT = udt[crdPos[0]];
					finalFields.LastCrdUDT = udt[crdPos[lastItemIndex]];
					finalFields.FirstCrdDT = TimeZoneInfo.ConvertTimeFromUtc(finalFields.FirstCrdUDT, timeZone);
					finalFields.LastCrdDT = TimeZoneInfo.ConvertTimeFromUtc(finalFields.LastCrdUDT, timeZone);
					var crds = arrays.crds;
					var crs = harrays.course;

					finalFields.Coords = crds[crdPos[lastItemIndex]];
					// Course, speed, trail, park, motion and online-track data need at least two
					// coordinate items; with one item only Coords is set.
					if (harrays.crdItemsNum >= 2)
					{
						finalFields.Course = crs[lastItemIndex];
						finalFields.Speed = harrays.speed[lastItemIndex];

						var crdInt = harrays.crdInt;
						var dist = harrays.dist;
						var crdCount = trailTimeOffsets.Length;
						var trailCrdsList = new List<Coordinates>(crdCount);
						var trailCrsList = new List<double>(crdCount);

						var j = harrays.crdItemsNum - 2;
						var k = j + 1;
						var i = 0;
						// Walks the trail backwards: i indexes the trailTimeOffsets offsets, j and k are
						// adjacent coordinate items with k = j + 1. When a target time is earlier
						// than item j, both step back together. The loop stops when the offsets
						// run out or j drops below zero, so the trail can have fewer than
						// trailTimeOffsets.Length points.
						while (j >= 0 && i < crdCount)
						{
							// Example: items at times 0, 15 and 30 s, so j=1 and k=2. Offset 0
							// targets 30, and offset -10 targets 20, which lies 5 s after item j.
							// Offset -20 targets 10, which is earlier than item j's 15, so j and k
							// both step back before the point is made.
							var targetTime = finalFields.LastCrdUDT + trailTimeOffsets[i];

							var udt2 = udt[crdPos[j]];
							if (targetTime < udt2)
							{
								j--;
								k--;
								continue;
							}

							var c = crds[crdPos[j]];
							var timeOffset = targetTime - udt2;

							double course;
							// The target falls exactly on item j, so the point is item j itself
							// and only the course needs choosing. With zero distance at j it uses
							// item j's course, and with zero distance at k it uses the previous
							// item's course.
							if (timeOffset == TimeSpan.Zero)
							{
								if (dist[j] > 0.0)
								{
									if (dist[k] > 0.0)
									{
										// Places a point along the segment from j to k at the
										// fraction dist[j]/dist[k] and takes the course from item
										// j-1 toward that point.
										var k2 = dist[j] / dist[k];
										var c2 = crds[crdPos[k]];
										var c3 = new Coordinates(c.longitude + (c2.longitude - c.longitude) * k2, c.latitude + (c2.latitude - c.latitude) * k2, c.altitude + (c2.altitude - c.altitude) * k2);

										// Turns the direction angle, converted from radians to
										// degrees, into a course value; e.g. an angle of 0 gives
										// 450, reduced to 90, and an angle of 90 degrees gives
										// 360, reduced to 0.
										course = 450 - crds[crdPos[j - 1]].DirectionAngle(c3) * 180 / Math.PI;
										if (course >= 360.0)
										{
											course -= 360.0;
										}
									}
									else
									{
										course = crs[j - 1];
									}
								}
								else
								{
									course = crs[j];
								}
							}
							else
							{
								// Linear interpolation by time: a target 5 s after item j with
								// crdInt[k] of 15 s gives k2 = 1/3, moving the point a third of
								// the way toward item k. The course stays item j's.
								var k2 = timeOffset.TotalSeconds / (crdInt[k]).TotalSeconds;
								var c2 = crds[crdPos[k]];
								c.longitude += (c2.longitude - c.longitude) * k2;
								c.latitude += (c2.latitude - c.latitude) * k2;
								c.altitude += (c2.altitude - c.altitude) * k2;
								course = crs[j];
							}

							trailCrdsList.Add(c);
							trailCrsList.Add(course);
							i++;
						}

						// If no trail point was produced, the previous TrailCoords and TrailCourse
						// values stay in place.
						if (trailCrdsList.Any())
						{
							finalFields.TrailCoords = trailCrdsList.ToArray();
							finalFields.TrailCourse = trailCrsList.ToArray();
						}

						if (harrays.parksList != null)
						{
							var lastPark = harrays.parksList.Last();
							// The device counts as still parked only if the last park ends at the
							// newest coordinate item. A park starting at item 0 began before the
							// data window, so its time runs from the window's first index and
							// ParkTimeGreater marks it as a lower bound.
							if (lastPark.lastIndex == lastItemIndex)
							{
								int firstIndex;
								if (lastPark.firstIndex == 0)
								{
									firstIndex = harrays.firstIndex;
									finalFields.ParkTimeGreater = true;
								}
								else
								{
									firstIndex = crdPos[lastPark.firstIndex];
								}

								finalFields.ParkTime = udt[harrays.lastIndex] - udt[firstIndex];
							}
						}

						// Example: motion states Parked, Moving, Moving give FindLastIndex 0, so
						// motionPos becomes 1 and MoveTime runs from udt[1] to the last time. If
						// every state matches the last one, the time runs from the first index and
						// the matching *TimeGreater flag is set.
						var motionType = (MotionState)harrays.motion.Last();

						if (motionType is MotionState.Moving or MotionState.Flight)
						{
							int motionPos = Array.FindLastIndex(harrays.motion, x => x != (byte)motionType);

							if (motionPos < 0)
							{
								motionPos = harrays.firstIndex;

								switch (motionType) //признак превышения длительности
								{
									case MotionState.Moving:
										finalFields.MoveTimeGreater = true;
										break;
									case MotionState.Flight:
										finalFields.FlightTimeGreater = true;
										break;
								}
							}
							else
							{
								motionPos++;
							}

							switch (motionType)
							{
								case MotionState.Moving:
									finalFields.MoveTime = udt[harrays.lastIndex] - udt[motionPos];
									break;
								case MotionState.Flight:
									finalFields.FlightTime = udt[harrays.lastIndex] - udt[motionPos];
									break;
							}

						}

						var trackColoringSettings = prmsInfo.trackColoringSettings;
						var onlineTrack = trackColoringSettings.onlineTrack;

						int creationIndex = -1;

						var techCtrlPrm = findParameterAndCreationIndexByName(tabularCrdIndParameters, tabularCrdDepParameters, tabularTskDepParameters, onlineTrack.parameter, ref creationIndex);

						// Only numeric or date parameters can be read as doubles through
						// getAsDouble, so TimeSpan and String parameters skip the online-track
						// coloring.
						if (techCtrlPrm != null && techCtrlPrm.returnType is not (ReturnType.TimeSpan or ReturnType.String)) //условие значит, что техпараметр скалярный(числовой или дата)
						{
							var values = arrays.tabular[creationIndex];
							var getValue = ArrayOperations.getAsDouble[(int)techCtrlPrm.returnType]; //цикл может выполняться тысячу раз, избавляемся от convert
							var compareValue = onlineTrack.value;
							var opertorIndex = (int)onlineTrack.oper;
							var startPos = -1;
							// A CrdIndependent parameter's values are shifted by one relative to
							// the item index, so one is added when reading them.
							var addition = techCtrlPrm.kind == DeviceParameterKind.CrdIndependent ? 1 : 0; //переход от индекса для полного массива данных к индексу для массива длины count

							// Finds where the trailing run of matching values starts. With values
							// 5, 12, 15, 20, operator "greater" and value 10, indexes 3, 2 and 1
							// match and index 0 stops the loop, so startPos is 1. If the last
							// value fails, startPos stays -1.
							for (var index = itemsCount - 1; index >= 0; index--)
							{
								var value = getValue(values, index + addition);

								if(!CompareOperations.compare[opertorIndex](value, compareValue))
								{
									break;
								}

								startPos = index;
							}

							if (startPos >= 0)
							{
								// Two colorings are built from the same parameters and geofences:
								// one from the first configured track coloring, and one from the
								// cursor coloring for the cursor colors.
								BuildTrackColoring(prmsInfo.tabularCrdIndParameters,
									prmsInfo.tabularCrdDepParameters,
									prmsInfo.tabularTskDepParameters,
									arrays.computeInfo.initInfo.gfArray,
									arrays.valArrays,
									arrays.tabular,
									trackColoringSettings.colouringArray.First().Сolouring,
									out var colorBy,
									out var color,
									out var colors,
									out var variants,
									out var conditions);

								BuildTrackColoring(prmsInfo.tabularCrdIndParameters,
									prmsInfo.tabularCrdDepParameters,
									prmsInfo.tabularTskDepParameters,
									arrays.computeInfo.initInfo.gfArray,
									arrays.valArrays,
									arrays.tabular,
									arrays.computeInfo.cursorColoring,
									out var colorBy2,
									out var color2,
									out var colours2,
									out var variants2,
									out var conditions2);

								BuildSwitches(prmsInfo.tabularCrdIndParameters,
									prmsInfo.tabularCrdDepParameters,
									prmsInfo.tabularTskDepParameters,
									arrays.tabular,
									out var initColorStr,
									arrays.valArrays,
									arrays.computeInfo.initInfo.gfArray);

								// Both color arrays have one entry per item; track colors start as
								// a copy of the navigation map colors when those exist, otherwise
								// as default colors.
								var trackColors = new Color[itemsCount];
								var cursorColors = new Color[itemsCount];
								if (harrays.naviMapColors != null)
								{
									Array.Copy(harrays.naviMapColors, trackColors, trackColors.Length);
								}

								// Builds trip info for the online run from startPos to the last
								// index, capped by the track maximum duration in minutes. It runs
								// multithreaded only when the caller allows it and the module
								// settings enable it.
								finalFields.OnlineTripInfo =
								BuildTripInfo(
								shellProvider,
								0,
								startPos,
								harrays.lastIndex,
								prmsInfo,
								arrays,
								harrays,
								null,
								null,
								trackColors,
								colorBy,
								color,
								colors,
								variants,
								conditions,
								cursorColors,
								colorBy2,
								color2,
								colours2,
								variants2,
								conditions2,
								null,
								0,
								null,
								null,
								null,
								TimeSpan.FromMinutes(trackColoringSettings.trackMaxDuration),
								initColorStr,
								null,
								cancellationToken,
								!disableMultithread && prmsInfo.modComSettings.multithreaded,
								null,
								null,
								null,
								null,
								arr_columnNameAdd,
								str_Error,
								new Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>>(),
								false,
								null,
								false);

								// On request, the colors just built and the run's start become the
								// arrays' own track and cursor coloring.
								if (setTrackColorByOnlineTrack)
								{
									arrays.colorStartPos = startPos;
									arrays.trackColor = trackColors;
									arrays.cursorColor = cursorColors;
								}


							}
						}

					}

					{
						// Address search is needed only if some final parameter is flagged as an
						// address index.
						arrays.searchAddrFinal = finalParameters.Any(i => (i.flags & DeviceParameterFlags.IsAddressIndex) != 0);

						if (arrays.address != null)
						{
							addr = arrays.address[itemsCount];
						}

						// A precomputed address is used when present; a lookup runs only if none
						// was found and an address is needed.
						if (addr == LocationAddr.Empty && arrays.searchAddrFinal)
						{
							if (arrays.aga2Obj == null)
							{
								// The address object is created once and kept in arrays,
								// preferring the global object passed in over a new one from the
								// shell provider.
								arrays.aga2Obj = aga2GlobalObj ?? shellProvider.CreateAga2Obj(true);
							}

							if (arrays.aga2Obj != null)
							{
								var threshold = prmsInfo.modComSettings.ABaseThreshold;

								// The first search fills the address id, distance and base id from
								// the coordinates within the module's threshold; trySearchAddress
								// then returns the final address from that result.
								addr.addrID = ((SettingsFindAddressCollection)arrays.aga2Obj).SearchAddressByLocationIndex(crds[itemsCount].latitude, crds[itemsCount].longitude, threshold, out addr.distance, out addr.baseID);

								addr = trySearchAddress(arrays, itemsCount, addr, threshold);
							}
						}
					}

					var location = Location.Empty;

					// Geofence statuses are read only for coordinate-dependent instances; a key
					// missing from gfStatuses leaves that field at its default.
					if (instance is CrdDependentFields gFindicators)
					{
						if (arrays.computeInfo.initInfo.gfStatuses != null)
						{
							arrays.computeInfo.initInfo.gfStatuses.TryGetValue(gFindicators.GF1, out location.gf1);
							arrays.computeInfo.initInfo.gfStatuses.TryGetValue(gFindicators.GF2, out location.gf2);
							arrays.computeInfo.initInfo.gfStatuses.TryGetValue(gFindicators.GF3, out location.gf3);
							arrays.computeInfo.initInfo.gfStatuses.TryGetValue(gFindicators.GF4, out location.gf4);
						}
					}

					location.addr = addr;
					location.crds = finalFields.Coords;
					finalFields.Location = location;
				}
			}
		}
		// Runs in every case, including fake data and empty ranges, with whatever finalFields and
		// address were set above.
		handleDevParametersForTrip(shellProvider, finalFields, addr, finalParameters, arrays, valueUpdateTypes, itemsCount, pos_step, instance, idIndividualMap, idIndependentMap, final_parametersIndependent, final_statusesIndependent, final_paramsAddInfoIndependent, final_parametersIndependentByAlias, final_statusesIndependentByAlias, final_paramsAddInfoIndependentByAlias);

		sw.Stop();
		var elapsed = sw.Elapsed;

		// The elapsed time covers the whole method up to here, including trip info and address
		// lookup.
		onlineInfo.finalFields.FinalCompTime = elapsed;
		onlineInfo.final = arrays.final;

		// Empty dictionaries are not assigned, so onlineInfo keeps whatever it held before for
		// that field.
		if (final_parametersIndependent.Any())
		{
			onlineInfo.finalParams = final_parametersIndependent;
		}
		if (final_statusesIndependent.Any())
		{
			onlineInfo.finalStatuses = final_statusesIndependent;
		}
		if (final_paramsAddInfoIndependent.Any())
		{
			onlineInfo.finalParamsAddInfo = final_paramsAddInfoIndependent;
		}
		
		if (final_parametersIndependentByAlias.Any())
		{
			onlineInfo.finalParamsByAlias = final_parametersIndependentByAlias;
		}
		if (final_statusesIndependentByAlias.Any())
		{
			onlineInfo.finalStatusesByAlias = final_statusesIndependentByAlias;
		}
		if (final_paramsAddInfoIndependentByAlias.Any())
		{
			onlineInfo.finalParamsAddInfoByAlias = final_paramsAddInfoIndependentByAlias;
		}
	}

	#endregion

	#region SetImages

	/// <summary>
	/// Does nothing; no images are set for this device type.
	/// </summary>
	public virtual void SetImages(IZennoDor shellProvider, DataArrays arrays, OnlineInfo onlineInfo)
	{


	}

	#endregion

	#region GetTechControlPrms

	/// <summary>
	/// Always returns null: no technical-control parameters are supplied by this handler.
	/// </summary>
	public virtual DevPrmInfo[]? GetTechControlPrms(IZennoDor shellProvider, Guid guid)
	{

		return null;
	}

	#endregion

	#region GetTrackPointsForArea

	ImplementTrack[] IDeviceDataHandler.GetTrackPointsForArea(IZennoDor? shellProvider, DataArrays? arrays, HandlerArrays? harrays)
	{
		var prmsInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;

		// Builds implement tracks over all items from 0 to itemsCount-1, split by the configured
		// track maximum duration in minutes.
		return BuildImplementTracks(0, harrays.itemsCount - 1, prmsInfo, arrays, harrays, TimeSpan.FromMinutes(prmsInfo.trackColoringSettings.trackMaxDuration), true, -1);
	}

	#endregion

	#region GetDevPrmsGroupInfoArray

	DevPrmsGroupInfo[]? IDeviceDataHandler.GetDevPrmsGroupInfoArray(IZennoDor? shellProvider, Guid guid, DevPrmsType prmsType, ImagesSize imagesSize)
	{

		DevPrmsGroupInfo[]? info = null;
		try
		{
			// Module settings come from the first entry of the flat module settings; the method
			// returns null if they are missing or anything throws.
			var moduleSettings = (ModComSettings?)shellProvider.GetMySettings(SettingsType.flat, ElementType.module, Guid.Empty, InheritType.full)[0];

			if (moduleSettings != null)
			{
				var calcPrmsSettings = shellProvider.GetMySettings(SettingsType.onlineinfo, ElementType.device, guid, InheritType.full);
				// The device's online-info settings must have at least two entries; the first is
				// read as the parameter calculation settings.
				if (calcPrmsSettings != null && calcPrmsSettings.Length >= 2)
				{
					// inspect returns a pair, and this method takes its first part, the group info
					// array.
					info = inspect(guid, prmsType, moduleSettings, (CalcPrmsSettings?)calcPrmsSettings[0], null).Item1;
				}
			}
		}
		catch
		{
			info = null;
		}
		return info;
	}

	#endregion

	#region GetDevPrmsGroupInfoTreeListNodes

	DevPrmTreeListNode[]? IDeviceDataHandler.GetDevPrmsGroupInfoTreeListNodes(IZennoDor? shellProvider, Guid guid, DevPrmsType prmsType, ImagesSize imagesSize)
	{
		DevPrmTreeListNode[]? info = null;
		try
		{
			var moduleSettings = (ModComSettings?)shellProvider.GetMySettings(SettingsType.flat, ElementType.module, Guid.Empty, InheritType.full)[0];

			if (moduleSettings != null)
			{
				var calcPrmsSettings = shellProvider.GetMySettings(SettingsType.onlineinfo, ElementType.device, guid, InheritType.full);
				if (calcPrmsSettings != null && calcPrmsSettings.Length >= 2)
				{
					// Same settings lookup as GetDevPrmsGroupInfoArray, but it takes the second
					// part of inspect's pair, the tree list nodes.
					info = inspect(guid, prmsType, moduleSettings, (CalcPrmsSettings?)calcPrmsSettings[0], null).Item2;
				}
			}
		}
		catch
		{
			info = null;
		}
		return info;
	}

	#endregion

	#region GetDevPrmsRouteInfoArray

	DevPrmsRouteInfo[]? IDeviceDataHandler.GetDevPrmsRouteInfoArray(IZennoDor shellProvider, Guid guid)
	{

		DevPrmsRouteInfo[]? info = null;
		try
		{
			var ds = shellProvider.GetMySettings(SettingsType.onlineinfo, ElementType.device, guid, InheritType.full);
			// The settings must have at least five entries, and the third entry is read as the
			// routes settings; any exception yields null.
			if (ds != null && ds.Length >= 5)
			{
				info = getDevPrmsRouteInfo((RoutesSettings?)ds[2]);
			}
		}
		catch
		{
			info = null;
		}
		return info;
	}

	private DevPrmsRouteInfo[]? getDevPrmsRouteInfo(RoutesSettings? routesSettings)
	{


		// No routes settings or no route list gives null rather than an empty array.
		if (routesSettings == null ||
			routesSettings.RoutesList == null)
		{
			return null;
		}

		// One entry per route, in list order.
		var collection = new DevPrmsRouteInfo[routesSettings.RoutesList.Count];

		for (var i = 0; i < routesSettings.RoutesList.Count; ++i)
		{
			var route = routesSettings.RoutesList[i];
			Guid[]? zone = null;

			if (route.GeoFences != null)
			{
				// The route's geofence ids are copied into a new array; routes without geofences
				// get null.
				zone = route.GeoFences.ToArray();
			}

			collection[i] = new DevPrmsRouteInfo(route.RouteGuid, route.RouteReserveGuid, route.caption, zone);
		}

		return collection;
	}

	#endregion
	#endregion
}
