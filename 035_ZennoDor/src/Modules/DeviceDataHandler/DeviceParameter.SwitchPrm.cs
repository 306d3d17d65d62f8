/*
 * Computes one switch-type device parameter over a column of samples. Each row is mapped to a
 * status index, with 0 meaning off, and running switch counts, switch-type codes, accumulated
 * on-time and motohours are written into the sibling arrays of the same tabular block. When the
 * parameter has dynamic statuses, a setup phase first builds a list of status descriptors and a
 * dictionary from raw value to status index, and the row loop resolves each value through that
 * dictionary. Otherwise the status comes from the configured comparison thresholds or from a plain
 * empty/non-empty test. A closing pass flags adjacent rows whose values also satisfy the
 * neighbouring status's condition, and the descriptor array from the setup phase is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler;

public sealed partial class DeviceParameter : DeviceParametersGroup
{
	///<summary>Performs an iteration of switch (binary) device parameter's calculation.</summary>
	///<param name="activator">Activator.</param>
	///<param name="computeInfo">Computation info object.</param>
	static DevSwitchPrmStatusInfo[] SwitchPrm(IZennoDor activator, DeviceParameter data, DataArrays computeInfo, HandlerArrays handlerInfo, int I2,
		Dictionary<PeriodicID<string>, SortedSet<GroupOrElementInfo>> localToolStatuses,
		Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> localEqpStatuses,
		ElementType eTypeNoEmptyT
	)
	{
		// I2 is the index of this parameter's value column inside computeInfo.tabular, and the six
		// slots after it hold its companion output arrays, which the casts below rely on. Row hz
		// of every array used here, including time stamps, intervals and run values, refers to the
		// same sample.
		var allUDTs = computeInfo.udt;
		var allIntervals = handlerInfo.interval;
		var allCrdPositions = handlerInfo.crdPos;
		var allRuns = computeInfo.run;
		var alldt = computeInfo.tabular;
		var array = alldt[I2];
		// Slot I2+1 holds per-row update flags; only the closing pass writes to it.
		var StatusesArr = alldt[I2 + 1] as ValueUpdateType[];
		var length = array.Length;
		// The getters are chosen by the column's declared data type. getter is used only by the
		// default branch of the plain on/off test, getterAsDouble by the threshold comparisons,
		// and mainConvert by the masked lookup.
		var getter = ArrayOperations.operatorCreators[(int) data.ParameterColumnDataType](array);
		var getterAsDouble = ArrayOperations.getAsDouble[(int) data.ParameterColumnDataType];
		var mainConvert = ArrayOperations.getAsLong[(int) data.ParameterColumnDataType];
		var settings = data.settings as SwitchSettings;
		var dynamicStatuses = data.hasDynamicStatuses;
		var onStatuses = settings.onStatuses;
		// CompareOper[k] is the comparison for onStatuses[k], so a row with status index k+1
		// always pairs with CompareOper[k]. An empty list is turned into null so later code can
		// test for thresholds with a single null check.
		var CompareOper = new List<Func<double, double, bool>>();
		if (onStatuses.Count == 0)
			onStatuses = null;
		else
			for (int hz = 0; hz < onStatuses.Count; hz++)
				CompareOper.Add(CompareOperations.compare[(int) onStatuses[hz].oper]);
		// Output slots: I2+2 running switch counts, I2+3 accumulated on-time, I2+4 accumulated
		// motohours, I2+5 per-row status index, I2+6 running switch-type code. The time and
		// motohour slots may be null and are then skipped.
		var switches = alldt[I2 + 2] as int[];
		var switchesDefinedTypes = alldt[I2 + 6] as int[];
		var switchTimes = alldt[I2 + 3] as TimeSpan[];
		var switchMotohours = alldt[I2 + 4] as double[];
		// Motohours are accumulated only when both the handler's coordinate positions and the
		// motohour output array exist.
		var needMoto = allCrdPositions != null && switchMotohours != null;
		var statusIndexes = alldt[I2 + 5] as int[];//Means conforming to the first applicable statuses.
		var gfStatuses = computeInfo.computeInfo.initInfo.gfStatuses;
		// prewSwitchesDefinedType starts at 1 and only grows by the codes produced at switches;
		// nextSwitchesDefinedType carries the code of the current row's switch.
		int prewSwitchValue = 0, switchesCount = 0, prewSwitchesDefinedType = 1, nextSwitchesDefinedType = 0;
		TimeSpan sumTimes = TimeSpan.Zero;
		double lastCorrdRun = 0, sumMoto = 0;

		// The as-casts give typed views of the one value column; the branches below index only the
		// view selected by data.returnType.
		var boolArr = array as bool[];
		var intArr = array as int[];
		var longArr = array as long[];
		var timeSpanArr = array as TimeSpan[];
		var guidArr = array as Guid[];
		var quadroArr = array as Quadro<Guid>[];
		var stringArr = array as string[];
		var imageArr = array as System.Drawing.Image[];
		var coordArr = array as Coordinates[];
		var locationArr = array as Location[];
		// Reusable lookup key for custom statuses when the column holds single GUIDs; only q1 is
		// overwritten per row, the other components keep the values of Quadro<Guid>.Empty.
		var gfKey = Quadro<Guid>.Empty;
		// Value-to-status dictionaries; a key missing from the selected one leaves the row at 0
		// (off). Each setup branch below creates at most one of them.
		Dictionary<int, int> localIntegersData = null;
		Dictionary<long, int> localLongIntegersData = null;
		Dictionary<Guid, int> localGuidData = null;
		Dictionary<Quadro<Guid>, int> localQuadroData = null;
		Dictionary<string, int> localStringData = null;
		Dictionary<System.Drawing.Image, int> localImageData = null;
		// Bit mask filled by CreateSwitchStatuses and applied to each converted value before
		// lookup.
		long mask = 0L;
		DevSwitchPrmStatusInfo[] res = null;
		if (dynamicStatuses)
		{
			var onSettings = settings;
			// Setup phase: each statuses mode builds its status descriptors and fills the matching
			// dictionary. Unsupported return types fall through with no dictionary and a null
			// result.
			switch (onSettings.onStatusesDefined)
			{
				case StatusesDefinedType.RouteCompliance:
				case StatusesDefinedType.ActionMeasureSeries:
				case StatusesDefinedType.ResPerMeasurement_ActionMeasureSeries:
					{
						// Only the first off status is consulted; without one, the off test
						// defaults to NotEqual against double.MinValue.
						var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
						var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
						switch (data.returnType)
						{
							case ReturnType.Integer:
								{
									localIntegersData = new();
									var value = offstatus != null ? offstatus.value : double.MinValue;
									var prmsInfo = (DevPrmInfoExpData) computeInfo.computeInfo.prmsInfo;
									// The type list passed in depends on the mode: RouteCompliance
									// uses types, ResPerMeasurement_ActionMeasureSeries uses
									// implementTypes, and ActionMeasureSeries uses routeTypes.
									res = DeviceDataHandler.SwitchPrmIntTypes(intArr, ref localIntegersData, data.format, e => IsOffStatus(e, currentValue, value),
										onSettings.onStatusesDefined == StatusesDefinedType.RouteCompliance ? prmsInfo.modComSettings.types :
										onSettings.onStatusesDefined == StatusesDefinedType.ResPerMeasurement_ActionMeasureSeries ? prmsInfo.modComSettings.implementTypes :
										prmsInfo.modComSettings.routeTypes);
								}
								break;
							case ReturnType.LongInteger:
								{
									localLongIntegersData = new();
									var value = offstatus != null ? offstatus.value : double.MinValue;
									var prmsInfo = (DevPrmInfoExpData) computeInfo.computeInfo.prmsInfo;
									res = DeviceDataHandler.SwitchPrmLongTypes(longArr, ref localLongIntegersData, data.format, e => IsOffStatus(e, currentValue, value),
										onSettings.onStatusesDefined == StatusesDefinedType.RouteCompliance ? prmsInfo.modComSettings.types :
										onSettings.onStatusesDefined == StatusesDefinedType.ResPerMeasurement_ActionMeasureSeries ? prmsInfo.modComSettings.implementTypes :
										prmsInfo.modComSettings.routeTypes);
								}
								break;
							default:
								break;
						}
					}
					break;
				// Number columns use the numeric off test with double.MinValue as the default
				// compared value; GUID, string, image and location columns default it to 0.
				case StatusesDefinedType.AppliedTool:
					switch (data.returnType)
					{
						case ReturnType.Integer:
							{
								localIntegersData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : double.MinValue;
								res = DeviceDataHandler.CreateValueStatuses(intArr, ref localIntegersData, data.format, e => IsOffStatusNumber(e, currentValue, value), onSettings.image);
							}
							break;
						case ReturnType.LongInteger:
							{
								localLongIntegersData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : double.MinValue;
								res = DeviceDataHandler.CreateValueStatuses(longArr, ref localLongIntegersData, data.format, e => IsOffStatusNumber(e, currentValue, value), onSettings.image);
							}
							break;
						case ReturnType.Guid:
							{
								localGuidData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : 0D;
								res = DeviceDataHandler.CreateValueStatuses(guidArr, ref localGuidData, data.format, e => IsOffStatus(e, currentValue, value), onSettings.image);
							}
							break;
						case ReturnType.String:
							{
								localStringData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : 0D;
								res = DeviceDataHandler.CreateValueStatuses(stringArr, ref localStringData, data.format, e => IsOffStatus(e, currentValue, value), onSettings.image);
							}
							break;
						case ReturnType.Image:
							{
								localImageData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : 0D;
								res = DeviceDataHandler.CreateValueStatuses(imageArr, ref localImageData, data.format, e => IsOffStatus(e, currentValue, value), onSettings.image);
							}
							break;
						case ReturnType.Location:
							{
								localIntegersData = new();
								var offstatus = onSettings.offStatus != null && onSettings.offStatus.Count > 0 ? onSettings.offStatus[0] : null;
								var currentValue = offstatus != null ? offstatus.oper : Operator.NotEqual;
								var value = offstatus != null ? offstatus.value : 0D;
								// Locations are keyed by address ID in the integer dictionary,
								// matching the addr.addrID lookup in the row loop; the off status
								// caption is passed along, or an empty string when there is none.
								res = DeviceDataHandler.SwitchPrmLocation(locationArr, ref localIntegersData, data.format, e => IsOffStatus(e, currentValue, value), onSettings.image, computeInfo, offstatus != null ? offstatus.caption : string.Empty);
							}
							break;
						default:
							break;
					}
					break;
				case StatusesDefinedType.ActionMeasureSeries_AppliedToolStatus:
					localLongIntegersData = new();
					// Without thresholds the dictionary stays empty, res stays null and every row
					// resolves to 0.
					if (onStatuses == null)
						break;
					res = DeviceDataHandler.CreateSwitchStatuses(array, mainConvert, onStatuses, ref mask, ref localLongIntegersData);
					break;
				case StatusesDefinedType.AppliedToolColor:
				case StatusesDefinedType.ResPerMeasurement_AppliedToolStatus:
				case StatusesDefinedType.MeasurementPropertyStatus:
				case StatusesDefinedType.AppliedToolColor_AppliedToolStatus:
					{
						// This group only handles GUID and Quadro columns; any other type leaves
						// res null and all rows at 0.
						if (data.returnType != ReturnType.Guid && data.returnType != ReturnType.Quadro)
							break;
						var colorHandler = new GetImageProps(activator.GetImageProps);
						var strHue = settings.offStatus != null && settings.offStatus.Count > 0 ? settings.offStatus[0].image : string.Empty;
						// Descriptors are appended in a fixed order: equipment statuses, tool
						// statuses, then values found only in the column. Dictionary entries store
						// newAT.Count right after each append, which is the 1-based position of
						// that descriptor.
						var newAT = new List<DevSwitchPrmStatusInfo>(localToolStatuses.Count + localEqpStatuses.Count);
						var defType = settings.onStatusesDefined;
						// The parameter's element type overrides the configured mode, and
						// searchType is then derived back from it, so an Equipment parameter
						// always searches Equipment colors. A mode outside the three mapped ones
						// gives ElementType.Undefined.
						switch (eTypeNoEmptyT)
						{
							case ElementType.Tool:
								defType = StatusesDefinedType.AppliedToolColor;
								break;
							case ElementType.Equipment:
								defType = StatusesDefinedType.ResPerMeasurement_AppliedToolStatus;
								break;
							case ElementType.ActionMeasureSeries:
								defType = StatusesDefinedType.MeasurementPropertyStatus;
								break;
							default:
								break;
						}
						var searchType = defType switch
						{
							StatusesDefinedType.AppliedToolColor => ElementType.Tool,
							StatusesDefinedType.ResPerMeasurement_AppliedToolStatus => ElementType.Equipment,
							StatusesDefinedType.MeasurementPropertyStatus => ElementType.ActionMeasureSeries,
							_ => ElementType.Undefined,
						};
						if (data.returnType == ReturnType.Guid)
						{
							localGuidData = new();
							// One descriptor per equipment group, named after its first entry;
							// every element of the group maps to it, and an element already mapped
							// by an earlier group keeps its first position.
							foreach (var gAt in localEqpStatuses)
							{
								var key = gAt.Value.First().Key;
								var customName = gAt.Value.First().Value;
								var customHue = 0;
								var hueValue = data.graphColor;
								var defImg = strHue;
								// Color overrides are looked up only for elements with a parent. A
								// non-zero custom hue replaces the graph color, and the returned
								// image replaces the off-status image whenever an override exists,
								// even with a zero hue.
								if (key.Parent != null)
								{
									var localHueHighlightedHue = colorHandler(searchType, key.GUID);
									if (localHueHighlightedHue != null)
									{
										customHue = localHueHighlightedHue.hue;
										if (customHue != 0)
											hueValue = customHue;
										defImg = localHueHighlightedHue.image;
									}
								}
								// Tools get their name from GetName; other element types use their
								// stored name.
								var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(searchType == ElementType.Tool ? DeviceDataHandler.GetName(activator, key) : key.Name, hueValue, defType, Operator.Equal, 0D, defImg, customHue);
								temp.ID = key.GUID;
								temp.identifier = customName;
								newAT.Add(temp);
								foreach (var keyOfGAt in gAt.Value.Keys)
									if (!localGuidData.ContainsKey(keyOfGAt.GUID))
										localGuidData.Add(keyOfGAt.GUID, newAT.Count);
							}
							// Tool groups are sorted sets, so First() gives the smallest element
							// by the set's ordering, which supplies the descriptor's name and ID;
							// tool descriptors get no custom identifier.
							foreach (var gAt in localToolStatuses)
							{
								var key = gAt.Value.First();
								var customHue = 0;
								var hueValue = data.graphColor;
								var defImg = strHue;
								if (key.Parent != null)
								{
									var localHueHighlightedHue = colorHandler(searchType, key.GUID);
									if (localHueHighlightedHue != null)
									{
										customHue = localHueHighlightedHue.hue;
										if (customHue != 0)
											hueValue = customHue;
										defImg = localHueHighlightedHue.image;
									}
								}
								var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(searchType == ElementType.Tool ? DeviceDataHandler.GetName(activator, key) : key.Name, hueValue, defType, Operator.Equal, 0D, defImg, customHue);
								temp.ID = key.GUID;
								newAT.Add(temp);
								foreach (var keyOfGAt in gAt.Value)
									if (!localGuidData.ContainsKey(keyOfGAt.GUID))
										localGuidData.Add(keyOfGAt.GUID, newAT.Count);
							}
							// Third source: GUIDs in the column that neither group covered are
							// resolved through the time-indexed captions for defType, each giving
							// one more descriptor.
							var toolsCaptions = selectProp(computeInfo.computeInfo.initInfo, defType);
							for (int hz = 0; hz < guidArr.Length; hz++)
							{
								var iD = guidArr[hz];
								// Empty GUIDs, already mapped GUIDs and GUIDs without a caption
								// history are skipped and stay at status 0 unless mapped
								// elsewhere.
								if (iD == Guid.Empty || localGuidData.ContainsKey(iD) || !toolsCaptions.TryGetValue(iD, out var data1))
									continue;
								var localAt = data1.Entries;
								if (localAt.Length == 0)
									continue;
								var currentT = allUDTs[hz];
								// Takes the entry at or before the row's time stamp and rejects it
								// unless the time lies in [startDT, endDT); an entry without endDT
								// is open-ended. For example, an entry from 10:00 to 12:00 applies
								// to a row at 11:59 but not to one at 12:00.
								var index = data1.GetNearestEntryIndex(currentT, PositionType.Previous);
								var dproperty = localAt[index];
								var localstartDT = dproperty.startDT;
								if (Nullable.Compare<DateTime>(currentT, localstartDT) < 0 || (dproperty.endDT.HasValue && currentT.CompareTo(dproperty.endDT.Value) >= 0))
									continue;
								var Value1 = (Tuple<GroupOrElementInfo, string>) dproperty.value;
								var key = Value1.Item1;
								var customName = Value1.Item2;
								var customHue = 0;
								var hueValue = data.graphColor;
								var defImg = strHue;
								// Unlike the group loops, the color override is requested here
								// without a parent check.
								var localHueHighlightedHue = colorHandler(searchType, key.GUID);
								if (localHueHighlightedHue != null)
								{
									customHue = localHueHighlightedHue.hue;
									if (customHue != 0)
										hueValue = customHue;
									defImg = localHueHighlightedHue.image;
								}
								var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(searchType == ElementType.Tool ? DeviceDataHandler.GetName(activator, key) : key.Name, hueValue, defType, Operator.Equal, 0D, defImg, customHue);
								temp.ID = key.GUID;
								temp.identifier = customName;
								newAT.Add(temp);
								// The column GUID itself becomes the key, so later rows with it
								// reuse this descriptor and skip the lookup.
								localGuidData.Add(iD, newAT.Count);
							}
						}
						else if (data.returnType == ReturnType.Quadro)
						{
							// Same three-stage build as the GUID branch, but the column holds
							// Quadro values and the third stage resolves each component
							// separately.
							localQuadroData = new();
							foreach (var gAt in localEqpStatuses)
							{
								var key = gAt.Value.First().Key;
								var customName = gAt.Value.First().Value;
								var customHue = 0;
								var hueValue = data.graphColor;
								var defImg = strHue;
								if (key.Parent != null)
								{
									var localHueHighlightedHue = colorHandler(searchType, key.GUID);
									if (localHueHighlightedHue != null)
									{
										customHue = localHueHighlightedHue.hue;
										if (customHue != 0)
											hueValue = customHue;
										defImg = localHueHighlightedHue.image;
									}
								}
								var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(searchType == ElementType.Tool ? DeviceDataHandler.GetName(activator, key) : key.Name, hueValue, defType, Operator.Equal, 0D, defImg, customHue);
								temp.ID = key.GUID;
								temp.identifier = customName;
								newAT.Add(temp);
								foreach (var keyOfGAt in gAt.Value.Keys)
									if (!localQuadroData.ContainsKey(keyOfGAt.GUID))
										localQuadroData.Add(keyOfGAt.GUID, newAT.Count);
							}
							foreach (var gAt in localToolStatuses)
							{
								var key = gAt.Value.First();
								var customHue = 0;
								var hueValue = data.graphColor;
								var defImg = strHue;
								if (key.Parent != null)
								{
									var localHueHighlightedHue = colorHandler(searchType, key.GUID);
									if (localHueHighlightedHue != null)
									{
										customHue = localHueHighlightedHue.hue;
										if (customHue != 0)
											hueValue = customHue;
										defImg = localHueHighlightedHue.image;
									}
								}
								var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(searchType == ElementType.Tool ? DeviceDataHandler.GetName(activator, key) : key.Name, hueValue, defType, Operator.Equal, 0D, defImg, customHue);
								temp.ID = key.GUID;
								newAT.Add(temp);
								foreach (var keyOfGAt in gAt.Value)
									if (!localQuadroData.ContainsKey(keyOfGAt.GUID))
										localQuadroData.Add(keyOfGAt.GUID, newAT.Count);
							}
							var toolsCaptions = selectProp(computeInfo.computeInfo.initInfo, defType);
							for (int hz = 0; hz < quadroArr.Length; hz++)
							{
								var iD = quadroArr[hz];
								if (iD.IsEmpty || localQuadroData.ContainsKey(iD))
									continue;
								// Slot i stays null when component i has no caption history, no
								// entries or no entry valid at the row's time; AddElementsStatus
								// receives the partly filled array together with the descriptor
								// list and dictionary.
								var gArTemp = new GroupOrElementInfo[4];
								var gArPelrimex = iD.ToArray();
								for (int i = 0; i < gArPelrimex.Length; i++)
								{
									gArTemp[i] = null;
									var gID = gArPelrimex[i];
									if (!toolsCaptions.TryGetValue(gID, out var data1))
										continue;
									var localAt = data1.Entries;
									if (localAt.Length == 0)
										continue;
									var currentT = allUDTs[hz];
									var index = data1.GetNearestEntryIndex(currentT, PositionType.Previous);
									var dproperty = localAt[index];
									var localstartDT = dproperty.startDT;
									if (Nullable.Compare<DateTime>(currentT, localstartDT) < 0 || (dproperty.endDT.HasValue && currentT.CompareTo(dproperty.endDT.Value) >= 0))
										continue;
									var Value1 = (Tuple<GroupOrElementInfo, string>) dproperty.value;
									gArTemp[i] = Value1.Item1;
								}
								DeviceDataHandler.AddElementsStatus(activator, colorHandler, iD, newAT, localQuadroData, gArTemp, searchType, defType);
							}
						}
						res = newAT.ToArray();
					}
					break;
				case StatusesDefinedType.AppliedToolColor_ActionMeasureSeries:
					{
						// Route mode supports only GUID columns; each distinct GUID found in
						// routeByGuidDict gets one descriptor captioned in the activator's
						// two-letter language, with the settings image and the parameter's graph
						// color.
						if (data.returnType != ReturnType.Guid)
							break;
						localGuidData = new();
						var routeStatuses = new List<DevSwitchPrmStatusInfo>();
						var routesByGuid = computeInfo.computeInfo.initInfo.routeByGuidDict;
						for (int hz = 0; hz < guidArr.Length; hz++)
						{
							var iD = guidArr[hz];
							if (iD == Guid.Empty || localGuidData.ContainsKey(iD) || !routesByGuid.TryGetValue(iD, out var route))
								continue;
							var customHue = 0;
							var hueValue = data.graphColor;
							var defImg = settings.image;
							var temp = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(MultiCaptionExtenders.get(route.description, string.Empty, activator.TwoLetterLang), hueValue, settings.onStatusesDefined, Operator.Equal, 0D, defImg, customHue);
							temp.ID = iD;
							routeStatuses.Add(temp);
							localGuidData.Add(iD, routeStatuses.Count);
						}
						res = routeStatuses.ToArray();
					}
					break;
				default:
					break;
			}
		}
		// Previous row's numeric value for the threshold branch; starting at double.MinValue makes
		// the first row run the checks unless its value is exactly that.
		double last_num = double.MinValue;
		// Row loop: resolve the status index, then update counters. nextSwitchValue starts at 0,
		// so any value without a match counts as off.
		for (int hz = 0; hz < length; hz++)
		{
			int nextSwitchValue = 0;
			if (dynamicStatuses)
				switch (settings.onStatusesDefined)
				{
					case StatusesDefinedType.RouteCompliance:
					case StatusesDefinedType.ActionMeasureSeries:
					case StatusesDefinedType.ResPerMeasurement_ActionMeasureSeries:
						switch (data.returnType)
						{
							case ReturnType.Integer:
								localIntegersData.TryGetValue(intArr[hz], out nextSwitchValue);
								break;
							case ReturnType.LongInteger:
								localLongIntegersData.TryGetValue(longArr[hz], out nextSwitchValue);
								break;
							default:
								break;
						}
						break;
					case StatusesDefinedType.AppliedTool:
						switch (data.returnType)
						{
							case ReturnType.Integer:
								localIntegersData.TryGetValue(intArr[hz], out nextSwitchValue);
								break;
							case ReturnType.LongInteger:
								localLongIntegersData.TryGetValue(longArr[hz], out nextSwitchValue);
								break;
							case ReturnType.Guid:
								localGuidData.TryGetValue(guidArr[hz], out nextSwitchValue);
								break;
							case ReturnType.String:
								if (string.IsNullOrEmpty(stringArr[hz]))
									break;
								localStringData.TryGetValue(stringArr[hz], out nextSwitchValue);
								break;
							case ReturnType.Image:
								if (imageArr[hz] == null)
									break;
								localImageData.TryGetValue(imageArr[hz], out nextSwitchValue);
								break;
							case ReturnType.Location:
								localIntegersData.TryGetValue(locationArr[hz].addr.addrID, out nextSwitchValue);
								break;
							default:
								break;
						}
						break;
					case StatusesDefinedType.ActionMeasureSeries_AppliedToolStatus:
						// The converted value is masked before lookup, so values that differ only
						// outside the mask share a status.
						localLongIntegersData.TryGetValue(mainConvert(array, hz) & mask, out nextSwitchValue);
						break;
					case StatusesDefinedType.AppliedToolColor:
					case StatusesDefinedType.ResPerMeasurement_AppliedToolStatus:
					case StatusesDefinedType.MeasurementPropertyStatus:
					case StatusesDefinedType.AppliedToolColor_ActionMeasureSeries:
					case StatusesDefinedType.AppliedToolColor_AppliedToolStatus:
						switch (data.returnType)
						{
							case ReturnType.Guid:
								localGuidData.TryGetValue(guidArr[hz], out nextSwitchValue);
								break;
							case ReturnType.Quadro:
								localQuadroData.TryGetValue(quadroArr[hz], out nextSwitchValue);
								break;
							default:
								break;
						}
						break;
					// Custom statuses come from gfStatuses in initInfo rather than from a
					// dictionary built here; res stays null in this mode.
					case StatusesDefinedType.CustomAppliedToolStatus:
						if (gfStatuses == null)
							break;
						switch (data.returnType)
						{
							case ReturnType.Guid:
								gfKey.q1 = guidArr[hz];
								gfStatuses.TryGetValue(gfKey, out nextSwitchValue);
								break;
							case ReturnType.Quadro:
								gfStatuses.TryGetValue(quadroArr[hz], out nextSwitchValue);
								break;
							default:
								break;
						}
						break;
					default:
						break;
				}
			else if (onStatuses != null)
			{
				// Thresholds are checked in list order and the first match wins, giving index
				// xa+1. Example: with onStatuses [>10, >5], a value of 12 gets 1, 7 gets 2 and 3
				// gets 0. Equal consecutive values skip the checks and reuse the previous index.
				double doubleVal = getterAsDouble(array, hz);
				if (doubleVal == last_num)//Value is the same as the previous one.
					nextSwitchValue = prewSwitchValue;
				else
					for (int xa = 0; xa < onStatuses.Count; xa++)
						if (CompareOper[xa](doubleVal, onStatuses[xa].value))
						{
							nextSwitchValue = xa + 1;
							break;
						}
				last_num = doubleVal;
			}
			else
				switch (data.returnType)
				{
					case ReturnType.Bool:
						nextSwitchValue = boolArr[hz] ? 1 : 0;
						break;
					case ReturnType.TimeSpan:
						nextSwitchValue = (timeSpanArr[hz] == TimeSpan.Zero) ? 0 : 1;
						break;
					case ReturnType.Guid:
						nextSwitchValue = (guidArr[hz] == Guid.Empty) ? 0 : 1;
						break;
					case ReturnType.Quadro:
						nextSwitchValue = (quadroArr[hz] == Quadro<Guid>.Empty) ? 0 : 1;
						break;
					case ReturnType.String:
						nextSwitchValue = !string.IsNullOrEmpty(stringArr[hz]) ? 1 : 0;
						break;
					case ReturnType.Image:
						nextSwitchValue = (imageArr[hz] == null) ? 0 : 1;
						break;
					case ReturnType.Coordinates:
						nextSwitchValue = (coordArr[hz] == Coordinates.Empty) ? 0 : 1;
						break;
					case ReturnType.Location:
						nextSwitchValue = locationArr[hz].HasAddress ? 1 : 0;
						break;
					default:
						nextSwitchValue = Convert.ToBoolean(getter.@get(hz)) ? 1 : 0;
						break;
				}
			statusIndexes[hz] = nextSwitchValue;
			var hasExpressionChanged = false;
			// hasExpressionChanged marks whether this row's interval counts as active: Switch
			// kinds need both previous and current status non-zero, Status kinds only the current
			// one, Diode kinds only the previous one. Other kinds never accumulate time or
			// motohours.
			switch (data.kind)
			{
				case DeviceParameterKind.Switch:
				case DeviceParameterKind.SwitchSum:
				case DeviceParameterKind.SwitchClamped:
					hasExpressionChanged = prewSwitchValue != 0 && nextSwitchValue != 0;
					break;
				case DeviceParameterKind.Status:
				case DeviceParameterKind.StatusSum:
					hasExpressionChanged = nextSwitchValue != 0;
					break;
				case DeviceParameterKind.Diode:
				case DeviceParameterKind.DiodeSum:
					hasExpressionChanged = prewSwitchValue != 0;
					break;
			}
			// For non-Status kinds a switch code takes effect one row late, since the code set at
			// a switch is added at the start of the next iteration. Status kinds add it in the
			// switch block below, on the same row.
			if (data.kind != DeviceParameterKind.Status && data.kind != DeviceParameterKind.StatusSum)
				prewSwitchesDefinedType += nextSwitchesDefinedType;
			nextSwitchesDefinedType = 0;
			// A change between off and on counts 1 and sets code 2 when leaving off; a direct
			// change between two non-zero statuses counts 2 and adds 2 to the code. Trace for
			// statuses 0,1,2,0 with a Switch kind: counts 0,1,3,4 and codes 1,1,3,5.
			if (prewSwitchValue != nextSwitchValue)
			{
				switchesCount++;
				if (prewSwitchValue == 0)
					nextSwitchesDefinedType = 2;
				if (prewSwitchValue != 0 && nextSwitchValue != 0)
				{
					switchesCount++;
					nextSwitchesDefinedType += 2;
				}
				switch (data.kind)
				{
					case DeviceParameterKind.Switch:
					case DeviceParameterKind.SwitchSum:
					case DeviceParameterKind.SwitchClamped:
						// Also increments the previous row's stored count when leaving a non-zero
						// status; hz is at least 1 here because prewSwitchValue starts at 0.
						if (prewSwitchValue != 0)
							switches[hz - 1]++;
						break;
					case DeviceParameterKind.Status:
					case DeviceParameterKind.StatusSum:
						// Status kinds increment the previous row on any change, guarded for the
						// first row.
						if (hz > 0)
							switches[hz - 1]++;
						prewSwitchesDefinedType += nextSwitchesDefinedType;
						break;
					default:
						break;
				}
			}
			if (hasExpressionChanged)
				sumTimes = sumTimes.Add(allIntervals[hz]);
			// Only active rows add the run delta since the previous row; lastCorrdRun advances
			// every row, so inactive stretches are never counted later. The first row's delta is
			// measured from 0.
			if (needMoto)
			{
				if (hasExpressionChanged)
					sumMoto += allRuns[hz] - lastCorrdRun;
				lastCorrdRun = allRuns[hz];
				switchMotohours[hz] = sumMoto;
			}
			// Values for row hz are written only now, after the adjustment of row hz-1 above.
			prewSwitchValue = nextSwitchValue;
			switches[hz] = switchesCount;
			switchesDefinedTypes[hz] = prewSwitchesDefinedType;
			if (switchTimes != null)
				switchTimes[hz] = sumTimes;
		}
		// Closing pass for plain threshold statuses with more than one threshold on Switch kinds:
		// miwi always equals hz-1, so each adjacent pair of rows with different non-zero statuses
		// is examined.
		if (onStatuses != null && onStatuses.Count > 1 && settings.onStatusesDefined == StatusesDefinedType.None)
		{
			if (data.kind == DeviceParameterKind.Switch || data.kind == DeviceParameterKind.SwitchSum || data.kind == DeviceParameterKind.SwitchClamped)
			{
				var miwi = 0;
				for (int hz = 1; hz < length; hz++)
				{
					var currSwitchValue = statusIndexes[miwi];
					var nextSwitchValue = statusIndexes[hz];
					if (currSwitchValue == nextSwitchValue || currSwitchValue <= 0 || nextSwitchValue <= 0)
					{
						miwi++;
						continue;
					}
					// If the earlier row's value also satisfies the later row's condition, the
					// earlier row is flagged; otherwise, if the later row's value satisfies the
					// earlier condition, the later row is flagged. Neither is flagged when both
					// cross-checks fail.
					var n2 = onStatuses[nextSwitchValue - 1];
					if (CompareOper[nextSwitchValue - 1](getterAsDouble(array, miwi), n2.value))
						StatusesArr[miwi] |= ValueUpdateType.Override_SwitchStatusFormByPrevS;
					else
					{
						var n1 = onStatuses[currSwitchValue - 1];
						if (CompareOper[currSwitchValue - 1](getterAsDouble(array, hz), n1.value))
							StatusesArr[hz] |= ValueUpdateType.Override_SwitchStatusFormByNextS;
					}
					miwi++;
				}
			}
		}
		// res is null unless one of the setup branches built descriptors.
		return res;
	}
}
