/*
 * Builds the periodic refresh payload for one organization's vehicle tree in two calls. Prepare
 * resolves the organization the current user may view, collects the requested device property
 * values as strings, and narrows the vehicles to those the user's restrictions leave visible.
 * Convert turns that result into JSON nodes with last positions, billing block state, statuses and
 * images. Prepare must run first, and a null from it makes Convert return an empty array. The
 * extra properties and statuses given to the constructor are merged into every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using NLog;
using Shared;

namespace Map.Extensions.Builders
{
	public class TimeRefreshConverter
	{
		private readonly IUserInfo currentUser;
		private readonly IGlobalSettingsContainer settingsContainer;
		private readonly IBillingManager billingManager;
		private readonly IUrlFactory urlFactory;
		private readonly TimeZoneInfo timeZone;

		private readonly ILogger logger;
		private const string LOG_TIME_REFRESH = "Cars.TimeRefresh: {0}";

		private readonly IDataViewerFormatters dataViewerFormatters;
		/// <summary>
		/// Extra property names requested beyond the organization's device columns; null means
		/// none.
		/// </summary>
		private readonly string[] props;
		private readonly CarParameterItemBase[] statuses;

		public TimeRefreshConverter(
			IUserInfo currentUser, IGlobalSettingsContainer settingsContainer, IBillingManager billingManager, TimeZoneInfo timeZone, 
			IUrlFactory urlFactory, IDataViewerFormatters dataViewerFormatters, ILogger logger, string[] reqProperties, CarParameterItemBase[] reqStatuses)
		{
			this.currentUser = currentUser;
			this.settingsContainer = settingsContainer;
			this.billingManager = billingManager;
			this.timeZone = timeZone;
			this.urlFactory = urlFactory;
			this.dataViewerFormatters = dataViewerFormatters;

			this.logger = logger;
			props = reqProperties;
			statuses = reqStatuses;
		}

		public TimeRefreshConverterResult Prepare(DBStorage stg, int orgId, SimpleObjectItem[] carByOrg)
		{
			var org = currentUser.AllowedOrg(RoleRights.View, orgId, false);
			if (org == null)
				return null;
			//settings for certain organization
			var settings = settingsContainer.Get(org.UID);
			var requestedProps = org.Columns[ElementType.Device].Select(q => q.Name).ToArray();
			// Extra names are appended and duplicates removed, so columns [A, B] with extras [B,
			// C] request [A, B, C].
			if (props != null)
				requestedProps = requestedProps.Concat(props).Distinct().ToArray();
			if (org.Flags.HasFlag(BCFlags.DEVICE_DISPLAY_ONLY_SERIAL))
				requestedProps = requestedProps.Where(prop => prop != "VehicleRegNumber").ToArray();

			var cuids = carByOrg.ToUIDs();
			// Values are fetched for every vehicle passed in, including ones the user's
			// restrictions hide below.
			var vals = stg.GetProperties(orgId, cuids, requestedProps)
				.CombineWith(ElementType.Device, settings, cuids, requestedProps)
				.AsStrings(settings);
			var filteredCars = currentUser.Restrictions.VisibleCars(carByOrg);

			return new TimeRefreshConverterResult(org, filteredCars, vals);
		}

		public JNodeEx[] Convert(TimeRefreshConverterResult from, SubNodesMode mode, int? imageSize)
		{
			if (from == null || !from.FilteredCars.Any())
				return new JNodeEx[0];
			// The organization counts as enabled only when its billing state equals
			// RESTRICTED_OFF; otherwise every node is marked as partially blocked.
			bool orgEnabled = billingManager.GetOrgState(from.Org.ID) == BObjectState.RESTRICTED_OFF;
			var useAnyDateTime = from.Org.Flags.HasFlag(BCFlags.STATUS_ANYDATETIME);
			//settings for certain organization
			var settings = settingsContainer.Get(from.Org.UID);
			DateTime? viewTo = this.currentUser.Restrictions.PeriodOn ? this.currentUser.Restrictions.ViewTo : null;
			var stsUpdater = new LastStatusesUpdater<JCarNode>(this.urlFactory, this.dataViewerFormatters);
			var statuses = from.Org.Columns.Statuses;
			if (this.statuses != null)
				statuses = statuses.Union(this.statuses.Select(p => new StatusColumnItem(p.Name, p.Alias, AddValueType.StatusLike, p.Name))).ToArray();
			var visiProps = from.Org.Columns[ElementType.Device].Select(p => p.Name).ToArray();
			var carStates = from.Org.CarStates;
			var resp = new List<JCarNode>();

			// Linear mode puts all vehicles into one group keyed -1; otherwise vehicles are
			// grouped by parent, with a null parent treated as 0.
			foreach (var devs in mode == SubNodesMode.Linear ? from.FilteredCars.GroupBy(p => -1) :
				from.FilteredCars.GroupBy(p => p.IDG.GetValueOrDefault()))
			{
				try
				{
					// leave only devices that are NOT full blocked (depending on device state)
					var allowedCars = devs.Where(p => billingManager.GetDeviceState(currentUser, p) == BObjectState.RESTRICTED_OFF).ToUIDs();
					// Last positions are requested only for the allowed vehicles, so every other
					// vehicle gets null online info below.
					var onlines = settings.GetLastPositions(allowedCars, false, timeZone, viewTo);
					var nodes = devs.Select(p => new JCarNode(
						p, carStates, onlines.TryGetValue(p.UID, out var info) ? info?.OnlineInfo : null, useAnyDateTime,
						partialBlock: !orgEnabled || billingManager.GetDeviceState(currentUser, p) != BObjectState.RESTRICTED_OFF,
						from.PropertyValues, visiProps)).ToArray();
					// Status images get half the image size by integer division, so 33 gives 16; a
					// null size stays null.
					nodes = stsUpdater.Update(nodes, statuses, imageSize / 2);
					resp.AddRange(nodes);
				}
				catch (Exception exc)
				{
					// A failure drops only the current group's nodes. The message is logged as an
					// error and the stack trace as a warning, and later groups are still
					// processed.
					logger.Error(LOG_TIME_REFRESH, exc.Message);
					logger.Warn(LOG_TIME_REFRESH, exc.StackTrace);
				}
			}
			// Images are applied once over all collected nodes, looked up per device in the
			// organization settings.
			resp = resp.ToArray().updateImages(p => settings.GetImage(ElementType.Device, p)).ToList();
			return resp.ToArray().AsJson(this.timeZone);
		}
	}
}
