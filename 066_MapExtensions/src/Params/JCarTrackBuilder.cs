/*
 * Turns one car's track result into the client-side JCarTrack model. Build creates the track from
 * the stored result, the request parameters and the user's allowed geofences, then attaches car
 * display data built from the user's settings. It sets ok from the trips, adds a label/value info
 * table and gives the track a fresh key. UpdateGeofences can then map the track's geofence UIDs to
 * storage IDs.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using AddressBaseAga2;
using DBLayer;
using DBLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using BrariNo;
using CarTrackResult = AutoGRAPH.Extensions.CarTrackResult;
using ZennoDor;
using ZennoDor.Classes;
using DryIoc;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Params;

public class JCarTrackBuilder(CarTrackResult r, CarImageDelegate getImage, IUserInfo currentUser, ILocale locale)
{
    private readonly CarTrackResult r = r;
    private readonly CarImageDelegate getImage = getImage;
    private readonly IUserInfo currentUser = currentUser;
    private readonly ILocale locale = locale;

    public JCarTrack Build(DateTime sdutc, BaseParams parms, string alias, IGlobalSettings settings, string stageName = null)
    {
        // The address-lookup collection comes from the global container and is disposed when Build
        // returns.
        using var c = GlobalSettings.Container.Resolve<SettingsFindAddressCollection>();
        JCarTrack item = new(r, sdutc, settings, parms.Flags, currentUser.Restrictions.AllowedGeos, c, locale, parms.DataViewerFormatters)
        {
            Car = convertCar(r.Car, r.ImageProps, alias, r.Props, parms.Flags.HasFlag(CarTrackFlags.MobileDevice), (parms.Org.Flags & BCFlags.HideProperties) == 0),
            msg = parms.Message,
            Groups = parms.Groups,
        };
        // ok is true only when Trips exists and has at least one entry, so it must be set after
        // the JCarTrack constructor has run.
        item.ok = item.Trips != null && item.Trips.Length > 0;
        item.Info = getInfo(item, parms.CommonFields);
        // A message already supplied by the parameters is kept; otherwise a no-data track gets one
        // such as "Car1: " followed by the localized no-data text.
        if (!item.ok && string.IsNullOrEmpty(item.msg))
            item.msg = item.Car.Name + ": " + Localizer.Common.NoData;
        // Each call gets a new GUID, so building the same car twice yields two different keys.
        item.Key = Guid.NewGuid().ToString();
        return item;
    }

    public JCarTrack UpdateGeofences(JCarTrack track, DBStorage stg)
    {
        // A null or empty UID list gives an empty array without querying; any UID with no matching
        // geofence is dropped.
        track.GeofencePelriMex = track.GeofenceUIDs == null || track.GeofenceUIDs.Length == 0 ? [] : stg.Geos.Where(p => track.GeofenceUIDs.Contains(p.UID)).Select(p => p.ID).ToArray();
        return track;
    }

    JCarInfo convertCar(DBCar car, MainImageProps mip, string alias, Dictionary<string, string> props, bool isMobileDevice = false, bool showProps = true)
    {
        return new(car, alias)
        {
            ImageName = getImage(mip, 40 * (isMobileDevice ? 2 : 1)),
            ImagePrefix = "portrait",
            Color = mip.ToHtmlColor(true),
            MarkerType = currentUser.Settings.Get(SettingType.MarkerType, "").GetMarkerType(),
            CursorSize = int.TryParse(currentUser.Settings.Get(SettingType.CursorSize, "32"), out int cs) ? cs : 32,
            ShowLabel = currentUser.Settings.Get(SettingType.HideCarLabel, "") != "1",
            Properties = showProps ? props.IfNotNull(pr => pr.Select(p => p.Value).ToArray(), () => []) : [],
        };
    }
    string[][] getInfo(JCarTrack item, GarraTix.Localization.CommonFields commonFields)
    {
        // With no last position the table is empty. Otherwise rows are [label, value]: times show
        // the elapsed span from now (UTC) plus "ago", or "-" when never set. A negative speed
        // reads as stopped, and 12.345 prints as "12.3". PropsTable pairs are appended as further
        // rows.
        return item.LastPosition.IfNotNull<PNT, string[][]>(lp =>
        [
            [Localizer.Common.LastData, item.LastDT == DateTime.MinValue ? "-" : DBLayer.Formatters.ToCustomString(DateTime.UtcNow.Subtract(item.LastDT), commonFields) + " " + Localizer.Common.Ago],
            [Localizer.Common.LastCoords, item.lastCrdDT == DateTime.MinValue ? "-" : DBLayer.Formatters.ToCustomString(DateTime.UtcNow.Subtract(item.lastCrdDT), commonFields) + " " + Localizer.Common.Ago],
            [Localizer.Common.Speed, item.LastSpeed < 0 ? Localizer.Common.Stopped : item.LastSpeed.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + " " + Localizer.Common.KMH],
            .. (r.PropsTable ?? new Dictionary<string, string>()).Select(p => new string[] { p.Key, p.Value })
        ], () => []);
    }
}
