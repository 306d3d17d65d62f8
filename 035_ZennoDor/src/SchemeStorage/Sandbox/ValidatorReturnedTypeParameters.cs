/*
 * Compiles one expression for a given return type, then splits it into a main expression, up to
 * eight named sub-expressions and per-class nested expressions, and uses them to work out an
 * update status for rows of tabular ValueUpdateType data. The constructor finds which input
 * indexes feed each sub-expression, puts one-element valid and level buffers into pooled arrays,
 * and maps carried class parameters to their source indexes. The private copy constructor compiles
 * the expression again but shares all of that index and buffer state with the instance it copies.
 * Callers run InitSingleUpdates and InitArrayUpdates first. Then, for each row, they run
 * CalculateSingle or CalculateCarried to push values into the expressions, and GetStatusSingle or
 * GetStatusCarried to fold the status bits of the flagged inputs into one result.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;

namespace ZennoDor.SchemeStorage.Sandbox
{
	internal class ValidatorReturnedTypeParameters<T>
	{
		/// <summary>
		/// Set by Build through its readStatus output; the other eight expressions below come from
		/// the nested-class dictionary by fixed key and stay null when that key is absent.
		/// </summary>
		private readonly ExpressionBaseInternal mainExpression;
		private readonly ExpressionBaseInternal countExpression;
		private readonly ExpressionBaseInternal tcountExpression;
		private readonly ExpressionBaseInternal durationExpression;
		private readonly ExpressionBaseInternal distanceExpression;
		private readonly ExpressionBaseInternal validExpression;
		private readonly ExpressionBaseInternal levelExpression;
		private readonly ExpressionBaseInternal specExpression;
		private readonly ExpressionBaseInternal limitExpression;

		/// <summary>
		/// True only for instances made by the copy constructor; Dispose uses it so that only the
		/// original returns the pooled arrays that clones share.
		/// </summary>
		private readonly bool isClone;

		/// <summary>
		/// The compiled expression instance that Build returns for the selected TValue.
		/// </summary>
		public readonly ExpressionBase readDate;

		/// <summary>
		/// Timestamps read by index alongside the update rows; the level gap check in
		/// GetStatusSingle subtracts two of them.
		/// </summary>
		private readonly DateTime[] datesArray;

		/// <summary>
		/// Each entry is a ValueUpdateType[] column of the tabular data, indexed by row;
		/// SelectUpdates and CalculateCarried cast entries to that type.
		/// </summary>
		private readonly Array[] updatesArray;
		/// <summary>
		/// Pooled, sized to updatesArray.Length; only the slots listed in singleTSInfo.valid are
		/// filled, each with the same one-element bool array held in validsAllocated.
		/// </summary>
		private readonly Array[] validsArray;
		/// <summary>
		/// Pooled like validsArray; the slots listed in singleTSInfo.level hold the same
		/// one-element byte arrays as levelsAllocated.
		/// </summary>
		private readonly Array[] levelsArray;

		private readonly byte[][] levelsAllocated;
		private readonly bool[][] validsAllocated;

		/// <summary>
		/// Cached columns in the order of singleTSInfo.level and singleTSInfo.valid, filled by
		/// InitSingleUpdates and read by CalculateSingle.
		/// </summary>
		private List<ValueUpdateType[]> singleLevelUpdates;
		private List<ValueUpdateType[]> singleValidUpdates;

		private readonly ValInfoLists singleTSInfo;
		private readonly ValInfoLists arraysTSInfo;

		/// <summary>
		/// Cached columns for GetStatusSingle, one list per sub-expression, filled by
		/// InitArrayUpdates in the order of the matching arraysTSInfo list so that list position i
		/// lines up with status bit i.
		/// </summary>
		private List<ValueUpdateType[]> arrayMainUpdates;
		private List<ValueUpdateType[]> arrayCountUpdates;
		private List<ValueUpdateType[]> arrayTCountUpdates;
		private List<ValueUpdateType[]> arrayDurationUpdates;
		private List<ValueUpdateType[]> arrayDistanceUpdates;
		private List<ValueUpdateType[]> arrayValidUpdates;
		private List<ValueUpdateType[]> arrayLevelUpdates;
		private List<ValueUpdateType[]> arraySpecUpdates;
		private List<ValueUpdateType[]> arrayLimitUpdates;

		/// <summary>
		/// Created only when numDims &gt; 0; CalculateCarried fills the slots listed in
		/// carryTSInfo.valid and carryTSInfo.level with values taken from the carried updates.
		/// </summary>
		private readonly Array[] carryValidsArray;
		private readonly Array[] carryLevelsArray;

		private readonly ValInfoLists carryTSInfo;
		private readonly ValInfoLists carryDTInfo;

		/// <summary>
		/// Per nested class, the compacted parameter positions that feed its nested expression; a
		/// slot stays null unless the class is found in nestedClasses and has Refs.
		/// </summary>
		private readonly List<int>[] carriedArrayIndexes;
		/// <summary>
		/// Per nested class, the source column index for each carried position, in step with
		/// carriedArrayIndexes.
		/// </summary>
		private readonly List<int>[] carriedSourceIndexes;

		/// <summary>
		/// Slots of nestedArrays that got an expression; null when there are none, which is what
		/// calculationNeeded records.
		/// </summary>
		private readonly List<int> loadableArrayIndexes;

		private AssemblyContainer assemblyContainer;
		private ReturnType returnType;
		public int updatesIndex;

		/// <summary>
		/// Rented for every instance, clones included, with one slot per entry of
		/// DeviceDataHandler.usingClassesNames; Dispose always returns it cleared.
		/// </summary>
		private readonly ExpressionBaseInternal[] nestedArrays = ArrayPool<ExpressionBaseInternal>.Shared.Rent(DeviceDataHandler.usingClassesCount);
		/// <summary>
		/// Cleared by the constructor when all nine main and named expressions are null.
		/// </summary>
		public bool recalculationNeeded = true;
		public bool calculationNeeded = true;

		/// <summary>
		/// Largest allowed time between the last row and the most recent level row that has bit 1
		/// set, before the last row is forced to PrimaryFuelingValueSingle.
		/// </summary>
		private static TimeSpan maxLevelGap = TimeSpan.FromMinutes(10);

		/// <summary>
		/// Indexed by (int)returnType, so the order of the entries has to follow the numeric values
		/// of ReturnType; each entry binds one value type to Build.
		/// </summary>
		private static readonly BuildFunc[] buildFuncs =
		{
			Build<bool, T>,
			Build<byte, T>,
			Build<int, T>,
			Build<long, T>,
			Build<double, T>,
			Build<DateTime, T>,
			Build<TimeSpan, T>,
			Build<Guid, T>,
			Build<Quadro<Guid>, T>,
			Build<string, T>,
			Build<System.Drawing.Image, T>,
			Build<Coordinates, T>,
			Build<Location, T>,
		};

		private delegate ExpressionBase BuildFunc(AssemblyContainer ac, InitComputeInfo computeInfo, ParameterInitInfo paramInit,
			out ExpressionBaseInternal readStatus, out Dictionary<string, ExpressionBaseInternal> nestedClasses);

		/// <summary>
		/// numDims sizes the carry buffers; ucarry, tcarry and carriedUpdates are needed only for
		/// carried calculation, and carriedUpdates is indexed whenever a nested class has flagged
		/// Refs.
		/// </summary>
		public ValidatorReturnedTypeParameters(
			AssemblyContainer ac, DataArrays dataArrays, ParameterInitInfo paramInit,
			ValInfoLists lcount, ValInfoLists fcount, ReturnType retType,
			HashSet<string> initRefs,
			int numDims = 0, ValInfoLists ucarry = null, ValInfoLists tcarry = null, List<int>[] carriedUpdates = null)
		{
			assemblyContainer = ac;
			returnType = retType;
			datesArray = dataArrays.udt;
			updatesArray = dataArrays.tabular;

			// Both lists are filtered against the parameter, init and class references;
			// singleTSInfo drives value setting, arraysTSInfo drives status reading.
			singleTSInfo = ValInfoLists.create(lcount, ac.prmRefs, initRefs, ac.classRefs, null);
			arraysTSInfo = ValInfoLists.create(fcount, ac.prmRefs, initRefs, ac.classRefs, null);

			// Rented arrays can be longer than requested; only the indexes listed in singleTSInfo
			// are written or read.
			validsArray = ArrayPool<Array>.Shared.Rent(updatesArray.Length);
			if (singleTSInfo.valid != null)
			{
				// Each listed valid index gets a one-element array, so the expression always reads
				// row 0 of it while CalculateSingle overwrites that element on each row.
				validsAllocated = new bool[updatesArray.Length][];
				foreach (int vindex in singleTSInfo.valid)
				{
					bool[] vaAloc;
					validsAllocated[vindex] = vaAloc = new bool[1];
					validsArray[vindex] = vaAloc;
				}
			}

			levelsArray = ArrayPool<Array>.Shared.Rent(updatesArray.Length);
			if (singleTSInfo.level != null)
			{
				levelsAllocated = new byte[updatesArray.Length][];
				foreach (int lindex in singleTSInfo.level)
				{
					byte[] laAloc;
					levelsAllocated[lindex] = laAloc = new byte[1];
					levelsArray[lindex] = laAloc;
				}
			}

			// The carry lists are created against lcount and fcount as their last argument.
			carryTSInfo = ValInfoLists.create(ucarry, ac.prmRefs, initRefs, ac.classRefs, lcount);
			carryDTInfo = ValInfoLists.create(tcarry, ac.prmRefs, initRefs, ac.classRefs, fcount);

			// Without dimensions the carry buffers stay null, and Dispose checks for that before
			// returning them.
			if (numDims > 0)
			{
				carryValidsArray = ArrayPool<Array>.Shared.Rent(numDims);
				if (carryTSInfo.valid != null)
					foreach (int vindex in carryTSInfo.valid)
						carryValidsArray[vindex] = new bool[1];

				carryLevelsArray = ArrayPool<Array>.Shared.Rent(numDims);
				if (carryTSInfo.level != null)
					foreach (int lindex in carryTSInfo.level)
						carryLevelsArray[lindex] = new byte[1];
			}

			// Rented before the nestedClasses check, so Dispose can return it even when no nested
			// class is found.
			carriedArrayIndexes = ArrayPool<List<int>>.Shared.Rent(DeviceDataHandler.usingClassesCount);
			// Compiles through the Build instantiation chosen by return type, which yields the
			// instance, the main status expression and the dictionary of nested sub-expressions.
			readDate = buildFuncs[(int)returnType](ac,
				dataArrays.computeInfo, paramInit,
				out mainExpression, out Dictionary<string, ExpressionBaseInternal> nestedClasses);
			if (nestedClasses != null)
			{
				nestedClasses.TryGetValue("ValCount", out countExpression);
				nestedClasses.TryGetValue("TVCount", out tcountExpression);
				nestedClasses.TryGetValue("Duration", out durationExpression);
				nestedClasses.TryGetValue("Distance", out distanceExpression);
				nestedClasses.TryGetValue("валидность", out validExpression);
				nestedClasses.TryGetValue("уровень", out levelExpression);
				nestedClasses.TryGetValue("уровни", out specExpression);
				nestedClasses.TryGetValue("судна", out limitExpression);
				// Walks every known class name; a class takes part in carrying only if it is in
				// nestedClasses, in ac.classRefs and has a non-null Refs list.
				carriedSourceIndexes = new List<int>[DeviceDataHandler.usingClassesCount];
				var classesNames = DeviceDataHandler.usingClassesNames;
				for (int cni = 0; cni < classesNames.Length; cni++)
				{
					string prmakey = classesNames[cni];
					if (nestedClasses.TryGetValue(prmakey, out nestedArrays[cni]))
					{
						if (ac.classRefs.TryGetValue(prmakey, out var cdum))
						{
							if (cdum.Refs != null)
							{
								carriedArrayIndexes[cni] = new List<int>();
								carriedSourceIndexes[cni] = new List<int>();
								for (int parid = 0; parid < cdum.Refs.Count; parid++)
								{
									if (cdum.Refs[parid])
									{
										// posDif counts names among RefsName[0..parid] that are
										// missing from initRefs, which turns parid into a position
										// among included parameters only: with "b" alone missing
										// and parid 2, posDif is 1 and position 1 is used.
										int posDif = 0;
										if (initRefs != null)
											for (int id = 0; id <= parid; id++)
												if (!initRefs.Contains(cdum.RefsName[id]))
													posDif++;
										carriedArrayIndexes[cni].Add(parid - posDif);
										// carriedUpdates is read at the compacted position, so
										// each list has to be laid out in the same included-only
										// order.
										carriedSourceIndexes[cni].Add(carriedUpdates[cni][parid - posDif]);
									}
								}
							}
						}
					}
				}
			}

			// With no main or named expression there is nothing to recalculate.
			if (mainExpression == null
				&& countExpression == null
				&& tcountExpression == null
				&& durationExpression == null
				&& distanceExpression == null
				&& validExpression == null
				&& levelExpression == null
				&& specExpression == null
				&& limitExpression == null)
				recalculationNeeded = false;

			// Goes over the whole rented length, since the pool can give more slots than
			// usingClassesCount.
			for (int i = 0; i < nestedArrays.Length; i++)
				if (nestedArrays[i] != null)
				{
					loadableArrayIndexes ??= new List<int>(DeviceDataHandler.usingClassesCount);
					loadableArrayIndexes.Add(i);
				}
			calculationNeeded = loadableArrayIndexes != null;
		}

		/// <summary>
		/// Clones skip the shared pooled arrays because the original owns them, so the original has
		/// to be disposed only after its clones are no longer used.
		/// </summary>
		public void Dispose()
		{
			if (!isClone)
			{
				ArrayPool<List<int>>.Shared.Return(carriedArrayIndexes, clearArray: false);
				ArrayPool<Array>.Shared.Return(validsArray, clearArray: false);
				ArrayPool<Array>.Shared.Return(levelsArray, clearArray: false);
				if (carryValidsArray != null)
					ArrayPool<Array>.Shared.Return(carryValidsArray, clearArray: false);
				if (carryLevelsArray != null)
					ArrayPool<Array>.Shared.Return(carryLevelsArray, clearArray: false);
			}
			// Cleared on return so that no expression references are left in the shared pool for
			// the next renter.
			ArrayPool<ExpressionBaseInternal>.Shared.Return(nestedArrays, clearArray: true);
		}

		/// <summary>
		/// Compiles a fresh expression set from the new computeInfo and paramInit, but takes index
		/// lists, buffers and flags by reference from cvtp, so clones and their source write the
		/// same one-element valid and level buffers.
		/// </summary>
		private ValidatorReturnedTypeParameters(ValidatorReturnedTypeParameters<T> cvtp, InitComputeInfo computeInfo, ParameterInitInfo paramInit)
		{
			isClone = true;
			assemblyContainer = cvtp.assemblyContainer;
			returnType = cvtp.returnType;
			readDate = buildFuncs[(int)returnType](assemblyContainer,
				computeInfo, paramInit, out mainExpression, out Dictionary<string, ExpressionBaseInternal> nestedClasses);
			if (nestedClasses != null)
			{
				nestedClasses.TryGetValue("ValCount", out countExpression);
				nestedClasses.TryGetValue("TVCount", out tcountExpression);
				nestedClasses.TryGetValue("Duration", out durationExpression);
				nestedClasses.TryGetValue("Distance", out distanceExpression);
				nestedClasses.TryGetValue("валидность", out validExpression);
				nestedClasses.TryGetValue("уровень", out levelExpression);
				nestedClasses.TryGetValue("уровни", out specExpression);
				nestedClasses.TryGetValue("судна", out limitExpression);
				var classesNames = DeviceDataHandler.usingClassesNames;
				for (int cni = 0; cni < classesNames.Length; cni++)
					nestedClasses.TryGetValue(classesNames[cni], out nestedArrays[cni]);
			}
			datesArray = cvtp.datesArray;
			updatesArray = cvtp.updatesArray;
			validsArray = cvtp.validsArray;
			levelsArray = cvtp.levelsArray;
			singleTSInfo = cvtp.singleTSInfo;
			levelsAllocated = cvtp.levelsAllocated;
			validsAllocated = cvtp.validsAllocated;
			arraysTSInfo = cvtp.arraysTSInfo;
			carryValidsArray = cvtp.carryValidsArray;
			carryLevelsArray = cvtp.carryLevelsArray;
			carryTSInfo = cvtp.carryTSInfo;
			carryDTInfo = cvtp.carryDTInfo;
			carriedArrayIndexes = cvtp.carriedArrayIndexes;
			carriedSourceIndexes = cvtp.carriedSourceIndexes;
			recalculationNeeded = cvtp.recalculationNeeded;
			calculationNeeded = cvtp.calculationNeeded;
			loadableArrayIndexes = cvtp.loadableArrayIndexes;
		}

		/// <summary>
		/// Keeps null entries as null and keeps positions, so clone[i] matches vtp[i].
		/// </summary>
		public static ValidatorReturnedTypeParameters<T>[] Clone(ValidatorReturnedTypeParameters<T>[] vtp, InitComputeInfo ici, ParameterInitInfo initParams)
		{
			if (vtp == null)
				return null;
			ValidatorReturnedTypeParameters<T>[] clone = new ValidatorReturnedTypeParameters<T>[vtp.Length];
			for (int i = 0; i < vtp.Length; i++)
				if (vtp[i] != null)
					clone[i] = new ValidatorReturnedTypeParameters<T>(vtp[i], ici, initParams);
			return clone;
		}

		/// <summary>
		/// Has to run before CalculateSingle, which reads these lists when the valid or level
		/// expression exists.
		/// </summary>
		public void InitSingleUpdates()
		{
			if (validExpression != null)
				singleValidUpdates = SelectUpdates(singleTSInfo.valid);
			if (levelExpression != null)
				singleLevelUpdates = SelectUpdates(singleTSInfo.level);
		}

		/// <summary>
		/// Has to run before GetStatusSingle, which reads each cached list whose expression is
		/// non-null.
		/// </summary>
		public void InitArrayUpdates()
		{
			if (mainExpression != null)
				arrayMainUpdates = SelectUpdates(arraysTSInfo.u);
			if (countExpression != null)
				arrayCountUpdates = SelectUpdates(arraysTSInfo.count);
			if (tcountExpression != null)
				arrayTCountUpdates = SelectUpdates(arraysTSInfo.tcount);
			if (durationExpression != null)
				arrayDurationUpdates = SelectUpdates(arraysTSInfo.duration);
			if (distanceExpression != null)
				arrayDistanceUpdates = SelectUpdates(arraysTSInfo.distance);
			if (validExpression != null)
				arrayValidUpdates = SelectUpdates(arraysTSInfo.valid);
			if (levelExpression != null)
				arrayLevelUpdates = SelectUpdates(arraysTSInfo.level);
			if (specExpression != null)
				arraySpecUpdates = SelectUpdates(arraysTSInfo.spec);
			if (limitExpression != null)
				arrayLimitUpdates = SelectUpdates(arraysTSInfo.limit);
		}

		/// <summary>
		/// Looks each index up in updatesArray and casts it to a column, keeping the order of
		/// indexes.
		/// </summary>
		private List<ValueUpdateType[]> SelectUpdates(List<int> indexes)
		{
			var updates = new List<ValueUpdateType[]>(indexes.Count);
			for (int i = 0; i < indexes.Count; i++)
				updates.Add((ValueUpdateType[])updatesArray[indexes[i]]);
			return updates;
		}

		/// <summary>
		/// Feeds row arrayIndex of the single-timestamp inputs to each expression; valid and level
		/// inputs are first decoded into their one-element buffers and then passed as row 0.
		/// </summary>
		public void CalculateSingle(int arrayIndex)
		{
			mainExpression?.SetValues(updatesArray, singleTSInfo.u, arrayIndex, null, null, 0);
			countExpression?.SetValues(updatesArray, singleTSInfo.count, arrayIndex, null, null, 0);
			tcountExpression?.SetValues(updatesArray, singleTSInfo.tcount, arrayIndex, null, null, 0);
			durationExpression?.SetValues(updatesArray, singleTSInfo.duration, arrayIndex, null, null, 0);
			distanceExpression?.SetValues(updatesArray, singleTSInfo.distance, arrayIndex, null, null, 0);
			if (validExpression != null)
			{
				for (int i = 0; i < singleTSInfo.valid.Count; i++)
					validsAllocated[singleTSInfo.valid[i]][0] = ((byte)singleValidUpdates[i][arrayIndex] & 2) != 0;
				validExpression.SetValues(validsArray, singleTSInfo.valid, 0, null, null, 0);
			}
			if (levelExpression != null)
			{
				for (int i = 0; i < singleTSInfo.level.Count; i++)
					levelsAllocated[singleTSInfo.level[i]][0] = (byte)(((byte)singleLevelUpdates[i][arrayIndex] & 28) >> 2);
				levelExpression.SetValues(levelsArray, singleTSInfo.level, 0, null, null, 0);
			}
			specExpression?.SetValues(updatesArray, singleTSInfo.spec, arrayIndex, null, null, 0);
			limitExpression?.SetValues(updatesArray, singleTSInfo.limit, arrayIndex, null, null, 0);
		}

		/// <summary>
		/// Works through the sub-expressions in a fixed order and stops early when a step yields
		/// PrimaryFuelingValueSingle; otherwise it returns the largest low-bit status seen among
		/// the inputs that the status bits select.
		/// </summary>
		public ValueUpdateType GetStatusSingle(int index, int lowerIndex)
		{
			ValueUpdateType bothUpdate = ValueUpdateType.NoValueUpdate;
			if (mainExpression != null)
			{
				ValueUpdateType allStatus = ValueUpdateType.NoValueUpdate;
				// Bit i of the status marks whether list entry i is taken into account.
				AGBitArray cur = mainExpression.ReadStatus();
				for (int i = 0; i < arrayMainUpdates.Count; i++)
				{
					if (!cur[i])
						continue;
					ValueUpdateType currentUpdate = arrayMainUpdates[i][index];
					allStatus |= currentUpdate;
					ValueUpdateType updt1 = LowBits(currentUpdate);
					if (bothUpdate < updt1)
						bothUpdate = updt1;
				}
				// Here the main result is returned together with bit 5 from the OR of all flagged
				// statuses, which the later steps never add.
				if (bothUpdate == ValueUpdateType.PrimaryFuelingValueSingle)
					return (ValueUpdateType)((byte)bothUpdate | (byte)allStatus & 32);
			}

			if (countExpression != null && RaiseStatus(countExpression, arrayCountUpdates, index, ref bothUpdate))
				return bothUpdate;
			if (tcountExpression != null && RaiseStatus(tcountExpression, arrayTCountUpdates, index, ref bothUpdate))
				return bothUpdate;
			if (durationExpression != null && RaiseStatus(durationExpression, arrayDurationUpdates, index, ref bothUpdate))
				return bothUpdate;
			if (distanceExpression != null && RaiseStatus(distanceExpression, arrayDistanceUpdates, index, ref bothUpdate))
				return bothUpdate;

			// Validity returns at once on the first flagged input whose mapped status is non-zero,
			// without mixing with bothUpdate.
			if (validExpression != null)
			{
				AGBitArray cur = validExpression.ReadStatus();
				for (int i = 0; i < arrayValidUpdates.Count; i++)
				{
					if (!cur[i])
						continue;
					ValueUpdateType currentValid = ValidStatus(arrayValidUpdates[i][index]);
					if (currentValid != 0)
						return currentValid;
				}
			}

			if (levelExpression != null)
			{
				AGBitArray cur = levelExpression.ReadStatus();
				for (int i = 0; i < arrayLevelUpdates.Count; i++)
				{
					if (!cur[i])
						continue;
					ValueUpdateType[] levelUpdates = arrayLevelUpdates[i];
					int lastIndex = levelUpdates.Length - 1;
					// The gap check runs only on the last row of the column.
					if (index == lastIndex)
					{
						// Looks back over indexes lowerIndex through lastIndex for the latest
						// entry with bit 1 set; with lowerIndex 3 and lastIndex 9 the count is 7,
						// covering 3 to 9.
						int lastUpdated = Array.FindLastIndex(levelUpdates, lastIndex, lastIndex - lowerIndex + 1, v => ((byte)v & 2) == 2);
						if (lastUpdated >= 0 && datesArray[lastIndex] - datesArray[lastUpdated] > maxLevelGap)
							return ValueUpdateType.PrimaryFuelingValueSingle;
					}
					if (Raise(ref bothUpdate, LowBits(levelUpdates[index])))
						return bothUpdate;
				}
			}

			if (specExpression != null && RaiseStatus(specExpression, arraySpecUpdates, index, ref bothUpdate))
				return bothUpdate;
			if (limitExpression != null && RaiseStatus(limitExpression, arrayLimitUpdates, index, ref bothUpdate))
				return bothUpdate;
			return bothUpdate;
		}

		/// <summary>
		/// Like CalculateSingle, but each expression also gets carried values at destIndex;
		/// afterwards the nested class expressions get values only from their carried arrays, with
		/// the compacted positions from the constructor.
		/// </summary>
		public void CalculateCarried(int arrayIndex, int destIndex, Array[] carryUpdates, Array[][] nestedCarry)
		{
			mainExpression?.SetValues(updatesArray, singleTSInfo.u, arrayIndex, carryUpdates, carryTSInfo.u, destIndex);
			countExpression?.SetValues(updatesArray, singleTSInfo.count, arrayIndex, carryUpdates, carryTSInfo.count, destIndex);
			tcountExpression?.SetValues(updatesArray, singleTSInfo.tcount, arrayIndex, carryUpdates, carryTSInfo.tcount, destIndex);
			durationExpression?.SetValues(updatesArray, singleTSInfo.duration, arrayIndex, carryUpdates, carryTSInfo.duration, destIndex);
			distanceExpression?.SetValues(updatesArray, singleTSInfo.distance, arrayIndex, carryUpdates, carryTSInfo.distance, destIndex);
			if (validExpression != null)
			{
				// Writes through validsArray, which holds the same one-element arrays as
				// validsAllocated, then does the same for the carried slots.
				for (int i = 0; i < singleTSInfo.valid.Count; i++)
					((bool[])validsArray[singleTSInfo.valid[i]])[0] = ((byte)((ValueUpdateType[])updatesArray[singleTSInfo.valid[i]])[arrayIndex] & 2) != 0;
				for (int i = 0; i < carryTSInfo.valid.Count; i++)
					((bool[])carryValidsArray[carryTSInfo.valid[i]])[0] = ((byte)((ValueUpdateType[])carryUpdates[carryTSInfo.valid[i]])[destIndex] & 2) != 0;
				validExpression.SetValues(validsArray, singleTSInfo.valid, 0, carryValidsArray, carryTSInfo.valid, 0);
			}
			if (levelExpression != null)
			{
				for (int i = 0; i < singleTSInfo.level.Count; i++)
					((byte[])levelsArray[singleTSInfo.level[i]])[0] = (byte)(((byte)((ValueUpdateType[])updatesArray[singleTSInfo.level[i]])[arrayIndex] & 28) >> 2);
				for (int i = 0; i < carryTSInfo.level.Count; i++)
					((byte[])carryLevelsArray[carryTSInfo.level[i]])[0] = (byte)(((byte)((ValueUpdateType[])carryUpdates[carryTSInfo.level[i]])[destIndex] & 28) >> 2);
				levelExpression.SetValues(levelsArray, singleTSInfo.level, 0, carryLevelsArray, carryTSInfo.level, 0);
			}
			specExpression?.SetValues(updatesArray, singleTSInfo.spec, arrayIndex, carryUpdates, carryTSInfo.spec, destIndex);
			limitExpression?.SetValues(updatesArray, singleTSInfo.limit, arrayIndex, carryUpdates, carryTSInfo.limit, destIndex);

			// loadableArrayIndexes is null exactly when calculationNeeded is false, so this guard
			// keeps the foreach from running over null.
			if (!calculationNeeded)
				return;
			foreach (int lai in loadableArrayIndexes)
				nestedArrays[lai].SetValues(null, null, 0,
					nestedCarry[lai],
					carriedArrayIndexes[lai], 0);
		}

		/// <summary>
		/// updates holds one status per source column, and carryUpdates is read at carryIndex; the
		/// order of steps and the early returns follow GetStatusSingle, except that level has no
		/// gap check.
		/// </summary>
		public ValueUpdateType GetStatusCarried(ValueUpdateType[] updates, int carryIndex, Array[] carryUpdates)
		{
			ValueUpdateType bothUpdate = ValueUpdateType.NoValueUpdate;

			// Status bits are numbered first across the source indexes and then carry on across
			// the carried indexes, so the expression is expected to report its inputs in that
			// order.
			bool RaiseCarried(ExpressionBaseInternal expression, List<int> sourceIndexes, List<int> carriedIndexes)
			{
				AGBitArray cur = expression.ReadStatus();
				int bit = 0;
				foreach (int sindex in sourceIndexes)
					if (cur[bit++] && Raise(ref bothUpdate, LowBits(updates[sindex])))
						return true;
				foreach (int cindex in carriedIndexes)
					if (cur[bit++] && Raise(ref bothUpdate, LowBits(((ValueUpdateType[])carryUpdates[cindex])[carryIndex])))
						return true;
				return false;
			}

			if (mainExpression != null && RaiseCarried(mainExpression, arraysTSInfo.u, carryDTInfo.u))
				return bothUpdate;
			if (countExpression != null && RaiseCarried(countExpression, arraysTSInfo.count, carryDTInfo.count))
				return bothUpdate;
			if (tcountExpression != null && RaiseCarried(tcountExpression, arraysTSInfo.tcount, carryDTInfo.tcount))
				return bothUpdate;
			if (durationExpression != null && RaiseCarried(durationExpression, arraysTSInfo.duration, carryDTInfo.duration))
				return bothUpdate;
			if (distanceExpression != null && RaiseCarried(distanceExpression, arraysTSInfo.distance, carryDTInfo.distance))
				return bothUpdate;

			// Validity uses the same running bit count over source entries and then carried
			// entries, and returns the first non-zero mapped status.
			if (validExpression != null)
			{
				AGBitArray cur = validExpression.ReadStatus();
				int bit = 0;
				foreach (int vindex in arraysTSInfo.valid)
					if (cur[bit++])
					{
						ValueUpdateType currentValid = ValidStatus(updates[vindex]);
						if (currentValid != 0)
							return currentValid;
					}
				foreach (int vindex in carryDTInfo.valid)
					if (cur[bit++])
					{
						ValueUpdateType currentValid = ValidStatus(((ValueUpdateType[])carryUpdates[vindex])[carryIndex]);
						if (currentValid != 0)
							return currentValid;
					}
			}

			if (levelExpression != null && RaiseCarried(levelExpression, arraysTSInfo.level, carryDTInfo.level))
				return bothUpdate;
			if (specExpression != null && RaiseCarried(specExpression, arraysTSInfo.spec, carryDTInfo.spec))
				return bothUpdate;
			if (limitExpression != null && RaiseCarried(limitExpression, arraysTSInfo.limit, carryDTInfo.limit))
				return bothUpdate;

			// For nested classes only the source part is checked: bit i maps to
			// carriedSourceIndexes[lai][i].
			if (calculationNeeded)
				foreach (int lai in loadableArrayIndexes)
				{
					AGBitArray cur = nestedArrays[lai].ReadStatus();
					List<int> sourceIndexes = carriedSourceIndexes[lai];
					for (int i = 0; i < sourceIndexes.Count; i++)
						if (cur[i] && Raise(ref bothUpdate, LowBits(updates[sourceIndexes[i]])))
							return bothUpdate;
				}
			return bothUpdate;
		}

		/// <summary>
		/// Goes over the cached columns at one row and returns true as soon as Raise reports
		/// PrimaryFuelingValueSingle; the running maximum stays in bothUpdate.
		/// </summary>
		private static bool RaiseStatus(ExpressionBaseInternal expression, List<ValueUpdateType[]> updates, int index, ref ValueUpdateType bothUpdate)
		{
			AGBitArray cur = expression.ReadStatus();
			for (int i = 0; i < updates.Count; i++)
				if (cur[i] && Raise(ref bothUpdate, LowBits(updates[i][index])))
					return true;
			return false;
		}

		/// <summary>
		/// PrimaryFuelingValueSingle replaces the accumulated value and stops the scan; any other
		/// value only lifts the maximum.
		/// </summary>
		private static bool Raise(ref ValueUpdateType bothUpdate, ValueUpdateType currentUpdate)
		{
			if (currentUpdate == ValueUpdateType.PrimaryFuelingValueSingle)
			{
				bothUpdate = currentUpdate;
				return true;
			}
			if (bothUpdate < currentUpdate)
				bothUpdate = currentUpdate;
			return false;
		}

		/// <summary>
		/// Keeps bits 0 and 1 only, so the result is a value from 0 to 3.
		/// </summary>
		private static ValueUpdateType LowBits(ValueUpdateType update)
		{
			return (ValueUpdateType)((byte)update & 3);
		}

		/// <summary>
		/// Turns any non-zero low-bit value into 2: 1 and 3 set bit 1 and clear bit 0, 2 is
		/// unchanged, and 0 stays 0.
		/// </summary>
		private static ValueUpdateType ValidStatus(ValueUpdateType update)
		{
			ValueUpdateType currentValid = LowBits(update);
			if (((byte)currentValid & 1) == 1)
			{
				currentValid = (ValueUpdateType)((byte)currentValid | 2);
				currentValid = (ValueUpdateType)((byte)currentValid & 0xFE);
			}
			return currentValid;
		}

		/// <summary>
		/// Compiles for the given value and parameter types and hands back the instance, its status
		/// expression and its nested classes.
		/// </summary>
		private static ExpressionBase Build<TValue, TParam>(AssemblyContainer ac, InitComputeInfo computeInfo, ParameterInitInfo paramInit,
			out ExpressionBaseInternal readStatus, out Dictionary<string, ExpressionBaseInternal> nestedClasses)
		{
			AssemblyCompilerResult<TValue, TParam> compiled = AssemblyCompiler.Compile<TValue, TParam>(ac, computeInfo.initInfo, paramInit);
			readStatus = compiled.ReadStatus;
			nestedClasses = compiled.NestedClasses;
			return compiled.instance;
		}
	}
}
