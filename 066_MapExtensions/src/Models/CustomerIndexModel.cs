/*
 * Builds the view model for a customer's home page on top of HomeBaseModel: it adds the map
 * choice, the org's virtual trees and the user's saved virtual tree for that org. The constructor
 * does its database reads once through the passed DBStorage, and the settable properties are
 * filled by the caller afterwards. RefreshTimer is recomputed on every read from the base class's
 * currentOrg or from system defaults.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Localization;
using Map.Extensions.Extenders;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using BrariNo;

namespace Map.Extensions.Models
{
    public sealed class CustomerIndexModel : HomeBaseModel
    {
        public JMessageItem[] Messages { get; set; } = Array.Empty<JMessageItem>();
        public HomeIndexBillingSettings Billing { get; set; }
        public string Token { get; set; }
        public string Version { get; } = WebConsts.CurrentVersionText;
        public int PlayerSpeed { get; }
        public SchemaSettingsModel SchemaSettings { get; set; }
        public MapModel Map { get; set; }
        public VirtualTreeItem[] VirtualTrees { get; }
        public int? VirtualTreeCarID { get; }
        public AppButtonModel[] AppButtons { get; set; }
        public string[] ModuleButtons { get; set; }


        public int RefreshTimer
        {
            get
            {
                // The org's RefreshTime is used only when an org is set and its value is positive;
                // otherwise the system default is returned unchanged. Positive org values are
                // raised to at least 5, so 3 gives 5 and 30 stays 30.
                int refreshTimer = (currentOrg is not null && currentOrg.RefreshTime > 0) ? currentOrg.RefreshTime : 0;
                if (refreshTimer <= 0)
                    return GlobalSettings.Container.Resolve<ISystemParams>().DefaultRefreshTime;

                return Math.Max(refreshTimer, 5);
            }
        }

        public CustomerIndexModel(IUserInfo currentUser, int orgId, NameItemString[] enabledMaps, Dictionary<string, string> mapCustomUrls, DBStorage stg) : base(currentUser, orgId, stg)
        {
            // Map type falls back from the user's last saved map type to the first enabled map's
            // ID, and is null when no maps are enabled.
            Map = new MapModel(enabledMaps, mapCustomUrls, true, currentUser.Settings.Get(SettingType.LastMapType) ?? enabledMaps.FirstOrDefault()?.ID);
            VirtualTrees = Extenders.Database_VirtualTree_Extenders.GetVirtualTrees<DBVirtualTreeCar, DBVirtualTreeCarItem>(stg, orgId);
            // VirtualTreeCarID stays null when the user has no saved entry for this org.
            if (currentUser.VirtualTreePelriMex.TryGetValue(orgId, out int id))
                VirtualTreeCarID = id;
        }
    }
}
