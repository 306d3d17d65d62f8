using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A device parameter (a leaf of the parameter groups): its name, alias and caption, the type of its values, how they are shown,
	/// and the statuses its values select.
	/// </summary>
	public class DevPrmInfo : DevPrmsGroupInfo
	{
		public string alias;
		public string param;
		public string format;
		public string unit;
		public int creationIndex;
		public ReturnType returnType;
		public AddValueType addValueType;
		// the row of the table header the value is shown in
		public ValueRow row;
		public int columnWidth;
		public double min;
		public double max;
		/// <summary>The colour (ARGB) of the parameter's graph.</summary>
		public int graphColor;
		public StatusesDefinedType onStatusesDefined;
		public DevSwitchPrmStatusInfo[] onStatusesInfo;
		public DevSwitchPrmStatusInfo[] offStatusInfo;
		public DevPrmsGroupInfo parentGroup;
		public TotalValueType totalValueType;
		public DeviceParameterType type;
		public DeviceParameterKind kind;
		public HAlignment hAlignment;
		public string toolTip;
		/// <summary>The caption of the value axis of its graph.</summary>
		public string ordinate;
		/// <summary>The longest time (in seconds) a graph line is drawn between two values (0: no limit).</summary>
		public int maxLineDur;
		/// <summary>The image of the switch's statuses.</summary>
		public string image;
		/// <summary>The report needs the parameter.</summary>
		public bool required;
		/// <summary>The parameter was made by the parameter designer.</summary>
		public bool byDesigner;

		/// <summary>
		/// The type of the values of each kind of value array, in the order of ReturnType's value types
		/// (and of ArrayOperations' tables).
		/// </summary>
		public static readonly Type[] returnTypes =
		{
			typeof(bool), typeof(byte), typeof(int), typeof(long), typeof(double), typeof(DateTime), typeof(TimeSpan),
			typeof(Guid), typeof(Quadro<Guid>), typeof(string), typeof(Image), typeof(Coordinates), typeof(Location)
		};

		/// <summary>The value type of each of returnTypes by its type's name.</summary>
		public static readonly Dictionary<string, ReturnType> returnTypesStr = createReturnTypesStr();

		/// <summary>The bytes a value of each kind takes (a reference for the strings and images).</summary>
		public static readonly int[] returnSizes = { 1, 1, 4, 8, 8, 8, 8, 16, 64, 8, 8, 24, 40 };

		/// <summary>The kind of the difference of two values of each kind: a time span for times, the kind itself otherwise.</summary>
		public static readonly ReturnType[] arithmReturnTypes =
		{
			ReturnType.Bool, ReturnType.Byte, ReturnType.Int32, ReturnType.Int64, ReturnType.Double, ReturnType.TimeSpan, ReturnType.TimeSpan,
			ReturnType.Guid, ReturnType.GuidQuadro, ReturnType.String, ReturnType.Image, ReturnType.Coordinates, ReturnType.Location
		};

		/// <summary>
		/// The kind a column takes that gets values of two kinds: the wider of two numbers (bool, byte,
		/// int, long, double in that order), the kind itself when both are the same, text otherwise.
		/// </summary>
		public static readonly ReturnType[,] typesCastTable = createTypesCastTable();

		private static Dictionary<string, ReturnType> createReturnTypesStr()
		{
			var result = new Dictionary<string, ReturnType>();
			for (int i = 0; i < returnTypes.Length; i++)
				result[returnTypes[i].Name] = (ReturnType)i;
			return result;
		}

		private static ReturnType[,] createTypesCastTable()
		{
			int n = returnTypes.Length;
			var result = new ReturnType[n, n];
			for (int a = 0; a < n; a++)
				for (int b = 0; b < n; b++)
				{
					bool aNumber = a <= (int)ReturnType.Double, bNumber = b <= (int)ReturnType.Double;
					result[a, b] = a == b ? (ReturnType)a : aNumber && bNumber ? (ReturnType)Math.Max(a, b) : ReturnType.String;
				}
			return result;
		}

		/// <summary>The values select statuses.</summary>
		public bool hasStatuses => onStatusesDefined != StatusesDefinedType.None;

		/// <summary>The statuses come with the data (values, drivers, geofences…), not from the parameter's own conditions.</summary>
		public bool hasDynamicStatuses => hasStatuses && onStatusesDefined != StatusesDefinedType.Condition;
	}
}
