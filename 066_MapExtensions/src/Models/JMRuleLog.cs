/*
 * Builds display rows for a rule-event log from storage records. Load reads the rules, the cars
 * (split into groups and vehicles), the log records for a UTC range, their notification details
 * and the users who resolved them, in that order. It then builds one JMRuleLogItem per log record
 * through the record constructor and adds an address and the rule severity to each. The
 * SwitchPointInfo constructor builds a lighter item holding only position, time, name and group.
 * Event times are kept as Unix milliseconds in uxtime and as "/Date(ms)/" text in _DT, while D and
 * T hold local text shifted by UTCOffset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Map.Extensions.Extenders;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using AddressBaseAga2;
using AutoGRAPH.Extensions.Extenders;
using GarraTix;
using GarraTix.Extenders;

namespace Map.Extensions.Models
{
    public class JMRuleLogItem
	{
		/// <summary>
		/// Unix epoch in UTC, used as the base for millisecond timestamps: an event at 1970-01-01
		/// 00:00:01 gives 1000. DateTime.Subtract ignores Kind, so event times are treated as UTC
		/// whatever their Kind.
		/// </summary>
		public static readonly DateTime DT1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		#region Properies

		public int ID { get; set; }
		public string Name { get; set; }
		public string Group { get; set; }
		public string Icon { get; set; }
		public int IDCAR { get; set; }
		public int S { get; set; }
		public string VRN { get; set; }
		public string D { get; set; }
		public string T { get; set; }
		public double Lat { get; set; }
		public double Lng { get; set; }
		public string Msg { get; set; }
		public string Subj { get; set; }
		public string StatusIcon { get; set; }
		public int Sev { get; set; }
		public string Addr { get; set; }
		public long uxtime { get; set; }
		public JMRuleLogItemDetail[] CH { get; set; }
		public JMRuleLogResolve R { get; set; }
		public bool Raw { get; set; }
		public string _DT { get; set; }

		#endregion
		public JMRuleLogItem() { }
		/// <summary>
		/// Sets only position, time, name, group and car; Icon becomes "?" and a null group becomes
		/// "". ID, Msg, Subj and the rest keep their defaults.
		/// </summary>
		public JMRuleLogItem(SwitchPointInfo sw, string elementName, string groupName, int IDCAR)
		{
			Lat = sw.Point.latitude;
			Lng = sw.Point.longitude;
			uxtime = (long)(sw.DTEvent.Subtract(DT1970)).TotalMilliseconds;
			Name = elementName;
			Group = groupName ?? "";
			Icon = "?";
			// Wraps the milliseconds as "/Date(ms)/", so an event at 1970-01-01 00:01 UTC gives
			// "/Date(60000)/".
			_DT = $"/Date({((long)(sw.DTEvent.Subtract(DT1970)).TotalMilliseconds).ToString()})/";
			this.IDCAR = IDCAR;
		}
		/// <summary>
		/// details is keyed by log record ID. users must hold every ResolveIDUser of a resolved
		/// record, or the indexer throws KeyNotFoundException. car may be null, which blanks the
		/// name, group, icon and VRN.
		/// </summary>
		public JMRuleLogItem(DBMRuleLog item, TimeSpan UTCOffset, Dictionary<int, DBMRuleLogDetail[]> details, IUrlFactory urlFactory, TempCarItem car, Dictionary<int, DBUser> users)
		{
			this.ID = item.ID;
			this.IDCAR = item.IDCAR;
			Lat = item.Lat;
			Lng = item.Lng;
			Subj = item.Subject ?? "";
			Msg = item.Message;
			_DT = $"/Date({((long)(item.DTEvent.Subtract(DT1970)).TotalMilliseconds).ToString()})/";
			StatusIcon = OtherExtenders.imageBy((StatusesDefinedType)item.StateDefinedBy, urlFactory, item.StateIcon?.FormatImageName());
			if (car != null)
			{
				Name = car.Name ?? "";
				Group = car.Group ?? "";
				Icon = car.Icon ?? "";
				S = car.Serial;
				VRN = car.VRN ?? "";
			}
			else
				Icon = VRN = Group = Name = "";
			Raw = !string.IsNullOrEmpty(item.RawFileInfo);
			// D and T are the same shifted instant formatted twice, once as a date in the
			// localized format and once as the time of day.
			D = item.DTEvent.Add(UTCOffset).ToString(Localizer.Common.FMT_Date);
			T = item.DTEvent.Add(UTCOffset).ToString("HH:mm:ss");
			if (details.TryGetValue(item.ID, out DBMRuleLogDetail[] detail))
			{
				// Each notification type gives one entry, sorted by its numeric value. A Popup
				// group collapses to the single localized ShowPopup text however many rows it has.
				// Every other type lists each Target, so Mail rows a and b give (Mail, [a, b]).
				// When the record has no details, CH stays null.
				CH = detail
					.GroupBy(p => p.NotifyType)
					.Select(p => new JMRuleLogItemDetail()
					{
						T = (int)p.Key,
						V = p.Key == NotifyType.Popup
						? new string[]
						{
							Localizer.MRules.ShowPopup
						}
						: p
						.Select(q => q.Target)
						.ToArray()
					})
					.OrderBy(p => p.T)
					.ToArray();
			}
			// Resolve data is set only when Resolved is above zero. A missing date or IP shows
			// "N/A", and the user shows FIO, falling back to Login when FIO is null.
			if(item.Resolved > 0)
			{
				R = new JMRuleLogResolve()
				{
					DT = item.ResolveDT?.Add(UTCOffset).ToString("dd.MM.yyyy HH:mm") ?? "N/A",
					IP = item.ResolveIP ?? "N/A",
					ST = item.Resolved,
					T = item.ResolveComment ?? "",
					U = item.ResolveIDUser == null 
						? "" 
						: users[item.ResolveIDUser.Value].FIO ?? users[item.ResolveIDUser.Value].Login,
				};
			}
		}
		/// <summary>
		/// An idrule of 0 means no rule filter. Users are queried only when some record has a
		/// resolver, which skips a query with an empty ID list.
		/// </summary>
		public static JMRuleLogItem[] Load(DBStorage stg, int id, DateTime sdUTC, DateTime edUTC, int idrule, IGlobalSettings settings, IUserInfo CurrentUser, SettingsFindAddressCollection addrBase, TimeSpan UTCOffset, IUrlFactory UrlFactory, ILocale Locale)
		{
			var rules = stg.MRules.Where(p => p.IDC == id).ToDictionary(p => p.ID);
			var (cargroups, cars) = stg.Cars.Where(p => p.IDC == id).ToArray().SplitByType();
			var cgroups = cargroups.ToDictionary(p => p.ID);
			var tcars = cars.ToDictionary(
				p => p.ID,
				p =>
				{
					// Reads the VehicleRegNumber setting for each car; a missing value gives an
					// empty VRN. The group name is looked up in cgroups and is "" when there is no
					// group or no match.
					RegistryProperty regVRN = new RegistryProperty("VehicleRegNumber");
					settings.GetProps(ElementType.Car, p.UID, ElementType.None, true, regVRN);
					string vrn = regVRN.value?.ToString() ?? "";
					return new TempCarItem(
						p,
						settings.GetImage(ElementType.Car, p.UID).CarImage(32, true),
						p.IDG.HasValue
							? (cgroups.TryGetValue(p.IDG.Value, out DBCar gr) ? gr.Name : "")
							: "",
						vrn);
				});
			// When the user's PeriodOn restriction is set, the keys of AllowedCars.PelriMex are
			// passed as a car filter; otherwise null is passed.
			var lst = stg.GetMRuleLogs(
				id,
				sdUTC,
				edUTC,
				idrule == 0 ? null : idrule,
				CurrentUser.Restrictions.PeriodOn
				? CurrentUser.Restrictions.AllowedCars.PelriMex.Keys.ToArray()
				: null
				);
			int[] pelrimex = lst.Items.ToPelriMex();
			var logDetails = stg
				.MRuleLogDetails
				.Where(p => pelrimex.Contains(p.IDMRL))
				.ToArray()
				.GroupToArray(p => p.IDMRL);
			int[] idUsers = lst
				.Items
				.Where(p => p.ResolveIDUser.HasValue)
				.Select(p => p.ResolveIDUser.Value)
				.Distinct()
				.ToArray();
			Dictionary<int, DBUser> users = idUsers.Any()
				? stg.Users.Where(p => idUsers.Contains(p.ID)).ToDictionary(p => p.ID)
				: new Dictionary<int, DBUser>();
			return lst.Items.Select(p =>
			{
				JMRuleLogItem itm = new JMRuleLogItem(p, UTCOffset, logDetails, UrlFactory, tcars.IfFound(p.IDCAR), users)
				{
					Addr = addrBase.GetAddress(p.Lat, p.Lng, settings.AddrBaseDistance)?.Address?.ToAddressString(Locale, true) ?? ""
				};
				// Severity becomes -1 when the rule lookup yields null.
				itm.Sev = rules.IfFound(p.IDMR)?.Severity ?? -1;
				return itm;
			}).ToArray();
		}
    }

    /// <summary>
    /// T holds a NotifyType cast to int and V holds its targets, as filled by the record
    /// constructor.
    /// </summary>
    public class JMRuleLogItemDetail
	{
		public int T { get; set; }
		public string[] V { get; set; }
    }
}
