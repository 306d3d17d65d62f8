/*
 * Extends the settings model with everything the main page needs, filled in one constructor after
 * the base constructor has run. Rights flags come from the user's role checks, and layout and
 * display choices come from per-organization user settings with JSON defaults. Export formats,
 * apps and virtual trees come from the DI container and storage. Several flags check any
 * organization the user can reach, not only orgId. Only Messages, LastUI, ActiveUsersOnline,
 * Token, Billing and GroupingItems are left for the caller to set.
 */
using GarraTix.Classes;
using DBLayer;
using DBLayer.Interfaces;
using ImportExport.TrackExporters;
using System.Linq;
using Shared;
using DryIoc;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using AutoGRAPH.Extensions;

namespace Map.Extensions.Models
{
    public sealed class HomeIndexModel : HomeSettingsModel
    {
        public NameItem[] TrackExportFormats { get; }
        public NameItem[] ReportFormats { get; }
        public bool CanOneTimeLink { get; }
        public bool CanChangeUI { get; }
        public bool IsGAdmin { get; }
        public bool CanManageLayout { get; }
        public bool CanMapStatuses { get; }
        public int[] Version { get; }
        public JMessageItem[] Messages { get; set; }
        public int PlayerSpeed { get; }

        public DBOrgRoleUI LastUI { get; set; }
        public ActiveUserModel[] ActiveUsersOnline { get; set; }
        public string Token { get; set; }
        public HomeIndexBillingSettings Billing { get; set; }

        public int TreeCarMode { get; }
        public int TreeTemplateMode { get; }

        public int HintType { get; }

        public string[] MapDisplayObjects { get; }
        public string[] MapStatuses { get;  }


        public JGroupViewItem[] GroupingItems { get; set; }
        public bool GeoClusterize { get; }
        public bool CarClusterize { get; }

        public string[] ModuleButtons { get; }
        public AppButtonModel[] AppButtons { get; }
        public AppButtonModel[] AppWindows { get; }

        public JFooterState FooterHidden { get; }
        public NameItemString[] SoundFiles { get; }

        public Dictionary<string, string[]> StageTabs { get; }
        public bool AlwaysShowCommands { get; }
        public bool HideLastPositionsRoot { get; }

        public int GeoShowMode { get; }

        public string GeoCoderUrl { get; }
        public string GeoCoderKey { get; }

        public string[] ChartNodes { get; }
        public string[] ExternalServices { get; }
        public VirtualTreeItem[] VirtualTrees { get;  }
        public int? VirtualTreeCarID { get; }
        public VirtualTreeItem[] VirtualTreesGF { get; }
        public int? VirtualTreeGFID { get; }

        public StreetViewSettings StreetView { get; }

        public HomeIndexModel(IUserInfo currentUser, int orgId, AllowedOrgItem[] allowedOrgs, ISystemParams systemParams, ISystemPaths systemPaths, ISystemSettings systemSettings, DBStorage stg, IUrlFactory urlFactory)
            : base(currentUser, orgId, allowedOrgs, systemParams, systemPaths, systemSettings, stg)
        {
            ReportFormats = AutoGRAPH.Extensions.Exporters.ReportExporterFactory.GetExporters();
            IsGAdmin = currentUser.HasGlobalRight(RoleRights.EditSettings);
            CanOneTimeLink = currentUser.AllowedOrg(RoleRights.Full, orgId) != null;
            CanChangeUI = currentUser.AllowedOrg(RoleRights.ViewHint, orgId) != null;
            // True if the user holds Super rights on any organization, not only on orgId, and the
            // next line applies the same rule to IgnoreServiceRequests.
            CanManageLayout = currentUser.AllowedOrgs(RoleRights.Super).Any();
            CanMapStatuses = currentUser.AllowedOrgs(RoleRights.IgnoreServiceRequests).Any();
            // Playback speed is a user-wide setting, read without orgId and defaulting to 0.
            PlayerSpeed = currentUser.Settings.Get(SettingType.PlaySpeed, 0);
            TreeCarMode = currentUser.Settings.Get(SettingType.TreeCarMode, orgId, 0);
            TreeTemplateMode = currentUser.Settings.Get(SettingType.TreeTemplateMode, orgId, 0);
            HintType = currentUser.Settings.Get(SettingType.ObjectHintType, orgId, 0);

            // A null currentOrg compares as null rather than true, so the flag stays false.
            HideLastPositionsRoot = currentOrg?.Flags.HasFlag(BCFlags.HideLastPositionsRoot) == true;

            // When unset, the default is the two-item list TrackLine and TrackArrow.
            MapDisplayObjects = currentUser.Settings.Get(SettingType.MapShowObjects, orgId, "[\"TrackLine\", \"TrackArrow\"]").FromJson<string[]>();
            MapStatuses = currentUser.Settings.Get(SettingType.MapDisplayStatuses, orgId, "[]").FromJson<string[]>();
            ChartNodes = currentUser.Settings.Get(SettingType.GraphBusy, orgId, "[]").FromJson<string[]>();
            CarClusterize = currentUser.Settings.Get(SettingType.CarClustering, orgId, 1) > 0;
            GeoClusterize = currentUser.Settings.Get(SettingType.GeoClustering, orgId, 0) > 0;
            GeoShowMode = currentUser.Settings.Get(SettingType.MapDisplayGeoObjectsMode, orgId, 0);
            // A null deserialization result is replaced by an empty state, and the next line also
            // fills a missing Hidden, so consumers never get a null Hidden dictionary.
            FooterHidden = currentUser.Settings.Get(SettingType.JSON_HiddenLogs_Reports, "{}").FromJson<JFooterState>() ?? new JFooterState { Hidden = new Dictionary<string, bool>() };
            FooterHidden.Hidden ??= new Dictionary<string, bool>();
            // The factory overload provides an empty dictionary as the fallback value.
            StageTabs = currentUser.Settings.Get(SettingType.AppStageTabs, orgId, "{}").FromJson(() => new Dictionary<string, string[]>());
            // Empty array when the user has no View or OrgView access to orgId or the organization
            // lists no services.
            ExternalServices = currentUser.AllowedOrg(RoleRights.View | RoleRights.OrgView, orgId)?.ExternalServices ?? new string[0];

            // Both tree IDs stay null when the user has no entry for this organization.
            if (currentUser.VirtualTreePelriMex.TryGetValue(orgId, out var cvid))
                VirtualTreeCarID = cvid;
            if (currentUser.VirtualTreeIDGFs.TryGetValue(orgId, out var gftid))
                VirtualTreeGFID = gftid;

            Version = WebConsts.CurrentVersion;
            // True when the login parses as an integer, so "1234" gives true and "admin" gives
            // false; the parsed number is discarded.
            LoginDevice = int.TryParse(currentUser.Login, out int LogInAsDevice);
            // Resolved from the global DryIoc container, so an ITrackExporterFactory must be
            // registered before this model is built.
            TrackExportFormats = GlobalSettings.Container.Resolve<ITrackExporterFactory>().Formats;
            ModuleButtons = systemParams.ModuleAsButtons;
            AlwaysShowCommands = systemParams.Flags.HasFlag(SystemParamFlags.AlwaysShowSomeCommands);
            StreetView = new StreetViewSettings(systemParams);
            SoundFiles = OtherExtenders.GetSoundFiles(systemPaths);

            var url = systemSettings.GeocoderUrl;
            // Appends a trailing slash only when one is missing: "geo" becomes "geo/", "geo/"
            // stays as it is, and a null URL stays null because the null check falls through to
            // true.
            GeoCoderUrl = url?.EndsWith("/") ?? true ? url : url + '/';
            GeoCoderKey = systemParams.GeoRouter.Key ?? "";
            VirtualTrees = stg.GetVirtualTrees<DBVirtualTreeCar, DBVirtualTreeCarItem>(orgId);
            VirtualTreesGF = stg.GetVirtualTrees<DBVirtualTreeGF, DBVirtualTreeGFItem>(orgId);
          

            // One storage call yields both the button and the window app lists.
            var apps = stg.GetAllowedApps(orgId, urlFactory);
            AppButtons = apps.Buttons;
            AppWindows = apps.Windows;
        }
    }
}
