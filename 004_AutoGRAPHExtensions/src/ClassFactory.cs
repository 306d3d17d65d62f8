/*
 * Converts device, online, parameter and trip data into the R-prefixed result objects. Online info
 * merges final parameters and final statuses into one dictionary. Keys have a trailing add-value
 * suffix removed, and the first entry for a key wins. Trip conversion produces point tracks and
 * per-stage items. Each item's caption and status ID come from switch, geofence, implement or
 * mobile lookups. Tabular trip values can be turned into status indexes and then have duplicate
 * records removed. The only shared state is the read-only suffix array and the reference date used
 * for record hashes.
 */
using GarraTix;
using AutoGRAPH.Extensions.Builders;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHService;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.StagesViewer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AutoGRAPH.Extensions
{
	/// <summary>Фабрика классов и преобразователь типов для классов в протобуф типы</summary>
	internal static class ClassFactory
	{
		/// <summary>Суффиксы для стандартных выходных значений, которые нужно отрезать</summary>
		private static readonly string[] AddValues = [" " + AddValueType.ADDSPEED, " " + AddValueType.ALARM, " " + AddValueType.MILEAGE, " " + AddValueType.FUEL];

		/// <summary>Преобразовать координаты в точку</summary>
		/// <param name="c">Координаты</param>
		/// <returns>Точка</returns>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal static RPoint RPoint(Coordinates c) => new RPoint { Lat = Math.Round(c.latitude, 8), Lng = Math.Round(c.longitude, 8) };

		#region Online

		/// <summary>
		/// Key in parmsTabular whose tabular array supplies the per-record timestamps in
		/// RTripTableItem, so that parameter must be present there.
		/// </summary>
		const string DTPARAM = "DateTime";

		/// <summary>Преобразовать имя параметра, отрезая первый найденный добавочный суффикс</summary>
		/// <param name="src">Исходное имя</param>
		/// <returns>Исправленное имя</returns>
		private static string fixName(string src)
		{
			// Suffixes are tried in AddValues order, and only the first match is removed along
			// with its leading space. A name ending with " " + AddValueType.FUEL loses that
			// ending, while a name with no suffix comes back unchanged.
			foreach (var av in AddValues)
				if (src.EndsWith(av)) return src.Substring(0, src.Length - av.Length);
			return src;
		}

		internal static ROnlineInfo ROnlineInfo(RDeviceItem from, OnlineInfo oi, bool guidAsArray, IDataViewerFormatters dvf)
		{
			var fs = oi.finalFields;
			// Flight time wins over move time, and otherwise the state is Stay. A timestamp equal
			// to DateTime.MinValue means no data, so both its formatted and raw fields are left
			// null.
			var r = new ROnlineInfo
			{
				ID = from.ID,
				Name = from.Name,
				DT = fs.LastUDT,
				State = fs.FlightTimeGreater ? ROnlineState.Flight : (fs.MoveTimeGreater ? ROnlineState.Move : ROnlineState.Stay),
				Speed = fs.Speed,
				Course = fs.Course,
				LastPosition = RPoint(fs.Coords),
				Address = oi.Addr,
				LastCoords = fs.LastCrdUDT == DateTime.MinValue ? null : fs.LastCrdUDT.FixObjectType(dvf),
				_LastCoords = fs.LastCrdUDT == DateTime.MinValue ? null : fs.LastCrdUDT,
				LastData = fs.LastUDT == DateTime.MinValue ? null : fs.LastUDT.FixObjectType(dvf),
				_LastData = fs.LastUDT == DateTime.MinValue ? null : fs.LastUDT,
				Final = [],
			};
			if (oi.finalParams != null)
			{
				foreach (var p in oi.finalParams)
				{
					var key = fixName(p.Key);
					// Suffix stripping can map several source keys to one name. The first one is
					// kept, and parameters are added before statuses, so a parameter takes
					// precedence over a status with the same name.
					if (r.Final.ContainsKey(key)) continue;

					var value = p.Value;
					// Guid quadruples, whether direct or wrapped in a SwitchPrm, become an array
					// when guidAsArray is set and otherwise only their q1 value. NaN and infinite
					// doubles become 0.
					if (value is Quadro<Guid> v)
						value = guidAsArray ? v.ToArray() : v.q1;                                   /* values as repeated uuid */
					else if (value is SwitchPrm)
					{
						if (((SwitchPrm)value).value is Quadro<Guid> v1)                            /* values as repeated uuid */
							value = guidAsArray ? v1.ToArray() : v1.q1;
						else value = ((SwitchPrm)value).value;
					}
					else if (value is double d)
						value = double.IsNaN(d) || double.IsInfinity(d) ? 0 : d;                    /* double -> double */
					else if (value is TimeSpan)
						value = ((TimeSpan)value).FixObjectType();                                  /* TimeSpan -> long (as seconds) */
					else if (value is DateTime)
						value = ((DateTime)value).FixObjectType(dvf);                               /* DateTime -> long (as seconds) */
					r.Final.Add(key, value);
				}
			}
			if (oi.finalStatuses != null)
			{
				foreach (var s in oi.finalStatuses)
				{
					var key = fixName(s.Key);
					// Statuses contribute their ID rather than the status object, and only when
					// the name is not already taken.
					if (!r.Final.ContainsKey(key)) r.Final.Add(key, s.Value.ID);
				}
			}
			return r;
		}

		/// <summary>
		/// Name and Parameter both take filterName. IsGroup is true only for the TRIPS filter.
		/// </summary>
		internal static RDeviceStage RDeviceStage(this ParamTabStages from) => new() { Name = from.filterName, Image = from.imageName, Caption = from.caption, Parameter = from.filterName, IsGroup = from.filter == ParametersFilter.TRIPS };

		#endregion // Online

		#region Properties

		internal static RProperties RProperties(Guid _id, string _name, FilterPropsResult r) => new()
		{
			ID = _id,
			Name = _name,
			Properties = r.PropertyValues,
			PropertyTypes = r.PropertyTypes,
		};

		/// <summary>
		/// Items stays null when the source table has no items.
		/// </summary>
		internal static RPropertyTareTable RTareTable(TareTable tt) => new()
		{
			Approximation = tt.approximation,
			DependsOnSupply = tt.dependsOnSupply,
			Items = tt.items?.Select(p => new RPropertyTareTableItem { Input = p.inputVal, Output = p.outputVal, Supply = p.supplyVal }).ToArray(),
		};

		#endregion // Properties

		#region Parameters

		/// <summary>
		/// Each parameter is matched by name in parms. With no match, RParameter gets null, giving
		/// an empty Expression and Color 0.
		/// </summary>
		internal static RParameters RParameters(this RGroupItem from, DevPrmInfo[] finalParms, DevPrmInfo[] onlineParms, DevPrmInfo[] tripParms, Dictionary<string, DeviceParameter> parms) => new()
		{
			ID = from.ID,
			Name = from.Name,
			FinalParams = finalParms.Select(p => RParameter(p, parms.TryGetValue(p.name, out var prm) ? prm : null)).ToArray(),
			OnlineParams = onlineParms.Select(p => RParameter(p, parms.TryGetValue(p.name, out var prm) ? prm : null)).ToArray(),
			TripsParams = tripParms.Select(p => RParameter(p, parms.TryGetValue(p.name, out var prm) ? prm : null)).ToArray(),
		};

		/// <summary>
		/// Copies the fields shared by RParameter and RTripTableValues from the parameter
		/// description.
		/// </summary>
		private static T RBaseParameterValue<T>(this DevPrmInfo p) where T : RBaseParameterValue, new() => new()
		{
			Caption = p.caption,
			Name = p.name,
			Format = p.format,
			ReturnType = p.returnType,
			Unit = p.unit,
			ValueType = p.addValueType,
		};

		private static RParameter RParameter(DevPrmInfo p, DeviceParameter eparm)
		{
			var a = RBaseParameterValue<RParameter>(p);
			a.Alias = p.alias ?? "";
			a.GroupName = p.parentGroup != null ? p.parentGroup.name : "";
			// On-statuses are numbered 1..n in their listed order, and only the first off-status
			// is used, with value 0. Ordering by value puts the off-status first, so two
			// on-statuses plus an off-status give values 0, 1, 2.
			a.Statuses =
			(
				// from switch statuses
				(p.onStatusesInfo == null ? [] : Enumerable.Range(0, p.onStatusesInfo.Length).Select(i => RParameterStatus(i + 1, p.onStatusesInfo[i].description)))
				.Concat((p.offStatusInfo == null || p.offStatusInfo.Length == 0) ? [] : [RParameterStatus(0, p.offStatusInfo[0].description)])
			)
			.OrderBy(i => i.Value).ToArray();
			a.Expression = eparm?.expression ?? "";
			a.Color = eparm?.graphColor ?? 0;
			return a;
		}

		internal static RParameterStatus RParameterStatus(int value, string caption) => new() { Value = value, Caption = caption };

		internal static RParameterStatus RParameterStatus(int value, string caption, Guid referenceID)
		{
			var r = RParameterStatus(value, caption);
			r.ReferenceID = referenceID;
			return r;
		}

		internal static RParameterStatus RParameterStatus(int value, GroupOrElementInfo[] objects)
		{
			// objects must be non-empty, because ReferenceID takes the first GUID. The caption
			// joins all names with ", ", so objects A and B give "A, B".
			var r = RParameterStatus(value, "");
			r.ReferenceID = objects[0].GUID;
			r.ReferencePelriMex = new Guid[objects.Length];
			string s = "";
			for (int i = 0; i < objects.Length; i++)
			{
				r.ReferencePelriMex[i] = objects[i].GUID;
				s += (i > 0 ? ", " : "") + objects[i].Name;
			}
			r.Caption = s;
			return r;
		}

		#endregion Parameters

		#region Trips

		internal static RTrackInfo RTrackInfo(this TrackPoint[] points, int i, PhotoFileItem[] photoFiles = null)
		{
			points ??= [];
			// Builds parallel arrays with one entry per point. Speed is rounded to 2 decimals and
			// coordinates to 7, whereas RPoint uses 8. Null points give empty arrays.
			var r = new RTrackInfo { DT = new DateTime[points.Length], Speed = new double[points.Length], Lat = new double[points.Length], Lng = new double[points.Length], Index = i };
			for (int j = 0; j < points.Length; j++)
			{
				r.DT[j] = points[j].udt;
				r.Speed[j] = Math.Round(points[j].speed, 2);
				r.Lat[j] = Math.Round(points[j].coordinates.latitude, 7);
				r.Lng[j] = Math.Round(points[j].coordinates.longitude, 7);
			}

			if (photoFiles != null && photoFiles.Length > 0 && r.DT.Length > 0)
			{
				r.Photos = photoFiles.Select(p =>
				{
					// BinarySearch needs DT in ascending order. Without an exact match, ~fileIndex
					// is the insertion point, and minus one gives the last point before the photo.
					// With DT [10:00, 10:05, 10:10] and a photo at 10:07, ~fileIndex is 2 and
					// Index is 1. A photo before the first point gets -1.
					int fileIndex = Array.BinarySearch(r.DT, 0, r.DT.Length, p.Created);
					return new RTrackInfoPhoto { Index = fileIndex < 0 ? ~fileIndex - 1 : fileIndex, FileName = p.RelativeFileName };
				}).ToArray();
			}
			return r;
		}

		internal static RTrip RTrip(this DataArrays arr, SharedTripInfo trip, IDataViewerFormatters dvf, bool includeArea = true)
		{
			// Start and end dates and points are set only when the trip positions fall inside the
			// arrays. _SD and _ED keep the raw times, while SD and ED hold the formatted ones.
			var r = new RTrip();
			if (arr.udt != null)
			{
				if (trip.startPos < arr.udt.Length)
				{
					r._SD = arr.udt[trip.startPos];
					r.SD = r._SD.FixObjectType(dvf);
				}
				if (trip.endPos < arr.udt.Length)
				{
					r._ED = arr.udt[trip.endPos];
					r.ED = r._ED.FixObjectType(dvf);
				}
			}
			if (arr.crds != null)
			{
				r.PointStart = trip.startPos < arr.crds.Length ? RPoint(arr.crds[trip.startPos]) : null;
				r.PointEnd = trip.endPos < arr.crds.Length ? RPoint(arr.crds[trip.endPos]) : null;
			}

			if (trip.rangeInfo?.trackPolygonsForArea != null && includeArea)
			{
				// Area polygons are grouped by fill colour, giving one RTripArea per distinct
				// colour.
				r.Areas = trip.rangeInfo.trackPolygonsForArea.GroupBy(p => p.FillColor).Select(p => p.RTripArea(p.Key)).ToArray();
			}

			return r;
		}

		private static RTripArea RTripArea(this IEnumerable<IUnitPolygon> polygons, Color color) => new()
		{
			ColorR = color.R,
			ColorG = color.G,
			ColorB = color.B,
			Polygons = polygons.Select(p => p.PointsCoordinates.Select(c => new[] { c.latitude, c.longitude }).ToArray()).ToArray(),
		};

		internal static RTrips RTrips(RDeviceItem device, DataArrays arr, IEnumerable<RTrip> trips, RTripStageArguments args) => new()
		{
			ID = device.ID,
			Name = device.Name,
			VRN = device.Properties?.FirstOrDefault(p => p.Name == "VehicleRegNumber")?.Value?.ToString() ?? "",
			Serial = device.Serial,
			Trips = trips.ToArray(),
			Total = arr.finalPrmsGroupInfoArray == null || arr.final == null ? [] : new Dictionary<string, object>
			(
				arr.finalPrmsGroupInfoArray.Flatten(p => p.IsValid())
				.ToDictionary(p => p, p => arr.final[p.creationIndex].GetValue(0)).FixObjectTypes(args)
				.GroupBy(p => p.Key.FormatParameterName()).ToDictionary(p => p.Key, p => p.First().Value)
			),
		};

		internal static RTripStage RTripStage(string name, StageArrays a, Coordinates[] crds, RTripStageArguments args, bool onlyTotal)
		{
			// The alias comes from the tabular parameter first and falls back to the trip
			// parameter when empty. Statuses likewise come from trip parameters first and from
			// tabular ones when empty.
			var alias = args.parmsTabular.TryGetValue(name, out var sp) ? sp.alias ?? "" : "";
			if (string.IsNullOrEmpty(alias)) alias = args.parmsTrip.TryGetValue(name, out var tp) ? tp.alias ?? "" : "";
			var r = new RTripStage
			{
				Name = name,
				Alias = alias,
				Params = args.parmsTrip.Select(p => p.Key).ToArray(),
				ParamTypes = args.parmsTrip.Select(p => p.Value.returnType).ToArray(),
				TotalTypes = args.parmsTrip.Select(p => p.Value.totalValueType).ToArray(),
			};
			var statuses = args.parmsTrip.getStatuses(name, args.geofences, args.dynamicStatuses);
			if (statuses.isEmpty) statuses = args.parmsTabular.getStatuses(name, args.geofences, args.dynamicStatuses);

			if (statuses.Statuses != null)
				r.Statuses = [.. statuses.Statuses];

			// The lambda increments i once per stage, so each item reads its own column of a.stage
			// in stagesInfoArray order. This relies on the sequence being enumerated exactly once.
			int i = 0;
			r.Items =
			(
				onlyTotal ? null :
				[.. a.stagesInfoArray.Select(p =>
				{
					// sp is the tabular parameter found for this stage name, or null when that
					// lookup failed. A null sp disables the mobile-status override.
					return RTripStageItem(p, i++, a.stage, sp, statuses, crds, args);
				})]
			);
			// GetTotalStage is evaluated for each trip parameter, and its value is read at that
			// parameter's creationIndex. Keys are then replaced by formatted names, with values
			// converted by the parameter.
			var total = args.parmsTrip.ToDictionary(p => p.Value, p => a.GetTotalStage(args.InitComputeInfo).GetValue(p.Value.creationIndex)).FixObjectTypes(args);
			r.Total = new Dictionary<string, object>(total.ToDictionary(p => p.Key.FormatParameterName(), p => p.Value.Convert(p.Key, args)));
			return r;
		}

		private static RTripStageItem RTripStageItem(StatusStage stage, int index, Array[] values, DevPrmInfo ep, GetStatusResult statuses, Coordinates[] crds, RTripStageArguments args)
		{
			var startTime = stage.startDateTime;
			var endTime = stage.endDateTime;

			var r = new RTripStageItem
			{
				Index = stage.index,
				_SD = startTime,
				_ED = endTime,
				SD = startTime.FixObjectType(args.dataViewFormatters),
				ED = endTime.FixObjectType(args.dataViewFormatters),
				StartPoint = crds != null ? RPoint(crds[stage.startPos]) : null,
				EndPoint = crds != null ? RPoint(crds[stage.endPos]) : null,
				Status = stage.Status,
			};
			// Switch, geofence, implement or off captions are applied first. The mobile block
			// below may then overwrite them.
			updateStatuses(r, statuses);
			#region Update status if mobile
			// For mobile statuses, the value at the stage start overrides the caption. The caption
			// is the geofence name when one is found, otherwise the GUID text. Empty GUIDs are
			// left out of StatusPelriMex.
			if (r.Status > 0 && ep != null && ep.onStatusesDefined == StatusesDefinedType.MOBILE && args.mobileCHP != null && stage.startPos < args.mobileCHP.Length)
			{
				var v = args.mobileCHP[stage.startPos];
				r.StatusID = v.q1;
				r.StatusPelriMex = v.ToArray().Where(p => p != Guid.Empty).ToArray();
				r.Caption = v.q1 != Guid.Empty && args.settings.GeoFences.TryGetElement(v.q1, out var gf) ? gf.Name : v.q1.ToString();
			}
			#endregion Update status if mobile
			// Values follow parmsTrip order, which matches Params and ParamTypes on the stage.
			// index selects this stage's column.
			r.Values = [.. args.parmsTrip.Select(p => values[p.Value.creationIndex].GetValue(index).Convert(p.Value, args))];
			return r;
		}

		private static void updateStatuses(RTripStageItem r, GetStatusResult statuses)
		{
			if (r.Status > 0)
			{
				// A positive Status is a 1-based switch index, so Status 2 reads Switch[1].
				// Out-of-range values are looked up as keys in geofences, then in implements. A
				// Status of 0 or less uses the off-status if there is one.
				if (statuses.Switch != null && r.Status - 1 < statuses.Switch.Length)
				{
					var sw = statuses.Switch[r.Status - 1];
					r.Caption = sw.description;
					r.StatusID = (Guid)sw.ID;
				}
				else
				{
					Dictionary<int, GroupOrElementInfo[]> objects = null;
					if (statuses.GFs != null && statuses.GFs.ContainsKey(r.Status))
						objects = statuses.GFs;
					else if (statuses.Implements != null && statuses.Implements.ContainsKey(r.Status))
						objects = statuses.Implements;
					if (objects != null)
					{
						var objs = objects[r.Status];
						r.StatusID = objs[0].GUID;
						r.StatusPelriMex = [.. objs.Select(p => p.GUID)];
						// Aggregate without a seed needs objs to be non-empty.
						r.Caption = objs.Select(p => p.Name).Aggregate((acc, sel) => acc + ", " + sel);
					}
				}
			}
			else if (statuses.Off != null)
			{
				r.Caption = statuses.Off.description;
				r.StatusID = (Guid)statuses.Off.ID;
			}
		}

		/// <summary>
		/// Flattens every stage item of a trip into rows. Duration is computed from the raw end and
		/// start times. For 1C output, each value goes through TimeSpanToSeconds.
		/// </summary>
		private static RTripItem[] ToRTripItems(this RTrip trip, bool is1C) => trip.Stages.SelectMany(p =>
			p.Items.Select(tsi => new RTripItem
			{
				Stage = p.Name,
				Caption = tsi.Caption,
				DT = tsi.SD,
				Duration = (tsi._ED - tsi._SD).FixObjectType(),
				Status = tsi.Status,
				StatusID = tsi.StatusID,
				TripIndex = trip.Index,
				Values = is1C ? tsi.Values?.Select(q => q.TimeSpanToSeconds()).ToArray() : tsi.Values,
			}
		)).ToArray();

		internal static RTripItemContainer ToTripContainer(this RTrips trips, bool is1C)
		{
			// Returns null when there are no trips. Params and ParamTypes come from the first
			// stage of the first trip that has any parameters. First throws if no stage there has
			// any.
			if (trips.Trips == null || trips.Trips.Length < 1)
				return null;
			var p = trips.Trips.First().Stages.First(p => p.Params.Any());
			var r = new RTripItemContainer
			{
				ID = trips.ID,
				Name = trips.Name,
				Items = [.. trips.Trips.SelectMany(p => p.ToRTripItems(is1C).OrderBy(r => r.DT))],
				Params = p.Params,
				ParamTypes = p.ParamTypes,
			};
			return r;
		}

		internal static RTripTableValues RTripTableValues(DevPrmInfo p, InitComputeInfo ici, RParameterStatus[] statuses, RTripStageArguments args, byte[] recordTypePelriMex, Array values, int indexFrom, int indexTo)
		{
			var r = RBaseParameterValue<RTripTableValues>(p);
			r.Statuses = statuses ?? [];
			if (ici != null)
				r.Values = convertValues(p, values, ici, indexFrom, indexTo);
			// Values falls back to per-value conversion when no ICI was given or status conversion
			// returned null. indexTo is exclusive. Records whose type is not in onlyTypePelriMex
			// stay null.
			if (r.Values == null)
			{
				var l = new object[indexTo - indexFrom];
				for (int i = 0; i < l.Length; i++)
				{
					if (args.onlyTypePelriMex == null || args.onlyTypePelriMex.Contains(recordTypePelriMex[indexFrom + i]))
						l[i] = values.GetValue(indexFrom + i).Convert(p, args);
				}
				r.Values = [.. l];
			}
			return r;
		}

		private static object[] convertValues(DevPrmInfo prm, Array values, InitComputeInfo ici, int indexFrom = 0, int indexTo = -1)
		{
			var prmsInfo = (DevPrmInfoExpData)ici.prmsInfo;
			var prms = prmsInfo.tabularCrdDepParameters.FirstOrDefault(p => p.name == prm.name) ??
				prmsInfo.tabularCrdIndParameters.FirstOrDefault(p => p.name == prm.name);
			// Conversion applies only to switch settings with onStatusesDefined NONE. Any other
			// case returns null so that the caller converts the raw values itself.
			if (prms?.settings is not SwitchSettings ss) return null;
			var getter = ArrayOperations.getAsDouble[(int)prms.returnType];
			// With the default indexFrom 0, a negative indexTo becomes values.Length.
			if (indexTo < 0) indexTo = values.Length - indexFrom;
			var l = new object[indexTo - indexFrom];
			if (ss.onStatusesDefined == StatusesDefinedType.NONE)
			{
				if (ss.onStatuses != null && ss.onStatuses.Any())
				{
					for (int k = 0; k < l.Length; k++)
					{
						// indexFrom serves as the read cursor and is advanced once per output
						// slot.
						var value = getter.Invoke(values, indexFrom);
						l[k] = 0;
						// Conditions are tested in order, and the first match gives its 1-based
						// index, with 0 when none match. For conditions [> 10, > 5], the value 7
						// yields 2.
						for (int i = 0; i < ss.onStatuses.Count; i++)
							if (CompareOperations.compare[(int)ss.onStatuses[i].oper].Invoke(value, ss.onStatuses[i].value))
							{
								l[k] = i + 1;
								break;
							}
						indexFrom++;
					}
					return l;
				}
				else if (prm.returnType == ReturnType.B)
				{
					for (int k = 0; k < l.Length; k++)
					{
						// With no on-statuses, boolean parameters map true to 1 and false to 0.
						l[k] = (bool)values.GetValue(indexFrom) ? 1 : 0;
						indexFrom++;
					}
					return l;
				}
				else return null;
			}
			return null;
		}

		internal static RTripTableItem RTripTableItem(DataArrays arr, int tripIndex, string[] requiredTabularParamNames, bool convertStatuses, RTripStageArguments args)
		{
			var r = new RTripTableItem { Index = tripIndex };
			var trip = arr.tripsInfo[tripIndex];
			if (arr.udt != null)
			{
				// Unlike RTrip, SD and ED hold the raw times here.
				if (trip.startPos < arr.udt.Length) r.SD = arr.udt[trip.startPos];
				if (trip.endPos < arr.udt.Length) r.ED = arr.udt[trip.endPos];
			}
			if (arr.crds != null)
			{
				r.PointStart = trip.startPos < arr.crds.Length ? RPoint(arr.crds[trip.startPos]) : null;
				r.PointEnd = trip.endPos < arr.crds.Length ? RPoint(arr.crds[trip.endPos]) : null;
			}
			var dtArr = arr.tabular[args.parmsTabular[DTPARAM].creationIndex];
			// Copies timestamps from startPos up to endPos exclusive, so startPos 10 and endPos 15
			// give 5 entries.
			var dts = new DateTime[trip.endPos - trip.startPos];
			Array.Copy(dtArr, trip.startPos, dts, 0, dts.Length);
			r.DT = dts;
			var ici = convertStatuses ? arr.computeInfo : null;
			// Unknown names and parameters with a negative creationIndex are skipped. Statuses are
			// converted to indexes only when convertStatuses supplies compute info.
			r.Values = requiredTabularParamNames
					.Select(p => args.parmsTabular.TryGetValue(p, out var prm) ? prm : null)
					.Where(p => p != null && p.creationIndex >= 0)
					.Select(p => RTripTableValues(p, ici, args.parmsTabular.getStatuses(p.name, args.geofences, args.dynamicStatuses).Statuses, args, arr.typeID, arr.tabular[p.creationIndex], trip.startPos, trip.endPos)).ToArray();
			// Duplicates are removed only when no record-type filter is active, since filtering
			// leaves null gaps.
			if (args.onlyTypePelriMex == null) r = r.deduplicate();
			return r;
		}

		private static readonly DateTime DT_FROM = new(2000, 1, 1);

		/// <summary>
		/// Drops a record whose timestamp equals that of the last kept record and whose hash also
		/// matches it. Only the last kept record is compared. For times [t, t, t] with values [1,
		/// 1, 2], the first and third records are kept. Every value list must be as long as DT.
		/// </summary>
		private static RTripTableItem deduplicate(this RTripTableItem r)
		{
			if (r.DT.Length == 0) return r;
			var dts = new List<DateTime>(r.DT.Length);
			var ls = new List<object>[r.Values.Length];
			for (int i = 0; i < ls.Length; i++) ls[i] = new List<object>(r.DT.Length);
			var c = r.DT[0];
			var h = getRecordHash(r.DT[0], r.Values, 0);
			dts.Add(r.DT[0]);
			for (int i = 0; i < ls.Length; i++) ls[i].Add(r.Values[i].Values[0]);
			for (int index = 1; index < r.DT.Length; index++)
			{
				if (c == r.DT[index])
				{
					var nh = getRecordHash(r.DT[index], r.Values, index);
					if (string.Compare(h, nh, true, CultureInfo.InvariantCulture) == 0)
						continue;
					h = nh;
				}
				else h = getRecordHash(r.DT[index], r.Values, index);
				c = r.DT[index];
				dts.Add(r.DT[index]);
				for (int i = 0; i < ls.Length; i++) ls[i].Add(r.Values[i].Values[index]);
			}
			r.DT = dts.ToArray();
			for (int i = 0; i < ls.Length; i++) r.Values[i].Values = ls[i].ToArray();
			return r;
		}

		/// <summary>
		/// Builds the key from whole seconds since DT_FROM, followed by each value's text with "-"
		/// for null. The values are joined without separators.
		/// </summary>
		private static string getRecordHash(DateTime dt, RTripTableValues[] values, int index)
		{
			var r = new System.Text.StringBuilder();
			r.Append((int)dt.Subtract(DT_FROM).TotalSeconds);
			foreach (var v in values) r.Append(v.Values[index] ?? "-");
			return r.ToString();
		}

		internal static RTripTables RTripTables(RDeviceItem device, IEnumerable<RTripTableItem> items) => new()
		{
			ID = device.ID,
			Name = device.Name,
			Serial = device.Serial,
			Trips = items.ToArray(),
		};

		#endregion // Trips
	}
}
