/*
 * Builds the mobile map settings for one organization in a single constructor pass. Request flags
 * become show switches, optional coordinates become a map jump, and per-organization user settings
 * supply chart nodes and clustering switches. The org argument must be non-null, since its ID,
 * flags and refresh time are read directly. Only modeTrack, id, sd, ed, nodeType, stages,
 * refreshTimer, currentUser and GeoCodersUrl can change after construction.
 */
using AutoGRAPH.Extensions;
using BINParser;
using DBLayer;
using DBLayer.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class ApiMobileMapModel
    {
        public string Map;
        public bool modeTrack { get; set;}
        public bool showStops { get; }
        public bool showTracks { get; }
        public bool showPoints { get; }
        public bool showPointLabels { get; }
        public bool showPointImages { get; }
        public bool carFocusMode { get; }
        public AllowedOrgItem currentOrg { get; }
        public int currentOrgID { get; }
        public int id { get; set;}
        public string sd { get; set;}
        public string ed { get; set;}
        public int nodeType { get; set;}
        /// <summary>
        /// Starts as an empty array, so it is not null unless a caller assigns null.
        /// </summary>
        public string[] stages { get; set; } = new string[0];
        public NameItemString[] Maps { get; }

        public string[] ChartNodes { get; }
        public bool gotoMap { get; }
        public bool mobile { get; }
        public double lattitude { get; }
        public double longitude { get; }

        public BCFlags orgFlags { get; }
        public int refreshTimer { get; set; }

        public bool GeoClusterize { get; }
        public bool CarClusterize { get; }
        public int? virtualTreeId { get; }

        public IUserInfo currentUser { get; set; }

        public Dictionary<string,string> CustomMapUrls { get;  }

        public string GeoCodersUrl { get; set; }
        public string GeoCodersKey { get; }

        public ApiMobileMapModel(ApiTrackFlags f, double? lat, double? lng, AllowedOrgItem org, IUserInfo currentUser, ISystemParams systemParams, int? virtualTreeId, Dictionary<string, string> customMapUrls)
        {
            currentOrg = org;
            currentOrgID = org.ID;
            orgFlags = org.Flags;
            mobile = true;
            this.virtualTreeId = virtualTreeId;
            CustomMapUrls = customMapUrls;

            Maps = currentUser.GetMaps(org.ID);
            showPoints = f.HasFlag(ApiTrackFlags.Points);
            showTracks = f.HasFlag(ApiTrackFlags.Track);
            showStops = f.HasFlag(ApiTrackFlags.Stops);
            showPointLabels = f.HasFlag(ApiTrackFlags.GeoLabels);
            showPointImages = f.HasFlag(ApiTrackFlags.GeoImages);
            carFocusMode = f.HasFlag(ApiTrackFlags.CarFocusEnabled);
            // The jump is requested only when both coordinates arrive, and a missing one is stored
            // as 0, so lat 55 with no lng gives gotoMap false, lattitude 55 and longitude 0.
            gotoMap = lng.HasValue && lat.HasValue;
            lattitude = lat ?? 0;
            longitude = lng ?? 0;
            ChartNodes = currentUser.Settings.Get(SettingType.GraphBusy, org.ID, "[]")?.FromJson<string[]>();
            // Car clustering defaults to on (1) and geo clustering to off (0), and any stored
            // value above zero enables either one.
            CarClusterize = currentUser.Settings.Get(SettingType.CarClustering, org.ID, 1) > 0;
            GeoClusterize = currentUser.Settings.Get(SettingType.GeoClustering, org.ID, 0) > 0;
            this.currentUser = currentUser;
            var timer = org.RefreshTime > 0 ? org.RefreshTime : 0;
            // A positive org refresh time is raised to at least 5, so 3 becomes 5 and 30 stays 30,
            // while zero or a negative value falls back to the system default.
            refreshTimer = timer > 0 ? System.Math.Max(timer, 5) : systemParams.DefaultRefreshTime;

            GeoCodersKey = systemParams.GeoRouter.Key ?? "";
        }
    }
}
