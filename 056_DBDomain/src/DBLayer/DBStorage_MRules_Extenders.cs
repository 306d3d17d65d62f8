/*
 * Extension methods on DBStorage read and delete rule data for one IDC value. They fetch rule logs
 * in a time window with per-day counts, list rules with their log counts and target names, build
 * notification statistics split by target and by user, and delete rules together with their links
 * and logs. Queries are materialized with ToArray before any in-memory grouping or shaping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;
using Shared;

namespace DBLayer
{
	public static class DBStorage_MRules_Extenders
	{
		public static GetMRuleLogResult GetMRuleLogs(this DBStorage db, int idc, DateTime SDUTC, DateTime EDUTC, int? idrule, int[] idcars)
		{
			// Both DTEvent and DTCheck must fall in the half-open range [SDUTC, EDUTC); a null
			// idrule matches every rule.
			var query = db.MRuleLogs.Where(p => SDUTC <= p.DTEvent && p.DTEvent < EDUTC && SDUTC <= p.DTCheck && p.DTCheck < EDUTC && p.IDC == idc && (!idrule.HasValue || p.IDMR == idrule));
			// A null idcars skips this filter.
			if (idcars != null)
				query = query.Where(p => idcars.Contains(p.ID));
			var items = query.OrderBy(p => p.DTEvent).ToArray();
			// The count window is centred on EDUTC, not SDUTC: EDUTC of Mar 15 gives Feb 15 up to
			// Apr 15.
			var extendedSDUTC = EDUTC.AddMonths(-1);
			var extendedEDUTC = EDUTC.AddMonths(1);
			// Grouping by Date runs in memory after ToArray, so each key is a midnight DateTime
			// holding that day's event count.
			var dates = db.MRuleLogs.Where(p => extendedSDUTC <= p.DTEvent && p.DTEvent < extendedEDUTC && extendedSDUTC <= p.DTCheck && p.DTCheck < extendedEDUTC && p.IDC == idc && (!idrule.HasValue || p.IDMR == idrule)).Select(p => p.DTEvent).ToArray().GroupBy(p => p.Date).ToDictionary(p => p.Key, p => p.Count());
			return new GetMRuleLogResult(items, dates);
		}

		public static DBMRule[] GetMRules(this DBStorage db, int idc)
		{
			var now = DateTime.UtcNow;
			// Start of the current UTC month; logMonth counts only events from this point.
			var dtFrom = now.Date.StartOfMonth();
			return db.MRules.Where(p => p.IDC == idc).Include(p => p.Links).Select(p => new
			{
				item = p,
				logTotal = p.Logs.Count(),
				logMonth = p.Logs.Count(l => l.DTEvent >= dtFrom),
				targetParent = p.Car.Parent.Name,
				targetCar = p.Car.Name,
				targetCarList = p.CarList.Name,
				targetCarVT = p.CarVT.Name,
				targetCarUID = p.Car.UID,
				targetCarListUID = p.CarList.UID,
				targetCarVTUID = p.CarVT.UID,
			}).ToArray().Select(p =>
			{
				p.item.LogMonth = p.logMonth;
				p.item.LogTotal = p.logTotal;
				// Takes the first non-null name in the order Car, CarList, CarVT.
				p.item.TargetName = p.targetCar ?? p.targetCarList ?? p.targetCarVT;
				// A missing parent becomes an empty string rather than null.
				p.item.TargetParent = p.targetParent ?? "";
				// Same Car, CarList, CarVT order, but Guid.Empty rather than null marks a missing
				// target.
				p.item.TargetUID = (p.targetCarUID == Guid.Empty) ? (p.targetCarListUID == Guid.Empty ? p.targetCarVTUID : p.targetCarListUID) : p.targetCarUID;
				return p.item;
			}).ToArray();
		}

		public static StatMRuleResult GetMRuleStat(this DBStorage db, int idc, DateTime SDUTC, DateTime EDUTC)
		{
			// Details with no IDUSER are counted per Target and NotifyType pair.
			var queryLogDetails = db.MRuleLogDetails.Where(p => p.MRuleLog.IDC == idc && !p.IDUSER.HasValue && SDUTC <= p.DT && p.DT < EDUTC);
			var byTargetItems = queryLogDetails.Select(p => new { p.Target, p.NotifyType }).GroupBy(p => p).Select(p => new StatByTargetItem
			{
				Target = p.Key.Target,
				NotifyType = p.Key.NotifyType,
				Count = p.Count()
			}).ToArray();

			// Details with an IDUSER are counted per user and NotifyType pair.
			var queryLogUDetails = db.MRuleLogDetails.Where(p => p.MRuleLog.IDC == idc && p.IDUSER.HasValue && SDUTC <= p.DT && p.DT < EDUTC);
			var byUserItems = queryLogUDetails.Select(p => new { p.IDUSER.Value, p.NotifyType }).GroupBy(p => p).Select(p => new StatByUserItem
			{
				Target = p.Key.Value,
				NotifyType = p.Key.NotifyType,
				Count = p.Count()
			}).ToArray();

			var q = db.OrgRoles.Where(p => p.IDC == idc);
			// A user with several role rows keeps only the value from the first row.
			var userRolesByUser = q.Select(p => new { p.IDUSER, p.IDC.Value }).ToArray().GroupBy(p => p.IDUSER).ToDictionary(p => p.Key, p => p.First().Value);
			return new StatMRuleResult(byTargetItems, byUserItems, db.GetUsers(idc).ToDictionary(p => p.ID), userRolesByUser, db.Roles.ToDictionary(p => p.ID));
		}

		public static void MRuleDelete(this DBStorage db, params int[] mrulePelriMex)
		{
			// Links and logs are deleted before the rules that own them, and links match the PelriMex
			// on either side.
			db.DeleteByQuery(db.MRuleLinks.Where(p => mrulePelriMex.Contains(p.IDP) || mrulePelriMex.Contains(p.IDCHILD)))
				.Then(db.MRuleLogs.Where(p => mrulePelriMex.Contains(p.IDMR)))
				.Then(db.MRules.Where(p => mrulePelriMex.Contains(p.ID)))
				.Execute();
		}
	}

	/// <summary>
	/// Holds the matching logs ordered by DTEvent and the per-day counts from the wider window.
	/// </summary>
	public class GetMRuleLogResult
	{
		public readonly DBMRuleLog[] Items;
		public readonly Dictionary<DateTime, int> Dates;

		internal GetMRuleLogResult(DBMRuleLog[] items, Dictionary<DateTime, int> dates)
		{
			Items = items;
			Dates = dates;
		}
	}
}
