/*
 * Turns raw monitor parameter values into display results. The public getValue dispatches on the
 * parameter's return type. Numbers and booleans are matched to the parameter's on/off status
 * entries, dates, times and floats are formatted, and GUIDs are resolved to named elements through
 * the shell provider's element dictionaries and image props. getByName and getByAlias search
 * nested parameter groups. GetParametersSnapshot takes each parameter's value from a values array
 * by creationIndex and switch index, and fills a caption dictionary and a raw-value dictionary
 * keyed by parameter name.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor
{
	public static class ExtendersCommon
	{
		internal static readonly char[] ListSeparators = ",; ".ToCharArray();

		/// <summary>
		/// A null val yields an empty caption with otNone. statusValueByIndex switches numeric
		/// lookups from comparison-rule matching to positional indexing.
		/// </summary>
		public static GetValueResult getValue(this DevPrmInfo prmInfo, Object val, IZennoDor shellProvider, bool statusValueByIndex = false)
		{
			if (val == null)
				return new GetValueResult("", StatusesDefinedType.otNone);
			switch (prmInfo.returnType)
			{
			case ReturnType.rtBoolean:
				// Booleans become 0 or 1, so they use the same state lookup as integers; for
				// example, true by index selects onStatusesInfo[0]. Other types fall back to
				// ToString.
				if (val is int)
					return getValue(prmInfo, (int)val, statusValueByIndex);
				else if (val is bool)
					return getValue(prmInfo, (bool)val == true ? 1 : 0, statusValueByIndex);
				else
					return new GetValueResult(val.ToString(), StatusesDefinedType.otNone);
			case ReturnType.rtTBoolean:
			case ReturnType.rtLong:
			case ReturnType.rtDWord:
				// If Convert.ToInt64 fails, for example on a non-numeric string, the result is the
				// parameter caption rather than an exception.
				try
				{
					return getValue(prmInfo, Convert.ToInt64(val), statusValueByIndex);
				}
				catch { return new GetValueResult(prmInfo.caption, StatusesDefinedType.otNone); }
			case ReturnType.rtString:
				// A non-string value produces an empty caption.
				return new GetValueResult(val as String ?? "", StatusesDefinedType.otNone);
			case ReturnType.rtDate:
				{
					long t;
					String gr;
					// A long is read as DateTime ticks and only its date part is formatted. A
					// DateTime is always rendered as yyyyMMdd, ignoring prmInfo.format.
					if (val is long)
					{
						t = (long)val;
						gr = DataViewerFormatters.ToCustomString(new DateTime(t).Date, prmInfo.format);
					}
					else if (val is DateTime) gr = ((DateTime)val).ToString("yyyyMMdd");
					else
						gr = DataViewerFormatters.ToCustomString(val, prmInfo.format);
					return new GetValueResult(gr, StatusesDefinedType.otNone);
				}
			case ReturnType.rtTime:
				{
					long t;
					String gr;
					// A long is read as ticks, and only its time of day is formatted.
					if (val is long)
					{
						t = (long)val;
						gr = DataViewerFormatters.ToCustomString(new DateTime(t).TimeOfDay, prmInfo.format);
					}
					else if (val is DateTime) gr = DataViewerFormatters.ToCustomString(((DateTime)val).TimeOfDay, prmInfo.format);
					else
						gr = DataViewerFormatters.ToCustomString(val, prmInfo.format);
					return new GetValueResult(gr, StatusesDefinedType.otNone);
				}
			case ReturnType.rtFloat:
				// Without on-statuses, the unit is appended after a space when set. With
				// on-statuses, Convert.ToInt64 rounds the value to the nearest integer (2.5 gives
				// 2) before the state lookup.
				if (prmInfo.onStatusesInfo == null)
					return new GetValueResult(DataViewerFormatters.ToCustomString(val, prmInfo.format) + (String.IsNullOrEmpty(prmInfo.unit) ? "" : " " + prmInfo.unit), StatusesDefinedType.otNone);
				return getValue(prmInfo, Convert.ToInt64(val), statusValueByIndex);
			case ReturnType.rtGuidS1:
				// An unparsable string becomes Guid.Empty, which later shows the not-included
				// text. A HashSet is summarised by its count and is not resolved.
				if (val is string)
					val = Guid.TryParse((String)val, out var g) ? g : Guid.Empty;
				else if (val is HashSet<Guid>)
					return new GetValueResult("Множество: " + ((HashSet<Guid>)val).Count + " элементов", prmInfo.onStatusesDefined);
				return getValue(prmInfo.onStatusesDefined, val, shellProvider);
			case ReturnType.rtGuidS2:
				if (val is string)
					val = Guid.TryParse((String)val, out var g) ? g : Guid.Empty;
				else if (val is HashSet<Guid>)
					return new GetValueResult("Множество: " + ((HashSet<Guid>)val).Count + " элементов", prmInfo.onStatusesDefined);
				// Only the q1 component of a Quadro<Guid> is looked up.
				return getValue(prmInfo.onStatusesDefined, val is Quadro<Guid> ? ((Quadro<Guid>)val).q1 : (Guid)val, shellProvider);
			default:
				return new GetValueResult("", StatusesDefinedType.otNone);
			}
		}

		/// <summary>
		/// Status types with no element mapping return an empty caption but keep the given statuses
		/// type.
		/// </summary>
		static GetValueResult getValue(StatusesDefinedType statusesDefinedType, object id, IZennoDor shellProvider)
		{
			Dictionary<Guid, GroupOrElementInfo> dict = null;
			ElementType elementType = Extenders.ToElementType(statusesDefinedType);
			if (elementType == ElementType.T_NULL)
				return new GetValueResult("", statusesDefinedType);

				dict = shellProvider.GetElementGuids(elementType);

			// A found GUID carries its ID and image on the result. A missing GUID gets otNone and
			// a fixed text that differs for Guid.Empty. Ids that are not Guids fall back to
			// ToString.
			if(id is Guid)
			{
				var guid = (Guid)id;
				if (dict.TryGetValue(guid, out var gr))
				{
					var thisImageProps = shellProvider.GetImageProps(elementType, gr.GUID);
					return new GetValueResult(gr.Name, statusesDefinedType, thisImageProps?.image, null)
					{
						ID = guid
					};
				}
				else
					return new GetValueResult(guid == Guid.Empty ? "Нет включённых в монитор" : "Элемент не найден", StatusesDefinedType.otNone);
			}

			return new GetValueResult(id.ToString(), StatusesDefinedType.otNone);
		}

		/// <summary>
		/// t is truncated to int for the lookup. With no matching state, the caption is the
		/// formatted number plus unit; otherwise it is the state's description, image name and
		/// first small image, if any.
		/// </summary>
		static GetValueResult getValue(this DevPrmInfo c, long t, bool byIndex)
		{
			var st = byIndex ? c.getStateByIndex((int)t) : c.getState((int)t);
			if (st == null)
				return new GetValueResult(DataViewerFormatters.ToCustomString(t, c.format) + (String.IsNullOrEmpty(c.unit) ? "" : " " + c.unit), StatusesDefinedType.otNone);
			return new GetValueResult(st.description, c.onStatusesDefined, st.imageName, st.smallImages == null ? null : st.smallImages.Length < 1 ? null : st.smallImages[0]);
		}

		/// <summary>
		/// On-statuses are tried in array order and the first comparison that holds wins. After
		/// that, only offStatusInfo[0] is tested. CompareOperations.compare is indexed by the
		/// operator's enum value.
		/// </summary>
		static DevSwitchPrmStatusInfo getState(this DevPrmInfo c, int t)
		{
			if (c.onStatusesInfo != null)
				foreach (var f in c.onStatusesInfo)
					if (CompareOperations.compare[(Int32)f.oper](t, f.value))
						return f;
			if (c.offStatusInfo != null && c.offStatusInfo.Length > 0 &&
				CompareOperations.compare[(Int32)c.offStatusInfo[0].oper](t, c.offStatusInfo[0].value))
				return c.offStatusInfo[0];
			return null;
		}

		/// <summary>
		/// Zero or a negative value means the off state. Value k≥1 maps to onStatusesInfo[k-1], so
		/// 3 gives onStatusesInfo[2]. Out-of-range values give null.
		/// </summary>
		static DevSwitchPrmStatusInfo getStateByIndex(this DevPrmInfo c, int t)
		{
			if (t <= 0)
			{
				if (c.offStatusInfo != null)
					return c.offStatusInfo[0];
			}
			else if (c.onStatusesInfo != null)
			{
				t--;
				if (t < c.onStatusesInfo.Length)
					return c.onStatusesInfo[t];
			}
			return null;
		}

		/// <summary>
		/// otDiagnostic and any other unlisted value map to T_NULL.
		/// </summary>
		public static ElementType ToElementType(this StatusesDefinedType from)
		{
			switch (from)
			{
			case StatusesDefinedType.otPSU: return ElementType.T_PROCESS;
			case StatusesDefinedType.otState: return ElementType.T_STATE;
			case StatusesDefinedType.otNode: return ElementType.T_NODE;
			case StatusesDefinedType.otReg: return ElementType.T_OBJ;
			default: return ElementType.T_NULL;
			}
		}

		/// <summary>
		/// Depth-first search, with names compared ignoring case. A matching DevPrmInfo is returned
		/// before its own children are searched.
		/// </summary>
		public static DevPrmInfo getByName(this DevPrmsGroupInfo[] parms, String name)
		{
			if (parms == null)
				return null;

			foreach (var p in parms)
			{
				if (p is DevPrmInfo pInf)
				{
					if (String.Compare(pInf.name, name, true) == 0)
						return pInf;
				}
				var pr_s = p.devPrmInfoArray?.getByName(name);
				if (pr_s != null)
					return pr_s;
			}
			return null;
		}

		public static DevPrmInfo getByAlias(this DevPrmsGroupInfo[] parms, String alias)
		{
			if(parms == null)
				return null;
			
			foreach (var p in parms)
			{
				if (p is DevPrmInfo)
				{
					if (String.Compare(((DevPrmInfo)p).alias, alias, true) == 0)
						return (DevPrmInfo)p;
				}
				var pr_s = p.devPrmInfoArray?.getByAlias(alias);
				if (pr_s != null)
					return pr_s;
			}
			return null;
		}

		public static ParametersSnapshotResult GetParametersSnapshot(this DevPrmInfo[] parms, Array[] values, IZennoDor shellProvider, int? switchIndex)
		{
			var d = new Dictionary<String, String>();
			var v = new Dictionary<String, MonitorParameterRawValue>();
			int comboId = switchIndex ?? 0;
			if (values != null)
			{
				foreach (var p in parms)
				{
					// When names repeat, the first parameter's value is kept.
					if (d.ContainsKey(p.name))
						continue;
					// A parameter whose creationIndex is outside values, or whose array is too
					// short for the switch index, gets no entry in either dictionary. A null
					// switchIndex reads column 0.
					if (p.creationIndex >= values.Length)
						continue;
					var valArray = values[p.creationIndex];
					if (comboId >= valArray.Length)
						continue; //next creationIndex
					var val = valArray.GetValue(comboId);
					var gVR = p.getValue(val, shellProvider);
					// Empty results still get an empty caption and a null raw value, so both
					// dictionaries hold the same keys.
					if(!gVR.IsEmpty)
					{
						v.Add(p.name, new MonitorParameterRawValue(p.name, p.returnType, val));
						d.Add(p.name, gVR.Caption);
					}
					else
					{
						d.Add(p.name, "");
						v.Add(p.name, new MonitorParameterRawValue(p.name, p.returnType, null));
					}
				}
			}
			return new ParametersSnapshotResult(d, v);
		}
	}
}
