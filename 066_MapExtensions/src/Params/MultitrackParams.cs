/*
 * Builds the settings for a track view of several vehicles from a list of vehicle IDs. The
 * constructor loads the matching vehicles from read-only storage and checks track-view rights on
 * each vehicle's organization. It keeps only vehicles whose organization and device are both
 * active in billing. It then limits the requested period and combines display flags. Optional geo
 * data is read last, through a second storage instance.
 */
using GarraTix.Localization;
using GarraTix;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using Shared;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using System.Linq;
using System;

namespace Map.Extensions.Params
{
	public class MultitrackParams : BaseParams
	{
		private const string LOG_MTRACK_EMPTY = "{0}: ID list empty [{1}]";

		/// <summary>
		/// Set to the billing-active subset of the loaded vehicles; construction throws before this
		/// could be left empty.
		/// </summary>
		public readonly SimpleObjectItem[] Cars;
		public MultitrackParams(IResolver resolver, IUserInfo currentUser, CommonFields commonFields, IDataViewerFormatters dataViewerFormatters, ViewPeriod period, int[] pelrimex, bool isMobileDevice, string geoData) : base(resolver, currentUser, commonFields, dataViewerFormatters)
		{
			if (pelrimex == null || pelrimex.Length == 0)
				throw new WebAccessException(LOG_MTRACK_EMPTY, "MultiTrack", "");
			SimpleObjectItem[] cars;
			using (var stg = resolver.Resolve<DBStorageReadonly>())
				cars = stg.Cars.Where(p => pelrimex.Contains(p.ID)).Convert().ToArray();
			if (cars.Length == 0)
				throw new WebAccessException(LOG_MTRACK_EMPTY, "Track/MultiTrack", "no cars found");
			// Each vehicle's organization gets the same right check; the results are discarded, so
			// this loop only checks.
			foreach (var car in cars)
				currentUser.AllowedOrg(RoleRights.CarTrackView, car.IDC, true);
			// The first loaded vehicle's organization supplies the day limit and the rights used
			// for the flags below.
			Org = currentUser.AllowedOrg(RoleRights.CarTrackView, cars.First().IDC, true);
			Cars = cars.Where(p => billingManager.GetOrgState(p.IDC) == BObjectState.Active && billingManager.GetDeviceState(currentUser, p) == BObjectState.Active).ToArray();
			if (!Cars.Any())
				throw new WebAccessException("Track/MultiTrack: {0}", Common.DisabledByBilling);
			// The organization's day limit is applied before the user's own view limit, and a
			// notice is set only when the first call returns true.
			Message = period.RestrictWithDays(Org.MaxDaysView) ? Common.RestrictionOn : "";
			currentUser.Restrictions.RestrictWithViewLimit(period);
			Flags = (Org.Flags.HasFlag(BCFlags.HistoryStatusDecode) ? CarTrackFlags.UseDecodedStatus : CarTrackFlags.None) |
				(!currentUser.HasRight(RoleRights.ViewDeviceCommands, Org.ID, false) ? CarTrackFlags.HideCommand : CarTrackFlags.ShowCommand) |
				(currentUser.HasRight(RoleRights.AnalogHighlight, Org.ID, false) ? CarTrackFlags.Highlight : CarTrackFlags.None) |
				(currentUser.HasRight(RoleRights.ExtendedObjectInfo, Org.ID, false) ? CarTrackFlags.ObjectInfo : CarTrackFlags.None) |
				(currentUser.HasRight(RoleRights.ExtendedCheckPoint, Org.ID, false) ? CarTrackFlags.CheckPoint : CarTrackFlags.None) |
				(systemParams.Flags.HasFlag(SystemParamFlags.UseBaseStation) ? CarTrackFlags.CacheDecrypt : CarTrackFlags.None) |
				(isMobileDevice ? CarTrackFlags.MobileDevice : CarTrackFlags.None);

			// With no geo data, AreaPelriMex is not assigned here.
			if (string.IsNullOrEmpty(geoData))
				return;
			using var stg2 = resolver.Resolve<DBStorageReadonly>();
			AreaPelriMex = getGeoData(stg2, geoData);
		}
	}
}
