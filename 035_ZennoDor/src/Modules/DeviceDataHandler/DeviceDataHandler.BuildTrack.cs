/*
 * Turns a device's per-point data arrays for an index range into a trip description for the map:
 * track points, parking circles, per-implement passes and sorted status values. BuildTripInfo
 * drives the work. It first fills the shared color and marker arrays with PaintTrack and
 * SetMarkers, then calls BuildTrack, which compresses the range into TrackPoint records that read
 * those arrays. BuildImplementFlags packs boolean equipment parameters into one int per point.
 * BuildImplementTracks splits the range into runs of one implement and area and builds a separate
 * track for each run. All arrays are indexed by absolute point index, so begIdx and finIdx must
 * lie inside them.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Модуль обработки данных Устройства
	/// </summary>
	public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
	{
		/// <summary>
		/// Производит трансформацию графика
		/// </summary>
		private static TripInfo BuildTripInfo (IZennoDor ashell, int PCount, int begIdx, int finIdx, DevPrmInfoExpData dinfo,
			DataArrays adata, HandlerArrays adest,
			ValueUpdateType[] updinfo,
			Array[] cddata, Color[] acolors, ColorDefinedBy cdefinedby, Color bcolors, DevPrmColoringInfo[] cconds, DevPrmReadingInfo calcondition, ColorProps[] cprops,
			Color[] adcolors, ColorDefinedBy dcdefinedby, Color dbcolors, DevPrmColoringInfo[] dcconds, DevPrmReadingInfo daccondition, ColorProps[] dcprops,
			int[] addcrds, int defaddcrd,
			DevPrmImagingInfo[] crdcond, DevPrmImagingInfo[] dcrdcond,
			string[] units,
			TimeSpan maxVisStopTime,
			DataPackCalcInitObject[] vlinfo,
			SortedDictionary<string, StageArrays> stagesinfo,
			CancellationToken cancellationCoordinatesArray,
			bool norisk,
			ValuatorInstance<TripFields>[] tinfo,
			ValuatorInstance<TripFields>[] tdinfo,
			ValuatorInstance<TripFields>[] ainfo,
			ValuatorInstance<TripFields>[] adinfo,
			string[] aiinfo,
			string gTrack,
			Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> switchesprmstatusinfo,
			bool trkpnts,
			Dictionary<Guid, ImplementTrack[]> implements,
			bool implDebug)
		{
			// Builds the trip for the inclusive range [begIdx, finIdx]. It paints colors, sets
			// markers, builds the track, collects parking circles that overlap the range, calls
			// sortData and, when asked, builds implement tracks. It returns null only when no
			// circles, no points and no status values come out.
			DateTime[] dattimes = adata.udt;
			CrdFiltration[] crdsflags = adata.llf;
			Coordinates[] crds = adata.crds;
			Circle[] circles = null;

			TrackPoint[] tpnts = null;
			var geomFrom = Coordinates.Empty;
			var geomTo = Coordinates.Empty;
			// Number of points in the inclusive range. For begIdx 10 and finIdx 10 it is 1, which
			// takes the single-point branch.
			int greatestIndex = finIdx - begIdx + 1;
			if (greatestIndex <= 1)
			{
				// Одна точка
				int i = begIdx;
				// A lone point gives a track only when its coordinate passed filtration. It gets
				// the default track color, cursor color and marker, and geomFrom and geomTo both
				// collapse onto it.
				if (crdsflags[i] == CrdFiltration.Normal)
				{
					tpnts = new TrackPoint[1];
					Coordinates cpnt = crds[i];
					geomTo = geomFrom = cpnt;
					tpnts[0].coordinates = cpnt;
					tpnts[0].udt = dattimes[i];
					tpnts[0].attrs |= TrackPointAttrs.CrdFiltration;
					tpnts[0].trackColor = bcolors;
					tpnts[0].cursorColor = dbcolors;
					tpnts[0].cursorImgs = defaddcrd;
				}
			}
			else
			{
				// Две и более точек
				if (adest.naviMapColors == null)
				{
					// Нет готовых цветов для карты
					PaintTrack(begIdx, finIdx, crdsflags, acolors, cdefinedby, bcolors, cconds, calcondition, cprops);
				}
				// Map track colors are painted into acolors only when adest.naviMapColors is null.
				// Cursor colors are always painted into adcolors.
				PaintTrack(begIdx, finIdx, crdsflags, adcolors, dcdefinedby, dbcolors, dcconds, daccondition, dcprops);
				// Both marker calls OR into the same addcrds array, so each point ends up with the
				// bits of both condition sets.
				SetMarkers(begIdx, finIdx, crdsflags, addcrds, crdcond, defaddcrd);
				SetMarkers(begIdx, finIdx, crdsflags, addcrds, dcrdcond, defaddcrd);
			}

			// Reached with tpnts still null either after the multi-point branch or when the single
			// point was filtered out.
			if (tpnts == null)
			{
				// Еще не присваивали, пробуем присвоить
				if (Array.IndexOf (crdsflags, CrdFiltration.Normal, begIdx, greatestIndex) >= 0)
				{
					// Есть присутствующие точки, создаем трек
					int[] FlagsCrds = BuildImplementFlags (begIdx, finIdx, dinfo, adata, units);
					// BuildTrack reads acolors, adcolors and addcrds, so painting and markers must
					// come first. FlagsCrds is null when no boolean equipment parameters were
					// found.
					tpnts = BuildTrack (begIdx,finIdx,
						adata,
						adest,
						acolors,
						adcolors,
						addcrds, defaddcrd,
						FlagsCrds, maxVisStopTime, ref geomFrom, ref geomTo);
				}

				// Both binary searches below assume parksList is ordered so that crdPos of
				// lastIndex and of firstIndex rise with the list index.
				if (tpnts != null && adest.parksList != null)
				{
					// Ищем подходящие парковки и добавляем круги
					int[] crdPos = adest.crdPos;
					List<StageInfo> parksList = adest.parksList;
					int maxIndex = parksList.Count - 1;
					//ищем первый элемент который больше или равен indexStart - из полиномиального алгоритма
					int indexModuleStop = 0;
					int i = indexModuleStop;
					int j = maxIndex;
					// Lower-bound search for the first park whose last position is at or after
					// begIdx, i.e. the first park that does not end before the range. If no park
					// qualifies, i stops at maxIndex and the following check moves it one past the
					// end.
					while (i < j)
					{
						int idx = (i + j) >> 1;
						if (begIdx <= crdPos[parksList[idx].lastIndex])
							j = idx;
						else
							i = idx+1;
					}
					// When parksList is empty, i stays at 0 and this line reads nothing.
					if (i <= maxIndex && crdPos[parksList[i].lastIndex] < begIdx) i++;
					indexModuleStop = i;

					if (indexModuleStop <= maxIndex)
					{
						//ищем самый правый элемент меньше finishInd
						int fdx = indexModuleStop;
						int ldx = maxIndex;
						// Search for the rightmost park whose first position is at or before
						// finIdx. The midpoint is rounded up so fdx always advances and the loop
						// ends.
						while (fdx < ldx)
						{
							int idx = (fdx + ldx + 1) >> 1;
							if (finIdx < crdPos[parksList[idx].firstIndex])
								ldx = idx - 1;
							else
								fdx = idx;
						}
						// If even the first candidate starts after finIdx, fdx drops below
						// indexModuleStop and the count becomes zero.
						if (crdPos[parksList[fdx].firstIndex] > finIdx) fdx--;

						int lastIndexModuleStop = fdx;
						// Example with park positions (2,5), (10,12), (20,25), begIdx 6 and finIdx
						// 21: the first search stops at 1 because 12 >= 6, and the second stops at
						// 2 because 20 <= 21. That gives two circles, from parks 1 and 2.
						int cnt_parks = lastIndexModuleStop - indexModuleStop + 1;

						if (cnt_parks > 0)
						{
							//есть парковки
							circles = new Circle[cnt_parks];
							int idx_out = 0;
							for (int idx = indexModuleStop; idx <= lastIndexModuleStop; idx++)
							{
								StageInfo tmp = parksList[idx];
								circles[idx_out].centr = tmp.centr;
								circles[idx_out].radius = tmp.radius;
								idx_out++;
							}
						}
					}
				}
			}

			// sortData works from the raw inputs, not from the built track. A null result counts
			// as empty in the final check.
			SortedDictionary<string, TrackStatusesInfo> ltvalues = sortData
				(
					ashell, PCount, begIdx, finIdx, dinfo,
					adata,
					updinfo,
					cddata,
					vlinfo,
					stagesinfo,
					cancellationCoordinatesArray,
					norisk,
					tinfo,
					tdinfo,
					ainfo,
					adinfo,
					aiinfo,
					gTrack,
					switchesprmstatusinfo
				);
			// Parking circles go first, in blue, followed by any debug circles already held in
			// adest.
			List<Circles> tmpl = new List<Circles>();
			if (circles != null)
				tmpl.Add(new Circles(Color.Blue, circles));
			if (adest.debugCircles != null)
				tmpl.AddRange(adest.debugCircles);
			DeviceTrack[] devtracks = null;
			bool areamode = adata.computeInfo.areaMode;
			if (trkpnts | areamode)
			{
				// Данные о прямых проходах единиц оборудования
				// Нельзя переносить из-за wath it!
				var devtracksList = new List<DeviceTrack>();
				// With implDebug outside area mode, implement tracks start at index 0 and treat
				// begIdx as the cursor, so an empty separator entry marks the cursor. Otherwise
				// only the range itself is used and there is no cursor.
				ImplementTrack[] devTrack = BuildImplementTracks (implDebug && !areamode ? 0 : begIdx, finIdx, dinfo, adata, adest, maxVisStopTime, true, implDebug && !areamode ? begIdx : -1);
				if (devTrack != null)
					devtracksList.Add (new DeviceTrack (adata.computeInfo.guid, devTrack));
				// Tracks of other implements are added only when the device's own track exists or
				// in area mode. Entries with a null value are skipped.
				if (implements != null && (devtracksList.Any () || areamode))
					devtracksList.AddRange (from el in implements where el.Value != null select new DeviceTrack (el.Key, el.Value));
				if (devtracksList.Any ())
					devtracks = devtracksList.ToArray ();
			}
			if (!tmpl.Any () && tpnts == null && ltvalues == null)
				return null;
			return new TripInfo (tmpl.Any () ? tmpl.ToArray () : null, adest.debugLines, tpnts, ltvalues, bcolors, geomFrom, geomTo, devtracks);
		}

		/// <summary>
		/// Формируем данные прямых проходов
		/// </summary>
		/// <param name="begIdx">Beginning index</param>
		/// <param name="finIdx">Finishing index</param>
		/// <param name="dinfo">Data experiment info</param>
		/// <param name="dt">Data</param>
		/// <param name="dest">Destination</param>
		/// <param name="maxVisStopTime">Max vis stop time</param>
		/// <param name="ignAreaZerosFlags">Ignore area zeros flags</param>
		/// <param name="cursorPntIdx">Cursor point index</param>
		/// <returns>Implements track</returns>
		private static ImplementTrack[] BuildImplementTracks (int begIdx, int finIdx, DevPrmInfoExpData dinfo, DataArrays dt, HandlerArrays dest, TimeSpan maxVisStopTime, bool ignAreaZerosFlags = false, int cursorPntIdx = -1)
		{
			// Returns null when there is no implement array, when begIdx is not below finIdx, or
			// when no piece produced points.
			if (dt.implement == null)
				return null;
			List<ImplementTrack> implList = new List<ImplementTrack> ();
			var areaIdx = dt.gfRawAreasOffset;
			// Area ids are used only when ignAreaZerosFlags is set and gfRawAreasOffset is a valid
			// row of gfRaw. Otherwise gf is Guid.Empty at every point and pieces split on the
			// implement alone.
			var gfRaw = ignAreaZerosFlags && dt.gfRaw != null && areaIdx >= 0 && areaIdx < dt.gfRaw.GetLength (0) ? dt.gfRaw : null;
			if (begIdx < finIdx)
			{
				var crdsFlags = dt.llf;
				// li is the start index of the open piece, or -1 when none is open. implTemp1 and
				// implTemp2 hold the implement and area of the current run. valuesLength is the
				// last valid point index.
				var li = -1;
				var valuesLength = dest.itemsCount - 1;
				var implTemp1 = Guid.Empty;
				var implTemp2 = Guid.Empty;
				for (int idx = begIdx; idx <= finIdx; idx++)
				{
					Guid impl = dt.implement [idx];
					Guid gf = gfRaw != null ? gfRaw [areaIdx, idx] : Guid.Empty;
					// The open piece closes when the implement or area changes. It also closes at
					// the cursor index, which forces a split even without a change.
					if (implTemp1 != impl || implTemp2 != gf || (cursorPntIdx != -1 && idx == cursorPntIdx))
					{
						if (li >= 0)
						{
							int liPre = li;
							// If the implement is the same on both sides of li, the split came
							// from the area or the cursor. The start is then pulled back to the
							// last normal coordinate in indices 0..li-1, so the piece joins the
							// previous one.
							if (li > 0 && dt.implement [li - 1] == dt.implement [li])
							{
								if (gfRaw == null || gfRaw [areaIdx, li - 1] != gfRaw [areaIdx, li])
								{
									var bIdx = Array.LastIndexOf (crdsFlags, CrdFiltration.Normal, li - 1, li);
									if (bIdx >= 0)
										liPre = bIdx;
								}
							}
							// The end defaults to idx, the first point of the next run, so
							// neighbouring pieces share a point. When the implement continues past
							// idx, the end moves forward to the first normal coordinate in
							// idx+1..valuesLength.
							int liPost = idx;
							if (idx < valuesLength && dt.implement [idx - 1] == dt.implement [idx])
							{
								if (gfRaw == null || gfRaw [areaIdx, idx - 1] != gfRaw [areaIdx, idx])
								{
									var eIdx = Array.IndexOf (crdsFlags, CrdFiltration.Normal, idx + 1, valuesLength - idx);
									if (eIdx >= 0)
										liPost = eIdx;
								}
							}

							var geomFrom1 = Coordinates.Empty;
							var geomTo1 = Coordinates.Empty;
							string[] units = null;
							// Sensor names of the implement's units go to BuildImplementFlags. The
							// last ImplementTrack argument records whether any units were found.
							Unit[] currunits = dt.computeInfo.initInfo.AreaCalculation.GetUnits (implTemp1);
							if (currunits != null && currunits.Any ())
								units = (from el in currunits select el.Sensor).ToArray ();
							var tmpFlagsArray = BuildImplementFlags (liPre, liPost, dinfo, dt, units);
							// BuildTrack gets no colors or markers here, so these points carry
							// empty colors, marker 0, implement flags and stop attributes.
							var tpnts1 = BuildTrack (liPre, liPost, dt, dest, null, null, null, 0, tmpFlagsArray, maxVisStopTime, ref geomFrom1, ref geomTo1);
							if (tpnts1 != null)
								implList.Add (new ImplementTrack (implTemp1, implTemp2, tpnts1, units != null));
							li = -1;
						}
						// At the cursor, except at index 0, an entry with empty ids and no points
						// is appended as a separator between the pieces before and after it.
						if (idx == cursorPntIdx && idx != 0)
						{
							implList.Add (new ImplementTrack (Guid.Empty, Guid.Empty, null, false));
						}
						implTemp1 = impl;
						implTemp2 = gf;
					}
					// A piece opens only for a non-empty implement. Example with implements
					// A,A,B,B,empty at 0..4: index 2 closes piece 0..2, and index 4 closes piece
					// 2..4 and opens nothing.
					if (impl != Guid.Empty && li < 0)
						li = idx;
				}
				// Closes the piece still open at finIdx. The forward extension here checks only
				// the implement, not the area.
				if (li >= 0)
				{
					int liPre = li;
					if (li > 0 && dt.implement [li - 1] == dt.implement [li])
					{
						if (gfRaw == null || gfRaw [areaIdx, li - 1] != gfRaw [areaIdx, li])
						{
							var bIdx = Array.LastIndexOf (crdsFlags, CrdFiltration.Normal, li - 1, li);
							if (bIdx >= 0)
								liPre = bIdx;
						}
					}
					int liPost = finIdx;
					if (finIdx < valuesLength && dt.implement [finIdx - 1] == dt.implement [finIdx])
					{
						var eIdx = Array.IndexOf (crdsFlags, CrdFiltration.Normal, finIdx + 1, valuesLength - finIdx);
						if (eIdx >= 0)
							liPost = eIdx;
					}

					var geomFrom1 = Coordinates.Empty;
					var geomTo1 = Coordinates.Empty;
					string[] units = null;
					Unit[] currunits = dt.computeInfo.initInfo.AreaCalculation.GetUnits (implTemp1);
					if (currunits != null && currunits.Any ())
						units = (from el in currunits select el.Sensor).ToArray ();
					var tmpFlagsArray = BuildImplementFlags (liPre, liPost, dinfo, dt, units);
					var tpnts1 = BuildTrack (liPre, liPost, dt, dest, null, null, null, 0, tmpFlagsArray, maxVisStopTime, ref geomFrom1, ref geomTo1);
					if (tpnts1 != null)
						implList.Add (new ImplementTrack (implTemp1, implTemp2, tpnts1, units != null));
				}
			}
			if (!implList.Any ())
				return null;
			return implList.ToArray ();
		}

		/// <summary>
		/// Формируем битовое слово по активному оборудованию
		/// </summary>
		/// <param name="begIdx">Beginning index</param>
		/// <param name="finIdx">Finishing index</param>
		/// <param name="dinfo">Data experiment info</param>
		/// <param name="dt">Data</param>
		/// <returns>Flags cordinates</returns>
		private static int[] BuildImplementFlags (int begIdx, int finIdx, DevPrmInfoExpData dinfo, DataArrays dt, string[] units)
		{
			// Produces one word per point from begIdx up to but not including finIdx, with j = i -
			// begIdx. Returns null when FindBooleanParameters reports no table.
			int[] flagsCrds = null;
			int NTabl;
			FindBooleanParameters
				(
					dinfo.tabularCrdIndParameters,
					dinfo.tabularCrdDepParameters,
					dinfo.tabularTskDepParameters,
					dt.tabular,
					units,
					out NTabl,
					out DevPrmReadingInfo[] Tabl
				);

			if (Tabl != null)
			{
				flagsCrds = new int[finIdx - begIdx];
				int i = begIdx;
				int j = 0;
				while (i < finIdx)
				{
					// Each word starts from NTabl and gets bit 1 << k for each table entry k whose
					// value holds. Null entries leave their bit clear but still use up a bit
					// position. Example: three entries with entries 0 and 2 true give NTabl | 5.
					int fcrd = NTabl;
					int k = 0, ik = 1;
					while (k < Tabl.Length)
					{
						DevPrmReadingInfo item = Tabl[k];
						if (item != null)
						{
							DeviceParameter dprm = item.parameter;
							//Индекс для датчика пути, слегка смещен
							int shift = dprm.kind == DeviceParameterKind.Telemetry ? 1 : 0;
							bool val1 = (bool)item.arrOperator.get (i + shift);
							bool val2;
							bool b1;
							// For direction-capable kinds the bit also needs the value at i+1 to
							// be true and equal to the value at i. Other kinds need only val1.
							if (
								dprm.kind == DeviceParameterKind.Pulsed ||
								dprm.kind == DeviceParameterKind.Absolute ||
								dprm.kind == DeviceParameterKind.TelemetryWithDirection
							)
							{
								val2 = (bool)item.arrOperator.get (i + 1);
								b1 = val1 == val2;
							}
							else
							{
								b1 = true;
								val2 = true;
							}
							if (val1 && val2 && b1)
								fcrd |= ik;
						}
						k++;
						ik <<= 1;
					}
					flagsCrds[j] = fcrd;
					i++;
					j++;
				}
			}
			return flagsCrds;
		}

		/// <summary>
		/// Формирует трек
		/// </summary>
		/// <param name="bi">Beginning index</param>
		/// <param name="fi">Finishing index</param>
		/// <param name="data">Data</param>
		/// <param name="dest">Destination</param>
		/// <param name="pntColors">Colors of points</param>
		/// <param name="cursorColors">Colors of cursors</param>
		/// <param name="ccrd">Additional coordinates</param>
		/// <param name="dcrd">Centr coordinate</param>
		/// <param name="flagscrds">Coordinates flags</param>
		/// <param name="maxvisstop">Max stay time</param>
		/// <param name="geomFrom">Left bottom corner geometry</param>
		/// <param name="geomTo">Right top corner geometry</param>
		/// <returns>Track</returns>
		private static TrackPoint[] BuildTrack (int bi, int fi, DataArrays data, HandlerArrays dest, Color[] pntColors, Color[] cursorColors, int[] ccrd, int dcrd, int[] flagscrds, TimeSpan maxvisstop, ref Coordinates geomFrom, ref Coordinates geomTo)
		{
			// Compresses points bi..fi into TrackPoint records. The first and last points are
			// always kept. An inner point is kept when its colors, marker or implement flags
			// change, or when it is normal and not a repeated stop. Returns null when crds is
			// null. geomFrom and geomTo come back as the minimum and maximum corners over every
			// written point.
			DateTime[] dattimes = data.udt;
			CrdFiltration[] crdsflags = data.llf;
			Coordinates[] crds = data.crds;
			if (crds == null)
				return null;
			double[] values = data.run;
			double[] spds = dest.speedByPrm;
			List<TrackPoint[]> tmp1 = new List<TrackPoint[]>();
			// Slot k lives in chunk k >> 10 at position k & 1023; for example, k = 1500 is chunk
			// 1, position 476. A new chunk is added once fewer than 10 free slots remain, and each
			// iteration uses at most one slot.
			tmp1.Add(new TrackPoint[1024]);
			int Cnt = 1024;
			int i = bi, j = 0, k = 0, kk = k, kkPrev = k;
			Coordinates fco = crds[i];
			tmp1[0][k].coordinates = geomFrom = geomTo = fco;
			tmp1[0][k].udt = dattimes[i];
			if (crdsflags[i] == CrdFiltration.Normal) tmp1[0][k].attrs |= TrackPointAttrs.CrdFiltration;
			// run is the distance from the first point: its value is subtracted from each point,
			// so the first point's run is 0.
			double d1 = values[i];
			tmp1[0][k].run = values[i] - d1;
			if (spds != null)
				tmp1[0][k].speed = spds[i];
			k++;
			if (i < fi)
			{
				//Заполняем данные по новой точке
				Color prevTrackColor = tmp1[0][k - 1].trackColor = pntColors != null ? pntColors[i] : Color.Empty;
				Color prevCursColor = tmp1[0][k - 1].cursorColor = cursorColors != null ? cursorColors[i] : Color.Empty;
				int prevCursors = tmp1[0][k - 1].cursorImgs = ccrd != null ? ccrd[i] : dcrd;
				// flagscrds is indexed by j = i - bi, starting at 0 for the first point.
				int prevImpl = tmp1[0][k - 1].implements = flagscrds != null ? flagscrds[j] : 0;
				//Флаг стоянки
				bool crd0;
				// crd0 is true when the last written point repeated the coordinates of the point
				// before it.
				for(i = bi + 1, j = 1, crd0 = false; i < fi; i++, j++)
				{
					bool normal = crdsflags[i] == CrdFiltration.Normal;
					Color trackColors = pntColors != null ? pntColors[i] : Color.Empty;
					Color cursColors = cursorColors != null ? cursorColors[i] : Color.Empty;
					int cursors = ccrd != null ? ccrd[i] : dcrd;
					int impl = flagscrds != null ? flagscrds[j] : 0;
					//Был ли переход на другой цвет и тэг
					if (prevTrackColor == trackColors
					&& prevCursColor == cursColors
					&& prevCursors == cursors
					&& prevImpl == impl)
					{
						//Нет, отфильтрованные точки пропускаем
						if (!normal)
							continue;
						//Проверяем нет ли стоянки
						if (fco.Equals (crds[i]))
						{
							//Стоянка
							//Проверяем была ли стоянка перед этим
							if (crd0)
							{
								//Да, удаляем последнюю стоянку, меняем указатель последней помеченной стоянки
								k--;
								// After k-- the next write overwrites the previous stop copy. A
								// run of identical coordinates therefore keeps its first point
								// plus one slot that holds the latest time. If kk pointed at that
								// slot, it is restored from kkPrev.
								if (kk == k) kk = kkPrev;
							}
							//Отмечаем, что стоянка где-то есть
							crd0 = true;
						}
						else
							//Нет, предыдущая была не стоянка
							crd0 = false;
					}
					else
						crd0 = false;
					//Проверяем что координаты не экстремальны
					fco = crds[i];
					// The bounding box grows with every point that gets written, including
					// filtered points whose attributes changed.
					if (geomFrom.longitude > fco.longitude) geomFrom.longitude = fco.longitude;
					if (geomFrom.latitude > fco.latitude) geomFrom.latitude = fco.latitude;
					if (geomFrom.altitude > fco.altitude) geomFrom.altitude = fco.altitude;
					if (geomTo.longitude < fco.longitude) geomTo.longitude = fco.longitude;
					if (geomTo.latitude < fco.latitude) geomTo.latitude = fco.latitude;
					if (geomTo.altitude < fco.altitude) geomTo.altitude = fco.altitude;
					//Вычисляем куда присваивать данные точки
					int n = k >> 10;
					int p = k & 1023;
					tmp1[n][p].coordinates = fco;
					tmp1[n][p].udt = dattimes[i];
					if (normal)
					{
						// kk is the last normal point. When the time from it to this normal point
						// exceeds maxvisstop, slots kk..k-1 get OverMaxVisStop; for example, 10:00
						// to 10:20 with a 15-minute limit marks them. Either way kk ends equal to
						// k.
						kkPrev = kk;
						tmp1[n][p].attrs |= TrackPointAttrs.CrdFiltration;
						//Проверяем, нужно ли помечать точки перед остановкой
						if ((tmp1[n][p].udt - tmp1[kk >> 10][kk & 1023].udt) > maxvisstop)
						{
							for (; kk < k; kk++)
							{
								tmp1[kk >> 10][kk & 1023].attrs |= TrackPointAttrs.OverMaxVisStop;
							}
						}
						else
							kk = k;
					}

					tmp1[n][p].trackColor = trackColors;
					tmp1[n][p].cursorColor = cursColors;
					tmp1[n][p].cursorImgs = cursors;
					tmp1[n][p].implements = impl;
					tmp1[n][p].run = values[i] - d1;
					tmp1[n][p].index = i;
					if (spds != null)
						tmp1[n][p].speed = spds[i];
					k++;
					prevTrackColor = trackColors;
					prevCursColor = cursColors;
					prevCursors = cursors;
					prevImpl = impl;
					if (Cnt - k < 10)
					{
						tmp1.Add (new TrackPoint[1024]);
						Cnt = Cnt + 1024;
					}
				}
				// Here i equals fi. The last point is always written, but its colors, marker,
				// implement flags and index stay at their default values.
				fco = crds[i];
				if (geomFrom.longitude > fco.longitude) geomFrom.longitude = fco.longitude;
				if (geomFrom.latitude > fco.latitude) geomFrom.latitude = fco.latitude;
				if (geomFrom.altitude > fco.altitude) geomFrom.altitude = fco.altitude;
				if (geomTo.longitude < fco.longitude) geomTo.longitude = fco.longitude;
				if (geomTo.latitude < fco.latitude) geomTo.latitude = fco.latitude;
				if (geomTo.altitude < fco.altitude) geomTo.altitude = fco.altitude;
				//Заполняем данные по последней точке
				int n2 = k >> 10;
				int p2 = k & 1023;
				tmp1[n2][p2].coordinates = fco;
				tmp1[n2][p2].udt = dattimes[i];
				tmp1[n2][p2].run = values[i] - d1;
				if (spds != null)
					tmp1[n2][p2].speed = spds[i];
				if (crdsflags[i] == CrdFiltration.Normal)
					tmp1[n2][p2].attrs |= TrackPointAttrs.CrdFiltration;
				// Проверяем нужно ли проверить предшествующие точки
				if ((tmp1[n2][p2].udt - tmp1[kk >> 10][kk & 1023].udt) > maxvisstop)
				{
					for (; kk < k; kk++)
					{
						tmp1[kk >> 10][kk & 1023].attrs |= TrackPointAttrs.OverMaxVisStop;
					}
				}
				k++;
			}
			// Copies whole chunks while (ti+1)*1024 < k, then the remainder. For k = 1500 that is
			// one full chunk and 476 points from chunk 1. For k = 1024 there is no full-chunk pass
			// and 1024 points come from chunk 0.
			var toret = new TrackPoint[k];
			int ti = 0, tj = 0;
			for (; (ti + 1) << 10 < k; ti++)
			{
				Array.Copy(tmp1[ti],0,toret,tj, 1024);
				tj += 1024;
			}
			int len = k - (ti << 10);
			if (len > 0)
				Array.Copy(tmp1[ti],0,toret, ti << 10,len);
			return toret;
		}
		/// <summary>
		/// Сравнимает сырые значения соседних по индексу элементов массива на эквивалентность.
		/// </summary>
		/// <param name="array">DeviceArray массив.</param>
		/// <param name="k1">Индекс первого элемента массива.</param>
		/// <param name="k2">Индекс второго элемента массива.</param>
		/// <param name="returnType">Тип элементов массива.</param>
		private static bool RawValuesEqual (Array array, int k1, int k2, ReturnType returnType)
		{
			// Casts the array to the element type named by returnType. Images compare by
			// reference. Any other type returns false, which fails the direction check in
			// PaintTrack.
			switch (returnType)
			{
				case ReturnType.Bool: return ((bool[])array)[k1] == ((bool[])array)[k2];
				case ReturnType.Byte: return ((byte[])array)[k1] == ((byte[])array)[k2];
				case ReturnType.Int: return ((int[])array)[k1] == ((int[])array)[k2];
				case ReturnType.Long: return ((long[])array)[k1] == ((long[])array)[k2];
				case ReturnType.Double: return ((double[])array)[k1] == ((double[])array)[k2];
				case ReturnType.DateTime: return ((DateTime[])array)[k1] == ((DateTime[])array)[k2];
				case ReturnType.TimeSpan: return ((TimeSpan[])array)[k1] == ((TimeSpan[])array)[k2];
				case ReturnType.Guid: return ((Guid[])array)[k1] == ((Guid[])array)[k2];
				case ReturnType.Quadro: return ((Quadro<Guid>[])array)[k1] == ((Quadro<Guid>[])array)[k2];
				case ReturnType.String: return ((string[])array)[k1] == ((string[])array)[k2];
				case ReturnType.Image: return ReferenceEquals (((Image[])array)[k1], ((Image[])array)[k2]);
				case ReturnType.Crd: return ((Coordinates[])array)[k1] == ((Coordinates[])array)[k2];
				case ReturnType.Loc: return ((Location[])array)[k1] == ((Location[])array)[k2];
			}
			return false;
		}
		/// <summary>
		/// Раскрашивает трек
		/// </summary>
		/// <param name="bi">Начальный индекс</param>
		/// <param name="fi">Конечный индекс</param>
		/// <param name="crdsflags">Флаги фильтрации координат</param>
		/// <param name="dest">Цвета</param>
		/// <param name="defcolors">Цвета по умолчанию</param>
		/// <param name="colordefby">Способ назначения цвета</param>
		/// <param name="colorconds">Условия цвета</param>
		/// <param name="color1">Параметр пропорциональной окраски</param>
		/// <param name="cprops">Параметры пропорциональной окраски</param>
		private static void PaintTrack (int bi, int fi, CrdFiltration[] crdsflags, Color[] dest,
			ColorDefinedBy colordefby, Color defcolors, DevPrmColoringInfo[] colorconds, DevPrmReadingInfo color1, ColorProps[] cprops)
		{
			//Когда-то очень странным образом конвертировался short для времени - сливалось с шумом event-ов CAN-bus
			//Ошибка, скорее всего, в LPC2294, но, возможно, и в конвертере NaviCAN-а. Была вставлена эта функция
			//И работает пока только для времени (в CAN-bus-е времени пока еще нет) по той причине, что есть событие переключения
			//и было быстрее всего сделать так:
			bool ro = true;
			// ro stays true when no coloring mode applied, so the default fill at the end runs.
			if ((colordefby == ColorDefinedBy.ByCondition || colordefby == ColorDefinedBy.ByEvent) && colorconds != null)
			{
				// Fills dest for bi..fi-1. The first condition that matches, in array order, wins;
				// with no match the point gets defcolors.
				for (int i = bi; i < fi; i++)
				{
					Color color = defcolors;
					foreach (DevPrmColoringInfo cond in colorconds)
					{
						DeviceParameter deviceParam = cond.parameter;
						//Индекс для датчика пути, слегка смещен
						int dshift = deviceParam.kind == DeviceParameterKind.Telemetry ? 1 : 0;
						double val = cond.arrGetter (cond.arr, i + dshift);
						bool cond_val = CompareOperations.compare [(int)cond.oper].Invoke (val, cond.value);
						bool consist;
						bool dircons;
						if (deviceParam.kind != DeviceParameterKind.Pulsed &&
						deviceParam.kind != DeviceParameterKind.Absolute &&
						deviceParam.kind != DeviceParameterKind.TelemetryWithDirection)
						{
							// Direction-capable kinds must also satisfy the condition at i+1 and
							// have equal raw values at i and i+1.
							consist = dircons = true;
						}
						else
						{
							val = cond.arrGetter (cond.arr, i + 1);
							consist = CompareOperations.compare [(int)cond.oper].Invoke (val, cond.value);
							//Проверяем согласование направления
							dircons = RawValuesEqual (cond.arr, i, i + 1, cond.parameter.returnType);
						}
						//Проверяем условия согласования по направлениям
						if (cond_val && consist && dircons)
						{
							color = cond.color;
							break;
						}
					}
					dest [i] = color;
				}
				// Extra pass over bi..fi inclusive, driven by the first condition's update flags.
				// With the 0x40 bit, a point copies the next point's color, or near the end is
				// recomputed from the values at i+1. With the 0x80 bit, the previous point copies
				// the color two back, or near the start is recomputed at i-1. With no match the
				// color stays.
				if (colordefby == ColorDefinedBy.ByEvent && colorconds.Length > 1)
				{
					DeviceParameter dparam = colorconds[0].parameter;
					if (dparam.kind == DeviceParameterKind.Pulsed ||
						dparam.kind == DeviceParameterKind.Absolute ||
						dparam.kind == DeviceParameterKind.TelemetryWithDirection)
					{
						ValueUpdateType[] uvalues = colorconds[0].updated_arr;
						for (int i = bi; i <= fi; i++)
						{
							if (((byte)uvalues[i] & 0x40) == 0x40)
							{
								if (i < fi - 1)
									dest[i] = dest[i + 1];
								else
								{
									foreach (DevPrmColoringInfo cond in colorconds)
									{
										double val = cond.arrGetter (cond.arr, i + 1);
										if (CompareOperations.compare [(int)cond.oper].Invoke (val, cond.value))
										{
											dest[i] = cond.color;
											break;
										}
									}
								}
							}
							else if (((byte)uvalues[i] & 0x80) == 0x80)
							{
								if (i >= bi + 2)
									dest[i - 1] = dest[i - 2];
								else
								{
									foreach (DevPrmColoringInfo cond in colorconds)
									{
										double val = cond.arrGetter (cond.arr, i - 1);
										if (CompareOperations.compare [(int)cond.oper].Invoke (val, cond.value))
										{
											dest[i - 1] = cond.color;
											break;
										}
									}
								}
							}
						}
					}
				}
				ro = false;
			}
			else if (colordefby == ColorDefinedBy.Proportional && color1 != null)
			{
				// Proportional mode holds the last color. It recomputes only where update flag bit
				// 0x02 is set, or for direction kinds at normal coordinates. NaN or infinite
				// values keep the previous color, which starts as default Color.
				DeviceParameter deviceParam = color1.parameter;
				Array arr = color1.arr;
				ValueUpdateType[] uInfo = color1.updated_arr;
				ArrayGetterAsDouble ValueGetter = color1.arrGetter;
				double val;
				Color clr = default;
				int i = bi;
				bool withDirection = deviceParam.kind == DeviceParameterKind.Pulsed ||           //Датчик пути импульсный с направлением
				deviceParam.kind == DeviceParameterKind.Absolute ||             //Абсолютный
				deviceParam.kind == DeviceParameterKind.TelemetryWithDirection; //Датчик пути телеметрический с направлением
				int dshift = deviceParam.kind == DeviceParameterKind.Telemetry ? 1 : 0;//Индекс для датчика пути, слегка смещен
				// If the first read index would pass fi, nothing is painted here and the default
				// fill runs.
				if (i + dshift <= fi)
				{
					val = ValueGetter (arr, i + dshift);
					if (!double.IsNaN (val) && !double.IsInfinity (val))
						clr = ArrayOperations.gradient (val, cprops);
					dest [i] = clr;
					i++;
					while (i < fi)
					{
						if ((((byte)uInfo [i] & 0x02) == 2) || (withDirection &&
						crdsflags [i] == CrdFiltration.Normal))
						{
							val = ValueGetter (arr, i + dshift);
							if (!double.IsNaN (val) && !double.IsInfinity (val))
								clr = ArrayOperations.gradient (val, cprops);
						}
						dest [i] = clr;
						i++;
					}
					ro = false;
				}
			}
			if (ro)
			{
				//Раскраска цветом по умолчанию
				for (int i = bi; i < fi; i++)
				{
					dest [i] = defcolors;
				}
			}
		}
		/// <summary>
		/// Создает маркеры
		/// </summary>
		/// <param name="bi">Начальный индекс</param>
		/// <param name="fi">Конечный индекс</param>
		/// <param name="crdsflags">Флаги фильтрации координат</param>
		/// <param name="dest">Адреса маркеров</param>
		/// <param name="ccrds">Условия назначения маркера</param>
		/// <param name="dcrd">Маркер по умолчанию</param>
		private static void SetMarkers(int bi, int fi, CrdFiltration[] crdsflags, int[] dest, DevPrmImagingInfo[] ccrds, int dcrd)
		{
			// Without conditions dest is left untouched.
			if (ccrds == null)
				return;
			// Each point's word starts at dcrd, and each matching condition sets bit 1 << image.
			// An entry without a parameter sets its bit unconditionally. Example: dcrd 1 with
			// images 2 and 4 matching gives 21.
			for (int i = bi; i < fi; i++)
			{
				int acrd = dcrd;
				for (int j = 0; j < ccrds.Length; j++)
				{
					DevPrmImagingInfo prp = ccrds[j];
					DeviceParameter devprm = prp.parameter;
					if (devprm != null)
					{
						//Индекс для датчика пути, слегка смещен
						int dshift = devprm.kind == DeviceParameterKind.Telemetry ? 1 : 0;
						object val2 = prp.arrOperator.get(i + dshift);
						double val = prp.arrGetter (prp.arr, i + dshift);
						bool cond_val = CompareOperations.compare [(int)prp.oper].Invoke(val, prp.value);
						bool crdsChk;
						bool dirchk;
						if (devprm.kind != DeviceParameterKind.Pulsed &&
						devprm.kind != DeviceParameterKind.Absolute &&
						devprm.kind != DeviceParameterKind.TelemetryWithDirection)
						{
							crdsChk = dirchk = true;
						}
						else
						{
							object val3 = prp.arrOperator.get (i + 1);
							val = prp.arrGetter (prp.arr, i + 1);
							crdsChk = CompareOperations.compare [(int)prp.oper].Invoke (val, prp.value);
							// The direction check compares the boxed raw values at i and i+1 with
							// Equals.
							dirchk = val2.Equals (val3);
						}
						if ( //Проверяем выполнение условий
							cond_val
							&& crdsChk
							&& dirchk
							)
							acrd |= (1 << prp.image);
					}
					else
						acrd |= (1 << prp.image);
				}
				// OR keeps bits already in dest, so repeated calls accumulate markers.
				dest [i] |= acrd;
			}
		}
	}
}
