/*
 * Computes one device parameter's value and flag arrays over every computable loader, applies
 * type-specific post-processing, and records which tabular columns the parameter's outputs occupy
 * in the value and flag lists. calculate builds a CalculationContext around the value array
 * tabular[index] and the flag array tabular[index + 1], with each loader's start offset in the
 * concatenated item sequence. It fills values by expression, or runs one ValuatorInstance per
 * loader, sequentially or in parallel. It then marks status changes, merges the per-loader fields
 * and element dictionaries, and runs the parameter-type steps, checking cancellation between them.
 * writeRecords replays loader items into a CrdIndependentFields instance, and differentiate with
 * distributeDifference turns cumulative values into per-element increments between interval flags.
 */
namespace ZennoDor.Modules.DeviceDataHandler;

using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

/// <summary>Параметр устройства.</summary>
public sealed partial class DeviceParameter : DeviceParametersGroup
{
	sealed partial class CalculationContext
	{
		/// <summary>
		/// State shared by the per-loader calculation delegates, so one context object serves every
		/// loader index passed to them.
		/// </summary>
		public DataArrays data;
		public HandlerArrays handlers;
		public DeviceParameter parameter;
		/// <summary>
		/// Value column for this parameter. flags below is indexed by the same positions, so
		/// flags[k] describes values[k].
		/// </summary>
		public Array values;
		public ValueUpdateType[] flags;
		public LoaderInfo[] loaders;
		/// <summary>
		/// Start position of each loader's items in the concatenated arrays. For example, loaders
		/// with 3, 5 and 2 items get offsets 0, 3 and 8.
		/// </summary>
		public int[] loaderOffsets;
		/// <summary>
		/// One calculator per loader, indexed by loader number, so loaders computed in parallel do
		/// not share an instance.
		/// </summary>
		public ValuatorInstance<object>[] calculators;
		/// <summary>
		/// Bound to calculateLoader or calculateLoaderPartially and invoked with a loader index;
		/// asm.partialCalc selects which one the sequential path uses.
		/// </summary>
		public Action<int> fullCalculation;
		public Action<int> partialCalculation;
	}

	/// <summary>
	/// Returns null if cancellation is seen after a checkpoint. Otherwise returns the switch
	/// statuses and the processed tick count. Statuses are non-null only for a recalculated Switch
	/// whose return type is not DateTime. When recalculate is false, no values are computed and
	/// only column indices are registered, so processed stays 0. fields is passed by ref and may be
	/// created or replaced by a loader's instance.
	/// </summary>
	internal static Tuple<DevSwitchPrmStatusInfo[], int> calculate(IZennoDor shell, DeviceParameter parameter, DataArrays data, HandlerArrays handlers, int index, ref CrdIndependentFields fields, CancellationToken token, ValInfoLists valueLists, ValInfoLists flagLists, bool parallel, bool recalculate)
	{
		CalculationContext context = new CalculationContext();
		context.data = data;
		context.handlers = handlers;
		context.parameter = parameter;
		ParameterInitInfo initInfo = new ParameterInitInfo(parameter.format);
		DateTime[] udt = data.udt;
		int[] crdPos = handlers.crdPos;
		Array[] tabular = data.tabular;
		context.values = tabular[index];
		context.flags = tabular[index + 1] as ValueUpdateType[];
		// Keeps only loaders accepted by isComputableLoader. writeRecords applies the same filter,
		// so its offsets line up with these.
		context.loaders = data.loadersInfo.Where(loader => isComputableLoader(loader)).ToArray();
		context.loaderOffsets = new int[context.loaders.Length];

		for (int loader = 0, offset = 0; loader < context.loaders.Length; loader++)
		{
			context.loaderOffsets[loader] = offset;
			offset += context.loaders[loader].items.Count;
		}

		// Per name key, the element infos collected from all loaders, held in sorted sets so
		// duplicates across loaders collapse.
		Dictionary<PeriodicID<string>, SortedSet<GroupOrElementInfo>> elementsByName = new Dictionary<PeriodicID<string>, SortedSet<GroupOrElementInfo>>();
		// Per id key, each element's string. When several loaders report the same element, the
		// first string seen is kept.
		Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> elementsById = new Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>>();
		// Ends up as the last non-default autoType reported by a loader, in loader order.
		ElementType autoType = default;
		int processed = 0;
		DevSwitchPrmStatusInfo[] statuses;

		if (recalculate)
		{
			// Formatters are resolved from the container's current scope and are used only when
			// fields has to be created here.
			IDataViewerFormatters formatters = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>();
			CrdIndependentFields.DataType dataType = default;

			// Without an assembly, the whole computation block is skipped and the value and flag
			// arrays are left as they are.
			if (parameter.asm.asm != null)
			{
				// Expression path. A successful fill writes dataType into fields only when it is
				// non-default, creating fields on first use.
				if (TryFillByExpression(parameter.expression, parameter._returnType, data, handlers, ref dataType, elementsById, parameter.format, context.values, null, context.flags, ref autoType))
				{
					if (dataType != default)
					{
						if (fields == null)
						{
							fields = new CrdIndependentFields(data.computeInfo.initInfo, initInfo, formatters);
							fields.copyModifiedFlags(null);
						}

						fields.write(dataType);
					}
				}
				else
				{
					// Fallback path: each loader gets its own calculator built from the same
					// assembly, lists and return type.
					context.calculators = new ValuatorInstance<object>[context.loaders.Length];
					for (int loader = 0; loader < context.loaders.Length; loader++)
					{
						ValuatorInstance<object> calculator = new ValuatorInstance<object>(parameter.asm, data, initInfo, valueLists, flagLists, parameter.returnType, parameter.UsedParams, 0, null, null, null);
						(calculator.instance as CrdIndependentFields).copyModifiedFlags(null);
						context.calculators[loader] = calculator;
					}

					context.fullCalculation = context.calculateLoader;
					context.partialCalculation = context.calculateLoaderPartially;

					try
					{
						// Parallel.For is used only when there is more than one loader. With a
						// single loader, the loop below runs it on the calling thread.
						if (parallel && context.loaders.Length > 1)
							Parallel.For(0, context.loaders.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingFiles }, context.calculateLoaderInParallel);
						else
						{
							for (int loader = 0; loader < context.loaders.Length; loader++)
							{
								if (parameter.asm.partialCalc)
									context.partialCalculation(loader);
								else
									context.fullCalculation(loader);
							}
						}
					}
					catch (Exception ex)
					{
						// Failures are logged and not rethrown, so the status marking and merging
						// below still run on whatever was written.
						GlobalSettings.LogError("Ошибка при вычислении параметра " + parameter.name + ": " + ex.getExMessage());
					}

					#region смена статусов (идентификатор)
					// OnChange for single ids: when two neighbours hold different non-empty ids,
					// the earlier one ends an interval. For example, ids [A, A, B] set
					// IntervalEnded on flags[1]. Changes to or from Guid.Empty are not marked.
					if (parameter._returnType == ReturnType.Guid && context.values is Guid[] guids)
					{
						SwitchSettings switchSettings = parameter.settings as SwitchSettings;
						if (switchSettings != null && switchSettings.onStatusesDefined == StatusesDefinedType.OnChange)
						{
							for (int prev = 0, next = 1; next < guids.Length; prev++, next++)
							{
								if (guids[prev] != guids[next] && guids[prev] != Guid.Empty && guids[next] != Guid.Empty)
									context.flags[prev] |= ValueUpdateType.IntervalEnded;
							}
						}
					}
					#endregion

					#region смена статусов (набор идентификаторов)
					// OnChange for id sets: when neighbouring non-empty sets differ, the earlier
					// element always gets IntervalEnded. A superset additionally marks the later
					// element StatusesAdded, and a subset marks the earlier element
					// StatusesRemoved. For example, {A} followed by {A, B} marks added on the
					// later element.
					if (parameter._returnType == ReturnType.GuidQuadro && context.values is Quadro<Guid>[] statusSets)
					{
						SwitchSettings switchSettings = parameter.settings as SwitchSettings;
						if (switchSettings != null && switchSettings.onStatusesDefined == StatusesDefinedType.OnChange)
						{
							for (int prev = 0, next = 1; next < statusSets.Length; prev++, next++)
							{
								Quadro<Guid> current = statusSets[next];
								Quadro<Guid> previous = statusSets[prev];
								if (!previous.Equals(current) && !previous.IsEmpty && !current.IsEmpty)
								{
									if (current.ContainsAll(previous))
										context.flags[next] |= ValueUpdateType.StatusesAdded;
									else if (previous.ContainsAll(current))
										context.flags[prev] |= ValueUpdateType.StatusesRemoved;

									context.flags[prev] |= ValueUpdateType.IntervalEnded;
								}
							}
						}
					}
					#endregion

					#region смена статусов по точкам координат
					// OnCoordinates compares only the positions listed in crdPos. previous is
					// advanced every step, even when a set is empty, so each comparison is between
					// consecutive coordinate points. Interval ends are not set here.
					if (parameter._returnType == ReturnType.GuidQuadro && context.values is Quadro<Guid>[] pointStatusSets)
					{
						SwitchSettings switchSettings = parameter.settings as SwitchSettings;
						if (switchSettings != null && switchSettings.onStatusesDefined == StatusesDefinedType.OnCoordinates && crdPos != null && crdPos.Length > 1)
						{
							Quadro<Guid> previous = pointStatusSets[crdPos[0]];
							for (int prev = 0, next = 1; next < crdPos.Length - 1; prev++, next++)
							{
								Quadro<Guid> current = pointStatusSets[crdPos[next]];
								if (!previous.IsEmpty && !current.IsEmpty && !previous.Equals(current))
								{
									if (previous.ContainsAll(current))
										context.flags[crdPos[prev]] |= ValueUpdateType.StatusesRemoved;
									else if (current.ContainsAll(previous))
										context.flags[crdPos[next]] |= ValueUpdateType.StatusesAdded;
								}

								previous = current;
							}
						}
					}
					#endregion

					// Runs only for First or Last package updates, through a handler table indexed
					// by the integer value of the return type.
					if (parameter.packageUpdate == PackageUpdate.First || parameter.packageUpdate == PackageUpdate.Last)
						ArrayOperations.decompress[(int)parameter._returnType](context.values, data.typeID, udt, context.flags, parameter.packageUpdate);

					// Merges in loader order. Without partialCalc, each loader's fields fill
					// values not yet updated from the running fields and absorb its modified
					// flags, then become the running fields, so fields ends as the last loader's
					// instance.
					for (int loader = 0; loader < context.loaders.Length; loader++)
					{
						ValuatorInstance<object> calculator = context.calculators[loader];
						CrdIndependentFields loaderFields = calculator.instance as CrdIndependentFields;
						if (loaderFields.autoType != default)
							autoType = loaderFields.autoType;

						if (!parameter.asm.partialCalc)
						{
							loaderFields.fillUnupdatedValues(fields);
							loaderFields.combineModifiedFlags(fields);
							fields = loaderFields;
						}

						calculator.instance.Dispose();
						calculator.dispose();
						// processed accumulates each calculator's tickCount, and
						// CalculateModifiable may add more later.
						processed += calculator.tickCount;

						foreach (KeyValuePair<PeriodicID<string>, GroupOrElementInfo> pair in loaderFields.elmByStrDict)
						{
							if (!elementsByName.TryGetValue(pair.Key, out SortedSet<GroupOrElementInfo> elements))
								elementsByName.Add(pair.Key, elements = new SortedSet<GroupOrElementInfo>());

							elements.Add(pair.Value);
						}

						foreach (KeyValuePair<PeriodicID<long>, Tuple<GroupOrElementInfo, string>> pair in loaderFields.elmByIDDict)
						{
							if (!elementsById.TryGetValue(pair.Key, out Dictionary<GroupOrElementInfo, string> names))
								elementsById.Add(pair.Key, names = new Dictionary<GroupOrElementInfo, string>());

							if (!names.ContainsKey(pair.Value.Item1))
								names.Add(pair.Value.Item1, pair.Value.Item2);
						}
					}

					// Rebuilds both dictionaries ordered by orderKey before SwitchPrm receives
					// them.
					elementsByName = elementsByName.OrderBy(pair => orderKey(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
					elementsById = elementsById.OrderBy(pair => orderKey(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
				}
			}

			// Cancellation is checked only once the whole recalculation block has finished.
			if (token.IsCancellationRequested)
				return null;
		}

		// Registers the value column and its flag column, whether or not anything was
		// recalculated.
		valueLists.u.Add(index);
		flagLists.u.Add(index + 1);

		if (recalculate)
			CarryValues(parameter, data, index);

		// Type-specific processing. Only Modifiable registers extra columns when recalculate is
		// false.
		switch (parameter.type)
		{
			case DeviceParameterType.Calculated:
			case DeviceParameterType.Indicator:
				if (recalculate)
					CalculateTotal(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel);
				break;
			case DeviceParameterType.Counter:
				if (recalculate)
					CalculateSpecific(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel);
				break;
			case DeviceParameterType.Switch:
				if (recalculate)
				{
					FilterRfid(parameter, data, handlers, index);
					CalculateSwitch(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel);
				}
				break;
			case DeviceParameterType.Modifiable:
				// Cast without a null check, because the settings are read unconditionally further
				// down.
				ModifiableSettings modifiableSettings = parameter.settings as ModifiableSettings;
				if (recalculate)
				{
					// Fixed pipeline order: calculation, spike filtering, noise reduction, taring,
					// averaging, limits, zeroing. Each stage is followed by a cancellation check.
					// Spikes, noise and averaging run only for Double values.
					CalculateModifiable(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel, context.loaders, context.loaderOffsets, ref processed);
					if (token.IsCancellationRequested)
						return null;

					if (modifiableSettings.spikesFiltration && parameter.returnType == ReturnType.Double)
					{
						FilterSpikes(parameter, data, handlers, index);
						if (token.IsCancellationRequested)
							return null;
					}

					if (modifiableSettings.noiseReduction && parameter.returnType == ReturnType.Double)
					{
						ReduceNoise(parameter, data, index);
						if (token.IsCancellationRequested)
							return null;
					}

					if (modifiableSettings.taring)
					{
						m_processNormalTareTablesOfNormalParameter(shell, parameter, data, index);
						if (token.IsCancellationRequested)
							return null;
					}

					if (modifiableSettings.averaging && parameter.returnType == ReturnType.Double)
					{
						m_averageFreshValues(parameter, data, handlers, index);
						if (token.IsCancellationRequested)
							return null;
					}

					if (modifiableSettings.limitation)
					{
						m_applyLimits(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel);
						if (token.IsCancellationRequested)
							return null;
					}

					if (modifiableSettings.zeroize)
					{
						m_zeroize(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel);
						if (token.IsCancellationRequested)
							return null;
					}
				}

				// Registered even when recalculate is false, so the column layout stays the same
				// either way.
				valueLists.valid.Add(index + 1);
				flagLists.valid.Add(index + 1);

				if (modifiableSettings.detectionOfLevelChange)
				{
					// Change detection is registered only when at least one direction has a
					// detection type set.
					if (modifiableSettings.raisingDetectionType != default || modifiableSettings.loweringDetectionType != default)
					{
						bool excessive = modifiableSettings.raisingDetectionType == ChangesDetectionType.Excessive || modifiableSettings.loweringDetectionType == ChangesDetectionType.Excessive;
						if (recalculate && parameter.returnType == ReturnType.Double)
						{
							ComputeChangeDetection(parameter, data, handlers, index, ref fields, initInfo, valueLists, flagLists, parallel, excessive);
							if (token.IsCancellationRequested)
								return null;
						}

						valueLists.level.Add(index + 1);
						flagLists.level.Add(index + 1);

						// Excessive detection adds spec and limit values at index + 2 and index +
						// 3, and both share the flag column at index + 4.
						if (excessive)
						{
							valueLists.spec.Add(index + 2);
							flagLists.spec.Add(index + 4);
							valueLists.limit.Add(index + 3);
							flagLists.limit.Add(index + 4);
						}
					}
				}
				break;
		}

		// Gap filling runs only when at least one flag carries a bit of IntervalLimits. Each
		// return type gets its own fill value: false, zero, default, an empty string, or null for
		// images.
		if (recalculate && Array.FindIndex(context.flags, flag => (flag & ValueUpdateType.IntervalLimits) != 0) >= 0)
		{
			switch (parameter._returnType)
			{
				case ReturnType.Boolean:
					FillValueGaps<bool>(parameter, data, index, false, true);
					break;
				case ReturnType.Byte:
					FillValueGaps<byte>(parameter, data, index, 0, true);
					break;
				case ReturnType.Int32:
					FillValueGaps<int>(parameter, data, index, 0, true);
					break;
				case ReturnType.Int64:
					FillValueGaps<long>(parameter, data, index, 0L, true);
					break;
				case ReturnType.Double:
					FillValueGaps<double>(parameter, data, index, 0d, true);
					break;
				case ReturnType.DateTime:
					FillValueGaps<DateTime>(parameter, data, index, default(DateTime), true);
					break;
				case ReturnType.TimeSpan:
					FillValueGaps<TimeSpan>(parameter, data, index, default(TimeSpan), true);
					break;
				case ReturnType.Guid:
					FillValueGaps<Guid>(parameter, data, index, default(Guid), true);
					break;
				case ReturnType.GuidQuadro:
					FillValueGaps<Quadro<Guid>>(parameter, data, index, default(Quadro<Guid>), true);
					break;
				case ReturnType.String:
					FillValueGaps<string>(parameter, data, index, string.Empty, true);
					break;
				case ReturnType.Image:
					FillValueGaps<System.Drawing.Image>(parameter, data, index, null, true);
					break;
				case ReturnType.Coordinates:
					FillValueGaps<Coordinates>(parameter, data, index, default(Coordinates), true);
					break;
				case ReturnType.Location:
					FillValueGaps<Location>(parameter, data, index, default(Location), true);
					break;
			}
		}

		statuses = null;
		if (parameter.type == DeviceParameterType.Switch)
		{
			if (recalculate && parameter.returnType != ReturnType.DateTime)
				statuses = SwitchPrm(shell, parameter, data, handlers, index, elementsByName, elementsById, autoType);

			// Switch columns: count at index + 2, duration at index + 3, distance at index + 4 and
			// tcount at index + 6, all using the flag column at index + 1.
			valueLists.count.Add(index + 2);
			flagLists.count.Add(index + 1);
			valueLists.tcount.Add(index + 6);
			flagLists.tcount.Add(index + 1);
			valueLists.duration.Add(index + 3);
			flagLists.duration.Add(index + 1);
			valueLists.distance.Add(index + 4);
			flagLists.distance.Add(index + 1);
		}

		return new Tuple<DevSwitchPrmStatusInfo[], int>(statuses, processed);
	}

	/// <summary>
	/// For each computable loader, sets its tabular parameters on fields, then visits every item
	/// with its global position and its index within the loader and calls setRecord(true). The try
	/// covers the whole loop, so a failure is logged and the remaining loaders are skipped.
	/// </summary>
	internal static void writeRecords(DataArrays data, HandlerArrays handlers, CrdIndependentFields fields)
	{
		LoaderInfo[] loaders = data.loadersInfo.Where(loader => isComputableLoader(loader)).ToArray();
		int[] loaderOffsets = new int[loaders.Length];

		for (int loader = 0, offset = 0; loader < loaders.Length; loader++)
		{
			loaderOffsets[loader] = offset;
			offset += loaders[loader].items.Count;
		}

		try
		{
			for (int loader = 0; loader < loaders.Length; loader++)
			{
				LoaderInfo loaderInfo = loaders[loader];
				TabularFieldsParams tabularParams = new TabularFieldsParams(data, handlers, loaderInfo, fields);
				fields.SetTabularFieldsParams(tabularParams);

				for (int item = 0, position = loaderOffsets[loader]; item < loaderInfo.items.Count; item++, position++)
				{
					fields.setIndexAndUDT(position, item);
					fields.setRecord(true);
				}
			}
		}
		catch (Exception ex)
		{
			GlobalSettings.LogError("Ошибка при заполнении записей: " + ex.getExMessage());
		}
	}

	/// <summary>
	/// Spreads factor over the elements after startUpdated up to endUpdated, in proportion to the
	/// increments of tbl. If tbl does not grow, it uses tim when tablesInTangentsFlag allows, then
	/// elapsed time, then equal shares. Example: factor 10 with tbl values 0, 2, 5 gives adt 4 and
	/// 6, which sum to 10. adt[startUpdated] itself is not written.
	/// </summary>
	static void distributeDifference(double factor, int startUpdated, int endUpdated, DateTime[] udt, TimeSpan[] childrenTimes, double[] tim, double[] adt, double[] tbl, bool tablesInTangentsFlag)
	{
		double tableDelta = tbl != null ? tbl[endUpdated] - tbl[startUpdated] : 0;
		if (tableDelta > 0)
		{//выравниваем простое дифференцирование (без учета касательной) на таблицу и корректируем на весь характер графика
			for (int i = startUpdated + 1; i <= endUpdated; i++)
				adt[i] = factor * (tbl[i] - tbl[i - 1]) / tableDelta;
		}
		else if (tablesInTangentsFlag && tim != null)
		{
			double tangentsTableDelta = tim[endUpdated] - tim[startUpdated];
			if (tangentsTableDelta > 0)
			{
				for (int i = startUpdated + 1; i <= endUpdated; i++)
					adt[i] = factor * (tim[i] - tim[i - 1]) / tangentsTableDelta;
			}
			else
				distributeByTime();
		}
		else
			distributeByTime();
		// Last resort, used when no table gives a positive span: weights each element by its child
		// time relative to the interval's duration in seconds.
		void distributeByTime()
		{
			double delta = (udt[endUpdated] - udt[startUpdated]).TotalSeconds;
			if (delta > 0)
			{//выравниваем простое дифференцирование (без учета касательной) на длительность интервала и корректируем на весь характер графика
				for (int i = startUpdated + 1; i <= endUpdated; i++)
					adt[i] = factor * childrenTimes[i].TotalSeconds / delta;//childrenTimes[i] не может быть 0 в данном случае, поэтому не нужно добавлять проверку
			}
			else//среднее значение в данном интервале
			{
				// Callers pass endUpdated greater than startUpdated, so the divisor is positive.
				// For example, factor 9 over 3 elements gives 3 each.
				double averageValue = factor / (endUpdated - startUpdated);

				for (int i = startUpdated + 1; i <= endUpdated; i++)
					adt[i] = averageValue;
			}
		}
	}

	/// <summary>
	/// Returns null when no element's limit bits equal IntervalStarted exactly. Otherwise returns
	/// the first such index and the last interval-end index processed. Values between those two
	/// points are rewritten as increments per interval, and optionally re-accumulated into running
	/// totals.
	/// </summary>
	static Tuple<int, int> differentiate(DateTime[] udt, TimeSpan[] childrenTimes, double[] tables, double[] dataArray, ValueUpdateType[] flags, double[] tim, bool processIntervalsConsistently, bool differencingIsAppliedToTimes, bool tablesInTangentsFlag)
	{
		/*если флаг успешного обновления первого значения в интервале отличается от
		флага в предыдущем элементе, задается первый индекс в интервале, из которого
		удается взять значение. в проитивном случае индекс сбрасывается. а если
		оказывается, что первый индекс уже существует, но еще не использован, то при
		достижении флага окончания интервала происходит обработка данных в интервале и
		выставляются положения первого и последнего элементов, между которыми
		заполнение данными не производится*/
		int startUpdated = Array.FindIndex(flags, f => ((byte)f & (byte)ValueUpdateType.IntervalLimits) == (byte)ValueUpdateType.IntervalStarted);
		if (startUpdated < 0)
			return null;//нет элементов с началом интервала, дифференцирование не производится

		#region первый элемент (пустой интервал) обнуляется или, если =false, все интервалы до первого обработанного обнуляются
		int length = dataArray.Length;
		// Read before the zeroing below, so consistent processing starts from the original value
		// at the interval start.
		double cumulativeValue = dataArray[startUpdated];

		//обнуление первого интервала и всех элементов, которые не входят в интервалы дифференцирования
		if (!processIntervalsConsistently || !differencingIsAppliedToTimes)
		{
			for (int i = 0; i <= startUpdated; i++)
				dataArray[i] = 0;
		}
		#endregion

		int endUpdated = startUpdated;
		for (int i = endUpdated + 1; i < length; i++)
		{
			/*если в середине каких-то интервалов есть значения, которые удалось обновить,
			то взять производную по интервалу между последним обновленным значением начала
			интервала и ближайшим концом интервала; а далее вывести производную ко всем
			значениям, которые идут до конца интервала (кроме последнего, который будет
			являться первым следующего или первым на следующей итерации цикла. если
			последний элемент не обновлялся, то производная не вычисляется). в итоге
			вычислить производную по всем интервалам в соответствии с условиями
			обновления первых и последних значений в них*/
			if (((byte)flags[i] & (byte)ValueUpdateType.IntervalEnded) == (byte)ValueUpdateType.IntervalEnded)//слежение за единообразием (попадает на начало интервала)
			{
				// In consistent mode, an interval's amount is the difference from the previous
				// end. For example, end values 100 then 130 give 30. Otherwise the value at the
				// end is taken as the interval's whole amount.
				double differenced = dataArray[i];
				if (processIntervalsConsistently)
				{
					differenced -= cumulativeValue;
					cumulativeValue = dataArray[i];
				}

				distributeDifference(differenced, endUpdated, i, udt, childrenTimes, tables, dataArray, tim, tablesInTangentsFlag);
				// The end of this interval becomes the start of the next one, so every element is
				// assigned to exactly one interval.
				endUpdated = i;
			}
		}

		#region все оставшиеся за последним обработанным интервалом элементы обнуляются
		if (!processIntervalsConsistently || !differencingIsAppliedToTimes)
		{
			for (int i = endUpdated + 1; i < length; i++)
				dataArray[i] = 0;
		}
		#endregion

		#region обнуление элемента обновится при интегрировании результатов дифференцирования
		// Prefix sum from startUpdated onward turns increments back into running totals. For
		// example, [0, 4, 6] becomes [0, 4, 10].
		if (differencingIsAppliedToTimes)
		{
			int prev = startUpdated;
			for (int i = prev + 1; i < length; i++)
			{
				dataArray[i] += dataArray[prev];
				prev++;
			}
		}
		#endregion

		return new Tuple<int, int>(startUpdated, endUpdated);
	}

	/// <summary>
	/// Walks from the end. Elements without IntervalEnded take the value of the nearest
	/// IntervalEnded element after them, and elements past the last end take the seed computed
	/// below.
	/// </summary>
	static void fillBackward(bool[] vals, ValueUpdateType[] flags)
	{
		int i = System.Array.FindLastIndex(flags, f => ((byte)f & (byte)ValueUpdateType.IntervalLimits) == (byte)ValueUpdateType.IntervalStarted);

		// The seed is the value at the last exact interval start, unless that element carries all
		// Interval bits or no start exists, in which case it is false.
		bool value = i >= 0 && ((byte)flags[i] & (byte)ValueUpdateType.Interval) != (byte)ValueUpdateType.Interval ? vals[i] : default;
		for (int j = vals.Length - 1; j >= 0; j--)
		{
			if (((byte)flags[j] & (byte)ValueUpdateType.IntervalEnded) != (byte)ValueUpdateType.IntervalEnded)
				vals[j] = value;
			else
				value = vals[j];
		}
	}

	/// <summary>
	/// Same idea as fillBackward, but walking forward: elements without IntervalEnded take the
	/// value of the nearest IntervalEnded element before them. With no exact interval start, the
	/// array is left untouched.
	/// </summary>
	static void fillForward(bool[] vals, ValueUpdateType[] flags)
	{
		int i = Array.FindIndex(flags, f => ((byte)f & (byte)ValueUpdateType.IntervalLimits) == (byte)ValueUpdateType.IntervalStarted);
		if (i < 0)
			return;

		// Elements before the first IntervalEnded receive this seed: the start element's own
		// value, or false if that element carries all Interval bits.
		bool value = ((byte)flags[i] & (byte)ValueUpdateType.Interval) != (byte)ValueUpdateType.Interval ? vals[i] : default;
		for (int j = 0; j < vals.Length; j++)
		{
			if (((byte)flags[j] & (byte)ValueUpdateType.IntervalEnded) != (byte)ValueUpdateType.IntervalEnded)
				vals[j] = value;
			else
				value = vals[j];
		}
	}
}
