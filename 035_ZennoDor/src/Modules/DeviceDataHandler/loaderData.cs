using System;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// One loader's data for the correction of a modifiable parameter (DeviceParameter's CalculateModifiable): the correction's calculation
	/// (made from its assembly as every calculation is), the loader's records in the data arrays (arrays: the records'
	/// numbers in the loader's file, index to lastIndex) and the three-record window (channels: the record before the one
	/// before, the one before and the current at 2) that the correction's entry point reads and writes for each record.
	/// What the entry point does is the correction's own code: the assemblies AssemblyCompiler makes are expression classes
	/// with no entry point, so the window is not filled here and a correction run ends with the error CalculateModifiable logs.
	/// </summary>
	internal sealed class loaderData<T> : ValuatorInstance<T>
	{
		/// <summary>Columns of values with their kinds and times, and the range of the records, as fields of an expression.</summary>
		internal sealed class Fields : CrdIndependentFields
		{
			public Array[] Tabular;
			/// <summary>The kind of each column's values (the enums, such as the update flags, by their underlying type).</summary>
			public ReturnType[] structure;
			public DateTime[] udt;
			public int lastIndex = -1;

			public Fields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo) : base(initInfo, prmInitInfo, null)
			{
			}
		}

		/// <summary>The loader's records in the data arrays.</summary>
		public readonly Fields arrays;
		/// <summary>The three-record window of the columns the correction reads and writes.</summary>
		public readonly Fields channels;
		/// <summary>The last entry of the loader's part of its file.</summary>
		public long const_end = -1;
		/// <summary>The number of records the correction goes over.</summary>
		public int expectedLength;
		/// <summary>The correction marked the current record to be skipped.</summary>
		public bool skip;

		public loaderData(AssemblyContainer asm, DataArrays data, ParameterInitInfo prmInitInfo, ValInfoLists valLists, ValInfoLists updLists,
			ReturnType returnType, System.Collections.Generic.HashSet<string> UsedParameter, int totalArraysLength = 0, ValInfoLists totalValLists = null,
			ValInfoLists totalUpdLists = null, System.Collections.Generic.List<int>[] usingInTotalUpdatedIndexes = null)
			: base(asm, data, prmInitInfo, valLists, updLists, returnType, UsedParameter, totalArraysLength, totalValLists, totalUpdLists, usingInTotalUpdatedIndexes)
		{
			arrays = new Fields(data.computeInfo?.initInfo, prmInitInfo) { Tabular = data.tabular, udt = data.udt };
			channels = new Fields(data.computeInfo?.initInfo, prmInitInfo)
			{
				Tabular = Array.ConvertAll(data.tabular, column => column == null ? null : Array.CreateInstance(column.GetType().GetElementType(), 3)),
				structure = Array.ConvertAll(data.tabular, column => column == null ? ReturnType.None : kindOf(column.GetType().GetElementType())),
				udt = new DateTime[3],
			};
		}

		private static ReturnType kindOf(Type type)
		{
			int kind = Array.IndexOf(DevPrmInfo.returnTypes, type.IsEnum ? Enum.GetUnderlyingType(type) : type);
			return kind < 0 ? ReturnType.None : (ReturnType)kind;
		}

		/// <summary>
		/// Takes the loader of file: its records read (index to lastIndex, numbered in the file from its first entry), the
		/// last entry of its part of the file (const_end) and the number of records the correction goes over. The two
		/// separators (';' in the high byte, and ',') are those of a text file's columns and decimals: the loader's records
		/// are already read into the data arrays, so the file is not read again here.
		/// </summary>
		public void load(string file, int separators, int decimalSeparator)
		{
			LoaderInfo loader = data.loadersInfo?.FirstOrDefault(l => l.fileIsRequired && l.fil == file);
			if (loader == null)
			{
				arrays.index = 0;
				arrays.lastIndex = -1;
				const_end = -1;
				expectedLength = 0;
				return;
			}
			arrays.index = loader.fileIdIndex;
			arrays.lastIndex = loader.fileIdIndex + loader.count - 1;
			const_end = (long)loader.offset + loader.length - 1;
			expectedLength = Math.Max(0, (int)Math.Min(arrays.lastIndex, const_end) - arrays.index + 1);
		}

		/// <summary>After the correction: its window is cleared and its calculation let go.</summary>
		public void arrange()
		{
			foreach (Array column in channels.Tabular)
			{
				if (column != null)
					Array.Clear(column, 0, column.Length);
			}
			Array.Clear(channels.udt, 0, channels.udt.Length);
			skip = false;
			dispose();
		}
	}
}
