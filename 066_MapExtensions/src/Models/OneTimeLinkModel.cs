/*
 * Loads everything needed to edit an existing one-time token link for an organisation. It checks
 * the user's right to that organisation and builds the car and geofence trees, user list and
 * status choices. It then loads the token, turns its stored content into SelectData and builds the
 * public link. The trees are cut down to the user's allowed cars and geofences when the user's
 * period restriction is on.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using static AutoGRAPH.Extensions.Localizer;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using GarraTix;
using GarraTix.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    public class OneTimeLinkModel
    {
        public int OrgID { get; set; }

        public JTreeItem[] GFs { get; set; }

        public JTreeItem[] Cars { get; set; }

        public int IDUSER { get; set; }

        public bool HideVRN { get; set; }

        public OneTimeLinkUser[] Users { get; set; }

        public OneTimeLinkStatus[] Statuses { get; set; }

        public int[] SelectedNodePelriMex { get; set; }

        public bool Edit { get; set; }

        public MakeTokenModelEx SelectData { get; set; }

        public string Link { get; set; }

        public OneTimeLinkModel() { }

        public OneTimeLinkModel(DBStorage stg, int idorg, int tokenId, TimeSpan UTCOffset, IUserInfo CurrentUser, IGlobalSettingsContainer settingsContainer, IUrlFactory urlFactory, IApplicationHostSettings applicationHostSettings)
        {
            // This runs before anything is read, and the org it returns supplies the settings key
            // and the hide-number flag.
            var org = CurrentUser.AllowedOrg(RoleRights.CarOneTimeLink, idorg, true);
            var settings = settingsContainer.Get(org.UID);
            var ss = settings.GetStageModules(false);
            OrgID = idorg;
            // The status list is flattened. Modules without Items come first, followed by the
            // children of those with Items, and group modules themselves are left out. For modules
            // A, G[x, y], B the result is A, B, x, y.
            Statuses = ss.Where(p => p.Items is null).Concat(ss.Where(p => p.Items is not null).SelectMany(p => p.Items)).Select(p => new OneTimeLinkStatus(p)).ToArray();
            Cars = new TreeItemsBuilder<DBCar>(stg, idorg, it => Map.Extensions.Extenders.ImageUrl.CarImage(settings.GetImage(ElementType.Car, it.UID), 24, true),
                it => it.Type == GroupNodeType.Node ? TreeItemsBuilder_Extenders.TreePropertiesDevice<TreePropertiesItem>(settings, it.UID, org.Flags.HasFlag(BCFlags.HideNumber)) : null,
                JTreeItemFactory.GetComparer(CurrentUser.SortType)).Build(false, CurrentUser.Restrictions.PeriodOn ? CurrentUser.Restrictions.AllowedCars : null);
            GFs = new TreeItemsBuilder<DBGeoObject>(stg, idorg, it => settings.GetImage(ElementType.GeoFence, it.UID, urlFactory, 100), null, null).Build(false, CurrentUser.Restrictions.PeriodOn ? CurrentUser.Restrictions.AllowedGeos : null);
            // A user with no role is listed with the role "-".
            Users = stg.GetSafeUsers(idorg, (user, role) => new OneTimeLinkUser(user, role?.Name ?? "-"));
            // The parameterless constructor leaves Edit false.
            Edit = true;
            var t = Validators.ThrowIfNull(stg.Tokens.Find(tokenId), Common.PageNotFound);
            var tcont = t.Value;
            // A token from another organisation is passed on as null. It therefore gives the same
            // PageNotFound as a token that does not exist.
            Validators.ThrowIfNull(tcont.IDORG == idorg ? t : null, Common.PageNotFound);
            SelectData = new MakeTokenModelEx()
            {
                tokenId = t.ID,
                tokenGuid = t.UID,
                id = tcont.IDORG.ToString(),
                iduser = t.IDUSER,
                objTrack = tcont.TrackType != TokenTrackType.None,
                geoFilterPelriMex = tcont.GFFilters?.Keys.ToArray() ?? new int[0],
                geoViewPelriMex = tcont.GFShows?.Keys.ToArray() ?? new int[0],
                geoViewIcons = tcont.GFShowIcons,
                geoViewLabels = tcont.GFShowLabels,
                SD = t.ValidFrom?.Add(UTCOffset).ToShortDateTimeString(),
                ED = t.ValidTo?.Add(UTCOffset).ToShortDateTimeString(),
                VSD = tcont.ViewFrom?.Add(UTCOffset).ToShortDateTimeString(),
                VED = tcont.ViewTo?.Add(UTCOffset).ToShortDateTimeString(),
                statuses = tcont.Statuses ?? new string[0]
            };
            SelectedNodePelriMex = tcont.Elements.Keys.ToArray();
            IDUSER = t.IDUSER;
            // The link is built from the token's UID, not its numeric ID.
            Link = applicationHostSettings.ApplicationUrl + "Strict/Token/" + t.UID.ToString();
        }
    }
}
