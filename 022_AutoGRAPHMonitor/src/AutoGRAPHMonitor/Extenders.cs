/*
 * Extension methods that turn device parameter descriptions into display data. A status kind maps
 * to an element type, and a switch parameter's value or index maps to its matching status
 * description. GetSnapshot reads each parameter's value at a chosen position from paired value and
 * flag arrays and formats it into a caption dictionary. The GetBy lookups search nested parameter
 * groups depth-first by name or alias, optionally also by type caption. Type captions and type
 * names are derived from the parameter's return type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// методы расширения к интерфейсам (классам)
	/// </summary>
	public static partial class Extenders
	{
		#region AGInterducers
		// Element_Type
		public static ElementType ToElementType(this StatusesDefinedType from)
		{
			ElementType to = ElementType.Sample;
			// Only five status kinds have an element type, and every other status, including None,
			// yields Undefined.
			switch (from)
			{
				case StatusesDefinedType.IDLE:	// = 2
					to = ElementType.Sample;
					break;

				case StatusesDefinedType.STRLD:	// = 4
					to = ElementType.Extensometer;
					break;

				case StatusesDefinedType.DYNMC:	// = 5
					to = ElementType.DynamicExtensometer;
					break;

				case StatusesDefinedType.FTSTR:// = 10
					to = ElementType.Thermosensor;
					break;

				case StatusesDefinedType.STIND:// = 3
					to = ElementType.InductiveSensor;
					break;

				default:
					to = ElementType.Undefined;
					break;
			}

			return to;
		}
		#endregion

		#region соответствие значения set-точки состоянию переключателя

		/// <summary>
		/// определяет состояние переключателя
		/// </summary>
		/// <param name="prm">описание параметра</param>
		/// <param name="value">текущее значение (или индекс состояния)</param>
		/// <param name="byIndex">значение является индексом состояния</param>
		/// <param name="formatters">форматирование значения</param>
		/// <returns></returns>
		private static GetValueResult GetSwitchValue(this DevPrmInfo prm, long value, bool byIndex, IDataViewerFormatters formatters)
		{
			// The value is truncated to int for both lookups; byIndex treats it as a status
			// position rather than a value to compare.
			DevSwitchPrmStatusInfo _sspsi = byIndex ? prm.FindStatusByIndex((int)value) : prm.FindStatusByValue((int)value);

			// A matched status supplies its description, the parameter's onStatusesDefined kind
			// and its first image name, or null when it has no images.
			if (_sspsi is not null)
				return new GetValueResult(_sspsi.description, prm.onStatusesDefined, _sspsi.imageNames?.FirstOrDefault(), null);

			// Only index lookups fall back to the formatted number, with the unit appended after a
			// resource separator; a value that matches no status gives Empty.
			if (byIndex)
				return new GetValueResult(formatters.ToCustomString(value, prm.format) + (string.IsNullOrEmpty(prm.unit) ? "" : ResourceStrings.GetString(26029) + prm.unit), StatusesDefinedType.None, null, null);

			return GetValueResult.Empty;
		}

		private static DevSwitchPrmStatusInfo FindStatusByValue(this DevPrmInfo prm, int value)
		{
			// On-statuses are tested in array order and the first whose comparison holds wins, so
			// order decides the result when conditions overlap.
			if (prm.onStatusesInfo is not null)
				for (int i = 0; i < prm.onStatusesInfo.Length; i++)
				{
					var sspsi = prm.onStatusesInfo[i];
					if (CompareOperations.compare[(int)sspsi.oper](value, sspsi.value))
						return sspsi;
				}

			// Only the first off-status is tested, and only after no on-status matched.
			if (!(prm.offStatusInfo is null ||
				prm.offStatusInfo.Length == 0 ||
					!CompareOperations.compare[(int)prm.offStatusInfo[0].oper](value, prm.offStatusInfo[0].value)
				))
				return prm.offStatusInfo[0];

			return null;
		}

		private static DevSwitchPrmStatusInfo FindStatusByIndex(this DevPrmInfo prm, int index)
		{
			// Index 0 or below selects the first off-status; a positive index is 1-based into the
			// on-statuses, e.g. index 2 returns onStatusesInfo[1] and index 4 with three
			// on-statuses returns null.
			if (index > 0)
			{
				if (prm.onStatusesInfo is null)
					return null;

				index--;
				if (index < prm.onStatusesInfo.Length)
					return prm.onStatusesInfo[index];

				return null;
			}

			if (prm.offStatusInfo is null || prm.offStatusInfo.Length == 0)
				return null;

			return prm.offStatusInfo[0];
		}

		#endregion

		public static ParametersSnapshotResult GetSnapshot(this DevPrmInfo[] parms, Array[] values, GetValueHelpers helpers, int? switchIndex)
		{
			// values holds pairs per parameter: the value array at creationIndex and a byte array
			// of update flags at creationIndex + 1.
			if (values is null)
				return ParametersSnapshotResult.Empty;

			var result = new Dictionary<string, string>();
			var rawValues = new Dictionary<string, MonitorParameterRawValue>();

			// A null switchIndex reads position 0 of every parameter.
			int index = switchIndex ?? 0;

			for (int i = 0; i < parms.Length; i++)
			{
				var prm = parms[i];
				// Parameters sharing a name keep the entry of the first one, so both dictionaries
				// stay keyed by unique names.
				if (result.ContainsKey(prm.name) == true)
					continue;

				// Parameters whose creationIndex lies outside values, or whose value array is
				// shorter than the position, are left out of both dictionaries.
				if (prm.creationIndex < values.Length)
				{
					var vv = values[prm.creationIndex];
					var vt = (byte[])values[prm.creationIndex + 1];

					if (index < vv.Length)
					{
						int valueIndex = index;
						// Walks back to the nearest entry flagged ValueResetted, or to entry 0;
						// e.g. position 5 with only entry 3 flagged reads entry 3, while a flagged
						// entry 5 is read itself.
						while (valueIndex > 0)
						{
							if (((ValueUpdateType)vt[valueIndex]).HasFlag(ValueUpdateType.ValueResetted))
								break;
							valueIndex--;
						}

						object rawValue = vv.GetValue(valueIndex);
						var value = GetValue(prm, rawValue, helpers, false);

						rawValues.Add(prm.name, new MonitorParameterRawValue(prm.name, prm.returnType, rawValue));
						// The raw value is stored even when formatting yields an empty result,
						// which then gets an empty caption.
						result.Add(prm.name, !value.IsEmpty ? value.Caption : "");
					}
				}
			}

			return new ParametersSnapshotResult(result, rawValues);
		}

		/// <summary>
		/// находит описание параметра по имени
		/// </summary>
		/// <param name="parms">описательная структура монитора в Глобале</param>
		/// <param name="name">имя параметра</param>
		/// <remarks>DOES NOT RETURN THE COPY OF PARM INFO!</remarks>
		public static DevPrmInfo GetByName(this DevPrmsGroupInfo[] parms, string name)
		{
			if (parms is null)
				return null;

			StringComparison sc = StringComparison.InvariantCultureIgnoreCase;

			// Each element is checked as a parameter first and then its nested array recursively,
			// so the first match in depth-first order is returned. Names compare
			// case-insensitively under the invariant culture.
			for (int k = 0; k < parms.Length; k++)
			{
				if (parms[k] is DevPrmInfo parm && string.Compare(parm.name, name, sc) == 0)
					return parm;
				if (parms[k].devPrmInfoArray?.GetByName(name) is DevPrmInfo _p)
					return _p;
			}

			return null;
		}

		public static DevPrmInfo GetByNameAndType(this DevPrmsGroupInfo[] parms, string name, string type)
		{
			if (parms is null)
				return null;

			StringComparison sc = StringComparison.InvariantCultureIgnoreCase;

			for (int k = 0; k < parms.Length; k++)
			{
				// The type must equal, with ordinal case, the localized caption that
				// GetTypeCaption produces, so callers pass a string from that same source.
				if (parms[k] is DevPrmInfo parm && string.Compare(parm.name, name, sc) == 0 && parm.GetTypeCaption() == type)
					return parm;
				if (parms[k].devPrmInfoArray?.GetByNameAndType(name, type) is DevPrmInfo _p)
					return _p;
			}

			return null;
		}

		public static DevPrmInfo GetByAlias(this DevPrmsGroupInfo[] parms, string alias)
		{
			if (parms is null)
				return null;

			for (int k = 0; k < parms.Length; k++)
			{
				// Aliases are matched with the same order and case-insensitive rule as names.
				if (parms[k] is DevPrmInfo parm && string.Compare(parm.alias, alias, StringComparison.InvariantCultureIgnoreCase) == 0)
					return parm;
				if (parms[k].devPrmInfoArray?.GetByAlias(alias) is DevPrmInfo _p)
					return _p;
			}
			return null;
		}

		public static DevPrmInfo GetByAliasAndType(this DevPrmsGroupInfo[] parms, string alias, string type)
		{
			if (parms is null)
				return null;

			for (int k = 0; k < parms.Length; k++)
			{
				if (parms[k] is DevPrmInfo parm && string.Compare(parm.alias, alias, StringComparison.InvariantCultureIgnoreCase) == 0 && parm.GetTypeCaption() == type)
					return parm;
				if (parms[k].devPrmInfoArray?.GetByAliasAndType(alias, type) is DevPrmInfo _p)
					return _p;
			}
			return null;
		}

		/// <summary>
		/// опознание типа значения параметра на основании его возвращаемого типа
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public static string ToTypeString(this ReturnType type)
		{
			// rUInt reports the int type name, five kinds report the Guid name, and unlisted kinds
			// give an empty string.
			switch (type)
			{
				case ReturnType.rBool:
					return typeof(bool).FullName;

				case ReturnType.rByte:
					return typeof(byte).FullName;

				case ReturnType.rDouble:
					return typeof(double).FullName;

				case ReturnType.rInt:
				case ReturnType.rUInt:
					return typeof(int).FullName;

				case ReturnType.rDateTime:
					return typeof(DateTime).FullName;

				case ReturnType.rTimeSpan:
					return typeof(TimeSpan).FullName;

				case ReturnType.rString:
					return typeof(string).FullName;

				case ReturnType.rIntPtr:
				case ReturnType.rBytesArray:
				case ReturnType.rGuid:
				case ReturnType.rIndex:
				case ReturnType.rByteSize:
					return typeof(Guid).FullName;

				default:
					return string.Empty;

			}
		}

		/// <summary>
		/// визначає тип параметра за його описанням
		/// </summary>
		/// <param name="prm"></param>
		/// <returns></returns>
		private static string GetTypeCaption(this DevPrmInfo prm)
		{
			switch (prm.returnType)
			{
				case ReturnType.rBool:
				case ReturnType.rByte:
				case ReturnType.rInt:
				case ReturnType.rUInt:
				case ReturnType.rDouble:
					// Statuses are checked before the unit, so a numeric parameter with both
					// statuses and a unit gets the status caption.
					if ((prm.onStatusesInfo?.Length > 0 || prm.offStatusInfo?.Length > 0))
						return ResourceStrings.GetString(26003);
					else if ((!string.IsNullOrEmpty(prm.unit)))
						return ResourceStrings.GetString(26012);
					else
						return ResourceStrings.GetString(25998);

				case ReturnType.rDateTime:
					return ResourceStrings.GetString(25977);

				case ReturnType.rTimeSpan:
					return ResourceStrings.GetString(25961);

				case ReturnType.rString:
					return ResourceStrings.GetString(25945);

				// Only these two non-numeric kinds share a caption; rGuid, rIndex and rByteSize
				// fall to the empty default here.
				case ReturnType.rIntPtr:
				case ReturnType.rBytesArray:
					return ResourceStrings.GetString(25931);

				default:
					return string.Empty;
			}
		}
	}
}
