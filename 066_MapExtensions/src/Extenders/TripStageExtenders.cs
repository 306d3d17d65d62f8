/*
 * Converts raw sensor values of a trip stage into display cells, one per configured column, as
 * strings or status images. ConvertValues walks the column layout in parms, reads each value from
 * column arrays or from a single row, and hands it to getValue. getValue picks a rendering by the
 * parameter's status kind. Element references go through getDynamicStatus and GetStatusImage,
 * numeric codes map to on/off images, locations become addresses and times are shifted by the
 * trip's UTC offset.
 */
using System;
using System.Linq;
using AddressBaseAga2;
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;

namespace Map.Extensions.Extenders
{
	internal static class TripStageExtenders
	{
		/// <summary>
		/// Column-wise input: from holds one array per source parameter, indexed by creationIndex,
		/// and index picks the row. The previous row's value is passed so a time can be shortened
		/// on the same day; row 0 has none. Columns with a negative Index are groups whose child
		/// columns get the cells, and columns with an invalid source get an empty string.
		/// </summary>
		public static object[] ConvertValues(this Array[] from, TripInitParms parms, SettingsFindAddressCollection addrBase, int index)
		{
			var ret = new object[parms.columns.ColumnsCount];
			foreach (var p in parms.columns.Items)
				if (p.Index >= 0)
					ret[p.Index] = ExtendersCommon.IsValid(p.From) ? getValue(p.From, from[p.From.creationIndex].GetValue(index), index > 0 ? from[p.From.creationIndex].GetValue(index - 1) : null, parms, addrBase) : "";
				else
					foreach (var c in p.ChildColumns)
						ret[c.Index] = ExtendersCommon.IsValid(c.From) ? getValue(c.From, from[c.From.creationIndex].GetValue(index), index > 0 ? from[c.From.creationIndex].GetValue(index - 1) : null, parms, addrBase) : "";
			return ret;
		}
		/// <summary>
		/// Row-wise variant: from is one record indexed by creationIndex, and no previous value is
		/// passed, so the short time form never applies.
		/// </summary>
		public static object[] ConvertValues(this Array from, TripInitParms parms, SettingsFindAddressCollection addrBase)
		{
			var ret = new object[parms.columns.ColumnsCount];
			foreach (var p in parms.columns.Items)
				if (p.Index >= 0)
					ret[p.Index] = ExtendersCommon.IsValid(p.From) ? getValue(p.From, from.GetValue(p.From.creationIndex), null, parms, addrBase) : "";
				else
					foreach (var c in p.ChildColumns)
						ret[c.Index] = ExtendersCommon.IsValid(c.From) ? getValue(c.From, from.GetValue(c.From.creationIndex), null, parms, addrBase) : "";
			return ret;
		}

		internal static object getValue(this DevPrmInfo from, object value, object prevValue, TripInitParms parms, SettingsFindAddressCollection addrBase)
		{
			string format;
			switch (from.onStatusesDefined)
			{
				case StatusesDefinedType.DateTimeHMS:
				case StatusesDefinedType.DateTimeHM:
				case StatusesDefinedType.DateTime:
					// A null time value skips the status lookup and goes straight to the
					// formatter.
					return value != null ? getDynamicStatus(parms, from, value) : parms.dataViewerFormatters.ToCustomString(value, from.format);
				case StatusesDefinedType.setSensorsStatus:
					// An empty Guid shows the first off-status image if one is defined, and a
					// known route Guid shows the route name. Anything else is formatted as text.
					if (value is Guid guid)
						if (guid == Guid.Empty)
							return from.offStatusInfo == null || from.offStatusInfo.Length == 0 ? parms.dataViewerFormatters.ToCustomString(value, from.format) : new Models.JObjectImage(from.offStatusInfo[0]);
						else if (parms.routes.TryGetValue(guid, out string routeName))
							return routeName;
					return parms.dataViewerFormatters.ToCustomString(value, from.format);
				case StatusesDefinedType.DeviceProgrammableSensor:
				case StatusesDefinedType.SwitchPrm:
					return getDynamicStatus(parms, from, value);
				case StatusesDefinedType.DeviceRelaiSensor:
				case StatusesDefinedType.DeviceLicflsSensor:
					if (value is Int32 iValue)
						return parms.GetImage(from.onStatusesDefined, iValue);
					break;
			}
			if (value is Int32 || value is byte)
			{
				var iValue = Convert.ToInt32(value);
				if (from.onStatusesInfo != null)
				{
					// Code 0 means off. Higher codes index onStatusesInfo after subtracting one,
					// so code 3 shows onStatusesInfo[2], and a code beyond the list falls back to
					// the formatter.
					if (iValue == 0)
						return from.offStatusInfo == null || from.offStatusInfo.Length == 0 ? "" : new[] { new Models.JObjectImage(from.offStatusInfo[0]) };
					else
					{
						iValue--;
						if (iValue >= 0 && iValue < from.onStatusesInfo.Length)
							return new[] { new Models.JObjectImage(from.onStatusesInfo[iValue]) }.ToArray();
						else
							return parms.dataViewerFormatters.ToCustomString(value, from.format);
					}
				}
				// Without fixed on-status lists, the code indexes the dynamic statuses registered
				// under the parameter's name, counting from 0.
				if (from.hasDynamicStatuses && parms.dynamicStatuses.TryGetValue(from.name, out DevSwitchPrmStatusInfo[] dynamicData) && iValue < dynamicData.Length)
					return new Models.JObjectImage(dynamicData[iValue]);
				else
					return parms.dataViewerFormatters.ToCustomString(iValue, from.format);
			}

			format = from.format;
			if (value is Location loc)
				value = parms.settings.CurrentDataHandler.ShellProvider.GetAddressFromLocation(loc, parms.initComputeInfo.initInfo.gfArray, parms.initComputeInfo.addrDisplayPriority,
						format, parms.initComputeInfo.addDistanceToAddress, addrBase) ?? "";
			else if (value is DateTime dt)
				switch (dt.Kind)
				{
					case DateTimeKind.Unspecified:
						break;
					// Local times are moved to UTC and then to the trip's offset. With the ShortDT
					// flag, a value on the same shifted date as the previous row shows only hours
					// and minutes.
					case DateTimeKind.Local:
						value = dt.ToUniversalTime().Add(parms.UTCOffset);
						if (parms.flags.HasFlag(Models.CarTrackFlags.ShortDT) && prevValue != null && ((DateTime)prevValue).ToUniversalTime().Add(parms.UTCOffset).Date == ((DateTime)value).Date)
							format = "HH:mm";
						break;
					case DateTimeKind.Utc:
						value = dt.Add(parms.UTCOffset);
						break;
				}
			// A space is inserted after ddd in the day-counter pattern before formatting.
			return parms.dataViewerFormatters.ToCustomString(value, format?.Replace(@"[ddd\]hh\:mm\:ss", @"[ddd\ ]hh\:mm\:ss"));
		}

		/// <summary>
		/// Collects element Guids from a single Guid, a Quadro of Guids, or either of those wrapped
		/// in a SwitchPrm; other values give an empty string. Each Guid first tries the element
		/// image from settings, then the description of the matching dynamic status, and Guids with
		/// neither are left out.
		/// </summary>
		private static object getDynamicStatus(TripInitParms parms, DevPrmInfo from, object value)
		{
			Guid[] guids = null;
			switch (value)
			{
				case Guid guid:
					guids = new[] { guid };
					break;
				case Quadro<Guid> guids2:
					guids = guids2.ToArray();
					break;
				case SwitchPrm prm2:
					{
						switch (prm2.value)
						{
							case Guid guid:
								guids = new[] { guid };
								break;
							case Quadro<Guid> guids2:
								guids = guids2.ToArray();
								break;
						}
						break;
					}
			}

			return guids == null
				? ""
				: guids.Select(p =>
					{
						var im = parms.settings.GetStatusImage(from.onStatusesDefined, p);
						return im ?? (parms.dynamicStatuses.TryGetValue(from.name, out var arr) ? arr?.FirstOrDefault(s => s.ID.q1 == p)?.description is string desc && !string.IsNullOrEmpty(desc) ? new Models.JObjectImage(desc) : null : null);
					}).Where(p => p != null).ToArray();
		}

		/// <summary>
		/// The image of the element a status of an element kind names (its name, colour and main image); null for the other
		/// kinds and for an element the lists do not hold.
		/// </summary>
		internal static Models.JObjectImage GetStatusImage(this IGlobalSettings settings, StatusesDefinedType type, Guid uid)
		{
			ElementType et;
			switch (type)
			{
				case StatusesDefinedType.Device: et = ElementType.Car; break;
				case StatusesDefinedType.GeoFence: et = ElementType.GeoObject; break;
				case StatusesDefinedType.Driver: et = ElementType.Driver; break;
				case StatusesDefinedType.Implement: et = ElementType.Implement; break;
				case StatusesDefinedType.Task: et = ElementType.Task; break;
				default: return null;
			}
			var list = settings.GetElements(et);
			return list != null && list.ElementGuids.TryGetValue(uid, out var n) ? new Models.JObjectImage(n, type, settings.GetImage(et, uid)) : null;
		}

		/// <summary>
		/// Copies the value at index from every column array, in column order, with no formatting.
		/// </summary>
		public static object[] ConvertColumnValues(this Array[] from, int index)
		{
			var ret = new object[from.Length];
			for (var c = 0; c < ret.Length; c++)
				ret[c] = from[c].GetValue(index);
			return ret;
		}
	}
}
