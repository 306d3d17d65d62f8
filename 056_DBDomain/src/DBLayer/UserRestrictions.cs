/*
 * Collects the limits on what a user or token may see and when access is active: a view window
 * that clamps requested periods, sets of visible cars and geo objects, an IP allow-list and a
 * fixed or hourly schedule. Each constructor fills these from a different source: a user row,
 * optionally with its object lists from the database, a serial-to-flag map, a token container, or
 * a single car. PeriodOn gates the checks. When it is false, periods are not clamped, the
 * visibility filters return every object, and IsScheduleActive checks only the IP. ViewPeriod
 * holds the start and end pair, and PeriodUpdateResult pairs the clamped period with the access
 * verdict.
 */
using EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using Shared;
using BrariNo;
using GarraTix;

namespace DBLayer
{
	public class UserRestrictions
	{
		/// <summary>
		/// Lower bound used in place of a missing ViewFrom when clamping.
		/// </summary>
		private static readonly DateTime MIN = new DateTime(2010, 1, 1);
		public DateTime? ViewFrom { get; private set; }
		public DateTime? ViewTo { get; private set; }

		public readonly DateTime? ValidFrom;
		public readonly DateTime? ValidTo;
		public readonly bool PeriodOn;

		public readonly RestrictionObjects AllowedCars = new RestrictionObjects();
		public readonly RestrictionObjects AllowedGeos = new RestrictionObjects();

		private readonly UserEnableType enableType;
		private readonly AddressWithSubnet[] allowedIP;
		private readonly DailyScheduleItem[] dailySchedule;

		/// <summary>
		/// Runs the DBUser constructor first, then loads the car and geo object lists only when
		/// PeriodOn is set. Distinct removes repeated IDOBJECT values, because ToDictionary would
		/// throw on a duplicate key.
		/// </summary>
		public UserRestrictions(DBStorage db, DBUser ui) : this(ui)
		{
			if (!ui.PeriodOn) return;

			AllowedCars.Update(new TokenElementPelriMex<DBCar>(db,
				(from p in db.UserCars where p.IDUSER == ui.ID select p.IDOBJECT).Distinct().ToDictionary(p => p, p => true)));
			AllowedGeos.Update(new TokenElementPelriMex<DBGeoObject>(db,
				(from p in db.UserGeos where p.IDUSER == ui.ID select p.IDOBJECT).Distinct().ToDictionary(p => p, p => true)));
		}

		public UserRestrictions(DBUser ui)
		{
			ValidFrom = ui.SDUTC;
			ValidTo = ui.EDUTC;
			enableType = ui.EnabledType;
			ViewFrom = ui.VSDUTC == null ? null : DateTime.SpecifyKind(ui.VSDUTC.Value, DateTimeKind.Utc);
			ViewTo = ui.VEDUTC == null ? null : DateTime.SpecifyKind(ui.VEDUTC.Value, DateTimeKind.Utc);
			PeriodOn = ui.PeriodOn;

			if (ui.EnabledType == UserEnableType.ByHours)
			{
				// A schedule of any length is resized to one entry per weekday. Missing slots are
				// filled, so the weekday lookup in IsScheduleActive never reads null.
				dailySchedule = ui.EnabledSchedule.OrDefault();
				if (dailySchedule.Length != 7) Array.Resize(ref dailySchedule, 7);

				for (int i = 0; i < dailySchedule.Length; i++)
					if (dailySchedule[i] == null) dailySchedule[i] = new DailyScheduleItem(0, default);
			}


			// Each entry becomes "address/mask" when a mask is given, or a bare address otherwise,
			// before parsing.
			allowedIP = (ui.AllowedIP ?? Array.Empty<UserAllowedIP>()).Select(p => IPUtils.ParseSubnet(string.IsNullOrEmpty(p.Mask) ? p.Address : $"{p.Address}/{p.Mask}")).ToArray();
		}

		/// <summary>
		/// Only cars whose IDDEV is among the serials and whose type is Vehicle are kept. Each
		/// car's flag is copied from the map. An empty map clears the car set.
		/// </summary>
		public UserRestrictions(Dictionary<int, bool> allowedSerials, DateTime? viewFromUTC, DateTime? viewToUTC, DBStorage db)
		{
			if (allowedSerials.Any())
			{
				var pelrimex = allowedSerials.Keys.ToArray();
				AllowedCars.Update(db.Cars.Where(p => pelrimex.Contains(p.IDDEV) && (int)p.Type == (int)TrackerType.Vehicle).ToDictionary(p => new BaseUIDEntity(p.ID, p.UID), p => { allowedSerials.TryGetValue(p.IDDEV, out bool ret); return ret; }));
			}
			else
				AllowedCars.Clear();

			ValidFrom = ViewFrom = viewFromUTC;
			ValidTo = ViewTo = viewToUTC;
			PeriodOn = true;
		}

		public UserRestrictions(DBStorage db, TokenContainer tokenContainer, DateTime? SFromUTC, DateTime? SToUTC)
		{
			AllowedCars.Update(new TokenElementPelriMex<DBCar>(db, tokenContainer.Elements));
			if (tokenContainer.GFFilters != null && tokenContainer.GFFilters.Any()) AllowedGeos.Update(new TokenElementPelriMex<DBGeoObject>(db, tokenContainer.GFFilters));
			ViewFrom = tokenContainer.ViewFrom;
			ViewTo = tokenContainer.ViewTo;
			ValidFrom = SFromUTC;
			ValidTo = SToUTC;
			PeriodOn = true;
		}

		public UserRestrictions(DBCar car)
		{
			AllowedCars.Update(new Dictionary<DBCar, bool>() { [car] = true });
			PeriodOn = true;
		}




		/// <summary>
		/// Clamps the start to ViewFrom, or to MIN when it is null, and the end to ViewTo, or to
		/// now plus one day. If clamping leaves start at or after end, start becomes end minus one
		/// second. For example, a request starting after ViewTo gives a one-second period that ends
		/// at ViewTo.
		/// </summary>
		public PeriodUpdateResult RestrictWithViewLimit(ViewPeriod period, int? IDCAR = null)
		{
			var sd = period.StartDate;
			var ed = period.EndDate;

			if (PeriodOn)
			{
				var vt = ViewTo ?? DateTime.UtcNow.AddDays(1);
				var vf = ViewFrom ?? MIN;

				if (sd < vf) sd = vf;
				if (ed > vt) ed = vt;

				if (sd >= ed) sd = ed.AddSeconds(-1);

				if (IDCAR != null && !AllowedCars.IsVisible(IDCAR.Value)) return new PeriodUpdateResult(new ViewPeriod(sd, ed), false);
			}


			// Only a call with a visible car returns Allowed true, and it returns the clamped
			// period.
			if (IDCAR != null)
			{
				if (PeriodOn && !AllowedCars.IsVisible(IDCAR.Value)) return new PeriodUpdateResult(new ViewPeriod(sd, ed), false);
			}
			else
				return new PeriodUpdateResult(new ViewPeriod(sd, ed), false);

			return new PeriodUpdateResult(new ViewPeriod(sd, ed), true);
		}

		public T[] VisibleCars<T>(IEnumerable<T> objects) where T : BaseEntity => PeriodOn ? objects.Where(p => AllowedCars.IsVisible(p.ID)).ToArray() : objects.ToArray();

		public T[] VisibleGeofences<T>(IEnumerable<T> objects) where T : BaseEntity => PeriodOn ? objects.Where(p => AllowedGeos.IsVisible(p.ID)).ToArray() : objects.ToArray();

		public bool IsIPAllowed(string ip)
		{
			// An empty allow-list permits every address, including an unparsable one.
			if (allowedIP == null || allowedIP.Length == 0) return true;
			if (string.IsNullOrEmpty(ip) || !IPAddress.TryParse(ip, out IPAddress pip)) return false;
			// IPv4-mapped IPv6 addresses are unwrapped first. Any other IPv6 address is rejected,
			// because the subnets are matched only as IPv4.
			if (pip.AddressFamily == AddressFamily.InterNetworkV6 && pip.IsIPv4MappedToIPv6) pip = pip.MapToIPv4();
			if (pip.AddressFamily != AddressFamily.InterNetwork) return false;
			return allowedIP.Any(c => IPUtils.IsInsideNetwork(pip, c.Address, c.Subnet));
		}

		public bool IsScheduleActive(string ip)
		{
			if (!IsIPAllowed(ip)) return false;

			if (!PeriodOn) return true;

			var now = DateTime.UtcNow;
			switch (enableType)
			{
				case UserEnableType.Fixed:
					if (ValidFrom != null && now < ValidFrom.Value) return false;
					if (ValidTo != null && now > ValidTo.Value) return false;
					break;
				case UserEnableType.ByHours:
					var cur = dailySchedule[now.DayOfWeek.GetDOW()];
					// Bit n of Flags enables UTC hour n. For example, Flags 512 has bit 9 set,
					// which allows only 09:00 to 09:59.
					return cur.Enabled && ((cur.Flags & (1 << now.Hour)) > 0);

				default:
					// Any enable type other than Fixed or ByHours throws instead of granting
					// access.
					throw new NotImplementedException($"{enableType} not supported");
			}
			return true;
		}

		/// <summary>
		/// Overwrites both bounds and returns the same instance for chaining. A null bound falls
		/// back to MIN or now plus one day in RestrictWithViewLimit.
		/// </summary>
		public UserRestrictions SetViewLimit(DateTime? viewFromUTC, DateTime? viewToUTC)
		{
			ViewFrom = viewFromUTC;
			ViewTo = viewToUTC;
			return this;
		}

	}




	public class ViewPeriod
	{
		public DateTime StartDate { get; }
		public DateTime EndDate { get; private set; }

		public ViewPeriod(DateTime sd, DateTime ed)
		{
			StartDate = sd;
			EndDate = ed;
		}


		/// <summary>
		/// A non-positive maxDays returns false and leaves the period unchanged. Otherwise a longer
		/// period is cut to maxDays minus one second, so a 20-day period with maxDays 7 ends one
		/// second before seven days after StartDate.
		/// </summary>
		public bool RestrictWithDays(int maxDays)
		{
			if (maxDays <= 0) return false;
			if (EndDate.Subtract(StartDate).TotalDays > maxDays)
				EndDate = StartDate.AddDays(maxDays).AddSeconds(-1);
			return true;
		}

		public ReportTimeSpan ToReportTimeSpan() => new ReportTimeSpan(StartDate, EndDate);
	}

	public class PeriodUpdateResult
	{
		public readonly ViewPeriod Period;
		public readonly bool Allowed;

		/// <summary>
		/// Internal, so results are built only within this assembly.
		/// </summary>
		internal PeriodUpdateResult(ViewPeriod period, bool allowed)
		{
			Period = period;
			Allowed = allowed;

		}
	}
}
