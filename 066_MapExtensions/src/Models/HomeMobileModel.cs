/*
 * Mobile home model built on the base organization snapshot that adds organization lists, map
 * choices and a playback speed. allowedOrgs and maps must be non-null, since both are enumerated
 * directly.
 */
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    public sealed class HomeMobileModel : HomeBaseModel
    {
        public AllowedOrgItem[] AllowedOrgs { get; }
        public AllowedOrgItem[] OrgList { get; }
        public string CurrentMap { get; }
        public NameItemString[] MapsEnabled { get; }
        public MobileMapName[] MapNames { get; }
        public AppButtonModel[] AppButtons { get; set; }
        public string PlayerSpeed { get; }
        public int IDG { get; set; }
        public JNode[] Nodes { get; set; }

        public HomeMobileModel(IUserInfo currentUser, int orgId, AllowedOrgItem[] allowedOrgs, NameItemString[] maps, string defaultMapID, DBStorage stg)
            : base(currentUser, orgId, stg)
        {
            AllowedOrgs = allowedOrgs;
            // AllowedOrgs keeps every organization, while this list drops those flagged
            // NotSelectable.
            OrgList = allowedOrgs.Where(p => !p.Flags.HasFlag(BCFlags.NotSelectable)).ToArray();
            var ps = currentUser.Settings.Get(SettingType.PlaySpeed, "0");
            // A null or empty stored speed becomes "0", so PlayerSpeed is never empty.
            PlayerSpeed = string.IsNullOrEmpty(ps) ? "0" : ps;
            MapsEnabled = maps;
            MapNames = maps.Select(p => new MobileMapName(p.ID, p.Name)).ToArray();
            // Falls back to defaultMapID, and to an empty string if the lookup returns null.
            CurrentMap = currentUser.Settings.Get(SettingType.DefaultMap, orgId, defaultMapID) ?? "";
        }
    }
}
