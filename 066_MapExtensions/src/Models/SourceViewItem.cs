/*
 * Maps an external source record to a read-only view row with its state, type, link, icon, style
 * flag, update period and last update time shifted by the offset.
 */
using GarraTix.Classes;

using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;

using DBLayer;

using System;

namespace Map.Extensions.Models
{
    public class SourceViewItem : NameItem
    {
        public bool State { get; }
        public bool IsPublic { get; }
        public bool Styling { get; }
        public string Icon { get; }
        public string Type { get; }
        public string Comment { get; }
        public string Url { get; }
        public string LastUpdated { get; }
        public int UpdatePeriod { get; }

        public SourceViewItem(DBExtSource p, TimeSpan UTCOffset) : base(p.ID, p.Name)
        {
            ID = p.ID;
            State = p.State;
            Type = p.IDT.ToString();
            Name = p.Name;
            Url = p.Url;
            Comment = p.Comment ?? "";
            UpdatePeriod = p.UpdatePeriod;
            Icon = p.Icon;
            // Styling is on when either of the two style flags is set.
            Styling = p.ForceStyle || p.NonExistStyle;
            // A source with no last update time gives an empty string instead of a formatted time.
            LastUpdated = (p.LastUpdated?.Add(UTCOffset))?.ToShortDateTimeString() ?? "";
            IsPublic = p.IsPublic;
        }
    }
}
