/*
 * Splits a window of data points into nested trip ranges by a chain of sharer settings, and
 * supplies default and checked settings lists for each sharer type. The internal getTripRanges
 * takes the sharer at the given index and picks a per-point condition check and a boundary check
 * for its type. It then runs one of several forward or backward scanners over the window, and each
 * scanner inserts TripRange objects into one start-sorted list shared by all items of that sharer.
 * Short ranges are then merged into neighbours and ranges are trimmed by cut parameters. Each
 * surviving range is split again by the next sharer in the array, recursively. Positions already
 * claimed by an earlier item's ranges are skipped through findVer2Position and
 * findVer2PositionEnd, so earlier items in a settings list take priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using GarraTix;
using MsgPack.Serialization;

namespace ZennoDor.Modules.TripsSelector
{
	public sealed partial class TripSharer : CustomTripSharer
	{
		public int width { get; set; }
		public int color { get; set; }

		/// <summary>
		/// The concrete value is a List of the item class that matches type (see validateSettings),
		/// so the declared type is object. The attribute asks the MsgPack serializer to keep the
		/// runtime type when the sharer is stored and read back.
		/// </summary>
		[MessagePackRuntimeType]
		public object settings { get; set; }
		/// <summary>
		/// Item count of settings; null, a value that is not a list, or an empty list all give 0.
		/// </summary>
		public int settingsCount
		{
			get
			{
				int a;
				return (settings is IList b && (a = b.Count) > 0) ? a : 0;
			}
		}

		/// <summary>
		/// Makes settings match type: if it is not already a List of the item class that type uses,
		/// it is replaced by an empty list of that class and its old content is dropped.
		/// ByCondition, ByChangeNoYes, ByChangeStatus, ByImplements and ByDrivers share
		/// List&lt;TripSharerByCondition&gt;, so switching among them keeps the items. A type with
		/// no case leaves settings untouched. getTripRanges reads settings with an 'as' cast, so a
		/// list of another class would give no ranges.
		/// </summary>
		public void validateSettings()
		{
			switch (type)
			{
				case TripSharerType.ByDateTime: if (!(settings is List<TripSharerByDateTime>)) settings = new List<TripSharerByDateTime>(); break;
				case TripSharerType.ByDayOfYear: if (!(settings is List<TripSharerByDayOfYear>)) settings = new List<TripSharerByDayOfYear>(); break;
				case TripSharerType.ByDayOfMonth: if (!(settings is List<TripSharerByDayOfMonth>)) settings = new List<TripSharerByDayOfMonth>(); break;
				case TripSharerType.ByDayOfWeek: if (!(settings is List<TripSharerByDayOfWeek>)) settings = new List<TripSharerByDayOfWeek>(); break;
				case TripSharerType.ByTimeOfDay: if (!(settings is List<TripSharerByTimeOfDay>)) settings = new List<TripSharerByTimeOfDay>(); break;
				case TripSharerType.ByCondition:
				case TripSharerType.ByChangeNoYes:
				case TripSharerType.ByChangeStatus:
				case TripSharerType.ByImplements:
				case TripSharerType.ByDrivers: if (!(settings is List<TripSharerByCondition>)) settings = new List<TripSharerByCondition>(); break;
				case TripSharerType.ByGeoFence: if (!(settings is List<TripSharerByGeoFence>)) settings = new List<TripSharerByGeoFence>(); break;
				case TripSharerType.ByAreas: if (!(settings is List<TripSharerByAreas>)) settings = new List<TripSharerByAreas>(); break;
			}
		}

		/// <summary>
		/// Builds a new default settings list for a sharer type; each call returns new objects.
		/// rootNodeGuid is read only by the ByGeoFence case. Types without a case return null.
		/// </summary>
		public static object getDefaultSettings(TripSharerType type, Guid rootNodeGuid = new Guid())
		{
			switch (type)
			{
				case TripSharerType.ByDateTime:
					// Uses the local date at call time, so the single default period starts at
					// today's midnight. Its end argument is null, which checkCondByDateTime turns
					// into DateTime.MaxValue, so the period is open-ended. includeEnd false makes
					// the scan treat the item as NonTemporal.
					DateTime today = DateTime.Now.Date;
					return new List<TripSharerByDateTime>
					{
						new TripSharerByDateTime("ru",
							"До начала " + today.ToString("dd.MM.yyyy", new CultureInfo("ru-RU")),
							"Before " + today.ToString("dd.MM.yyyy", new CultureInfo("ru")),
							"开始前 " + today.ToString("dd.MM.yyyy", new CultureInfo("zh-CN")),
							"Před zahájením " + today.ToString("dd.MM.yyyy", new CultureInfo("cs-CZ")),
							"Əvvəl başla " + today.ToString("dd.MM.yyyy", new CultureInfo("az-Latn-AZ")),
							today, null, false)
					};
				case TripSharerType.ByDayOfYear: {
					// Twelve month periods. Each entry's closing arguments repeat the next entry's
					// opening ones, and the December entry wraps back to January, so together they
					// tile the year with no gap.
					return new List<TripSharerByDayOfYear>
					{
						new TripSharerByDayOfYear("ru", "Январь", "January", "一月", "Leden", "Yanvar", 1, 1, TimeSpan.Zero, 2, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Февраль", "February", "二月", "Únor", "Fevral", 2, 1, TimeSpan.Zero, 3, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Март", "March", "三月", "Březen", "Mart", 3, 1, TimeSpan.Zero, 4, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Апрель", "April", "四月", "Duben", "Aprel", 4, 1, TimeSpan.Zero, 5, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Май", "May", "五月", "Květen", "May", 5, 1, TimeSpan.Zero, 6, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Июнь", "June", "六月", "Červen", "İyun", 6, 1, TimeSpan.Zero, 7, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Июль", "July", "七月", "Červenec", "İyul", 7, 1, TimeSpan.Zero, 8, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Август", "August", "八月", "Srpen", "Avqust", 8, 1, TimeSpan.Zero, 9, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Сентябрь", "September", "九月", "Září", "Sentyabr", 9, 1, TimeSpan.Zero, 10, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Октябрь", "October", "十月", "Říjen", "Oktyabr", 10, 1, TimeSpan.Zero, 11, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Ноябрь", "November", "十一月", "Listopad", "Noyabr", 11, 1, TimeSpan.Zero, 12, 1, TimeSpan.Zero),
						new TripSharerByDayOfYear("ru", "Декабрь", "December", "十二月", "Prosinec", "Dekabr", 12, 1, TimeSpan.Zero, 1, 1, TimeSpan.Zero)
					};
				}
				case TripSharerType.ByDayOfMonth:
					// Three periods of the month. In the last entry the closing day number 1 is
					// below the opening 21, a wrap that checkCondByDayOfMonth handles by moving
					// the period end into the next month.
					return new List<TripSharerByDayOfMonth>
					{
						new TripSharerByDayOfMonth("ru", "1-10 числа", "1st-10th day", "1-10号", "1.-10. den", "1-10 gün", 1, TimeSpan.Zero, 11, TimeSpan.Zero),
						new TripSharerByDayOfMonth("ru", "11-20 числа", "11st-20th day", "11-20号", "11.-20. den", "11-20 gün", 11, TimeSpan.Zero, 21, TimeSpan.Zero),
						new TripSharerByDayOfMonth("ru", "21-31 числа", "21st-1st day", "21-1号", "21.-1. den", "21-1 gün", 21, TimeSpan.Zero, 1, TimeSpan.Zero)
					};

				case TripSharerType.ByDayOfWeek:
					// Seven day-long periods, each closing at the next weekday. Saturday closes at
					// Sunday, whose DayOfWeek value 0 is below Saturday's 6, so
					// checkCondByDayOfWeek adds seven days to that end.
					return new List<TripSharerByDayOfWeek>
					{
						new TripSharerByDayOfWeek("ru", "Воскресенье", "Sunday", "星期日", "Neděle", "Bazar", DayOfWeek.Sunday, TimeSpan.Zero, DayOfWeek.Monday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Понедельник", "Monday", "星期一", "Pondělí", "Bazar ertəsi", DayOfWeek.Monday, TimeSpan.Zero, DayOfWeek.Tuesday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Вторник", "Tuesday", "星期二", "Úterý", "Çərşənbə axşamı", DayOfWeek.Tuesday, TimeSpan.Zero, DayOfWeek.Wednesday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Среда", "Wednesday", "星期三", "Středa", "Çərşənbə", DayOfWeek.Wednesday, TimeSpan.Zero, DayOfWeek.Thursday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Четверг", "Thursday", "星期四", "Čtvrtek", "Cümə axşamı", DayOfWeek.Thursday, TimeSpan.Zero, DayOfWeek.Friday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Пятница", "Friday", "星期五", "Pátek", "Cümə", DayOfWeek.Friday, TimeSpan.Zero, DayOfWeek.Saturday, TimeSpan.Zero),
						new TripSharerByDayOfWeek("ru", "Суббота", "Saturday", "星期六", "Sobota", "Şənbə", DayOfWeek.Saturday, TimeSpan.Zero, DayOfWeek.Sunday, TimeSpan.Zero)
					};

				case TripSharerType.ByTimeOfDay:
					// Three eight-hour shifts with includeEnd false. The 16-to-0 shift ends at
					// TimeSpan.Zero, which is not after its start, so checkCondByTimeOfDay moves
					// that end to the next midnight.
					return new List<TripSharerByTimeOfDay>
					{
						new TripSharerByTimeOfDay("ru", "8-16", "8-16", "8-16", "8-16", "8-16", TimeSpan.FromHours(8), TimeSpan.FromHours(16), false),
						new TripSharerByTimeOfDay("ru", "16-24/0", "16-24/0", "16-24/0", "16-24/0", "16-24/0", TimeSpan.FromHours(16), TimeSpan.Zero, false),
						new TripSharerByTimeOfDay("ru", "0-8", "0-8", "0-8", "0-8", "0-8", TimeSpan.Zero, TimeSpan.FromHours(8), false)
					};

				case TripSharerType.ByCondition:
					return new List<TripSharerByCondition>
					{
						new TripSharerByCondition(type, "ru", "Скорость", "Speed", "速度", "Rychlost", "Sürət", "Speed", Operator.MoreOrEqual, 0),
						new TripSharerByCondition(type, "ru", "Зажигание", "Ignition", "点火", "Zapalování", "Alışma", "Ignition", Operator.MoreOrEqual, 0)
					};
				case TripSharerType.ByChangeNoYes:
					return new List<TripSharerByCondition>
					{
						new TripSharerByCondition(type, "ru", "Зажигание", "Ignition", "点火", "Zapalování", "Alışma", "Ignition", Operator.MoreOrEqual, 0),
						new TripSharerByCondition(type, "ru", "Входная силовая линия", "Power Input", "电源输入", "Napájecí vstup", "Güc girişi", string.Empty, Operator.MoreOrEqual, 0)
					};
				case TripSharerType.ByChangeStatus:
					return new List<TripSharerByCondition>
					{
						new TripSharerByCondition(type, "ru", "Стоянка", "Policeman", "停车", "Parkování", "Dayanacaq", "Policeman", Operator.MoreOrEqual, 0)
					};
				case TripSharerType.ByGeoFence:
					// Both items target rootNodeGuid and differ only in their condition. Inside
					// and Outside make getTripRanges scan with the NonTemporal kind, and Outside
					// also sets inverse so that being outside the zones counts as the match.
					return new List<TripSharerByGeoFence>
					{
						new TripSharerByGeoFence("ru", "Внутри", "Inside", "内部", "Uvnitř", "İçəridə", 1, rootNodeGuid, null, GFShareCondition.Inside),
						new TripSharerByGeoFence("ru", "Снаружи", "Outside", "外部", "Mimo", "Kənarda", 1, rootNodeGuid, null, GFShareCondition.Outside)
					};
				case TripSharerType.ByAreas:
					return new List<TripSharerByAreas>
					{
						new TripSharerByAreas("ru", "Внутри", "Inside", "内部", "Uvnitř", "İçəridə", GFShareCondition.Inside)
					};
				case TripSharerType.ByDrivers:
					return new List<TripSharerByCondition>
					{
						new TripSharerByCondition(type, "ru", "Трек по водителю", "Track by driver", "司机轨迹", "Stopa podle řidiče", "Sürücü tərəfindən izləmə", string.Empty, Operator.MoreOrEqual, 0)
					};
				case TripSharerType.ByImplements:
					return new List<TripSharerByCondition>
					{
						new TripSharerByCondition(type, "ru", "Трек по оборудованию", "Track implements", "轨迹实现", "Sledovat provádění", "Track implements", string.Empty, Operator.MoreOrEqual, 0),
					};
				default:
					return null;
			}
		}

		public static bool checkSettings(TripSharerType oldPrmType, TripSharerType newPrmType)
		{
			// Tells whether changing a sharer from oldPrmType to newPrmType needs a different
			// settings list. The four condition-like types are first folded into ByCondition, as
			// validateSettings does. So ByDrivers to ByImplements gives false and the items can
			// stay, while ByDrivers to ByGeoFence gives true.
			switch (oldPrmType)
			{
				case TripSharerType.ByChangeNoYes:
				case TripSharerType.ByChangeStatus:
				case TripSharerType.ByDrivers:
				case TripSharerType.ByImplements: oldPrmType = TripSharerType.ByCondition; break;
			}

			switch (newPrmType)
			{
				case TripSharerType.ByChangeNoYes:
				case TripSharerType.ByChangeStatus:
				case TripSharerType.ByDrivers:
				case TripSharerType.ByImplements: newPrmType = TripSharerType.ByCondition; break;
			}
			return oldPrmType != newPrmType;
		}

		public bool visible = true;

		public TripSharer() { }

		public TripSharer(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc,
			int width, int color, object settings)
			: base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
		{
			this.width = width;
			this.color = color;
			this.settings = settings;
		}

		public TripSharer(TripSharerType type, string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc,
			int width, int color, object settings)
			: base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
		{
			this.type = type;
			this.width = width;
			this.color = color;
			this.settings = settings;
		}

		public TripSharer(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc,
			int width, int color, ImplementTimeSpan[] timeSpans, bool includeEnd)
			: base(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc)
		{
			// Builds a ByDateTime sharer from explicit time spans. Each item covers one span's
			// start and end and shares includeEnd. It also carries the span in implement, which
			// getTripRange copies onto each range it opens for that item. A null timeSpans array
			// leaves settings unset.
			this.type = TripSharerType.ByDateTime;
			this.width = width;
			this.color = color;
			if (timeSpans != null)
			{
				this.settings = new List<TripSharerByDateTime>(timeSpans.Length);
				// lastId runs from 1 alongside i and becomes the item's caption, so the items are
				// captioned 1, 2, 3 and so on.
				for (int i = 0, lastId = 1; i < timeSpans.Length; i++, lastId++)
					((List<TripSharerByDateTime>)settings).Add(new TripSharerByDateTime(null, lastId.ToString(), null, null, null, null, timeSpans[i].Time.startDateTime, timeSpans[i].Time.endDateTime, includeEnd) { implement = timeSpans[i] });
			}
		}

		// Построение интервалов по настройке с индексом index и рекурсивно по следующим настройкам внутри найденных интервалов
		internal static TripRange[] getTripRanges(IZennoDor shell, TripSharer[] sharers, int index, DataArrays da, int progressLengthU, int startPos, int endPos,
			bool createTracksForArea, ReportTimeSpan timeSpanBySharer, CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength)
		{
			// Splits positions startPos..endPos by sharers[index], then splits each resulting
			// range by sharers[index + 1] and onward through recursion. progressLengthU is passed
			// on only at the last level, so progress is counted once, over the leaf ranges, in the
			// shared progressLength. It returns null when nothing is found, when the type has no
			// case, when its settings are not the expected list, and on cancellation.
			TripSharer sharer = sharers[index];
			int progressLengthCurrent = index == sharers.Length - 1 ? progressLengthU : 0;
			List<TripRange> rv;

			switch (sharer.type)
			{
				// Date and time types pass both a period check and a boundary check; the boundary
				// check is used only when an item marks a single moment. They pass treatAsSplit
				// false. The condition, geofence and area types below have no boundary check and
				// pass true, so their ranges take start and end times from the data points.
				case TripSharerType.ByDateTime: rv = getTripRanges(shell, sharer.type, checkCondByDateTime, checkBoundaryByDateTime, sharer.settings as List<TripSharerByDateTime>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, false); break;
				case TripSharerType.ByDayOfYear: rv = getTripRanges(shell, sharer.type, checkCondByDayOfYear, checkBoundaryByDayOfYear, sharer.settings as List<TripSharerByDayOfYear>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, false); break;
				case TripSharerType.ByDayOfMonth: rv = getTripRanges(shell, sharer.type, checkCondByDayOfMonth, checkBoundaryByDayOfMonth, sharer.settings as List<TripSharerByDayOfMonth>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, false); break;
				case TripSharerType.ByDayOfWeek: rv = getTripRanges(shell, sharer.type, checkCondByDayOfWeek, checkBoundaryByDayOfWeek, sharer.settings as List<TripSharerByDayOfWeek>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, false); break;
				case TripSharerType.ByTimeOfDay: rv = getTripRanges(shell, sharer.type, checkCondByTimeOfDay, checkBoundaryByTimeOfDay, sharer.settings as List<TripSharerByTimeOfDay>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, false); break;
				case TripSharerType.ByCondition:
				case TripSharerType.ByChangeNoYes:
				case TripSharerType.ByChangeStatus:
				case TripSharerType.ByImplements:
				case TripSharerType.ByDrivers: rv = getTripRanges(shell, sharer.type, checkCondByCondition, null, sharer.settings as List<TripSharerByCondition>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, true); break;
				case TripSharerType.ByGeoFence: rv = getTripRanges(shell, sharer.type, checkCondByGeoFence, null, sharer.settings as List<TripSharerByGeoFence>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, true); break;
				case TripSharerType.ByAreas: rv = getTripRanges(shell, sharer.type, checkCondByAreas, null, sharer.settings as List<TripSharerByAreas>, da, startPos, endPos, createTracksForArea, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthCurrent, true); break;
				default: rv = null; break;
			}

			TripRange[] result = null;
			if (rv == null || rv.Count <= 0)
				return result;

			// settings holds the same items the scan used. Each range's sharer.index is the item's
			// position in that list, set when its CustomSharerInfo was built, and the join and cut
			// steps use it to reach the item's joinTo, minimums and cut parameters. Join runs
			// before cut, so merging is decided on untrimmed lengths.
			if (sharer.settings is IEnumerable)
			{
				TripSharerItem[] items = ((IEnumerable)sharer.settings).Cast<TripSharerItem>().ToArray();
				rv = getTripRangesOnJoinSharers(items, rv, da);
				rv = getTripRangesOnCutting(items, rv, da);
			}

			if (rv.Count <= 0)
				return result;

			// For each range the next sharer scans only that range's positions and inherits the
			// range's createTracksForArea and time span. The children are stored on the range, and
			// a range with no children is set to null and filtered out below.
			if (++index < sharers.Length)
			{
				for (int i = 0; i < rv.Count; i++)
				{
					TripRange range = rv[i];
					range.tripRanges = getTripRanges(shell, sharers, index, da, progressLengthU, range.startPos, range.endPos, range.sharer.createTracksForArea, range.timeSpanBySharer, cancelToken, progress, ref progressLength);
					if (range.tripRanges == null)
						rv[i] = null;
					if (cancelToken.IsCancellationRequested) return null;
				}
			}

			// Drops ranges whose nested split came back empty. A list left empty gives null rather
			// than an empty array.
			IEnumerable<TripRange> list = rv.Where(range => range != null);
			if (list.Any())
				result = list.ToArray();
			return result;
		}

		// Присоединение коротких интервалов к соседним
		private static List<TripRange> getTripRangesOnJoinSharers(TripSharerItem[] sharers, List<TripRange> rv, DataArrays da)
		{
			// The list is copied but the TripRange objects are not, so merging changes the
			// neighbour objects in place. Each pass merges the first qualifying range into one
			// neighbour and removes it, so the loop ends after at most Count - 1 merges. Example:
			// ranges A 0..10 and B 10..12, where B's item has joinTo Prev and a minimum distance
			// above B's run. A becomes 0..12 with B's end time, and B is removed.
			List<TripRange> result = new List<TripRange>(rv);
			while (result.Count > 1)
			{
				int index = findSplitTripSharer(sharers, result, da);
				if (index < 0) break;

				var current = result[index];
				// The merged range keeps the neighbour's sharer info. findSplitTripSharer returns
				// an index only when the neighbour in its joinTo direction exists, so index - 1
				// and index + 1 stay in bounds.
				var joinTo = sharers[current.sharer.index].joinTo;

				if (joinTo == TripJoinTo.Prev)
				{
					var previousTrack = result[index - 1];
					previousTrack.endPos = current.endPos;
					previousTrack.timeSpanBySharer.endDateTime = current.timeSpanBySharer.endDateTime;
					result.RemoveAt(index);
				}
				else if (joinTo == TripJoinTo.Next)
				{
					var forwardTrack = result[index + 1];
					forwardTrack.startPos = current.startPos;
					forwardTrack.timeSpanBySharer.startDateTime = current.timeSpanBySharer.startDateTime;
					result.RemoveAt(index);
				}
			}
			return result;
		}

		// Поиск интервала, который короче заданных минимальных пробега или длительности и может быть присоединён к соседнему
		private static int findSplitTripSharer(TripSharerItem[] infos, List<TripRange> tracks, DataArrays da)
		{
			// Returns the first range, left to right, that has a neighbour in its item's joinTo
			// direction and is shorter than the item's minimum distance or minimum duration; it
			// returns -1 when none qualifies. It skips ranges whose joinTo is neither Prev nor
			// Next, a Prev range at index 0 and a Next range at the last index.
			int lastIndex = tracks.Count - 1;
			for (int i = 0; i < tracks.Count; i++)
			{
				TripRange current = tracks[i];
				TripSharerItem info = infos[current.sharer.index];
				if (!(info.joinTo == TripJoinTo.Prev && i > 0))
				{
					if (info.joinTo != TripJoinTo.Next || i >= lastIndex) continue;
				}

				if (info.minDistance != null)
				{
					// Distance is the difference of da.run between the range's end points. With no
					// run data it counts as 0, so any positive minimum distance makes the range
					// qualify.
					double distance = da.run != null ? da.run[current.endPos] - da.run[current.startPos] : 0d;
					if (distance < info.minDistance.Value) return i;
				}
				if (info.minDuration != null)
				{
					// Duration is the time between the end points' timestamps. It is tested only
					// when the distance test did not already return.
					var currentDuration = da.udt[current.endPos] - da.udt[current.startPos];
					if (currentDuration < info.minDuration.Value) return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Подрезает треки
		/// </summary>
		/// <param name="sharers">настройки шаринга треков</param>
		/// <param name="toFilterRanges">список интервалов</param>
		/// <param name="da">массивы данных</param>
		/// <returns>отфильтрованные интервалы треков</returns>
		private static List<TripRange> getTripRangesOnCutting(TripSharerItem[] sharers, List<TripRange> toFilterRanges, DataArrays da)
		{
			// Trims each range to where its item's cut parameters are nonzero. It keeps only
			// ranges in which every configured cut parameter was found nonzero, and the kept
			// ranges are the same objects, changed in place.
			List<TripRange> rv = new List<TripRange>();

			foreach (TripRange range in toFilterRanges)
			{
				TripSharerItem sharer = sharers[range.sharer.index];
				DevPrmInfo startPrmInfo = getFirstTemporalPrm(da.tabularPrmsGroupInfoArray, sharer.startCutParameter);
				// When the start and end parameter names are equal, the lookup is done once and
				// reused.
				DevPrmInfo endPrmInfo = sharer.startCutParameter == sharer.endCutParameter ? startPrmInfo : getFirstTemporalPrm(da.tabularPrmsGroupInfoArray, sharer.endCutParameter);

				bool startFound = startPrmInfo == null;
				if (startPrmInfo != null)
				{
					// The start cut moves startPos to the first point with a nonzero value. For
					// Stop kinds it steps one point back, unless that point is the range start, so
					// the range begins at the last point before the value turned on. Example:
					// range 100..200 with the first nonzero value at 130 and kind Stop gives
					// startPos 129.
					var method = ArrayOperations.getAsDouble[(int)startPrmInfo.returnType];
					Array arr = da.tabular[startPrmInfo.creationIndex];
					for (int i = range.startPos; i <= range.endPos; i++)
					{
						if (method(arr, i) != 0)
						{
							if (i > range.startPos)
							{
								if (startPrmInfo.kind == DeviceParameterKind.Stop || startPrmInfo.kind == DeviceParameterKind.StopBool) i--;
							}
							range.startPos = i;
							startFound = true;
							break;
						}
					}
				}

				bool endFound = endPrmInfo == null;
				if (endPrmInfo != null)
				{
					var method = ArrayOperations.getAsDouble[(int)endPrmInfo.returnType];
					Array arr = da.tabular[endPrmInfo.creationIndex];
					// The end cut scans back from endPos to the already trimmed startPos and moves
					// endPos to the last nonzero point. For Move kinds it steps one point forward,
					// unless already at the end, so the range ends just after the value dropped.
					for (int i = range.endPos; i >= range.startPos; i--)
					{
						if (method(arr, i) != 0)
						{
							if (i < range.endPos)
							{
								if (endPrmInfo.kind == DeviceParameterKind.Move || endPrmInfo.kind == DeviceParameterKind.MoveBool) i++;
							}
							range.endPos = i;
							endFound = true;
							break;
						}
					}
				}

				// A configured parameter with no nonzero point in the range discards the range. An
				// unset or unknown parameter counts as found, and that side is left as it was.
				if (startFound && endFound) rv.Add(range);
			}
			return rv;
		}

		/// <summary>
		/// Поиск параметра обрезки среди параметров и параметров групп
		/// </summary>
		/// <param name="listInfo">список из TabularPrm</param>
		/// <param name="prmName">Имя тэга</param>
		/// <returns>DevPrmInfo if there's tag, null if not</returns>
		private static DevPrmInfo getFirstTemporalPrm(DevPrmsGroupInfo[] listInfo, string prmName)
		{
			// Finds a parameter by exact name among top-level entries and, for groups, among their
			// children. Only return types accepted by isTemporal are taken, and the first match in
			// array order wins. A blank name or no match gives null.
			if (string.IsNullOrWhiteSpace(prmName))
				return null;

			for (int i = 0; i < listInfo.Length; i++)
			{
				var prm = listInfo[i];
				// A top-level DevPrmInfo is matched on its own, and no children are searched for
				// it.
				if (prm is DevPrmInfo prmInfo)
				{
					if (isTemporal(prmInfo.returnType) && prmInfo.name == prmName)
						return prmInfo;
					continue;
				}
				foreach (var childPrm in prm.devPrmInfoArray.Where(child => isTemporal(child.returnType)))
					if (childPrm.name == prmName)
						return childPrm;
			}
			return null;
		}

		/// <summary>
		/// Проверка параметра на возможность использования в обрезке
		/// </summary>
		/// <param name="type">тип значения параметра</param>
		private static bool isTemporal(ReturnType type)
		{
			// Return types allowed as cut or condition parameters; every other value gives false.
			switch (type)
			{
				case ReturnType.Empty:
				case ReturnType.Boolean:
				case ReturnType.Counter8:
				case ReturnType.Counter256:
				case ReturnType.Numeric64:
				case ReturnType.NumericFloat:
				case ReturnType.Collection:
				case ReturnType.Time:
				case ReturnType.Duration: return true;
			}
			return false;
		}

		private static List<TripRange> getTripRanges<T>(IZennoDor shell, TripSharerType sharerType, checkCond check, checkBoundary checkAtPoint, List<T> sharerItems, DataArrays da, int startPos, int endPos,
			bool createTracksForArea, ReportTimeSpan timeSpanBySharer, CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU, bool treatAsSplit = false)
			where T : TripSharerItem
		{
			// Scans one sharer's items in list order over the window into a single start-sorted
			// tripRanges list. The window is narrowed, and every scanner skips positions already
			// covered, so points claimed by an earlier item are not given to a later one. A null
			// or empty item list gives null, and cancellation gives null. Otherwise the method
			// returns the list, which may be empty.
			if (sharerItems == null || sharerItems.Count == 0) return null;

			List<TripRange> tripRanges = new List<TripRange>();

			for (int i = 0; i < sharerItems.Count; i++)
			{
				T item = sharerItems[i];

				// The item's position i is stored on the range info; the join and cut steps use it
				// to get back to this item.
				CustomSharerInfo tsInfo = new CustomSharerInfo(item.caption, i)
				{
					createTracksForArea = createTracksForArea
				};
				if (!tsInfo.createTracksForArea)
				{
					// An Inside areas item always builds tracks for the area, even when the caller
					// did not ask for it.
					if (typeof(T) == typeof(TripSharerByAreas))
					{
						if (item is TripSharerByAreas tripSharerByAreas && tripSharerByAreas.condition == GFShareCondition.Inside)
							tsInfo.createTracksForArea = true;
					}
				}

				// startPos and endPos are narrowed in place, so each later item sees the window
				// with its covered ends trimmed off. The start is pushed past ranges that cover
				// it, and the end is pulled back before them. Once the two meet, the remaining
				// items are not scanned and the ranges found so far are returned.
				startPos = findVer2Position(tripRanges, startPos);
				endPos = findVer2PositionEnd(tripRanges, endPos);
				if (startPos >= endPos) return tripRanges;

				Array arr = null;
				ReturnType retType = ReturnType.Empty;
				DeviceParameterKind prmType = DeviceParameterKind.Move;

				// The default kind is Move. Date-time and time-of-day items without includeEnd
				// switch to NonTemporal, which changes how boundaries and range ends are chosen
				// below.
				if (item is TripSharerByDateTime byDateTime)
				{
					if (!byDateTime.includeEnd)
						prmType = DeviceParameterKind.NonTemporal;
				}
				else if (item is TripSharerByTimeOfDay byTimeOfDay && !byTimeOfDay.includeEnd)
					prmType = DeviceParameterKind.NonTemporal;

				bool splitByPoint = false;
				GFShareCondition gfCond = GFShareCondition.None;
				List<TripSharerByGFHelper> gfItems = new List<TripSharerByGFHelper>();
				// getSharerPrmInfo sets splitByPoint for single-moment time items and fills gfCond
				// and gfItems for geofence and area items. It returns a parameter only for
				// condition items.
				DevPrmInfo prmInfo = getSharerPrmInfo(shell, item, da.tabularPrmsGroupInfoArray, da.gfRawLength, da.gfRawWithoutAreas, ref splitByPoint, ref gfCond, gfItems);

				// A found parameter supplies the data column, its value type and its kind.
				// Otherwise drivers and implements scan their own Guid columns. For any other item
				// arr stays null, and checkCondByCondition treats a null column as always
				// matching.
				if (prmInfo != null && prmInfo.creationIndex >= 0)
				{
					arr = da.tabular[prmInfo.creationIndex];
					retType = prmInfo.returnType;
					prmType = prmInfo.kind;
				}
				else if (sharerType == TripSharerType.ByDrivers)
				{
					arr = da.driver;
					retType = ReturnType.Collection;
					prmType = DeviceParameterKind.Move;
				}
				else if (sharerType == TripSharerType.ByImplements)
				{
					arr = da.implement;
					retType = ReturnType.Collection;
					prmType = DeviceParameterKind.Move;
				}

				// Geofence conditions override the kind: Departure scans like a Stop parameter,
				// and Inside or Outside scan like NonTemporal. inverse is set for Departure and
				// Outside, so the checks report being outside the zones as the match.
				switch (gfCond)
				{
					case GFShareCondition.Departure: prmType = DeviceParameterKind.Stop; break;
					case GFShareCondition.Inside:
					case GFShareCondition.Outside: prmType = DeviceParameterKind.NonTemporal; break;
				}

				bool inverse = gfCond == GFShareCondition.Departure || gfCond == GFShareCondition.Outside;
				bool hasGfItems = gfItems.Any(gfItem => gfItem.length > 0);
				// Geofence and area items are scanned only when the condition is not None and at
				// least one zone block has nonzero length. Every other type is always scanned.
				bool canShare = !(sharerType == TripSharerType.ByGeoFence || sharerType == TripSharerType.ByAreas)
					|| gfCond != GFShareCondition.None && hasGfItems;

				if (canShare)
				{
					if (sharerType == TripSharerType.ByChangeStatus)
					{
						if (prmInfo != null && prmInfo.creationIndex >= 0 && prmInfo.hasStatuses)
						{
							// For ChangeStatus the status values are read from a column at a fixed
							// offset from the parameter's own column, and only when the parameter
							// reports statuses. Otherwise the item yields nothing.
							arr = da.tabular[prmInfo.creationIndex + 5];
							getTripRangeByStatus(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU, prmType);
						}
					}
					else if (sharerType == TripSharerType.ByDrivers || sharerType == TripSharerType.ByImplements)
					{
						if (arr != null)
						{
							getTripRangeByGuid(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU, prmType);
						}
					}
					else if (sharerType == TripSharerType.ByChangeNoYes
						|| (sharerType == TripSharerType.ByGeoFence || sharerType == TripSharerType.ByAreas)
						&& (gfCond == GFShareCondition.Arrival || gfCond == GFShareCondition.Departure))
					{
						// ChangeNoYes, and Arrival or Departure on geofences or areas, cut the
						// window at each change into the condition rather than keeping only the
						// stretches where it holds.
						getTripRangeAtChange(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU, prmType);
					}
					else
					{
						// Other items are routed by kind. Single-moment time items are cut at
						// boundary crossings: Move kinds close each piece at the crossing point,
						// and other kinds at the point before it. Stop kinds are scanned backward,
						// and the rest are scanned forward with getTripRange. Kinds not listed
						// produce no ranges.
						switch (prmType)
						{
							case DeviceParameterKind.NonTemporal:
							case DeviceParameterKind.Event:
							case DeviceParameterKind.StartStop:
								if (splitByPoint)
									getTripRangeAtBoundaries(checkAtPoint, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, timeSpanBySharer, false, cancelToken, progress, ref progressLength, progressLengthU);
								else
									getTripRange(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU, treatAsSplit);
								break;
							case DeviceParameterKind.Stop:
							case DeviceParameterKind.StopBool:
								getTripRangeBackward(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU);
								break;
							case DeviceParameterKind.Move:
							case DeviceParameterKind.MoveBool:
								if (splitByPoint)
									getTripRangeAtBoundaries(checkAtPoint, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, timeSpanBySharer, true, cancelToken, progress, ref progressLength, progressLengthU);
								else
									getTripRange(shell, check, tripRanges, item, tsInfo, arr, da, retType, startPos, endPos, gfItems, inverse, timeSpanBySharer, cancelToken, progress, ref progressLength, progressLengthU, treatAsSplit);
								break;
						}
					}
				}
				if (cancelToken.IsCancellationRequested) return null;
			}
			return tripRanges;
		}

		/// <summary>
		/// Определение параметра, признака разбиения по моменту времени и геозон для настройки шаринга
		/// </summary>
		private static DevPrmInfo getSharerPrmInfo(IZennoDor shell, TripSharerItem item, DevPrmsGroupInfo[] prmsInfo, int[] gfRawLength, int gfRawWithoutAreas,
			ref bool splitByPoint, ref GFShareCondition gfCond, List<TripSharerByGFHelper> gfItems)
		{
			DevPrmInfo prmInfo = null;
			// A date-time item sets splitByPoint when it has a start equal to its end. The other
			// time kinds need a set start and, when an end is also set, equal start and end
			// fields. With no end set, day-of-year still compares months, day-of-month and
			// day-of-week still compare days, and time-of-day needs only the start. splitByPoint
			// makes the scan cut at each occurrence of that moment instead of keeping a period.
			if (item is TripSharerByDateTime byDateTime)
			{
				if (byDateTime.startDateTime.HasValue && Nullable.Compare(byDateTime.startDateTime, byDateTime.endDateTime) == 0)
					splitByPoint = true;
			}
			else if (item is TripSharerByDayOfYear byDayOfYear)
			{
				if (byDayOfYear.setStart && byDayOfYear.startMonth == byDayOfYear.endMonth
					&& (!byDayOfYear.setEnd || byDayOfYear.startDay == byDayOfYear.endDay && byDayOfYear.startTime == byDayOfYear.endTime))
					splitByPoint = true;
			}
			else if (item is TripSharerByDayOfMonth byDayOfMonth)
			{
				if (byDayOfMonth.setStart && byDayOfMonth.startDay == byDayOfMonth.endDay
					&& (!byDayOfMonth.setEnd || byDayOfMonth.startTime == byDayOfMonth.endTime))
					splitByPoint = true;
			}
			else if (item is TripSharerByDayOfWeek byDayOfWeek)
			{
				if (byDayOfWeek.setStart && byDayOfWeek.startDay == byDayOfWeek.endDay
					&& (!byDayOfWeek.setEnd || byDayOfWeek.startTime == byDayOfWeek.endTime))
					splitByPoint = true;
			}
			else if (item is TripSharerByTimeOfDay byTimeOfDay)
			{
				if (byTimeOfDay.setStart
					&& (!byTimeOfDay.setEnd || byTimeOfDay.startTime == byTimeOfDay.endTime))
					splitByPoint = true;
			}
			else if (item is TripSharerByCondition cond)
			{
				// Condition items, which include drivers, implements and status items, look up
				// their parameter by name. An empty name yields null, and the caller then falls
				// back to the driver or implement column where one applies.
				prmInfo = getFirstTemporalPrm(prmsInfo, cond.parameter);
			}
			else if (item is TripSharerByGeoFence gf)   // Поиск блока геозон с нужным номером узла
			{
				if (gf.condition != GFShareCondition.None && gfRawLength != null)
				{
					gfCond = gf.condition;
					int offset = 0;
					// gfRawLength gives the row count of each zone block in da.gfRaw. The loop
					// adds up the lengths of the blocks before number nodeNo, counted from 1, to
					// get the block's first row. Example: lengths 4, 1, 2 with nodeNo 2 give
					// offset 4 and length 1. A nodeNo past gfRawWithoutAreas adds nothing, and a
					// nodeNo of 1 or less takes the first block.
					for (int n = 0; n < gfRawWithoutAreas; n++)
					{
						int length = gfRawLength[n];
						if (n + 1 < gf.nodeNo)
						{
							offset += length;
							continue;
						}
						// The configured node is looked up once. A Group node makes the check
						// match zones through their parent chain. An unknown node adds the empty
						// helper, whose zero length stops the item from being scanned.
						var nodeInfo = shell.GetElementNodeInfo(ElementType.TechWithGeoLevels, gf.gfNode);
						if (nodeInfo != null)
							gfItems.Add(new TripSharerByGFHelper(offset, length, nodeInfo.Type == GroupNodeType.Group));
						else
							gfItems.Add(TripSharerByGFHelper.empty);
						break;
					}
				}
			}
			else if (item is TripSharerByAreas ta)   // Площади следуют за блоками геозон
			{
				if (ta.condition != GFShareCondition.None && gfRawLength != null)
				{
					gfCond = ta.condition;
					// Area data is one row placed right after all zone blocks, so its offset is
					// the sum of all zone block lengths. If gfRawLength has no entry past the zone
					// blocks, no helper is added and the item is not scanned.
					if (gfRawWithoutAreas < gfRawLength.Length)
					{
						int offset = 0;
						for (int n = 0; n < gfRawWithoutAreas; n++)
							offset += gfRawLength[n];
						gfItems.Add(new TripSharerByGFHelper(offset, 1, false));
					}
				}
			}
			return prmInfo;
		}

		internal HashSet<string> getParams()
		{
			HashSet<string> rv = new HashSet<string>();
			// Collects the parameter names used by all items; a null or non-list settings gives an
			// empty set, and a name repeated across items appears once.
			if (settings is IList set)
			{
				foreach (object obj in set)
					if (obj is TripSharerItem item)
						rv.UnionWith(item.GetParams());
			}
			return rv;
		}

		#region Check functions

		/// <summary>
		/// A boundary check reports whether the item's start moment falls after the previous
		/// point's time and at or before the current point's time, and writes that moment into
		/// boundary.
		/// </summary>
		private delegate bool checkBoundary(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type,
			int previousIndex, int currentIndex, ref DateTime boundary);
		/// <summary>
		/// A condition check reports whether the point at currentIndex satisfies the item. Time
		/// checks also write the period they found into start and end. Geofence and area checks
		/// write the matched zone rows into the Quadro, which the scanners compare between points
		/// to notice a move from one zone to another.
		/// </summary>
		private delegate bool checkCond(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type,
			int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell);

		/// <summary>
		/// Проверка пересечения границы периода между предыдущей и текущей точками (TripSharerType.ByDateTime)
		/// </summary>
		private static bool checkBoundaryByDateTime(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int previousIndex, int currentIndex, ref DateTime boundary)
		{
			// All time checks first convert the UTC timestamps to the configured time zone, so
			// periods are judged in that zone's local time. A current point before 1 January 2000
			// never counts as a crossing.
			DateTime previousTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[previousIndex], da.computeInfo.initInfo.timeZoneInfo);
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return false;

			DateTime? startDateTime = ((TripSharerByDateTime)sharer).startDateTime;
			// With no start set the point is DateTime.MinValue, and no previous time can be below
			// it, so no crossing is ever reported.
			DateTime point = startDateTime.HasValue ? startDateTime.Value : DateTime.MinValue;
			bool res = previousTime < point && point <= time;
			if (res)
				boundary = point;
			return res;
		}

		private static bool checkBoundaryByDayOfYear(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int previousIndex, int currentIndex, ref DateTime boundary)
		{
			DateTime previousTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[previousIndex], da.computeInfo.initInfo.timeZoneInfo);
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return false;

			TripSharerByDayOfYear month = (TripSharerByDayOfYear)sharer;
			DateTime date = time.Date;
			// Builds the start moment in the current point's year and moves it a year back if it
			// lies after the point, giving the latest start not after the point. Example: point 10
			// March 10:00 and start 1 March 00:00 give 1 March of the same year. The crossing is
			// reported if the previous sample was before that moment.
			DateTime day = date.AddDays(month.startDay - date.Day);
			day = day.AddMonths(month.startMonth - date.Month);
			DateTime point = day.Add(month.startTime);
			if (point > time) point = point.AddYears(-1);
			bool res = previousTime < point && point <= time;
			if (res)
				boundary = point;
			return res;
		}

		private static bool checkBoundaryByDayOfMonth(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int previousIndex, int currentIndex, ref DateTime boundary)
		{
			DateTime previousTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[previousIndex], da.computeInfo.initInfo.timeZoneInfo);
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return false;

			TripSharerByDayOfMonth month = (TripSharerByDayOfMonth)sharer;
			DateTime date = time.Date;
			// Same construction per month: the start day and time in the current point's month, or
			// in the month before if that moment is later than the point. Example: point 5 May
			// with start day 11 gives 11 May, which is later, so the boundary is 11 April.
			DateTime day = date.AddDays(month.startDay - date.Day);
			DateTime point = day.Add(month.startTime);
			if (point > time) point = point.AddMonths(-1);
			bool res = previousTime < point && point <= time;
			if (res)
				boundary = point;
			return res;
		}

		private static bool checkBoundaryByDayOfWeek(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int previousIndex, int currentIndex, ref DateTime boundary)
		{
			DateTime previousTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[previousIndex], da.computeInfo.initInfo.timeZoneInfo);
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return false;

			TripSharerByDayOfWeek week = (TripSharerByDayOfWeek)sharer;
			DateTime date = time.Date;
			// DayOfWeek counts Sunday as 0, so the difference moves the date to the start weekday
			// of the same Sunday-first week. A result after the point goes back seven days.
			// Example: point Wednesday 10:00 with start Monday 08:00 gives two days back, Monday
			// 08:00. With start Friday, Friday is later, so the boundary is the previous Friday.
			DateTime day = date.AddDays((int)week.startDay - (int)date.DayOfWeek);
			DateTime point = day.Add(week.startTime);
			if (point > time) point = point.AddDays(-7);
			bool res = previousTime < point && point <= time;
			if (res)
				boundary = point;
			return res;
		}

		private static bool checkBoundaryByTimeOfDay(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int previousIndex, int currentIndex, ref DateTime boundary)
		{
			DateTime previousTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[previousIndex], da.computeInfo.initInfo.timeZoneInfo);
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return false;

			TripSharerByTimeOfDay day = (TripSharerByTimeOfDay)sharer;
			DateTime date = time.Date;
			// The start time today, or yesterday if today's start is still ahead of the point.
			DateTime point = date.Add(day.startTime);
			if (point > time) point = point.AddDays(-1);
			bool res = previousTime < point && point <= time;
			if (res)
				boundary = point;
			return res;
		}

		/// <summary>
		/// Проверка попадания точки в период (TripSharerType.ByDayOfYear), в start и end возвращаются границы периода
		/// </summary>
		private static bool checkCondByDayOfYear(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			// A point before 1 January 2000 counts as inside the period and leaves start and end
			// unchanged.
			if (time < milleniumDateTime) return true;

			TripSharerByDayOfYear month = (TripSharerByDayOfYear)sharer;
			DateTime date = time.Date;
			DateTime day = date.AddDays(month.startDay - date.Day);
			day = day.AddMonths(month.startMonth - date.Month);
			DateTime periodStart = day.Add(month.startTime);
			day = date.AddDays(month.endDay - date.Day);
			day = day.AddMonths(month.endMonth - date.Month);
			DateTime periodEnd = day.Add(month.endTime);
			// An end not after the start is moved a year on, and a start after the point moves
			// both back a year. Example with period 1 Dec to 1 Jan: on 15 Dec the end becomes 1
			// Jan of next year and the point matches. On 5 Jan the start lies ahead, so both move
			// back to 1 Dec last year and 1 Jan this year, and the point does not match.
			if (periodEnd <= periodStart)
				periodEnd = periodEnd.AddYears(1);
			if (periodStart > time)
			{
				periodStart = periodStart.AddYears(-1);
				periodEnd = periodEnd.AddYears(-1);
			}
			bool res = periodStart <= time && time < periodEnd;
			if (res)
			{
				start = periodStart;
				end = periodEnd;
			}
			return res;
		}

		private static bool checkCondByDayOfMonth(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return true;

			TripSharerByDayOfMonth month = (TripSharerByDayOfMonth)sharer;
			DateTime date = time.Date;
			DateTime day = date.AddDays(month.startDay - date.Day);
			DateTime periodStart = day.Add(month.startTime);
			day = date.AddDays(month.endDay - date.Day);
			DateTime periodEnd = day.Add(month.endTime);
			// An end not after the start, as in the default 21st to 1st, goes to the next month,
			// and a start after the point moves both back a month. Example with 21 to 1: on 25
			// June the period is 21 June to 1 July and matches. On 3 June it becomes 21 May to 1
			// June and does not match.
			if (periodEnd <= periodStart)
				periodEnd = periodEnd.AddMonths(1);
			if (periodStart > time)
			{
				periodStart = periodStart.AddMonths(-1);
				periodEnd = periodEnd.AddMonths(-1);
			}
			bool res = periodStart <= time && time < periodEnd;
			if (res)
			{
				start = periodStart;
				end = periodEnd;
			}
			return res;
		}

		private static bool checkCondByDayOfWeek(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return true;

			TripSharerByDayOfWeek week = (TripSharerByDayOfWeek)sharer;
			DateTime date = time.Date;
			DateTime day = date.AddDays((int)week.startDay - (int)date.DayOfWeek);
			DateTime periodStart = day.Add(week.startTime);
			day = date.AddDays((int)week.endDay - (int)date.DayOfWeek);
			DateTime periodEnd = day.Add(week.endTime);
			// For Saturday to Sunday the Sunday end is six days before the Saturday start, so it
			// moves on seven days. A start still ahead of the point moves both back a week.
			if (periodEnd <= periodStart)
				periodEnd = periodEnd.AddDays(7);
			if (periodStart > time)
			{
				periodStart = periodStart.AddDays(-7);
				periodEnd = periodEnd.AddDays(-7);
			}
			bool res = periodStart <= time && time < periodEnd;
			if (res)
			{
				start = periodStart;
				end = periodEnd;
			}
			return res;
		}

		private static bool checkCondByDateTime(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return true;

			TripSharerByDateTime a = (TripSharerByDateTime)sharer;
			// A fixed period with no wrap: a missing start is MinValue and a missing end is
			// MaxValue, and the end is exclusive.
			DateTime periodStart = a.startDateTime.HasValue ? a.startDateTime.Value : DateTime.MinValue;
			DateTime periodEnd = a.endDateTime.HasValue ? a.endDateTime.Value : DateTime.MaxValue;
			bool res = periodStart <= time && time < periodEnd;
			if (res)
			{
				start = periodStart;
				end = periodEnd;
			}
			return res;
		}

		private static bool checkCondByTimeOfDay(TripSharerItem sharer, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			DateTime time = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentIndex], da.computeInfo.initInfo.timeZoneInfo);
			if (time < milleniumDateTime) return true;

			TripSharerByTimeOfDay day = (TripSharerByTimeOfDay)sharer;
			DateTime date = time.Date;
			DateTime periodStart = date.Add(day.startTime);
			DateTime periodEnd = date.Add(day.endTime);
			// An end not after the start spans midnight. Example: 22:00 to 06:00 checked at 03:00
			// gives start 22:00 today and end 06:00 tomorrow. The start is ahead, so both shift to
			// yesterday 22:00 and today 06:00, and 03:00 matches with those bounds. An equal start
			// and end gives a whole-day period.
			if (periodEnd <= periodStart)
				periodEnd = periodEnd.AddDays(1);
			if (periodStart > time)
			{
				periodStart = periodStart.AddDays(-1);
				periodEnd = periodEnd.AddDays(-1);
			}
			bool res = periodStart <= time && time < periodEnd;
			if (res)
			{
				start = periodStart;
				end = periodEnd;
			}
			return res;
		}

		/// <summary>
		/// Проверка значения параметра по условию (TripSharerType.ByCondition)
		/// </summary>
		private static bool checkCondByCondition(TripSharerItem item, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gf, IZennoDor shell)
		{
			// With no column every point matches. Otherwise the value is read as a double by the
			// reader for its ReturnType and compared with sharer.value by the item's operator;
			// both reader and operator are picked from tables by enum value.
			if (tabularArray == null) return true;
			double localVal = ArrayOperations.getAsDouble[(int)type](tabularArray, currentIndex);
			var sharer = (TripSharerByCondition)item;
			return CompareOperations.compare[(int)sharer.oper](localVal, sharer.value);
		}

		/// <summary>
		/// Проверка нахождения в геозоне (TripSharerType.ByGeoFence)
		/// </summary>
		/// <param name="shell">используется для поиска родителей геозоны</param>
		/// <param name="gfItems">блок геозон в данных</param>
		private static bool checkCondByGeoFence(TripSharerItem item, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			var sharer = (TripSharerByGeoFence)item;
			// The result already accounts for inverse: a point in a matching zone returns
			// !inverse, and any other point returns inverse, so for Outside the check is true
			// outside. Only the first zone block in gfItems is examined.
			if (!gfItems.Any())
				return inverse;

			TripSharerByGFHelper helper = gfItems[0];
			int index = helper.index;
			int length = helper.length;
			for (int q = 0; q < length; q++)
			{
				Guid guid = da.gfRaw[index + q, currentIndex];
				// Zone slots in a block are filled from the first row on, so the first empty Guid
				// ends the list for this point.
				if (guid == Guid.Empty) break;

				// When a zone type is set, slots of any other type are ignored.
				int? gfType = sharer.gfType; if (gfType != null && gfType.Value != da.gfRawType[index + q, currentIndex]) continue;

				// For a Group node a zone matches when any ancestor, starting from its parent, is
				// the configured node. The zone's own Guid is not compared in this branch.
				if (helper.treatZonesAsGroups)
				{
					var info = shell.GetElementNodeInfo(ElementType.TechWithGeoLevels, guid);
					while (info.Parent != null)
					{
						info = info.Parent;
						if (info.GUID == sharer.gfNode)
						{
							setGFCurrent(da, index, length, currentIndex, ref gfCurrent);
							return !inverse;
						}
					}
					continue;
				}

				if (guid != sharer.gfNode)
					continue;
				setGFCurrent(da, index, length, currentIndex, ref gfCurrent);
				return !inverse;
			}
			return inverse;
		}

		private static void setGFCurrent(DataArrays da, int index, int length, int currentIndex, ref Quadro<Guid> gfCurrent)
		{
			// Copies the matched block's rows at this point into the Quadro: one row for a one-row
			// block, otherwise the first four rows.
			if (length == 1)
			{
				gfCurrent.q1 = da.gfRaw[index, currentIndex]; gfCurrent.q2 = Guid.Empty; gfCurrent.q3 = Guid.Empty; gfCurrent.q4 = Guid.Empty;
			}
			else { gfCurrent.q1 = da.gfRaw[index, currentIndex]; gfCurrent.q2 = da.gfRaw[index + 1, currentIndex]; gfCurrent.q3 = da.gfRaw[index + 2, currentIndex]; gfCurrent.q4 = da.gfRaw[index + 3, currentIndex]; }
		}

		private static bool checkCondByAreas(TripSharerItem item, Array tabularArray, DataArrays da, ReturnType type, int currentIndex, List<TripSharerByGFHelper> gfItems, bool inverse, ref DateTime start, ref DateTime end, ref Quadro<Guid> gfCurrent, IZennoDor shell)
		{
			Guid sharedGuid = Guid.Empty;
			// A point whose notEmptyimplement bit is false counts as outside every area; with no
			// bit array every point is examined. The first non-empty area Guid across the helpers
			// becomes gfCurrent. The result is whether one was found, flipped by inverse.
			BitArray notEmptyArr = da.notEmptyimplement;

			if (notEmptyArr == null || notEmptyArr[currentIndex])
			{
				foreach (TripSharerByGFHelper helper in gfItems)
				{
					sharedGuid = da.gfRaw[helper.index, currentIndex];
					if (sharedGuid != Guid.Empty)
						break;
				}
			}

			gfCurrent.q1 = sharedGuid;
			gfCurrent.q2 = Guid.Empty;
			gfCurrent.q3 = Guid.Empty;
			gfCurrent.q4 = Guid.Empty;
			return (sharedGuid != Guid.Empty) ^ inverse;
		}
		#endregion

		#region Поиск позиций и интервалов

		// Добавление интервала с сохранением сортировки по началу и отчёт о прогрессе
		private static void addAndReport(List<TripRange> tripRanges, TripRange range, ReportProgressPercent progress, ref int progressLength, int progressLengthU)
		{
			// A binary search finds the first range whose start is not before the new range's
			// start, and the new range is inserted there. The list stays sorted by startPos, and a
			// new range goes ahead of existing ranges with the same start. findVer2Position and
			// findVer2PositionEnd rely on this order.
			int index = 0;
			if (tripRanges.Count > 0)
			{
				int startPos = range.startPos;
				int right = tripRanges.Count - 1;
				while (index < right)
				{
					int m = (index + right) >> 1;
					if (startPos > tripRanges[m].startPos)
						index = m + 1;
					else
						right = m;
				}
				if (startPos > tripRanges[index].startPos)
					index++;
			}
			tripRanges.Insert(index, range);

			// Progress is progressLength as a share of progressLengthU. Each added range raises it
			// by its point count, and it is reported only when the whole percent changes. Example:
			// with a total of 1000, a length of 495 is 49%; adding a range of 10 points gives 505,
			// so 50 is reported.
			if (progress != null && progressLengthU > 0)
			{
				int oldPercent = (int)(100d * progressLength / progressLengthU);
				progressLength = progressLength + (range.endPos - range.startPos);
				int newPercent = (int)(100d * progressLength / progressLengthU);
				if (oldPercent != newPercent)
					progress(newPercent);
			}
		}

		// Сдвигает позицию вперёд на конец интервала, в котором она находится
		private static int findVer2Position(List<TripRange> list, int startPos)
		{
			// Moves a position that lies inside a found range to that range's end, chaining
			// through ranges that start at or before the new position. A position outside all
			// ranges is returned unchanged. Example with ranges 10..20, 20..30 and 40..50: 15 goes
			// to 20, then to 30, and stops because 40 is beyond; 5 and 35 stay. The returned end
			// point is still scanned, so neighbouring ranges can share a point.
			if (list.Count == 0)
				return startPos;

			int left = 0, right = list.Count - 1;
			// Lower-bound search for the first range whose end is not before startPos. It expects
			// ends to rise with starts, as they do for ranges that do not overlap.
			while (left < right)
			{
				int m = (left + right) >> 1;
				if (startPos > list[m].endPos)
					left = m + 1;
				else
					right = m;
			}
			if (startPos > list[left].endPos)
				return startPos;

			int count = list.Count;
			for (int i = left; i < count; i++)
			{
				if (list[i].startPos > startPos)
					break;
				startPos = list[i].endPos;
			}
			return startPos;
		}

		// Сдвигает позицию назад на начало интервала, в котором она находится
		private static int findVer2PositionEnd(List<TripRange> list, int endPos)
		{
			// Mirror of findVer2Position: a position inside a found range moves to that range's
			// start, chaining back through ranges that end at or after it. Example with ranges
			// 10..20 and 20..30: 25 goes to 20 and then to 10, while 35 stays.
			if (list.Count == 0)
				return endPos;

			int left = 0, right = list.Count - 1;
			while (left < right)
			{
				// Rounding the midpoint up lets left advance to m without looping; the search
				// finds the last range starting at or before endPos.
				int m = (left + right + 1) >> 1;
				if (endPos >= list[m].startPos)
					left = m;
				else
					right = m - 1;
			}
			if (list[left].startPos > endPos)
				return endPos;

			for (int i = left; i >= 0; i--)
			{
				if (endPos > list[i].endPos)
					break;
				endPos = list[i].startPos;
			}
			return endPos;
		}

		/// <summary>
		/// Интервалы по смене выполнения условия (въезд/выезд, смена значения)
		/// </summary>
		private static void getTripRangeAtChange(IZennoDor shell, checkCond check, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, List<TripSharerByGFHelper> gfItems, bool inverse, ReportTimeSpan timeSpanBySharer,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU, DeviceParameterKind paramKind)
		{
			// Each range runs from one change into the condition to the next. A range is not
			// closed when the condition stops holding, only at the next change, at a taken
			// stretch, or at the window end. Example: kind Move, window 0..5, matches at points 2,
			// 3 and 5. A range opens at 2 and closes at 5 when the next one opens; the range
			// opened at 5 is dropped at the end because it has no length.
			TripRange reportTimeSpan = null;
			bool currentCondition = false;
			int previousPos = startPos;
			DateTime start = timeSpanBySharer.startDateTime;
			DateTime end = timeSpanBySharer.endDateTime;
			Quadro<Guid> condValue = Quadro<Guid>.Empty;

			for (int currentPos = startPos; ; currentPos++)
			{
				int nextPos = findVer2Position(tripRanges, currentPos);
				Quadro<Guid> newCondValue = Quadro<Guid>.Empty;
				// When this point lies in a taken range, the open range is closed where that range
				// begins and the scan resumes at its end, with the previous state cleared.
				if (currentPos != nextPos)
				{
					if (reportTimeSpan != null)
					{
						if (reportTimeSpan.startPos < currentPos)
						{
							reportTimeSpan.endPos = currentPos;
							reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = nextPos;
					currentCondition = false;
					previousPos = currentPos;
				}

				// Past the window, an open range with length ends at endPos and takes the parent's
				// end time.
				if (currentPos > endPos)
				{
					if (reportTimeSpan != null && reportTimeSpan.startPos < endPos)
					{
						reportTimeSpan.endPos = endPos;
						reportTimeSpan.timeSpanBySharer.endDateTime = timeSpanBySharer.endDateTime;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				bool condition = check(sharer, tabularArray, da, type, currentPos, gfItems, inverse, ref start, ref end, ref newCondValue, shell);
				bool changed = false;
				// condition ^ inverse is true when a zone matched at this point, whatever inverse
				// is. A different set of zone rows while the previous point also matched counts as
				// a change, so driving straight from one zone into another starts a new range.
				if (condition ^ inverse)
				{
					if (condValue != newCondValue)
					{
						condValue = newCondValue;
						if (currentCondition ^ inverse)
							changed = true;
					}
				}

				if (!currentCondition && condition || changed)
				{
					int pos;
					// The cut point depends on kind: Move cuts at this point and Stop at the point
					// before. Other kinds cut at this point when its parameter value reads true,
					// and otherwise at the point before. The open range ends at that point and a
					// new one starts there, taking its start time from that point; at position 0
					// the previous start, initially the parent's, is kept.
					switch (paramKind)
					{
						case DeviceParameterKind.Move:
						case DeviceParameterKind.MoveBool:
							pos = currentPos;
							break;
						case DeviceParameterKind.Stop:
						case DeviceParameterKind.StopBool:
							pos = previousPos;
							break;
						default:
							pos = ArrayOperations.getAsBool[(int)type](tabularArray, currentPos) ? currentPos : previousPos;
							break;
					}

					if (reportTimeSpan != null && reportTimeSpan.startPos < pos)
					{
						reportTimeSpan.endPos = pos;
						reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					if (currentPos > 0)
						start = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
					reportTimeSpan = new TripRange(info, pos, pos, start, end);
				}
				currentCondition = condition;
				previousPos = currentPos;
				if (cancelToken.IsCancellationRequested) break;
			}
		}

		/// <summary>
		/// Интервалы по смене статуса
		/// </summary>
		private static void getTripRangeByStatus(IZennoDor shell, checkCond check, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, List<TripSharerByGFHelper> gfItems, bool inverse, ReportTimeSpan timeSpanBySharer,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU, DeviceParameterKind paramKind)
		{
			// Each change of status value starts a new range. The first point starts one because
			// previousValue begins at -1. For kinds other than NonTemporal, Event and StartStop,
			// the old range ends where the new one starts; for those three it ends at the last
			// point of the old status. Example with statuses 3,3,5,5,5,7 at points 0..5: kind Move
			// gives 0..2 and 2..5, and NonTemporal gives 0..1 and 2..4. In both cases the range
			// opened at 5 is dropped.
			bool isTemporalKind = paramKind != DeviceParameterKind.NonTemporal
				&& paramKind != DeviceParameterKind.Event
				&& paramKind != DeviceParameterKind.StartStop;
			TripRange reportTimeSpan = null;
			int previousValue = -1;
			int previousPos = startPos;
			DateTime start = timeSpanBySharer.startDateTime;
			DateTime end = timeSpanBySharer.endDateTime;
			int[] statuses = (int[])tabularArray;

			for (int currentPos = startPos; ; currentPos++)
			{
				int nextPos = findVer2Position(tripRanges, currentPos);
				if (currentPos != nextPos)
				{
					if (reportTimeSpan != null)
					{
						if (reportTimeSpan.startPos < currentPos)
						{
							reportTimeSpan.endPos = currentPos;
							reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = nextPos;
					previousValue = -1;
					previousPos = currentPos;
				}

				if (currentPos > endPos)
				{
					if (reportTimeSpan != null && reportTimeSpan.startPos < endPos)
					{
						reportTimeSpan.endPos = endPos;
						reportTimeSpan.timeSpanBySharer.endDateTime = timeSpanBySharer.endDateTime;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				int value = statuses[currentPos];
				if (previousValue != value)
				{
					int pos;
					switch (paramKind)
					{
						case DeviceParameterKind.Move:
						case DeviceParameterKind.MoveBool:
							pos = currentPos;
							break;
						case DeviceParameterKind.Stop:
						case DeviceParameterKind.StopBool:
							pos = previousPos;
							break;
						default:
							pos = currentPos;
							break;
					}

					if (reportTimeSpan != null)
					{
						int closePos = isTemporalKind ? pos : previousPos;
						if (reportTimeSpan.startPos < closePos)
						{
							reportTimeSpan.endPos = closePos;
							reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[closePos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
					}
					if (currentPos > 0)
						start = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
					reportTimeSpan = new TripRange(info, pos, pos, start, end);
				}
				previousValue = value;
				previousPos = currentPos;
				if (cancelToken.IsCancellationRequested) break;
			}
		}

		/// <summary>
		/// Интервалы по смене водителя или оборудования
		/// </summary>
		private static void getTripRangeByGuid(IZennoDor shell, checkCond check, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, List<TripSharerByGFHelper> gfItems, bool inverse, ReportTimeSpan timeSpanBySharer,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU, DeviceParameterKind paramKind)
		{
			TripRange reportTimeSpan = null;
			// A freshly generated Guid stands for "no previous value", so the first point, and the
			// first point after a taken stretch, always start a range. Every change of driver or
			// implement, including a change to or from Guid.Empty, starts a new range that runs to
			// the next change.
			Guid noValue = Guid.NewGuid();
			Guid previousValue = noValue;
			int previousPos = startPos;
			DateTime start = timeSpanBySharer.startDateTime;
			DateTime end = timeSpanBySharer.endDateTime;
			Guid[] values = (Guid[])tabularArray;

			for (int currentPos = startPos; ; currentPos++)
			{
				int nextPos = findVer2Position(tripRanges, currentPos);
				if (currentPos != nextPos)
				{
					if (reportTimeSpan != null)
					{
						if (reportTimeSpan.startPos < currentPos)
						{
							reportTimeSpan.endPos = currentPos;
							reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = nextPos;
					previousValue = noValue;
					previousPos = currentPos;
				}

				if (currentPos > endPos)
				{
					if (reportTimeSpan != null && reportTimeSpan.startPos < endPos)
					{
						reportTimeSpan.endPos = endPos;
						reportTimeSpan.timeSpanBySharer.endDateTime = timeSpanBySharer.endDateTime;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				Guid value = values[currentPos];
				if (previousValue != value)
				{
					int pos;
					switch (paramKind)
					{
						case DeviceParameterKind.Move:
						case DeviceParameterKind.MoveBool:
							pos = currentPos;
							break;
						case DeviceParameterKind.Stop:
						case DeviceParameterKind.StopBool:
							pos = previousPos;
							break;
						default:
							// For kinds other than Move and Stop, a change to Guid.Empty is cut at
							// the point before, so the range of the previous value keeps its last
							// point.
							pos = value == Guid.Empty ? previousPos : currentPos;
							break;
					}

					if (reportTimeSpan != null && reportTimeSpan.startPos < pos)
					{
						reportTimeSpan.endPos = pos;
						reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					if (currentPos > 0)
						start = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
					reportTimeSpan = new TripRange(info, pos, pos, start, end);
				}
				previousValue = value;
				previousPos = currentPos;
				if (cancelToken.IsCancellationRequested) break;
			}
		}

		/// <summary>
		/// Интервалы, в которых выполняется условие
		/// </summary>
		private static void getTripRange(IZennoDor shell, checkCond check, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, List<TripSharerByGFHelper> gfItems, bool inverse, ReportTimeSpan timeSpanBySharer,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU, bool treatAsSplit)
		{
			// Keeps only stretches where the check holds. Without inverse a range needs two
			// matching points in a row and starts at the earlier one, so an isolated match yields
			// nothing. Example: with matches at points 3 to 7 only, a range opens at 3 when point
			// 4 matches, and the failing check at 8 closes it at 7, giving 3..7. With inverse, one
			// matching point, current or previous, is enough.
			TripRange reportTimeSpan = null;
			bool currentCondition = false;
			DateTime lastStart = DateTime.MinValue;
			DateTime lastEnd = DateTime.MinValue;
			Quadro<Guid> condValue = Quadro<Guid>.Empty;

			for (int currentPos = startPos; ; currentPos++)
			{
				int checkedPos = currentPos;
				int nextPos = findVer2Position(tripRanges, currentPos);
				// start and end are reset to the parent's span at each step, so the period bounds
				// a time check writes belong to this point only.
				DateTime start = timeSpanBySharer.startDateTime;
				DateTime end = timeSpanBySharer.endDateTime;
				Quadro<Guid> newCondValue = Quadro<Guid>.Empty;

				if (currentPos != nextPos)
				{
					if (reportTimeSpan != null)
					{
						// Before skipping a taken stretch, the open range is closed at the taken
						// range's start. It closes one point earlier when inverse is off and the
						// check fails there.
						int pos = !inverse && !check(sharer, tabularArray, da, type, currentPos, gfItems, inverse, ref start, ref end, ref newCondValue, shell) ? currentPos - 1 : currentPos;
						if (reportTimeSpan.startPos < pos)
						{
							reportTimeSpan.endPos = pos;
							if (treatAsSplit)
								reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = nextPos;
					currentCondition = false;
				}

				if (currentPos > endPos)
				{
					// At the window end the open range closes at endPos and keeps the end time it
					// was given when opened.
					if (reportTimeSpan != null && reportTimeSpan.startPos < endPos)
					{
						reportTimeSpan.endPos = endPos;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				bool condition = check(sharer, tabularArray, da, type, currentPos, gfItems, inverse, ref start, ref end, ref newCondValue, shell);
				bool changed = false;
				if (condition)
				{
					// Between two matching points, a new period from the time check means a
					// change. The next day of an all-day time-of-day item is one example; without
					// inverse, a new zone set is another. A change closes the open range at the
					// previous point, and on the following step the next range opens at this
					// point, so neighbouring periods stay apart.
					if (lastStart != start || lastEnd != end)
					{
						lastStart = start;
						lastEnd = end;
						if (currentCondition)
							changed = true;
					}
				}

				if (condValue != newCondValue)
				{
					if (inverse)
					{
						// With inverse, a direct move from one zone to another while no range is
						// open adds a two-point range between the previous point and this one,
						// with their timestamps as its span.
						if (reportTimeSpan == null && !condValue.IsEmpty && !newCondValue.IsEmpty)
							addAndReport(tripRanges, new TripRange(info, checkedPos - 1, checkedPos,
								TimeZoneInfo.ConvertTimeFromUtc(da.udt[checkedPos - 1], da.computeInfo.initInfo.timeZoneInfo),
								TimeZoneInfo.ConvertTimeFromUtc(da.udt[checkedPos], da.computeInfo.initInfo.timeZoneInfo)), progress, ref progressLength, progressLengthU);
					}
					else
						changed = true;
					condValue = newCondValue;
				}

				if ((inverse ? currentCondition | condition : currentCondition & condition) && !changed)
				{
					if (reportTimeSpan == null)
					{
						// A new range's time span is clipped to the parent's. For condition,
						// geofence and area items (treatAsSplit), the start time is the time of
						// the range's first point unless that is position 0. Date-time items pass
						// their implement on to the range.
						if (start < timeSpanBySharer.startDateTime)
							start = timeSpanBySharer.startDateTime;
						if (end > timeSpanBySharer.endDateTime)
							end = timeSpanBySharer.endDateTime;
						int pos = currentPos > startPos ? currentPos - 1 : currentPos;
						if (treatAsSplit && pos > 0)
							start = TimeZoneInfo.ConvertTimeFromUtc(da.udt[pos], da.computeInfo.initInfo.timeZoneInfo);
						reportTimeSpan = new TripRange(info, pos, pos, start, end);
						if (sharer is TripSharerByDateTime byDateTime)
							reportTimeSpan.implement = byDateTime.implement;
					}
				}
				else if (reportTimeSpan != null)
				{
					// A range closes at the last point that still matched, and is kept only if it
					// spans more than one point.
					if (reportTimeSpan.startPos < currentPos - 1)
					{
						reportTimeSpan.endPos = currentPos - 1;
						if (treatAsSplit)
							reportTimeSpan.timeSpanBySharer.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos - 1], da.computeInfo.initInfo.timeZoneInfo);
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					reportTimeSpan = null;
				}

				currentCondition = condition;
				if (cancelToken.IsCancellationRequested) break;
			}
		}

		/// <summary>
		/// Интервалы, в которых выполняется условие, с проходом от конца к началу
		/// </summary>
		private static void getTripRangeBackward(IZennoDor shell, checkCond check, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, List<TripSharerByGFHelper> gfItems, bool inverse, ReportTimeSpan timeSpanBySharer,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU)
		{
			// Scans from endPos down to startPos. A range opens at the latest matching point and
			// takes that point's time as its end, unless it is the last data point. It grows
			// backward until a point fails, and that failing point becomes its start. Example:
			// matches at 4 to 7 in window 0..10 open a range at 7 and close it at 3, giving 3..7.
			// At the window start the range closes at startPos and keeps the start time it was
			// opened with.
			TripRange reportTimeSpan = null;

			for (int currentPos = endPos; ; currentPos--)
			{
				// findVer2PositionEnd moves a position inside a taken range to that range's start.
				// Before the jump, the open range is closed at the current position.
				int prevPos = findVer2PositionEnd(tripRanges, currentPos);
				if (currentPos != prevPos)
				{
					if (reportTimeSpan != null)
					{
						if (reportTimeSpan.endPos > currentPos)
						{
							reportTimeSpan.startPos = currentPos;
							reportTimeSpan.timeSpanBySharer.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = prevPos;
				}

				if (currentPos < startPos)
				{
					if (reportTimeSpan != null && reportTimeSpan.endPos > startPos)
					{
						reportTimeSpan.startPos = startPos;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				DateTime start = timeSpanBySharer.startDateTime;
				DateTime end = timeSpanBySharer.endDateTime;
				Quadro<Guid> condValue = Quadro<Guid>.Empty;

				// The period bounds and the Quadro are fresh at each step; this scan uses only the
				// check result and the bounds at the point where a range opens.
				if (check(sharer, tabularArray, da, type, currentPos, gfItems, inverse, ref start, ref end, ref condValue, shell))
				{
					if (reportTimeSpan == null)
					{
						if (currentPos < da.udt.Length - 1)
							end = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
						reportTimeSpan = new TripRange(info, currentPos, currentPos, start, end);
					}
				}
				else if (reportTimeSpan != null)
				{
					if (reportTimeSpan.endPos > currentPos)
					{
						reportTimeSpan.startPos = currentPos;
						reportTimeSpan.timeSpanBySharer.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(da.udt[currentPos], da.computeInfo.initInfo.timeZoneInfo);
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					reportTimeSpan = null;
				}

				if (cancelToken.IsCancellationRequested) break;
			}
		}

		/// <summary>
		/// Разбиение интервалов в моменты пересечения границы периода
		/// </summary>
		private static void getTripRangeAtBoundaries(checkBoundary checkAtPoint, List<TripRange> tripRanges, TripSharerItem sharer, CustomSharerInfo info, Array tabularArray, DataArrays da,
			ReturnType type, int startPos, int endPos, ReportTimeSpan timeSpanBySharer, bool endAtCurrent,
			CancellationToken cancelToken, ReportProgressPercent progress, ref int progressLength, int progressLengthU)
		{
			// Cuts the window into consecutive pieces at each crossing of the item's start moment.
			// The first point of the window, and the first after a taken stretch, opens a piece
			// whose times equal the last boundary, initially the parent's start. At a crossing the
			// open piece ends at this point when endAtCurrent (Move kinds), or at the previous
			// point otherwise, with the boundary as its end time. A new piece then starts at this
			// point. Example: with samples at 07:50 and 08:05 and an 08:00 start, the piece closes
			// with end time 08:00 and the next piece starts at the 08:05 sample.
			TripRange reportTimeSpan = null;
			int previousPos = -1;
			DateTime boundary = timeSpanBySharer.startDateTime;

			for (int currentPos = startPos; ; currentPos++)
			{
				int nextPos = findVer2Position(tripRanges, currentPos);
				if (currentPos != nextPos)
				{
					if (reportTimeSpan != null)
					{
						if (reportTimeSpan.startPos < currentPos)
						{
							reportTimeSpan.endPos = currentPos;
							reportTimeSpan.timeSpanBySharer.endDateTime = boundary;
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
						reportTimeSpan = null;
					}
					currentPos = nextPos;
					previousPos = -1;
				}

				if (currentPos > endPos)
				{
					if (reportTimeSpan != null && reportTimeSpan.startPos < endPos)
					{
						reportTimeSpan.endPos = endPos;
						reportTimeSpan.timeSpanBySharer.endDateTime = timeSpanBySharer.endDateTime;
						addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
					}
					return;
				}

				if (previousPos < 0)
					reportTimeSpan = new TripRange(info, currentPos, currentPos, boundary, boundary);
				else if (checkAtPoint(sharer, tabularArray, da, type, previousPos, currentPos, ref boundary))
				{
					if (reportTimeSpan != null)
					{
						int pos = endAtCurrent ? currentPos : previousPos;
						if (reportTimeSpan.startPos < pos)
						{
							reportTimeSpan.endPos = pos;
							reportTimeSpan.timeSpanBySharer.endDateTime = boundary;
							addAndReport(tripRanges, reportTimeSpan, progress, ref progressLength, progressLengthU);
						}
					}
					reportTimeSpan = new TripRange(info, currentPos, currentPos, boundary, boundary);
				}
				previousPos = currentPos;
				if (cancelToken.IsCancellationRequested) break;
			}
		}
		#endregion

		/// <summary>
		/// Converted timestamps before this date are treated as having no valid time: boundary
		/// checks report no crossing, and condition checks report a match.
		/// </summary>
		private static readonly DateTime milleniumDateTime = new DateTime(2000, 1, 1);

		// Положение блока геозон в данных
		private struct TripSharerByGFHelper
		{
			/// <summary>
			/// First row of the zone block in da.gfRaw and da.gfRawType.
			/// </summary>
			public readonly int index;
			/// <summary>
			/// Number of rows in the block; 0 means no zone data, which stops geofence and area
			/// items from being scanned.
			/// </summary>
			public readonly int length;
			/// <summary>
			/// When set, zones match through their parent chain instead of by their own Guid.
			/// </summary>
			public readonly bool treatZonesAsGroups;
			/// <summary>
			/// Default value with index 0 and length 0, added when the configured node is not
			/// found.
			/// </summary>
			public static readonly TripSharerByGFHelper empty;

			public TripSharerByGFHelper(int index, int length, bool treatZonesAsGroups)
			{
				this.index = index;
				this.length = length;
				this.treatZonesAsGroups = treatZonesAsGroups;
			}
		}
	}
}
