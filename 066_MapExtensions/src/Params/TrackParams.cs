/*
 * Collects and checks the inputs for one car's track request. The constructor reads readonly
 * storage for the area geodata, the UIDs of the other listed cars, the car itself, its group path
 * and its alias. It throws if the car is missing. Validate must be called next: it runs the
 * billing and access checks, then sets Org, Message and Flags. It also narrows the requested
 * period and loads the car's grid filters, and it returns the same instance so calls can chain.
 */
using DBLayer;
using System;
using System.Collections.Generic;
using BrariNo;
using DryIoc;
using ZennoDor;
using GarraTix;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Shared;
using Map.Extensions.Models;

namespace Map.Extensions.Params;

public class TrackParams : BaseParams
{
    public readonly DBCar Car;
    public readonly string CarAlias;
    /// <summary>
    /// Starts empty, so it is never null when no other cars are requested.
    /// </summary>
    public readonly Guid[] OtherCarPelriMex = [];
    public TimeParm Period;
    public Dictionary<string, GridFilter> GridFilters;
    public TrackParams(IResolver resolver, IUserInfo currentUser, GarraTix.Localization.CommonFields commonFields, IDataViewerFormatters dataViewerFormatters, int id, string geoData, string otherPelriMex) : base(resolver, currentUser, commonFields, dataViewerFormatters)
    {
        using var stg = resolver.Resolve<DBStorageReadonly>();
        AreaPelriMex = getGeoData(stg, geoData);
        if (!string.IsNullOrEmpty(otherPelriMex))
        {
            // otherPelriMex is a JSON array of numeric strings; any non-numeric entry throws from
            // int.Parse.
            int[] pelrimex = otherPelriMex.FromJson<string[]>().Select(int.Parse).ToArray();
            // Requested IDs with no matching car are dropped; an empty list skips the query.
            OtherCarPelriMex = pelrimex.Any() ? stg.Cars.Where(p => pelrimex.Contains(p.ID)).Select(p => p.UID).ToArray() : [];
        }
        Car = stg.Cars.Find(id).ThrowIfNull(Localizer.Common.AccessDenied + ": " + Localizer.Common.CantFindObject);
        // The path is filtered to remove the car's own ID, so Groups keeps only the other entries.
        Groups = stg.Cars.GetPath(id).Where(p => p.ID != id).ToNameItems();
        // Falls back to "" when the car has no Alias property or its value is null.
        CarAlias = stg.GetProperties(Car.IDC, [Car.UID], ["Alias"]).IfFound(Car.UID, k => k["Alias"]?.ValueString) ?? "";
    }

    public TrackParams Validate(TimeParm time, TimeZoneInfo TZInfo, string userHostAddress, bool isMobileDevice)
    {
        // Checks run in order: org billing state, then user, then device; the first failure throws
        // and stops validation.
        Validators.ThrowIfNot(billingManager.GetOrgState(Car.IDC) == BObjectState.Active, Localizer.Common.AccessDenied + " - " + Localizer.Common.DisabledByBilling + " [" + Localizer.Common.Organization + "]");

        var buser = billingManager.ValidateUser(currentUser, userHostAddress);
        Validators.ThrowIfNot(buser == BUserResult.OK, Localizer.Common.AccessDenied + " - " + buser.ToString());

        Validators.ThrowIfNot(billingManager.GetDeviceState(currentUser, Car) == BObjectState.Active, Localizer.Common.AccessDenied + " - " + Localizer.Common.DisabledByBilling + " [org]");

        // The org must be viewable by the user and have State set; otherwise this throws.
        var org = currentUser.AllowedOrgs(RoleRights.OrgView).FirstOrDefault(p => p.ID == Car.IDC && p.State).ThrowIfNull(Localizer.Common.CantFindOrg + " (getTrack)");
        Org = currentUser.AllowedOrg(RoleRights.ReportView, org.ID, true);
        // A restriction note is shown only when the org caps viewable days.
        Message = Org.MaxDaysView > 0 ? Localizer.Common.RestrictionOn : null;
        // Each right adds one flag. Routes always get exactly one of SeeRoutes or NoRoutes, while
        // the other rights add None when absent.
        Flags =
            (org.Flags.HasFlag(BCFlags.BlockOutdatedPositions) ? CarTrackFlags.BlockOutdated : 0) |
            (currentUser.HasRight(RoleRights.CarTrackView, Car.IDC) ? CarTrackFlags.SeeRoutes : CarTrackFlags.NoRoutes) |
            (currentUser.HasRight(RoleRights.CanManageTracks, Car.IDC) ? CarTrackFlags.CanDeleteTracks : CarTrackFlags.None) |
            (currentUser.HasRight(RoleRights.CarChange, Car.IDC) ? CarTrackFlags.CanManageCars : CarTrackFlags.None) |
            (currentUser.HasRight(RoleRights.CanManageChannels, Car.IDC) ? CarTrackFlags.CanManageChannels : CarTrackFlags.None) |
            (systemParams.Flags.HasFlag(SystemParamFlags.ValidateViewCoords) ? CarTrackFlags.GetAddress : CarTrackFlags.None) |
            (isMobileDevice ? CarTrackFlags.MobileDevice : CarTrackFlags.None);
        // The requested range is narrowed first by the user's view limit for this car and then by
        // the org's day cap. It is validated in the given time zone last.
        var period = currentUser.Restrictions.RestrictWithViewLimit(new ViewPeriod(time.SD, time.ED), Car.ID).Period;
        period.RestrictWithDays(Org.MaxDaysView);
        Period = new TimeParm(period.StartDate, period.EndDate, TZInfo).Validate(Localizer.Common.InvalidPeriod);

        GridFilters = getGridFilters(Car.GridFilters);
        return this;
    }

    /// <summary>
    /// Null filters or a null item list give an empty dictionary; the items are keyed by Stage.
    /// </summary>
    private Dictionary<string, GridFilter> getGridFilters(GridFilters from) => from == null ? [] : (from.Items ?? []).ToSafeDictionary(p => p.Stage);
}
