/*
 * Computes per-parameter totals and statistics from a device's tabular data, and cleans up the
 * timestamps of a draft record list. CalcStatistics walks parameters as groups of columns. It
 * copies first or last values, or end-minus-start differences, into result columns through
 * CopyValue and StoreDifference, fills status dictionaries in the end-of-period case, and appends
 * one statistic value per enabled statistic class. FilterDraftTimes gives each draft record a
 * DTFiltration code and re-dates early timestamps with AlignDatesToPeriod. It then fills invalid
 * times from valid neighbours, excludes points whose time runs backwards and repairs them with
 * FillFilteredDates, and returns dates that never decrease.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using GarraTix;
using BINParser;
using DataLoader;
namespace ZennoDor.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandler : IDeviceDataHandler, ISettingsValidators
	{
		/// <summary>
		/// Copies one element between two arrays whose element type is chosen by type; the target
		/// must already be an array of that type. A null source leaves the target element
		/// unchanged, and a type outside the listed cases throws ArgumentOutOfRangeException.
		/// </summary>
		private static void CopyValue(Array source, int sourceIndex, Array target, int targetIndex, ReturnType type)
		{
			if (source == null) return;
			switch (type)
			{
				case ReturnType.rt_1:
					((bool[])target)[targetIndex] = ((bool[])source)[sourceIndex];
					break;
				case ReturnType.rt_8:
					((byte[])target)[targetIndex] = ((byte[])source)[sourceIndex];
					break;
				case ReturnType.rt_32:
					((int[])target)[targetIndex] = ((int[])source)[sourceIndex];
					break;
				case ReturnType.rt_64:
					((long[])target)[targetIndex] = ((long[])source)[sourceIndex];
					break;
				case ReturnType.rt_d:
					((double[])target)[targetIndex] = ((double[])source)[sourceIndex];
					break;
				case ReturnType.rt_dt:
					((DateTime[])target)[targetIndex] = ((DateTime[])source)[sourceIndex];
					break;
				case ReturnType.rt_ts:
					((TimeSpan[])target)[targetIndex] = ((TimeSpan[])source)[sourceIndex];
					break;
				case ReturnType.rt_g:
					((Guid[])target)[targetIndex] = ((Guid[])source)[sourceIndex];
					break;
				case ReturnType.rt_q4:
					((Quadro<Guid>[])target)[targetIndex] = ((Quadro<Guid>[])source)[sourceIndex];
					break;
				case ReturnType.rt_s:
					((string[])target)[targetIndex] = ((string[])source)[sourceIndex];
					break;
				case ReturnType.rt_i:
					((Image[])target)[targetIndex] = ((Image[])source)[sourceIndex];
					break;
				case ReturnType.rt_c:
					((Coordinates[])target)[targetIndex] = ((Coordinates[])source)[sourceIndex];
					break;
				case ReturnType.rt_l:
					((Location[])target)[targetIndex] = ((Location[])source)[sourceIndex];
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
		/// <summary>
		/// Writes last minus first of source into target. Bool, byte and int sources widen into a
		/// long[] target, so a bool gives -1, 0 or 1; int values 5 at firstIndex and 12 at
		/// lastIndex store 7L. DateTime differences become TimeSpan. Guid, Quadro, string, Image
		/// and Location have no difference and store an empty or null value. A null source writes
		/// nothing.
		/// </summary>
		private static void StoreDifference(Array source, int firstIndex, int lastIndex, Array target, int targetIndex, ReturnType type)
		{
			if (source == null) return;
			switch (type)
			{
				case ReturnType.rt_1:
					((long[])target)[targetIndex] = ((((bool[])source)[lastIndex] ? 1L : 0L) - (((bool[])source)[firstIndex] ? 1L : 0L));
					break;
				case ReturnType.rt_8:
					((long[])target)[targetIndex] = ((byte[])source)[lastIndex] - ((byte[])source)[firstIndex];
					break;
				case ReturnType.rt_32:
					((long[])target)[targetIndex] = ((int[])source)[lastIndex] - ((int[])source)[firstIndex];
					break;
				case ReturnType.rt_64:
					((long[])target)[targetIndex] = ((long[])source)[lastIndex] - ((long[])source)[firstIndex];
					break;
				case ReturnType.rt_d:
					((double[])target)[targetIndex] = ((double[])source)[lastIndex] - ((double[])source)[firstIndex];
					break;
				case ReturnType.rt_dt:
					((TimeSpan[])target)[targetIndex] = ((DateTime[])source)[lastIndex] - ((DateTime[])source)[firstIndex];
					break;
				case ReturnType.rt_ts:
					((TimeSpan[])target)[targetIndex] = ((TimeSpan[])source)[lastIndex] - ((TimeSpan[])source)[firstIndex];
					break;
				case ReturnType.rt_g:
					((Guid[])target)[targetIndex] = Guid.Empty;
					break;
				case ReturnType.rt_q4:
					((Quadro<Guid>[])target)[targetIndex] = Quadro<Guid>.Empty;
					break;
				case ReturnType.rt_s:
					((string[])target)[targetIndex] = null;
					break;
				case ReturnType.rt_i:
					((Image[])target)[targetIndex] = null;
					break;
				case ReturnType.rt_c:
					((Coordinates[])target)[targetIndex] = ((Coordinates[])source)[lastIndex] - ((Coordinates[])source)[firstIndex];
					break;
				case ReturnType.rt_l:
					((Location[])target)[targetIndex] = Location.Empty;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(type), type, null);
			}
		}
		/// <summary>Расчёт статистики устройства</summary>
		/// <param name="shell">ссылка <see cref="IZennoDor"/></param>
		/// <param name="forTrip"><b>true</b> - расчёт данных "на поездку", <b>false</b> - расчёт данных "на конец периода"</param>
		/// <param name="data">объект, содержащий исходные и промежуточные массивы данных графика информации с устройства</param>
		/// <param name="startIndex">индекс первой точки периода расчёта (нумерация с 0)</param>
		/// <param name="endIndex">индекс последней точки периода расчёта (нумерация с 0)</param>
		/// <param name="results">массив рассчитанных значений</param>
		/// <param name="resultIndex">индекс массива рассчитанных значений, куда будет записано новое значение</param>
		/// <param name="statArrays">массив, в который записываются рассчитанные значения</param>
		/// <returns>количество заполненных массивов рассчитанных значений</returns>
		private static int CalcStatistics(IZennoDor shell, DeviceParameter[] firstParams, DeviceParameter[] secondParams, DeviceParameter[] thirdParams, bool forTrip, DataArrays data,
			ValueUpdateType[] updateTypes, int startIndex, int endIndex, Array[] results, int resultIndex, double[][] auxArraysA, double[][] auxArraysB, Array[][] statArrays,
			SortedDictionary<string, object> statuses, SortedDictionary<string, DevSwitchPrmStatusInfo> statusInfos, SortedDictionary<string, DevPrmAddStatusInfo> addInfos,
			SortedDictionary<string, object> aliasStatuses, SortedDictionary<string, DevSwitchPrmStatusInfo> aliasStatusInfos, SortedDictionary<string, DevPrmAddStatusInfo> aliasAddInfos, bool calcDirectly = true)
		{
			// resultPos and dataPos advance by prm.length per group, because a parameter occupies
			// that many consecutive columns both in data.tabular and in results. Column 0 of a
			// group holds the main value, column 1 the update type, and columns 2 and up the
			// additional values typed by addReturnTypes.
			int resultPos = 0;
			int dataPos = 0;
			int auxIndex = 0;
			// Counts how many entries each statistic class has appended so far. The pooled array
			// may be longer than requested, so only the first usingClassesCount slots are cleared
			// and used.
			int[] counters = ArrayPool<int>.Shared.Rent(usingClassesCount);
			Array.Clear(counters, 0, usingClassesCount);
			Array[] tabular = data.tabular;
			// Time at which display-range bounds are evaluated: the last device time if data.udt
			// exists, otherwise now.
			DateTime lastTime = data.udt != null ? data.udt.Last() : DateTime.UtcNow;
			// Parameters are processed in the order first, second, third, and results and
			// statistics are written in that same order.
			foreach (DeviceParameter prm in firstParams.Concat(secondParams).Concat(thirdParams))
			{
				int length = prm.length;
				TotalSettings settings = prm.settings;
				ReturnType returnType = prm.returnType;
				ReturnType[] addTypes = prm.addReturnTypes;
				Array values = tabular[dataPos];
				// The update type is read from the column after the parameter's first column,
				// matching the group's column 1.
				ValueUpdateType updateType = updateTypes[dataPos + 1];
				UsingInTotal usingFlags;
				int classIndex, flag;
				// если параметр должен участвовать в расчёте итоговых данных
				if (settings.usingInTotal)
				{
					// область сопоставления рассчитываемых данных и устанавливаемых в качестве итоговых - "на поездку" или "на конец периода"
					AddToTotal addTo = forTrip ? settings.addToTrip : settings.addToFinal;
					// если значение "на поездку" - всегда первое значение
					if (forTrip && (addTo & AddToTotal.FirstVal) == AddToTotal.FirstVal)
					{
						((ValueUpdateType[])results[resultPos + 1])[resultIndex] = updateType;
						// Column 1 of the group is skipped here because it was just filled with
						// the update type; the remaining columns are copied from startIndex.
						CopyValue(tabular[dataPos], startIndex, results[resultPos], resultIndex, returnType);
						for (int j = 2; j < length; j++)
						{
							CopyValue(tabular[dataPos + j], startIndex, results[resultPos + j], resultIndex, addTypes[j - 1]);
						}
						// In the trip case a group can be written up to three times (first, last,
						// difference), each time taking a new block of length result columns.
						resultPos += length;
					}
					// если значение "на конец периода" - всегда последнее значение
					if ((addTo & AddToTotal.LastVal) == AddToTotal.LastVal)
					{
						((ValueUpdateType[])results[resultPos + 1])[resultIndex] = updateType;
						// The last value is taken at endIndex. This block runs for both trip and
						// end-of-period data, so it is the only block written when forTrip is
						// false.
						CopyValue(tabular[dataPos], endIndex, results[resultPos], resultIndex, returnType);
						// работа со статусами
						if (!forTrip) // выполняется только в графике окончательно обработанных данных
						{
							// проверка наличия статусов (а) в признаке обновления, (б) в последнем значении
							if ((((byte)updateType & 2) == 2) ||
								ArrayOperations.emptinessDetectors[(int)prm.returnType](values, endIndex))
							{
								// Location values are replaced by an address string before
								// storing, so later casts to string depend on this substitution.
								object value = values.GetValue(endIndex);
								DevSwitchPrmStatusInfo[] initInfo = data.computeInfo.initInfo.gfArray;
								if (prm.returnType == ReturnType.rt_l)
								{
									value = shell.GetAddressFromLocation((Location)value, initInfo, data.computeInfo.addrDisplayPriority, prm.format, data.computeInfo.addDistanceToAddress, data.aga2Obj);
								}
								// The main dictionaries use Add, which throws on a key that is
								// already present, so a parameter name may give only one status
								// key. The alias dictionaries check first and keep the entry from
								// the first parameter with that alias.
								string key = prm.name + ExpressionBase.KeySeparator + AddValueType.STATUS;
								string aliasKey = string.IsNullOrWhiteSpace(prm.alias) ? null : prm.alias + ExpressionBase.KeySeparator + AddValueType.STATUS;
								StatusesDefinedType statusesDefined = StatusesDefinedType.SDT_0_NOT_DEFINED;
								// проверка статусов для переключающих параметров
								SwitchSettings switchSettings = prm.settings as SwitchSettings;
								if (switchSettings != null)
								{
									statusesDefined = switchSettings.onStatusesDefined;
									// For switch parameters, column 2 of the group holds the
									// switch data and column 5 holds the switch state at each
									// point.
									int[] switchData = tabular[dataPos + 2] as int[];
									int switchState = (tabular[dataPos + 5] as int[])[endIndex];
									SwitchStatusProps statusProps = null;
									// State 0 uses the first configured off status, if any;
									// non-zero states count from 1.
									if (switchState == 0)
									{
										if (switchSettings.offStatus != null && switchSettings.offStatus.Count > 0)
										{
											statusProps = switchSettings.offStatus[0];
										}
									}
									else if (prm.hasDynamicStatuses)
									{
										DevSwitchPrmStatusInfo[] dynStatuses = null;
										// Dynamic status lists come either from data.valArrays by
										// parameter name or from the initial info array; any other
										// statusesDefined value leaves dynStatuses null, so no
										// status info is added.
										switch (statusesDefined)
										{
											case StatusesDefinedType.SDT_1_FROM_CURRENTGRAPHICS:
											case StatusesDefinedType.SDT_2_FROM_CURRENTGRAPHIC_EXCEPTMISC:
											case StatusesDefinedType.SDT_4_FROM_EXTERNALSOURCE:
											case StatusesDefinedType.SDT_5_GLONASS_OUTERSRC:
											case StatusesDefinedType.SDT_6_GLONASS_BDSRC:
											case StatusesDefinedType.SDT_7_BDS_RFU:
											case StatusesDefinedType.SDT_8_NPS_INNERSRC:
											case StatusesDefinedType.SDT_9_NPS_OUTERSRC:
											case StatusesDefinedType.SDT_10_NPS_BDSRC:
											case StatusesDefinedType.SDT_11_AIs_COMMON:
												if (data.valArrays != null) data.valArrays.TryGetValue(prm.name, out dynStatuses);
												break;
											case StatusesDefinedType.SDT_3_FROM_INITIAL_GRAPHIC:
												dynStatuses = initInfo;
												break;
										}
										// State n reads entry n-1; a state above the list length
										// records no status info.
										if (dynStatuses != null && switchState <= dynStatuses.Length)
										{
											DevSwitchPrmStatusInfo dynInfo = dynStatuses[switchState - 1];
											statusInfos.Add(key, dynInfo);
											if (aliasKey != null && !aliasStatusInfos.ContainsKey(aliasKey)) aliasStatusInfos.Add(aliasKey, dynInfo);
										}
									}
									else if (switchSettings.onStatuses != null && switchState <= switchSettings.onStatuses.Count)
									{
										statusProps = switchSettings.onStatuses[switchState - 1];
									}
									if (statusProps != null)
									{
										// For a location parameter the caption is the resolved
										// address instead of the configured status caption.
										DevSwitchPrmStatusInfo info = CreateDevSwitchPrmStatusInfoFunc.Invoke(prm.returnType == ReturnType.rt_l ? (string)value : statusProps.caption,
											statusProps.color, StatusesDefinedType.SDT_8_NPS_INNERSRC, statusProps.oper, statusProps.value, statusProps.image, 0);
										statusInfos.Add(key, info);
										if (aliasKey != null && !aliasStatusInfos.ContainsKey(aliasKey)) aliasStatusInfos.Add(aliasKey, info);
									}
									// The stored switch entry pairs the value with the switch data
									// and state at the last point.
									SwitchPrm switchPrm = new SwitchPrm(value, switchData[endIndex], switchState);
									statuses.Add(key, switchPrm);
									if (aliasKey != null && !aliasStatuses.ContainsKey(aliasKey)) aliasStatuses.Add(aliasKey, switchPrm);
								}
								else // статусы - кроме переключающих параметров
								{
									if (prm.returnType == ReturnType.rt_l)
									{
										DevSwitchPrmStatusInfo addrInfo = CreateDevSwitchPrmStatusInfoFunc3.Invoke((string)value, prm.graphColor, prm.onStatusesDefined);
										statusInfos.Add(key, addrInfo);
										if (aliasKey != null && !aliasStatusInfos.ContainsKey(aliasKey)) aliasStatusInfos.Add(aliasKey, addrInfo);
									}
									statuses.Add(key, value);
									if (aliasKey != null && !aliasStatuses.ContainsKey(aliasKey)) aliasStatuses.Add(aliasKey, value);
								}
								double minValue = 0, maxValue = 0;
								// The range bounds are evaluated only when range display is on and
								// both bounds are set; otherwise, or when evaluation yields null,
								// they stay 0.
								if (prm.settings is DisplaySettings display && display.displayRange && display.drMinimalValueVoRP != null && display.drMaximalValueVoRP != null)
								{
									minValue = GetParamValue(display.drMinimalValueVoRP, shell, data.computeInfo.guid, lastTime).GetValueOrDefault();
									maxValue = GetParamValue(display.drMaximalValueVoRP, shell, data.computeInfo.guid, lastTime).GetValueOrDefault();
								}
								DevPrmAddStatusInfo addInfo = new DevPrmAddStatusInfo(false, prm.caption, prm.format, prm.unit.get(string.Empty, prm.currentLanguage),
									minValue, maxValue, prm.hasStatuses, prm.hasStatusesWithImage, prm.hasDynamicStatuses, statusesDefined);
								addInfos.Add(key, addInfo);
								if (aliasKey != null && !aliasAddInfos.ContainsKey(aliasKey)) aliasAddInfos.Add(aliasKey, addInfo);
							}
						}
						for (int j = 2; j < length; j++)
						{
							CopyValue(tabular[dataPos + j], endIndex, results[resultPos + j], resultIndex, addTypes[j - 1]);
						}
						resultPos += length;
					}
					// The difference is end minus start, computed per return type by
					// StoreDifference; the additional columns still take the values at endIndex.
					if (forTrip && (addTo & AddToTotal.DiffVal) == AddToTotal.DiffVal)
					{
						((ValueUpdateType[])results[resultPos + 1])[resultIndex] = updateType;
						StoreDifference(tabular[dataPos], startIndex, endIndex, results[resultPos], resultIndex, returnType);
						for (int j = 2; j < length; j++)
						{
							CopyValue(tabular[dataPos + j], endIndex, results[resultPos + j], resultIndex, addTypes[j - 1]);
						}
						// For a gas-distance parameter, column 5 of the difference group is then
						// reset to 0 at resultIndex.
						if (prm.type == DeviceParameterType.Calc_GasDistance)
						{
							(results[resultPos + 5] as int[])[resultIndex] = 0;
						}
						resultPos += length;
					}
				}
				// расчёт статистических значений
				usingFlags = forTrip ? settings.usingInTrip : settings.usingInFinal;
				classIndex = 0; flag = 1;
				foreach (string className in usingClassesNames)
				{
					if ((usingFlags & (UsingInTotal)flag) == (UsingInTotal)flag)
					{
						object statValue;
						// With calcDirectly false only the classes whose finder is avg are
						// computed; every other class gets the parameter's empty value.
						if (calcDirectly || finder[classIndex] == ArrayOperations.avg)
						{
							statValue = null;
							if (finder[classIndex] != null)
							{
								double[] auxA, auxB;
								// Only mean and average use the auxiliary arrays, which are taken
								// per parameter at auxIndex.
								if (flag == (int)UsingInTotal.MeanVal || flag == (int)UsingInTotal.AverageVal)
								{
									auxA = auxArraysA[auxIndex]; auxB = auxArraysB[auxIndex];
								}
								else
								{
									auxA = auxB = null;
								}
								// A gas-distance parameter with rounding enabled for this class
								// reads column 5 of its group through entry 2 of the finder row.
								// Other parameters read their main column through the entry for
								// their return type.
								statValue = (prm.type == DeviceParameterType.Calc_GasDistance && shouldRoundResults[classIndex]) ?
										finder[classIndex][2](tabular[dataPos + 5], startIndex, endIndex, null, 0, data, auxA, auxB, prm.kind) :
										finder[classIndex][(int)returnType](values, startIndex, endIndex, null, 0, data, auxA, auxB, prm.kind);
							}
							if (statValue == null)
							{
								statValue = prm.emptyValue((UsingInTotal)flag);
							}
						}
						else
						{
							statValue = prm.emptyValue((UsingInTotal)flag);
						}
						// A null statistic still takes a slot and leaves a null cell, so counters
						// stay aligned with parameter order.
						Array cell = null;
						if (statValue != null)
						{
							// An existing one-element cell is reused and overwritten. Otherwise a
							// new one is created with the value's runtime type, so the cell type
							// follows the first value stored there.
							if (statArrays[classIndex][counters[classIndex]] != null)
							{
								cell = statArrays[classIndex][counters[classIndex]];
							}
							else
							{
								cell = Array.CreateInstance(statValue.GetType(), 1);
							}
							cell.SetValue(statValue, 0);
						}
						statArrays[classIndex][counters[classIndex]++] = cell;
					}
					classIndex++;
					flag <<= 1;
				}
				// The auxiliary index advances once per parameter that uses mean or average,
				// matching the per-parameter layout of auxArraysA and auxArraysB.
				if ((usingFlags & (UsingInTotal.MeanVal | UsingInTotal.AverageVal)) != 0) auxIndex++;
				dataPos += length;
			}
			// Returns the number of result columns filled.
			ArrayPool<int>.Shared.Return(counters, true);
			return resultPos;
		}
		/// <summary>
		/// Привязка времени точек к дате начала периода (с начала интервала) и к дате конца периода (с конца интервала)
		/// </summary>
		/// <param name="dates">массив времени точек</param>
		/// <param name="filtration">признаки фильтрации точек</param>
		/// <param name="periodStart">начальное время периода</param>
		/// <param name="periodEnd">конечное время периода</param>
		/// <param name="first">индекс начала перерасчёта времени</param>
		/// <param name="last">индекс конца перерасчёта времени</param>
		private static void AlignDatesToPeriod(DateTime[] dates, DTFiltration[] filtration, DateTime periodStart, DateTime periodEnd, int first, int last)
		{
			// Moves undated-looking points (code 0) onto the period's days while keeping their
			// time of day. The front of the run goes onto periodStart's date and the back onto
			// periodEnd's date, and each side stops at its first point that falls outside
			// [periodStart, periodEnd]. For example, with start D 23:00 and end D+1 01:00, a point
			// at 23:30 becomes D 23:30 and the last point at 00:20 becomes D+1 00:20, both marked
			// DT_1.
			for (; first <= last; first++)
			{
				if (filtration[first] == 0)
				{
					DateTime time = periodStart.Date.Add(dates[first].TimeOfDay);
					if (!(periodStart <= time && time <= periodEnd))
					{
						break;
					}
					dates[first] = time;
					filtration[first] = DTFiltration.DT_1;
				}
			}
			for (; first <= last; last--)
			{
				if (filtration[last] == 0)
				{
					DateTime time = periodEnd.Date.Add(dates[last].TimeOfDay);
					if (!(periodStart <= time && time <= periodEnd))
					{
						break;
					}
					dates[last] = time;
					filtration[last] = DTFiltration.DT_1;
				}
			}
		}
		/// <summary>
		/// Fills a run of excluded points that lies between the valid times before and after.
		/// Trailing points later than after are clamped to after and marked DT_11; the rest take
		/// before, and those later than after are also marked DT_11.
		/// </summary>
		private static void FillFilteredDates(DateTime[] dates, DTFiltration[] filtration, DateTime before, DateTime after, int first, int last)
		{
			// Scanning from the end stops at the first point not later than after, so only a
			// trailing block is clamped.
			while (first <= last && dates[last] > after)
			{
				filtration[last] = DTFiltration.DT_11;
				dates[last--] = after;
			}
			for (; first <= last; first++)
			{
				if (dates[first] > after)
				{
					filtration[first] = DTFiltration.DT_11;
				}
				dates[first] = before;
			}
		}
		/// <summary>
		/// Marks each point in [first, last] with startFlag when it is no farther from start than
		/// from end, otherwise with endFlag. A point exactly in the middle gets startFlag.
		/// </summary>
		private static void SetNearestFlags(DateTime[] dates, InputFlags[] flags, DateTime start, DateTime end, InputFlags startFlag, InputFlags endFlag, int first, int last)
		{
			for (; first <= last; first++)
			{
				flags[first] = (dates[first] - start <= end - dates[first]) ? startFlag : endFlag;
			}
		}
		/// <summary>
		/// Returns one time per draft item and outputs the first and last indices whose code is 0
		/// or DT_1, or -1 for both when none exist.
		/// </summary>
		private static DateTime[] FilterDraftTimes(TimeFiltrationSettings settings, LoaderDraftInfo draft, out int firstIndex, out int lastIndex)
		{
			// pos advances together with j, so filtration[pos] and dates[pos] belong to record j.
			int count = draft.draftItems.itemsCount;
			firstIndex = lastIndex = -1;
			DateTime[] dates = new DateTime[count];
			double[] shifts = new double[count + 1];
			DTFiltration[] filtration = new DTFiltration[count];
			BitArray excluded = new BitArray(count);
			bool hasFix = false, inputBit = true, prevInputBit = true;
			int pos = 0;
			DraftItems items = draft.draftItems;
			// With FCT filtration on, record times more than eight days after draft.dateTime are
			// rejected.
			DateTime maxTime = draft.dateTime.AddDays(8);
			for (int j = 0; j < count; j++)
			{
				if (items.TypeId[j] == RecordType.rt_M2)
				{
					filtration[pos] = DTFiltration.DT_2;
				}
				else if (items.TypeId[j] == RecordType.rt_MI)
				{
					filtration[pos] = DTFiltration.DT_3;
					excluded[pos] = true;
				}
				else if (items.IsSame[j])
				{
					filtration[pos] = DTFiltration.DT_4;
					if (!items.CRCValid[j] || items.DT[j] == DateTime.MinValue || !items.TimeValid[j])
					{
						excluded[pos] = true;
					}
					else if ((settings.timeFiltrationByFCT && items.DT[j] > maxTime))
					{
						excluded[pos] = true;
					}
					else if (items.TypeId[j] == 0 && items.HDOP[j] == 0)
					{
						excluded[pos] = true;
					}
				}
				else if (!items.CRCValid[j])
				{
					filtration[pos] = DTFiltration.DT_5;
					excluded[pos] = true;
				}
				else if (items.DT[j] == DateTime.MinValue)
				{
					filtration[pos] = DTFiltration.DT_6;
					excluded[pos] = true;
				}
				else if (!items.TimeValid[j])
				{
					filtration[pos] = DTFiltration.DT_7;
					excluded[pos] = true;
				}
				else if ((settings.timeFiltrationByFCT && items.DT[j] > maxTime))
				{
					filtration[pos] = DTFiltration.DT_8;
					excluded[pos] = true;
				}
				else if (items.TypeId[j] == 0 && items.HDOP[j] == 0)
				{
					excluded[pos] = true;
				}
				// A rise of the bit tested by 1024u on a qualifying record clears the fix state. A
				// type 0 record with positive HDOP and a valid time sets it, and rt_MI or bad-CRC
				// records clear it.
				if ((int)items.TypeId[j] >= 0 && filtration[pos] != DTFiltration.DT_4 && items.CRCValid[j])
				{
					inputBit = (items.Inputs[j] & 1024u) != 0;
					if (!prevInputBit & inputBit)
					{
						hasFix = false;
					}
					prevInputBit = inputBit;
					if (items.TypeId[j] == 0 && items.HDOP[j] > 0 && items.TimeValid[j])
					{
						hasFix = true;
					}
				}
				else if (items.TypeId[j] != RecordType.rt_M2)
				{
					if (items.TypeId[j] == RecordType.rt_MI || !items.CRCValid[j])
					{
						hasFix = false;
					}
				}
				// With skipTimeUntilCD, records before a fix is seen are marked DT_9, overwriting
				// any earlier code.
				if (settings.skipTimeUntilCD && !hasFix)
				{
					filtration[pos] = DTFiltration.DT_9;
				}
				// Only records that passed every check (code 0) keep their own time here; the rest
				// are filled later.
				if (filtration[pos] == 0)
				{
					dates[pos] = items.DT[j];
				}
				pos++;
			}
			// Valid times earlier than this fixed minimum are collected into runs and re-dated
			// between the surrounding good times.
			DateTime minDate = new DateTime(2004, 1, 1);
			DateTime lastGood = DateTime.MinValue;
			int runStart = -1, runEnd = 0;
			for (int j = 0; j < count; j++)
			{
				if (filtration[j] == 0)
				{
					DateTime time = dates[j];
					if (time >= minDate)
					{
						if (runStart >= 0)
						{
							// A run before the first good time is aligned to the day before that
							// good time.
							if (lastGood == DateTime.MinValue) lastGood = time.AddDays(-1);
							AlignDatesToPeriod(dates, filtration, lastGood, time, runStart, runEnd);
							runStart = -1;
						}
						lastGood = time;
					}
					else
					{
						if (runStart < 0) runStart = j;
						runEnd = j;
					}
				}
			}
			// A trailing run after the last good time is aligned to the following day. If no good
			// time exists at all, the runs are left unchanged.
			if (runStart >= 0 && lastGood > DateTime.MinValue)
			{
				AlignDatesToPeriod(dates, filtration, lastGood, lastGood.AddDays(1), runStart, runEnd);
			}
			// This second fix pass also treats a gap of more than one hour between consecutive
			// valid or aligned qualifying records as a low input, so the next high input clears
			// the fix.
			if (settings.skipTimeUntilCD)
			{
				hasFix = false; inputBit = true; prevInputBit = true;
				int pos2 = 0, prevPos = -1;
				DraftItems draftItems = draft.draftItems;
				for (int j = 0; j < count; j++)
				{
					if ((int)draftItems.TypeId[j] >= 0 && filtration[pos2] != DTFiltration.DT_4 && draftItems.CRCValid[j])
					{
						inputBit = (draftItems.Inputs[j] & 1024u) != 0;
						if (!inputBit)
						{
							prevPos = -1;
						}
						if ((byte)filtration[pos2] <= (byte)DTFiltration.DT_1 && prevPos >= 0 && (byte)filtration[prevPos] <= (byte)DTFiltration.DT_1 && (dates[pos2] - dates[prevPos]).TotalHours > 1)
						{
							prevInputBit = false;
						}
						if (!prevInputBit & inputBit)
						{
							hasFix = false;
						}
						prevInputBit = inputBit;
						prevPos = pos2;
						if (draftItems.TypeId[j] == 0 && draftItems.HDOP[j] > 0 && draftItems.TimeValid[j])
						{
							hasFix = true;
						}
					}
					else if (draftItems.TypeId[j] != RecordType.rt_M2)
					{
						if (draftItems.TypeId[j] == RecordType.rt_MI || !draftItems.CRCValid[j])
						{
							hasFix = false;
						}
					}
					if (!hasFix)
					{
						filtration[pos2] = DTFiltration.DT_9;
					}
					pos2++;
				}
			}
			// форвард
			int firstValid = Array.FindIndex(filtration, (DTFiltration value) => value == 0);
			DateTime lastTime = firstValid >= 0 ? dates[firstValid] : DateTime.MinValue;
			for (int j = 0; j < count; j++)
			{
				if ((byte)filtration[j] <= (byte)DTFiltration.DT_1)
				{
					lastTime = dates[j];
				}
				else
				{
					dates[j] = lastTime;
				}
			}
			// Points marked DT_9 are then filled backwards from the next point that is not DT_9.
			if (settings.skipTimeUntilCD)
			{
				for (int j = count - 1; j >= 0; j--)
				{
					if (filtration[j] != DTFiltration.DT_9)
					{
						lastTime = dates[j];
					}
					else
					{
						dates[j] = lastTime;
					}
				}
			}
			// выравнивания
			int prev = 0;
			// shifts[j] holds the seconds from point j-1 to point j; shifts[0] stays 0.
			for (int j = 1; j < count; j++)
			{
				shifts[j] = (dates[j] - dates[prev]).TotalSeconds;
				prev++;
			}
			int lowBound = 0, upper = count - 1, idx = lowBound;
			// For each backward step, a window grows both ways until its shift sum is no longer
			// negative. Its edges are then trimmed while the sum exceeds the edge shift, and
			// points left..right-1 are excluded as DT_10. For example, shifts 0, 60, -20, 60 give
			// sum 100 at window 1..3; trimming left drops 60 to give 40 at window 2..3, so only
			// point 2 is excluded.
			for (; idx < upper; idx++)
			{
				if (shifts[idx] < 0) // исключаем все с положительным выравниванием - они не влияют на работу алгоритма
				{
					// Shifts are truncated to whole seconds when summed.
					int left = idx, right = idx; long sum = (int)shifts[idx];
					while (lowBound <= left && right <= upper)
					{
						bool moved = false;
						if (left > lowBound) { sum += (int)shifts[--left]; moved = true; }
						if (right < upper) { sum += (int)shifts[++right]; moved = true; }
						if (sum >= 0 || !moved)
						{
							break;
						}
					}
					if (sum >= 0)
					{
						if (sum > 0)
						{
							bool shrunk;
							do
							{
								shrunk = false;
								if (left < idx && sum > shifts[left])
								{
									sum -= (int)shifts[left++];
									shrunk = true;
								}
								if (right > idx && sum > shifts[right])
								{
									sum -= (int)shifts[right--];
									shrunk = true;
								}
							} while (shrunk);
						}
						if (settings.experimentalFiltration)
						{
							// In experimental mode the excluded shifts are zeroed, and the shift
							// after the window is recomputed from the nearest earlier point that
							// is not excluded, or set to 0 if the walk reaches index 0.
							for (idx = left; idx < right; idx++)
							{
								shifts[idx] = 0;
								filtration[idx] = DTFiltration.DT_10;
								excluded[idx] = true;
							}
							if (right < upper)
							{
								while (left > 0 && excluded[left]) left--;
								if (left > 0) shifts[right] = (dates[right] - dates[left]).TotalSeconds;
								else shifts[right] = 0;
							}
						}
						else
						{
							for (idx = left; idx < right; idx++)
							{
								filtration[idx] = DTFiltration.DT_10;
								excluded[idx] = true;
							}
							// Otherwise lowBound moves past the window, so later windows cannot
							// reach back into it.
							lowBound = idx;
						}
					}
				}
			}
			// бэквард
			DateTime prevTime = DateTime.MinValue; int gapStart = -1, gapEnd = 0;
			// Backward fill: each run of DT_10 points is filled between the valid times around it;
			// a run at the end has no upper limit and takes the preceding time.
			for (int j = 0; j < count; j++)
			{
				if (filtration[j] != DTFiltration.DT_10)
				{
					DateTime current = dates[j];
					if (gapStart >= 0)
					{
						FillFilteredDates(dates, filtration, prevTime, current, gapStart, gapEnd);
						gapStart = -1;
					}
					prevTime = current;
				}
				else
				{
					if (gapStart < 0) gapStart = j;
					gapEnd = j;
				}
			}
			if (gapStart >= 0)
			{
				FillFilteredDates(dates, filtration, prevTime, DateTime.MaxValue, gapStart, gapEnd);
			}
			// firstIndex and lastIndex cover only points coded 0 or DT_1. lastIndex stays -1 when
			// none exist.
			DateTime firstTime = DateTime.MinValue;
			firstIndex = Array.FindIndex(filtration, (DTFiltration value) => (byte)value <= (byte)DTFiltration.DT_1);
			if (firstIndex >= 0)
			{
				firstTime = dates[firstIndex];
				lastIndex = Array.FindLastIndex(filtration, (DTFiltration value) => (byte)value <= (byte)DTFiltration.DT_1);
			}
			// Final pass: any point earlier than the running maximum time is clamped to it and
			// marked DT_10, so the returned dates never decrease.
			for (int j = 0; j < count; j++)
			{
				shifts[j] = (dates[j] - firstTime).TotalSeconds;
				if (shifts[j] >= 0)
				{
					firstTime = dates[j];
				}
				else
				{
					shifts[j] = 0;
					dates[j] = firstTime;
					filtration[j] = DTFiltration.DT_10;
					excluded[j] = true;
				}
			}
			return dates;
		}
	}
}
