/*
 * Holds per-user and per-organization UI settings. UserOrganizationSetting turns a dictionary of
 * raw string settings into typed, read-only values, and keeps the property defaults for any key
 * that is missing or cannot be parsed.
 */
#pragma warning disable CS1591

using System.Collections.Generic;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;

namespace Map.Extensions {
    public class UserSetting {
        /// <summary>
        /// Nullable, so an unset organization is distinct from ID 0.
        /// </summary>
        public int? LastOrganizationID { get; set; }
    }

    public class UserOrganizationSettingContainer {
    }

    public class UserOrganizationSetting {
        public string DockLayoutState { get; } = "";
        public bool CarClustering { get; }
        public bool GeoClustering { get; }
        public int GeoShowMode { get; }
        /// <summary>
        /// These default display objects apply only when the MapDisplayObjects key is missing, and
        /// a stored value replaces them entirely.
        /// </summary>
        public string[] MapDisplayObjects { get; } = new[] { "TrackLine", "TrackArrow" };
        public string[] MapShowStatuses { get; } = new string[0];
        public string CurrentMap { get; } = "osm";
        public string[] CustomSources { get; } = new string[0];
        public string[] LastCharts { get; } = new string[0];
        public Dictionary<string, string[]> StageTabs { get; } = new Dictionary<string, string[]>();
        public int HintType { get; }
        public int TreeCarMode { get; }
        public int TreeTemplateMode { get; }
        public bool TripsTimeFix { get; }
        public int HideMoreThan { get; }
        public bool PanelDragDrop { get; }
        public bool PanelTitleShow { get; }

        /// <summary>
        /// Values arrive as stored strings: lists and dictionaries are JSON, and numbers are
        /// decimal integers. Only the constructor assigns the properties, so an instance does not
        /// change after it is created.
        /// </summary>
        internal UserOrganizationSetting(Dictionary<DBLayer.SettingType, string> settings) {
            if (settings.TryGetValue(DBLayer.SettingType.DockLayoutState, out var state)) {
                // Taken as stored, even when empty.
                this.DockLayoutState = state;
            }

            if (settings.TryGetValue(SettingType.MapDisplayObjects, out var mels)) {
                // MapDisplayObjects, MapShowStatuses and CustomSources are parsed whenever their
                // key exists, with no empty-string check, unlike LastCharts and StageTabs below.
                this.MapDisplayObjects = mels.FromJson<string[]>();
            }
            if (settings.TryGetValue(SettingType.MapShowStatuses, out var mb)) {
                this.MapShowStatuses = mb.FromJson<string[]>();
            }
            // An empty stored map name keeps the osm default.
            if (settings.TryGetValue(SettingType.CurrentMap, out var str) && !string.IsNullOrEmpty(str)) {
                this.CurrentMap = str;
            }
            if (settings.TryGetValue(SettingType.CustomSources, out var custom)) {
                this.CustomSources = custom.FromJson<string[]>();
            }

            if (settings.TryGetValue(SettingType.CarClustering, out var hc) && int.TryParse(hc, out var cc)) {
                // Flags are stored as integers, and any positive number means true: "1" or "2"
                // gives true, "0" or "-1" gives false, and text that int.TryParse rejects leaves
                // the default false.
                this.CarClustering = cc > 0;
            }
            if (settings.TryGetValue(SettingType.GeoClustering, out var hg) && int.TryParse(hg, out var cg)) {
                this.GeoClustering = cg > 0;
            }
            if (settings.TryGetValue(SettingType.GeoShowMode, out var gs) && int.TryParse(gs, out var csm)) {
                // Integer modes keep their default of 0 when the stored text does not parse.
                this.GeoShowMode = csm;
            }

            // LastCharts and StageTabs are parsed only from non-empty text; otherwise the empty
            // defaults remain.
            if (settings.TryGetValue(SettingType.LastCharts, out var last) && !string.IsNullOrEmpty(last)) {
                this.LastCharts = last.FromJson<string[]>();
            }
            if (settings.TryGetValue(SettingType.StageTabs, out var readyTabs) && !string.IsNullOrEmpty(readyTabs)) {
                this.StageTabs = readyTabs.FromJson<Dictionary<string, string[]>>();
            }

            if (settings.TryGetValue(SettingType.HintType, out var ht) && int.TryParse(ht, out var hi)) {
                this.HintType = hi;
            }
            if (settings.TryGetValue(SettingType.TreeCarMode, out var ht2) && int.TryParse(ht2, out var hi2)) {
                this.TreeCarMode = hi2;
            }
            if (settings.TryGetValue(SettingType.TreeTemplateMode, out var ht3) && int.TryParse(ht3, out var hi3)) {
                this.TreeTemplateMode = hi3;
            }
            if (settings.TryGetValue(SettingType.TripsTimeFix, out var ht4) && int.TryParse(ht4, out var hi4)) {
                this.TripsTimeFix = hi4 > 0;
            }
            if (settings.TryGetValue(SettingType.HideMoreThan, out var ht5) && int.TryParse(ht5, out var hi5)) {
                this.HideMoreThan = hi5;
            }
            if (settings.TryGetValue(SettingType.DragDropPanel, out var ht6) && int.TryParse(ht6, out var hi6)) {
                this.PanelDragDrop = hi6 > 0;
            }
            if (settings.TryGetValue(SettingType.PanelTitleBarVisibility, out var ht7) && int.TryParse(ht7, out var hi7)) {
                this.PanelTitleShow = hi7 > 0;
            }
        }
    }
}
