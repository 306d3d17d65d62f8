/*
 * The shared base of organisation edit models.
 */
using GarraTix.Classes;
using DBLayer;
using DBLayer.Interfaces;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    /// <summary>
    /// Update fills the map, channel and flag option lists and the current map choices. Cache,
    /// Props, Sync and CarStates are not touched by it.
    /// </summary>
    public abstract class OrgBaseEditModel
    {
        public NameItemString[] _Maps { get; set; }

        public string[] MapsVisible { get; set; }

        public NameItemString[] _VMaps { get; set; }

        public string[] VMapsUsed { get; set; }

        public NameItem[] _Channels { get; set; }

        public NameItem[] _Flags { get; set; }

        public OrgEditCacheSettings Cache { get; set; }

        public JOrgProperty[] Props { get; set; }

        public OrgSyncSettingsModel Sync { get; set; }

        public CarStateColorEditModel CarStates { get; set; }

        public void Update(ISystemParams systemParams, OrgMapSettings from)
        {
            _Channels = AutoGRAPH.Extensions.WebConsts.NotifyChannels;
            _Flags = AutoGRAPH.Extensions.WebConsts.Flags;
            // The full map list is the tile maps followed by the vector maps, while _VMaps holds
            // only the vector ones.
            _Maps = systemParams.TileMaps.Concat(systemParams.VectorMaps).ToArray();
            // A null settings object gives empty selections instead of null.
            MapsVisible = from?.Enabled ?? new string[0];
            _VMaps = systemParams.VectorMaps;
            VMapsUsed = from?.Streets ?? new string[0];
        }
    }
}
