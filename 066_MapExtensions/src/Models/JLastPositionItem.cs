/*
 * Builds the JSON-facing models for a map view: a snapshot of last vehicle positions with a
 * creation stamp, per-status column values, rule log entries with a time window around each event,
 * and map notes. Status values are normalized by fixType, which unwraps SwitchPrm wrappers
 * according to how the statuses are defined, and reduces Quadro<Guid> and Location values to plain
 * values. JMapNoteItem.Load first decides from the user's rights whether they see no notes, only
 * their own notes, or public plus own notes. It then filters by an overlapping date range
 * converted to UTC and projects each row with its user loaded. Display times are shifted by a
 * caller-supplied UTC offset.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Shared;

namespace Map.Extensions.Models
{
    public sealed class LastPositionsModel
    {
        /// <summary>
        /// Defaults to the UTC tick count at the moment the object is created, so each snapshot
        /// carries its own creation time.
        /// </summary>
        [JsonProperty("stamp")]
        public long Stamp { get; set; } = DateTime.UtcNow.Ticks;
        /// <summary>
        /// Has no JsonProperty attribute, so Json.NET writes it under its property name as is,
        /// unlike the lower-case stamp and items.
        /// </summary>
        public NameItem[] Groups { get; set; }

        [JsonProperty("items")]
        public JCarPosition[] Items { get; set; }

        /// <summary>
        /// With the error flag set, any direct call to this constructor fails to compile, so code
        /// must use the two-argument constructor.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public LastPositionsModel()
        {
        }

        public LastPositionsModel(JCarPosition[] items, NameItem[] groups)
        {
            Items = items;
            Groups = groups;
        }
    }

    public sealed class LastPositionStatus
    {
        public string parmName { get; set; }
        public string parmAlias { get; set; }
        public int addValueType { get; set; }
        public object value { get; set; }

        public string name { get; set; }
        public string image { get; set; }
        public string color { get; set; }
        public string description { get; set; }
        public bool descVisible { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public LastPositionStatus()
        {
        }
        
        /// <summary>
        /// Takes the display name from the status info caption and the parameter identity from the
        /// band. The formatter is needed only when the value turns out to be a Location.
        /// </summary>
        internal LastPositionStatus(StatusColumnItem band, DevPrmAddStatusInfo si, string statusDescription, string imageName, string color, object value, 
            IDataViewerFormatters dvf)
        {
            name = si.caption;
            this.parmName = band.Name;
            this.parmAlias = band.Alias;
            this.addValueType = (int)band.AddValueType;
            this.description = statusDescription;
            this.image = imageName;
            this.color = color;
            this.value = fixType(si, value, dvf); 
        }

        /// <summary>
        /// The With* definition types always unwrap a SwitchPrm to its raw value. Status,
        /// StatusOrDefault and WithCommands return the switch's status when any statuses are
        /// defined, and otherwise unwrap it. Recursion lets a nested wrapper or a Quadro inside be
        /// reduced too. For example, Status with hasStatuses and hasStatusesWithImage both false,
        /// and a SwitchPrm holding a Quadro&lt;Guid&gt;, yields that Quadro's q1.
        /// </summary>
        private object fixType(DevPrmAddStatusInfo si, object o, IDataViewerFormatters dvf)
        {
            switch (si.onStatusesDefined)
            {
                case StatusesDefinedType.WithStatusOrDefault:
                case StatusesDefinedType.WithStatusIndication:
                case StatusesDefinedType.WithStatus:
                case StatusesDefinedType.WithStatusOrDefaultIcon:
                    if (o is SwitchPrm sp)
                        return fixType(si, sp.value, dvf);
                    break;
                case StatusesDefinedType.StatusOrDefault:
                case StatusesDefinedType.Status:
                case StatusesDefinedType.WithCommands:
                    if ((o is SwitchPrm sp1))
                        return (si.hasStatuses || si.hasStatusesWithImage) ? sp1.status : fixType(si, sp1.value, dvf); 
                    break;          
            }
                
            // Only the first component of the Quadro is kept as the value.
            if (o is Quadro<Guid>)
            {
                var q = (Quadro<Guid>) o;
                return q.q1;
            }
            // Locations become text through the supplied formatter, so dvf must not be null for
            // location values.
            if (o is Location)
            {
                Location l = (Location) o;
                return dvf.ToCustomString(l);
            }
            return o;
        }
    }
    public class JLogItem
    {
        

        public int ID { get; }
        public int IDCAR { get; }
        public double Lat { get; }
        public double Lng { get; }
        public DateTime DT { get; }
        public int Offset { get; }
        public string SD { get; }
        public string ED { get; }
        /// <summary>
        /// DT stays in UTC, while SD and ED are local-time window bounds at minute precision.
        /// Example: DTEvent 10:00 UTC, UTCOffset +3h and tsPERIOD 30 min give a local time of
        /// 13:00, SD "…-1230", ED "…-1330" and Offset 1800000.
        /// </summary>
        public JLogItem(DBMRuleLog item, TimeSpan tsPERIOD, TimeSpan UTCOffset)
        {
            ID = item.ID;
            IDCAR = item.IDCAR;
            Lat = item.Lat;
            Lng = item.Lng;
            DT = item.DTEvent;
            Offset = (int)tsPERIOD.TotalMilliseconds;

            var DTREAL = item.DTEvent.Add(UTCOffset);
            SD = DTREAL.Subtract(tsPERIOD).ToString("yyyyMMdd-HHmm");
            ED = DTREAL.Add(tsPERIOD).ToString("yyyyMMdd-HHmm");
        }
    }

    public class JMapNoteItem
    {
        public int ID { get; set; }
        public string SD { get; set; }
        public string ST { get; set; }
        public string ED { get; set; }
        public string ET { get; set; }
        public string Comment { get; set; }
        public string Image { get; set; }
        public string UserName { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public string Address { get; set; }
        public bool IsPublic { get; set; }
        public DateTime _SD { get; set; }
        public DateTime _ED { get; set; }
        public DateTime Create { get; set; }
        public DateTime Update { get; set; }
        public string UpdateDate { get; set; }
        public string UpdateTime { get; set; }

        /// <summary>
        /// ED and ET stay null for a note without an end. _ED falls back to the start, so
        /// open-ended notes still have a usable end. _SD and _ED are not shifted by the offset.
        /// </summary>
        public JMapNoteItem(DBMapNote p, TimeSpan utcoffset, IUrlFactory urlFactory)
        {
            ID = p.ID;
            SD = p.SD.Add(utcoffset).ToShortDateString();
            ST = p.SD.Add(utcoffset).ToShortTimeString();
            ED = p.ED?.Add(utcoffset).ToShortDateString();
            ET = p.ED?.Add(utcoffset).ToShortTimeString();
            Lat = p.Lat;
            Lng = p.Lng;
            IsPublic = p.IsPublic;
            _SD = p.SD;
            _ED = p.ED ?? p.SD;
            Comment = p.Comment;
            Create = p._Created.Add(utcoffset);
            Update = p._Updated.Add(utcoffset);
            UpdateDate = p._Updated.Add(utcoffset).ToShortDateString();
            UpdateTime = p._Updated.Add(utcoffset).ToShortTimeString();
            Image = String.IsNullOrEmpty(p.Image) ? "" : urlFactory.GeofenceIcons + p.Image;
            // Appends the full name in parentheses unless it is empty or already contains "(". For
            // example, login "u1" with FIO "X" becomes "u1 (X)".
            UserName = p.User == null ? "" : p.User.Login + (String.IsNullOrEmpty(p.User.FIO) || p.User.FIO.Contains("(") ? "" : " (" + p.User.FIO + ")");
            Address = String.IsNullOrEmpty(p.Address) ? "" : p.Address;
        }

        public static JMapNoteItem[] Load(DBStorage stg, int idorg, string sd, string ed, IUrlFactory urlFactory, 
            DBLayer.Interfaces.IUserInfo CurrentUser,
            TimeSpan UTCOffset)
        {
            // The global right sees every note of the org. The org read-write right sees public
            // notes plus the user's own notes. The owned-only right sees just the user's own
            // notes. Without any of these, the result is an empty array.
            bool full = CurrentUser.HasGlobalRight(RoleRights.MAPNOTES_GLOBAL_READ_WRITE);
            bool owned = false;
            if (!full)
            {
                if (CurrentUser.AllowedOrg(RoleRights.MAPNOTES_GLOBAL_READ_WRITE_FORORG, idorg) == null)
                {
                    if (CurrentUser.AllowedOrg(RoleRights.MAPNOTES_GLOBAL_READ_OWNED_FORORG, idorg) != null)
                        owned = true;
                    else
                        return new JMapNoteItem[] { };
                }
            }

            var query = stg.MapNotes.Where(p => p.IDC == idorg);
            if (!full)
            {
                if (owned)
                    query = query.Where(p => p.IDUSER == CurrentUser.ID);
                else
                    query = query.Where(p => p.IsPublic || p.IDUSER == CurrentUser.ID);
            }

            // The bounds arrive as local-time text and are shifted back by the offset so they
            // compare with the UTC values in storage.
            DateTime? SD = string.IsNullOrEmpty(sd) ? null : Parsers.parseDT(sd, DateTimeKind.Utc, false).Subtract(UTCOffset);
            DateTime? ED = string.IsNullOrEmpty(ed) ? null : Parsers.parseDT(ed, DateTimeKind.Utc, false).Subtract(UTCOffset);
            // Keeps notes that start at or after SD, or that started earlier but end at or after
            // SD or have no end.
            if (SD.HasValue)
                query = query.Where(p =>
                    (p.SD >= SD) ||
                    ((p.SD < SD || p.SD == null) && (p.ED >= SD || p.ED == null))
                );

            if (ED.HasValue)
            {
                // A reversed range returns null rather than an empty array, so callers must handle
                // null.
                if (SD.HasValue && SD > ED)
                    return null;
                query = query.Where(p =>
                    (p.ED <= ED) ||
                    ((p.ED > ED || p.ED == null) && (p.SD <= ED || p.SD == null)));
            }

            // The first ToArray runs the query, so the constructor and its formatting run in
            // memory rather than in the database.
            return query
                .Include(p => p.User)
                .ToArray()
                .Select(p => new JMapNoteItem(p, UTCOffset, urlFactory))
                .ToArray();
        }
    }
}
