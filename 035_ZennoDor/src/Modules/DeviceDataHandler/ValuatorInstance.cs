/*
 * Wraps one compiled expression with parameter type T and feeds it rows of column data. Each
 * constructor picks a compiler entry from create by the return type and receives a status setter
 * plus a dictionary of named nested setters. It also records which column indexes each setter
 * reads. setValues pushes one row, and in its second overload also one row of the total arrays and
 * the per-class reference arrays, into those setters; for the valid and level categories it first
 * turns update flags into one-element bool and byte buffers. checkChangesFlags reads each setter's
 * status bits and folds the update flags of the marked columns into one ValueUpdateType, returning
 * early once UPDRES is found. The copy constructor and hotCreateArray compile the expression again
 * against new compute and parameter info while sharing the source's data arrays and index lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Classes;
using GarraTix;
using static System.Array;
using System.Collections;
using static GarraTix.ValueUpdateType;
using System.Runtime.InteropServices;

namespace ZennoDor.Modules.DeviceDataHandler
{
	internal partial class ValuatorInstance<T>
	{
		/// <summary>
		/// Taken from the compiled result's ReadStatus, not from the nested-setter dictionary; it
		/// receives the u columns, and its status bits drive the first category in both
		/// checkChangesFlags overloads.
		/// </summary>
		private readonly ExpressionBaseInternal uSetter;
		/// <summary>
		/// These eight setters are looked up in the nested-setter dictionary under the member names
		/// of ValInfoLists ("count", "tcount" and so on). Each stays null when the dictionary has
		/// no such entry, and then every method skips that category.
		/// </summary>
		private readonly ExpressionBaseInternal countSetter;
		private readonly ExpressionBaseInternal tcountSetter;
		private readonly ExpressionBaseInternal durationSetter;
		private readonly ExpressionBaseInternal distanceSetter;
		private readonly ExpressionBaseInternal validSetter;
		private readonly ExpressionBaseInternal levelSetter;
		private readonly ExpressionBaseInternal specSetter;
		private readonly ExpressionBaseInternal limitSetter;

		/// <summary>
		/// The compiled expression returned by getValuatorFromAssembly; the copy constructor
		/// replaces it with a fresh compile.
		/// </summary>
		public ExpressionBase instance;

		/// <summary>
		/// Timestamps parallel to the rows of the tabular arrays; the level check in
		/// checkChangesFlags compares udt[imax] with the timestamp of an earlier flagged row.
		/// </summary>
		private readonly DateTime[] udt;
		/// <summary>
		/// Column arrays indexed by the numbers held in the ValInfoLists. Columns listed under
		/// valid or level, and every column in tabularUpdLists, are cast to ValueUpdateType[], so
		/// they must hold flags.
		/// </summary>
		private readonly Array[] tabularArrays;
		/// <summary>
		/// One-element bool buffer per valid column, at the slot equal to the column number; all
		/// other slots stay null. setValues writes the derived flag into element 0 and hands the
		/// buffer to validSetter with row index 0.
		/// </summary>
		private readonly Array[] tabularValidArrays;
		/// <summary>
		/// Same layout as the valid buffers, but holding a byte level taken from the flags.
		/// </summary>
		private readonly Array[] tabularLevelArrays;
		/// <summary>
		/// Lists used to feed values into the setters; tabularUpdLists, built from a separate
		/// input, lists the columns whose update flags checkChangesFlags inspects.
		/// </summary>
		private readonly ValInfoLists tabularValLists;
		private readonly ValInfoLists tabularUpdLists;

		/// <summary>
		/// Scratch buffers like the tabular ones but for the total arrays; allocated only when the
		/// constructor receives a positive totalArraysLength.
		/// </summary>
		private readonly Array[] totalValidArrays;
		private readonly Array[] totalLevelArrays;
		/// <summary>
		/// Built with the matching tabular input as the last argument to ValInfoLists.create; used
		/// only by the overloads that take totalArrays.
		/// </summary>
		private readonly ValInfoLists totalValLists;
		private readonly ValInfoLists totalUpdLists;

		/// <summary>
		/// One optional setter per name in DeviceDataHandler.usingClassesNames, found in the
		/// dictionary under the class name; null where the compiled expression has none.
		/// </summary>
		private readonly ExpressionBaseInternal[] specSetters = new ExpressionBaseInternal[DeviceDataHandler.usingClassesCount];
		/// <summary>
		/// For each class, the compacted column positions (unused parameters removed) that go with
		/// usingInTotalValues[k] to specSetters[k].
		/// </summary>
		private readonly List<int>[] specLists;
		/// <summary>
		/// For each class, positions in tabularUpdatedArray whose flags are checked against the
		/// status bits of specSetters[k] in the total checkChangesFlags.
		/// </summary>
		private readonly List<int>[] usingInTotalUpdatedIndexes;

		/// <summary>
		/// Kept together with returnType so the copy constructor can compile a new instance of the
		/// same expression.
		/// </summary>
		private AssemblyContainer asm;
		private GarraTix.ReturnType returnType;
		public int tickCount;

		/// <summary>
		/// Shared signature of the create entries: compile the assembly and return the expression
		/// together with its status setter and its named nested setters.
		/// </summary>
		private delegate ExpressionBase TypeInvokerCreator(AssemblyContainer assembly, InitComputeInfo computeInfo,
									ParameterInitInfo prmInitInfo, out ExpressionBaseInternal uSetter,
									out Dictionary<string, ExpressionBaseInternal> settersDict);
		/// <summary>
		/// Longest gap allowed between the last row and the latest flagged row in the window before
		/// the level check in checkChangesFlags forces UPDRES.
		/// </summary>
		private static TimeSpan endLvlChngLimit = TimeSpan.FromMinutes(10);
		/// <summary>
		/// Indexed by (int)returnType, so each position must match the numeric value of its
		/// ReturnType; for example, position 4 compiles with a double result. Each entry only fixes
		/// the RETURN type argument and passes T as PARM.
		/// </summary>
		private static readonly TypeInvokerCreator[] create = new TypeInvokerCreator[]
		{
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter,
				out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<bool, T>(assembly, computeInfo, prmInitInfo,
				out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter,
				out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<byte, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<int, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<long, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<double, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<DateTime, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<TimeSpan, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<Guid, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<Quadro<Guid>, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<string, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<System.Drawing.Image, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<Coordinates, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict),
			(AssemblyContainer assembly, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo,
				out ExpressionBaseInternal uSetter, out Dictionary<string, ExpressionBaseInternal> settersDict) => getValuatorFromAssembly<Location, T>(assembly, computeInfo, prmInitInfo, out uSetter, out settersDict)
		};

		/// <summary>
		/// Builds the index lists and scratch buffers, compiles the expression, then binds the
		/// named setters. The lists are filtered through ValInfoLists.create with the assembly's
		/// parameter and class references and UsedParameter. The total-related arguments are only
		/// needed when the instance is later fed total arrays.
		/// </summary>
		public ValuatorInstance(AssemblyContainer asm, DataArrays arrays, ParameterInitInfo prmInitInfo,
			ValInfoLists valLists, ValInfoLists updLists, ReturnType returnType,
			HashSet<string> UsedParameter, int totalArraysLength = 0, ValInfoLists totalValLists = null, ValInfoLists totalUpdLists = null, List<int>[] usingInTotalUpdatedIndexes = null)
		{
			this.asm = asm;
			this.returnType = returnType;
			this.udt = arrays.udt;
			this.data = arrays;
			this.tabularArrays = arrays.tabular;

			tabularValLists = ValInfoLists.create(valLists, asm.prmRefs, UsedParameter, asm.classRefs, null);
			tabularUpdLists = ValInfoLists.create(updLists, asm.prmRefs, UsedParameter, asm.classRefs, null);

			// Sized to the tabular column count so a column number indexes it directly; every
			// valid or level column number must therefore be below tabularArrays.Length.
			tabularValidArrays = new Array[tabularArrays.Length];
			foreach (var i in tabularValLists.valid)
				tabularValidArrays[i] = new bool[1];

			tabularLevelArrays = new Array[tabularArrays.Length];
			foreach (var i in tabularValLists.level)
				tabularLevelArrays[i] = new byte[1];

			this.totalValLists = ValInfoLists.create(totalValLists, asm.prmRefs, UsedParameter, asm.classRefs, valLists);
			this.totalUpdLists = ValInfoLists.create(totalUpdLists, asm.prmRefs, UsedParameter, asm.classRefs, updLists);


			// With a length of 0 or less, both total buffer arrays stay null.
			if (totalArraysLength > 0)
			{
				totalValidArrays = new Array[totalArraysLength];
				foreach (var i in this.totalValLists.valid)
					totalValidArrays[i] = new bool[1];

				totalLevelArrays = new Array[totalArraysLength];
				foreach (var i in this.totalValLists.level)
					totalLevelArrays[i] = new byte[1];
			}

			// Entries stay null for classes whose setter or reference map is not found.
			specLists = new List<int>[DeviceDataHandler.usingClassesCount];

			// The compile runs after the lists are built; the setter lookups below depend on its
			// dictionary.
			instance = create[(int)returnType].Invoke(assembly: asm, 
				computeInfo:arrays.computeInfo, 
				prmInitInfo: prmInitInfo,
				out uSetter, out var settersDict);

			// A null dictionary leaves every named setter, every specSetters entry and
			// usingInTotalUpdatedIndexes null, so only uSetter can be active.
			if (settersDict != null)
			{
				// Keys come from nameof, e.g. "count" and "tcount"; TryGetValue leaves the field
				// null when a key is missing.
				settersDict.TryGetValue(nameof(tabularValLists.count), out countSetter);
				settersDict.TryGetValue(nameof(tabularValLists.tcount), out tcountSetter);
				settersDict.TryGetValue(nameof(tabularValLists.duration), out durationSetter);
				settersDict.TryGetValue(nameof(tabularValLists.distance), out distanceSetter);
				settersDict.TryGetValue(nameof(tabularValLists.valid), out validSetter);
				settersDict.TryGetValue(nameof(tabularValLists.level), out levelSetter);
				settersDict.TryGetValue(nameof(tabularValLists.spec), out specSetter);
				settersDict.TryGetValue(nameof(tabularValLists.limit), out limitSetter);

				// Allocated only here, one slot per class; slots are filled only for classes that
				// have both a setter and reference flags.
				this.usingInTotalUpdatedIndexes = new List<int>[DeviceDataHandler.usingClassesCount];

				for (int k = 0; k < DeviceDataHandler.usingClassesNames.Length; k++)
				{
					string refName = DeviceDataHandler.usingClassesNames[k];
					// The setter is stored even when no reference map exists for the class; in
					// that case its specLists slot stays null.
					if (settersDict.TryGetValue(refName, out specSetters[k]))
					{
						if(asm.classRefs.TryGetValue(refName, out var refsMap) && refsMap.Refs != null)
						{
							specLists[k] = new List<int>();
							this.usingInTotalUpdatedIndexes[k] = new List<int>();
							// Only set reference flags produce an entry, added in ascending order
							// of i.
							for (int i = 0; i < refsMap.Refs.Count; i++)
							{
								if (refsMap.Refs[i])
								{
									// Turns i from a position among all parameters into a position
									// among the used ones, by subtracting the count of names at or
									// before i that are not in UsedParameter. Example: names
									// a,b,c,d with UsedParameter {a,c,d} and i = 2 give a shift of
									// 1 (for b), so 1 is added. With UsedParameter null no shift
									// is applied.
									int indexShift = 0;
									if (UsedParameter != null)
									{
										for (int j = 0; j <= i; j++)
										{
											if (!UsedParameter.Contains(refsMap.RefsName[j]))
												indexShift++;
										}
									}
									specLists[k].Add(i - indexShift);
									// The name without this refers to the constructor parameter,
									// and its entry at the compacted position is copied into the
									// field's list. When the parameter is null the field's lists
									// stay empty, so the total checkChangesFlags checks no flags
									// for this class.
									if (usingInTotalUpdatedIndexes != null)
										this.usingInTotalUpdatedIndexes[k].Add(usingInTotalUpdatedIndexes[k][i - indexShift]);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Compiles a fresh expression with new compute and parameter info but takes the source's
		/// arrays and index lists by reference. The one-element valid and level buffers are
		/// therefore written by both instances. Class setters are looked up again by name alone;
		/// the reused specLists and usingInTotalUpdatedIndexes come from the source.
		/// </summary>
		public ValuatorInstance(ValuatorInstance<T> src, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo)
		{
			asm = src.asm;
			returnType = src.returnType;
			instance = create[(int)returnType].Invoke(assembly: asm,
				computeInfo: computeInfo,
				prmInitInfo: prmInitInfo,
				out uSetter, out var settersDict);

			if (settersDict != null)
			{
				settersDict.TryGetValue(nameof(tabularValLists.count), out countSetter);
				settersDict.TryGetValue(nameof(tabularValLists.tcount), out tcountSetter);
				settersDict.TryGetValue(nameof(tabularValLists.duration), out durationSetter);
				settersDict.TryGetValue(nameof(tabularValLists.distance), out distanceSetter);
				settersDict.TryGetValue(nameof(tabularValLists.valid), out validSetter);
				settersDict.TryGetValue(nameof(tabularValLists.level), out levelSetter);
				settersDict.TryGetValue(nameof(tabularValLists.spec), out specSetter);
				settersDict.TryGetValue(nameof(tabularValLists.limit), out limitSetter);

				// j follows the position in usingClassesNames, so specSetters[j] lines up with
				// specLists[j] taken from src.
				int j = 0;
				foreach (string refName in DeviceDataHandler.usingClassesNames)
					settersDict.TryGetValue(refName, out specSetters[j++]);
			}

			udt = src.udt;
			data = src.data;
			tabularArrays = src.tabularArrays;
			tabularValidArrays = src.tabularValidArrays;
			tabularLevelArrays = src.tabularLevelArrays;
			tabularValLists = src.tabularValLists;
			tabularUpdLists	= src.tabularUpdLists;

			totalValidArrays = src.totalValidArrays;
			totalLevelArrays = src.totalLevelArrays;
			totalValLists = src.totalValLists;
			totalUpdLists = src.totalUpdLists;
			specLists = src.specLists;
			usingInTotalUpdatedIndexes = src.usingInTotalUpdatedIndexes;
		}

		/// <summary>
		/// Returns null for a null source and leaves null slots null; every other slot gets a
		/// recompiled copy built with the same computeInfo and prmInitInfo.
		/// </summary>
		public static ValuatorInstance<T>[] hotCreateArray(ValuatorInstance<T>[] src, InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo)
		{
			if (src == null)
				return null;

			ValuatorInstance<T>[] array = new ValuatorInstance<T>[src.Length];
			for (int i = 0; i < src.Length; i++)
			{
				if (src[i] != null)
					array[i] = new ValuatorInstance<T>(src[i], computeInfo, prmInitInfo);
			}
			return array;
		}

		/// <summary>
		/// Feeds row index of the tabular arrays to every bound setter in the fixed order u, count,
		/// tcount, duration, distance, valid, level, spec, limit; unbound setters are skipped.
		/// </summary>
		public void setValues(int index)
		{
			if (uSetter != null)
				uSetter.SetValues(tabularArrays, tabularValLists.u, index);

			if (countSetter != null)
				countSetter.SetValues(tabularArrays, tabularValLists.count, index);

			if (tcountSetter != null)
				tcountSetter.SetValues(tabularArrays, tabularValLists.tcount, index);

			if (durationSetter != null)
				durationSetter.SetValues(tabularArrays, tabularValLists.duration, index);

			if (distanceSetter != null)
				distanceSetter.SetValues(tabularArrays, tabularValLists.distance, index);

			if (validSetter != null)
			{
				// The valid setter gets a bool from bit 1 (mask 2) of the row's update flags
				// rather than the column's value; e.g. flags 22 give 22 & 2 = 2, so true.
				foreach (var i in tabularValLists.valid)
					((bool[])tabularValidArrays[i])[0] = ((byte)((ValueUpdateType[])tabularArrays[i])[index] & 2) != 0;
				validSetter.SetValues(tabularValidArrays, tabularValLists.valid, 0);
			}

			if (levelSetter != null)
			{
				// The level is bits 2 to 4 of the flags shifted down, a value from 0 to 7; e.g.
				// flags 22 give 22 & 28 = 20 and 20 >> 2 = 5.
				foreach (var i in tabularValLists.level)
					((byte[])tabularLevelArrays[i])[0] = (byte)(((byte)((ValueUpdateType[])tabularArrays[i])[index] & 28) >> 2);
				levelSetter.SetValues(tabularLevelArrays, tabularValLists.level, 0);
			}

			if (specSetter != null)
				specSetter.SetValues(tabularArrays, tabularValLists.spec, index);

			if (limitSetter != null)
				limitSetter.SetValues(tabularArrays, tabularValLists.limit, index);
		}

		/// <summary>
		/// Scans the categories in the same order as setValues. For each bound setter, bit i of
		/// ReadStatus marks entry i of the matching tabularUpdLists list, and that column's flags
		/// at row index are masked with UUPD. It returns the largest masked value, or UPDRES as
		/// soon as one is found, leaving later categories unexamined. imin matters only for the
		/// level check.
		/// </summary>
		public ValueUpdateType checkChangesFlags(int index, int imin)
		{
			ValueUpdateType resFlags = 0;
			if (uSetter != null)
			{
				// v collects the full flags of every marked u column, so bits outside UUPD, such
				// as LOCAL, survive for the return below.
				ValueUpdateType v = 0;
				BitArray bits = uSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.u.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType flags = ((ValueUpdateType[])tabularArrays[tabularUpdLists.u[i]])[index];
						ValueUpdateType vm = (ValueUpdateType)((byte)flags & (byte)UUPD);
						v |= flags;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				// Unlike the other categories, u does not stop at the first UPDRES: it finishes
				// the scan, then returns UPDRES plus the LOCAL bit if any marked column carried
				// it.
				if (resFlags == UPDRES)
					return resFlags | (v & LOCAL);
			}
			if (countSetter != null)
			{
				BitArray bits = countSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.count.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.count[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (tcountSetter != null)
			{
				BitArray bits = tcountSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.tcount.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.tcount[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (durationSetter != null)
			{
				BitArray bits = durationSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.duration.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.duration[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (distanceSetter != null)
			{
				BitArray bits = distanceSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.distance.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.distance[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (validSetter != null)
			{
				BitArray bits = validSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.valid.Count; i < c; i++)
				{
					if (bits[i])
					{
						// A marked valid column ends the scan with any value other than UPDNOT,
						// even one below the resFlags collected so far; UOVERWRITE is turned into
						// UPDRES with the UOVERWRITE bit cleared.
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.valid[i]])[index] & (byte)UUPD);
						if (vm.HasFlag(UOVERWRITE))
						{
							vm = vm | UPDRES;
							vm = vm & (~UOVERWRITE);
						}
						if (vm != UPDNOT)
							return vm;
					}
				}
			}
			if (levelSetter != null)
			{
				BitArray bits = levelSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.level.Count; i < c; i++)
				{
					if (bits[i])
					{
						var arrt = (ValueUpdateType[])tabularArrays[tabularUpdLists.level[i]];
						int imax = arrt.Length-1;

						// Only on the last row: FindLastIndex searches back from imax over imax -
						// imin + 1 rows for the latest row with bit 1 set, so imin must lie
						// between 0 and imax + 1. Example: imax = 9 and imin = 5 search rows 9 to
						// 5; if row 7 matches and udt[9] - udt[7] is 12 minutes, UPDRES is
						// returned.
						if(index == imax)
						{
							int index_min = FindLastIndex(arrt, imax, imax - imin + 1, p => ((byte)p & 2) == 2);
							if(index_min >= 0)
								if((udt[imax] - udt[index_min])> endLvlChngLimit)
									return UPDRES;
						}
						ValueUpdateType vm = (ValueUpdateType)((byte)arrt[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (specSetter != null)
			{
				BitArray bits = specSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.spec.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.spec[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (limitSetter != null)
			{
				BitArray bits = limitSetter.ReadStatus();
				for (int i = 0, c = tabularUpdLists.limit.Count; i < c; i++)
				{
					if (bits[i])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])tabularArrays[tabularUpdLists.limit[i]])[index] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			return resFlags;
		}

		/// <summary>
		/// Same pass as setValues(int), but each setter also receives row totalIndex of totalArrays
		/// with the total lists as a second source. Valid and level fill both sets of one-element
		/// buffers first, so the total buffers must exist whenever their total lists are non-empty.
		/// </summary>
		public void setValues(int tabularIndex, int totalIndex,
						Array[] totalArrays,
						Array[][] usingInTotalValues)
		{
			if (uSetter != null)
				uSetter.SetValues(tabularArrays, tabularValLists.u, tabularIndex, totalArrays, totalValLists.u, totalIndex);

			if (countSetter != null)
				countSetter.SetValues(tabularArrays, tabularValLists.count, tabularIndex, totalArrays, totalValLists.count, totalIndex);

			if (tcountSetter != null)
				tcountSetter.SetValues(tabularArrays, tabularValLists.tcount, tabularIndex, totalArrays, totalValLists.tcount, totalIndex);

			if (durationSetter != null)
				durationSetter.SetValues(tabularArrays, tabularValLists.duration, tabularIndex, totalArrays, totalValLists.duration, totalIndex);

			if (distanceSetter != null)
				distanceSetter.SetValues(tabularArrays, tabularValLists.distance, tabularIndex, totalArrays, totalValLists.distance, totalIndex);

			if (validSetter != null)
			{
				foreach (var i in tabularValLists.valid)
					((bool[])tabularValidArrays[i])[0] = ((byte)((ValueUpdateType[])tabularArrays[i])[tabularIndex] & 2) != 0;
				foreach (var i in totalValLists.valid)
					((bool[])totalValidArrays[i])[0] = ((byte)((ValueUpdateType[])totalArrays[i])[totalIndex] & 2) != 0;
				validSetter.SetValues(tabularValidArrays, tabularValLists.valid, 0, totalValidArrays, totalValLists.valid, 0);
			}

			if (levelSetter != null)
			{
				foreach (var i in tabularValLists.level)
					((byte[])tabularLevelArrays[i])[0] = (byte)(((byte)((ValueUpdateType[])tabularArrays[i])[tabularIndex] & 28) >> 2);
				foreach (var i in totalValLists.level)
					((byte[])totalLevelArrays[i])[0] = (byte)(((byte)((ValueUpdateType[])totalArrays[i])[totalIndex] & 28) >> 2);
				levelSetter.SetValues(tabularLevelArrays, tabularValLists.level, 0, totalLevelArrays, totalValLists.level, 0);
			}

			if (specSetter != null)
				specSetter.SetValues(tabularArrays, tabularValLists.spec, tabularIndex, totalArrays, totalValLists.spec, totalIndex);

			if (limitSetter != null)
				limitSetter.SetValues(tabularArrays, tabularValLists.limit, tabularIndex, totalArrays, totalValLists.limit, totalIndex);

			// Class setters take no tabular source: they read usingInTotalValues[i] at the
			// compacted positions in specLists[i], row 0.
			for (int i = 0; i < specSetters.Length; i++)
			{
				if (specSetters[i] != null)
					specSetters[i].SetValues(null, null, 0, usingInTotalValues[i], specLists[i], 0);
			}
		}

		/// <summary>
		/// Tabular columns take one flag each from tabularUpdatedArray, indexed by column number
		/// rather than by row; total columns take row totalIndex of totalArrays. Each setter's
		/// status bits cover its tabular list first and then its total list, with k running across
		/// both loops; e.g. 2 tabular and 3 total count entries use bits 0-1 and 2-4.
		/// </summary>
		public ValueUpdateType checkChangesFlags(ValueUpdateType[] tabularUpdatedArray,
												 int totalIndex, Array[] totalArrays)
		{
			ValueUpdateType resFlags = UPDNOT;
			if (uSetter != null)
			{
				BitArray bits = uSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.u.Count; i < c; i++)
				{
					if (bits[k++])
					{
						// Here u behaves like the other categories: the first UPDRES is returned
						// at once and LOCAL is not carried.
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.u[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.u.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.u[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (countSetter != null)
			{
				BitArray bits = countSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.count.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.count[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.count.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.count[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (tcountSetter != null)
			{
				BitArray bits = tcountSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.tcount.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.tcount[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.tcount.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.tcount[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (durationSetter != null)
			{
				BitArray bits = durationSetter.ReadStatus();
				int k=0;
				for (int i = 0, c = tabularUpdLists.duration.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.duration[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.duration.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.duration[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (distanceSetter != null)
			{
				BitArray bits = distanceSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.distance.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.distance[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.distance.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.distance[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			// The same UOVERWRITE conversion and early return as in the row-based overload apply
			// here to both tabular and total entries.
			if (validSetter != null)
			{
				BitArray bits = validSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.valid.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.valid[i]] & (byte)UUPD);
						if (vm.HasFlag(UOVERWRITE))
						{
							vm = vm | UPDRES;
							vm = vm & (~UOVERWRITE);
						}
						if (vm != UPDNOT)
							return vm;
					}
				}
				for (int i = 0, c = totalUpdLists.valid.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.valid[i]])[totalIndex] & (byte)UUPD);
						if (vm.HasFlag(UOVERWRITE))
						{
							vm = vm | UPDRES;
							vm = vm & (~UOVERWRITE);
						}
						if (vm != UPDNOT)
							return vm;
					}
				}
			}
			// This overload makes no time-window check for level.
			if (levelSetter != null)
			{
				BitArray bits = levelSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.level.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.level[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.level.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.level[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (specSetter != null)
			{
				BitArray bits = specSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.spec.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.spec[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.spec.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.spec[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			if (limitSetter != null)
			{
				BitArray bits = limitSetter.ReadStatus();
				int k = 0;
				for (int i = 0, c = tabularUpdLists.limit.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[tabularUpdLists.limit[i]] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
				for (int i = 0, c = totalUpdLists.limit.Count; i < c; i++)
				{
					if (bits[k++])
					{
						ValueUpdateType vm = (ValueUpdateType)((byte)((ValueUpdateType[])totalArrays[totalUpdLists.limit[i]])[totalIndex] & (byte)UUPD);
						if (vm == UPDRES)
							return vm;
						if (resFlags < vm)
							resFlags = vm;
					}
				}
			}
			// Class setters are checked last; bit i matches the i-th entry of
			// usingInTotalUpdatedIndexes[j], which indexes tabularUpdatedArray.
			for (int j = 0; j < specSetters.Length; j++)
			{
				if (specSetters[j] != null)
				{
					BitArray bits = specSetters[j].ReadStatus();
					var rl = usingInTotalUpdatedIndexes[j];
					for (int i = 0; i < rl.Count; i++)
					{
						if (bits[i])
						{
							ValueUpdateType vm = (ValueUpdateType)((byte)tabularUpdatedArray[rl[i]] & (byte)UUPD);
							if (vm == UPDRES)
								return vm;
							if (resFlags < vm)
								resFlags = vm;
						}
					}
				}
			}
			return resFlags;
		}

		/// <summary>
		/// Compiles for result type RETURN and parameter type PARM using computeInfo.initInfo, then
		/// unpacks the result: ReadStatus becomes uSetter, NestedClasses becomes the named-setter
		/// dictionary (the constructors handle a null one), and instance is returned.
		/// </summary>
		static GarraTix.ExpressionBase getValuatorFromAssembly<RETURN, PARM>(AssemblyContainer assembly,
			InitComputeInfo computeInfo, ParameterInitInfo prmInitInfo, out ExpressionBaseInternal uSetter,
			out Dictionary<string, ExpressionBaseInternal> settersDict)
		{
			var ret = AssemblyCompiler.Compile<RETURN, PARM>(assembly, computeInfo.initInfo, prmInitInfo);
			uSetter = ret.ReadStatus;
			settersDict = ret.NestedClasses;
			return ret.instance;
		}
	}
}
