/*
 * Builds the label/value rows shown for one vehicle's latest state. Load reads the car, its
 * organization's status columns, its group path and the chosen properties inside one read-only
 * storage scope. It then asks the billing manager whether the organization and the device are
 * active, and fetches the last position from the organization's settings only when both are. Rows
 * are appended in a fixed order: common info (skipped in linear tree mode), a billing-disabled
 * row, device properties, coordinate and data times, and last-position items with any TrackingTime
 * item moved to the front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Builders {
	public class LastInfoLoader {
		private readonly IResolver resolver;
		private readonly IUserInfo currentUser;
		private readonly IBillingManager billingManager;
		private readonly IGlobalSettingsContainer settingsContainer;
		private readonly ILocale locale;

		public LastInfoLoader(IResolver resolver, IUserInfo currentUser, ILocale locale) {
			this.resolver = resolver;
			this.currentUser = currentUser;
			billingManager = resolver.Resolve<IBillingManager>();
			settingsContainer = resolver.Resolve<IGlobalSettingsContainer>();
			this.locale = locale;
		}

		public LastOnlineItem[] Load(int id, SubNodesMode treeMode, TimeZoneInfo TZInfo, DateTime? limitEndUTC) {
			DBCar car;

			NameItem[] groups = null;
			HintItem[] badge = null;
			Dictionary<string, string> vehicleRegNumber, device;
			AllowedOrgItem orgItem;

			IGlobalSettings settings;
			Guid[] UIDs = null;
			GetLastOnlineResult lastOnline;
			using (var st = resolver.Resolve<DBStorageReadonly>()) {
				// A car id that Find cannot resolve ends the call with an access-denied error that
				// carries the id.
				car = st.Cars.Find(id).ThrowIfNull(Localizer.Common.AccessDenied + " (idorg=" + id + ")");
				// The returned org item supplies the flags, shown properties and organization ID
				// used for the property and billing lookups below.
				orgItem = currentUser.AllowedOrg(RoleRights.CarView, car.IDC, true);

				var org = st.Orgs
					.Select(p => new {p.ID, p.StatusColumns})
					.FirstOrDefault(p => p.ID == car.IDC)
					.ThrowIfNull(Localizer.Common.AccessDenied + " (Get<DBOrg>, idorg=" + car.IDC + ")");

				// Drops the car's own entry from its path, so only the enclosing nodes remain as
				// groups.
				groups = st.Cars.GetPath(id)
					.Where(p => p.ID != id)
					.ToNameItems();

				var mainColumns = org.StatusColumns.OrDefault();
				badge = mainColumns.HintFinalItems;
				// An empty hint list is turned into null, so GetLastPositions receives null rather
				// than an empty array.
				if (badge != null && badge.Length == 0) {
					badge = null;
				}

				settings = settingsContainer.Get(orgItem.UID);
				UIDs = new[] {car.UID};
				// With HideNumber set, the registration number is neither loaded nor shown among
				// the chosen properties.
				vehicleRegNumber = orgItem.Flags.HasFlag(BCFlags.HideNumber)
					? new Dictionary<string, string>()
					: st.GetProperties(orgItem.ID, UIDs, new[] {"VehicleRegNumber"}).AsStringFirst(settings);

				// HideNumber also strips VehicleRegNumber from the shown properties, so the number
				// cannot reappear among the device rows.
				var showProps = orgItem.Flags.HasFlag(BCFlags.HideNumber)
					? orgItem.ShowProperties.Where(p => p != "VehicleRegNumber").ToArray()
					: orgItem.ShowProperties;

				device = showProps.Any()
					? st.GetProperties(orgItem.ID, UIDs, showProps).CombineWith(ElementType.Device, settings, UIDs, showProps).AsStringFirst(settings)
					: new Dictionary<string, string>();
			}

			// Any non-zero state counts as disabled. Both checks run after the storage scope has
			// been disposed.
			var isOrgDisabled = billingManager.GetOrgState(orgItem.ID) != 0;
			var isDeviceDisabled = billingManager.GetDeviceState(currentUser, car) != 0;

			var enabled = !isOrgDisabled && !isDeviceDisabled;
			
			// Only the car's UID is requested, so the first value is that car's result. When
			// billing disables it, lastOnline stays null and every row derived from it is skipped.
			lastOnline = enabled
				? settings.GetLastPositions(UIDs, true, TZInfo, limitEndUTC, badge).Select(p => p.Value).FirstOrDefault()
				: null;

			var result = new List<LastOnlineItem>();
			if (treeMode != SubNodesMode.Linear) {
				result.AddRange(getCommonInfo(car, vehicleRegNumber, groups));
			}

			if (!enabled) {
				result.Add(new LastOnlineItem(Localizer.Common.State, Localizer.Common.DisabledByBilling));
			}

			result.AddRange(device.Select(ep => new LastOnlineItem(ep.Key, ep.Value ?? "")));
			result.AddRange(getLastCoordsInfo(lastOnline?.OnlineInfo?.finalFields, TZInfo));
			
			if (lastOnline?.Items != null) {
				LastOnlineItem trackingTimeItem = null;
				
				// Groups are scanned in order. The first TrackingTime item found is removed from
				// its group and the scan stops.
				foreach (var t in lastOnline.Items) {
					if (t.Items != null) {
						trackingTimeItem = t.Items.FirstOrDefault(p => p.Name == "TrackingTime");
					}

					if (trackingTimeItem != null) {
						t.Items = t.Items.Where(p => p != trackingTimeItem).ToArray();
						break;
					}
				}

				// Rebuilds the result with that item ahead of all groups. For example, groups [A,
				// B] where B held TrackingTime become [TrackingTime, A, B without it].
				if (trackingTimeItem != null) {
					lastOnline = new GetLastOnlineResult(
						lastOnline.OnlineInfo,
						new[] {trackingTimeItem}.Concat(lastOnline.Items).ToArray(),
						lastOnline.ViewProperties
					);
				}
			}

			// An empty array is the fallback given to Or when lastOnline or its item list is null.
			return result.Concat((lastOnline?.Items).Or(new LastOnlineItem[] { })).ToArray();
		}

		/// <summary>
		/// Rows are the device name, then the group path joined with " / " (e.g. "North / Depot"),
		/// then the device number, then each registration value labelled "#". An empty dictionary
		/// under HideNumber adds no number row.
		/// </summary>
		private LastOnlineItem[] getCommonInfo(DBCar car, Dictionary<string, string> props, NameItem[] groups) {
			var result = new List<LastOnlineItem>();
			result.Add(new LastOnlineItem(Localizer.Common.DeviceName, car.Name));
			if (groups.Any()) {
				result.Add(new LastOnlineItem(Localizer.Common.Group, string.Join(" / ", groups.Select(p => p.Name))));
			}

			result.Add(new LastOnlineItem(Localizer.Common.DeviceNo, car.IDDEV.ToString()));
			foreach (var pair in props) {
				result.Add(new LastOnlineItem("#", pair.Value));
			}

			return result.ToArray();
		}

		/// <summary>
		/// With no final fields nothing is added. Otherwise the Coords row shows Unknown when
		/// LastCrdDT is MinValue, and the Data row when LastUDT is. Else each shows the local time
		/// followed by the elapsed time in parentheses.
		/// </summary>
		private LastOnlineItem[] getLastCoordsInfo(FinalFields ff, TimeZoneInfo TZInfo) {
			if (ff == null) {
				return new LastOnlineItem[] { };
			}

			// One shared "now" means both elapsed values are measured from the same instant.
			var currUTC = DateTime.UtcNow;
			return new[] {
				new LastOnlineItem(Localizer.Common.Coords, ff.LastCrdDT == DateTime.MinValue
					? Localizer.Reports.Unknown
					: TimeZoneInfo.ConvertTimeFromUtc(ff.LastCrdUDT, TZInfo).ToString(Localizer.Common.FMT_DateTime) + " (" + (currUTC - ff.LastCrdUDT).Elapse(locale.LocalizationStorage.CommonFields, true) + ")"),
				new LastOnlineItem(Localizer.Common.Data, ff.LastUDT == DateTime.MinValue
					? Localizer.Reports.Unknown
					: TimeZoneInfo.ConvertTimeFromUtc(ff.LastUDT, TZInfo).ToString(Localizer.Common.FMT_DateTime) + " (" + (currUTC - ff.LastUDT).Elapse(locale.LocalizationStorage.CommonFields, true) + ")")
			};
		}
	}
}
