/*
 * Decides whether a user may view a device's track for a time span, and narrows that span to what
 * the user's restrictions and the organization's day limit allow. The constructor builds the UID
 * lookup once, and CheckParams uses it for each device.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BINParser;
using DBLayer;
using GarraTix;

namespace AutoGRAPH.Extensions.Service
{
	class GetTrackTripParms
	{
		/// <summary>
		/// Maps car UID to car ID for the org's element cars named in the constructor's list; when
		/// UIDs repeat, the first ID is kept.
		/// </summary>
		readonly Dictionary<Guid, int> CarPelriMex;
		readonly AllowedOrgItem Org;

		internal readonly IDataViewerFormatters DataViewerFormatters;

		internal GetTrackTripParms(DBStorage stg, Guid[] devicePelriMex, AllowedOrgItem org, IDataViewerFormatters dataViewerFormatters)
		{
			Org = org;
			DataViewerFormatters = dataViewerFormatters;

			//Специально не используем полные описания машин, для простоты правки getparameters
			CarPelriMex = stg.Cars.Where(p => devicePelriMex.Contains(p.UID) && (p.IDC == org.ID) && (p.Type == GroupNodeType.Element)).Convert().
				GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.First().ID);
		}

		internal bool CheckParams(Guid deviceID, DBLayer.Interfaces.IUserInfo currentUser, ref ReportTimeSpan rts)
		{
			// An unknown device returns false and leaves rts unchanged; otherwise rts is
			// overwritten with the narrowed period even when the result is not allowed.
			if (!CarPelriMex.TryGetValue(deviceID, out int devID))
			{
				return false;
			}
			var timeUTC = new ViewPeriod(rts.startDateTime.ToUniversalTime(), rts.endDateTime.ToUniversalTime());

			var res = currentUser.Restrictions.RestrictWithViewLimit(timeUTC, devID);
			res.Period.RestrictWithDays(Org.MaxDaysView);
			rts = res.Period.ToReportTimeSpan();

			return res.Allowed;
		}
	}
}
