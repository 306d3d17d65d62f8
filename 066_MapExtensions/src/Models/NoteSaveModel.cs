/*
 * Writes a note edited on the client to storage. Save updates the note with this ID or, if there
 * is none, creates one with a fresh UID and creation time. It copies every field, parses SD and ED
 * as UTC, then stores the note and copies its ID back into the model.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class NoteSaveModel
    {
        public int ID { get; set; }

        public int IDCAR { get; set; }

        public string SD { get; set; }

        public string ED { get; set; }

        public string Image { get; set; }

        public string Comment { get; set; }

        public string Stage { get; set; }

        public string StageItem { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public string Address { get; set; }

        public NoteSeverity Severity { get; set; }

        public bool State { get; set; }

        public int Idx { get; set; }

        public bool Save(DBStorage stg, TimeSpan UTCOffset)
        {
            var n = stg.Notes.Find(ID);
            // Any ID that matches no note, including 0, creates a new note.
            if (n is null) n = new DBNote() { _Created = DateTime.UtcNow, UID = Guid.NewGuid() };
            n.SD = Parsers.parseDT(SD, DateTimeKind.Utc, false);
            // An empty or null ED stores no end time.
            n.ED = !string.IsNullOrEmpty(ED) ? Parsers.parseDT(ED, DateTimeKind.Utc, false) : null;
            n.IDCAR = IDCAR;
            n.Lat = Lat;
            n.Lng = Lng;
            n.Stage = Stage;
            n.Severity = Severity;
            n.Idx = Idx;
            n.Image = Image;
            n.StageItem = StageItem;
            n.Comment = Comment;
            n.State = State;
            n.Address = Address;
            // Taken before stg.Save, because saving can change n.ID. Save returns true when the
            // note still had ID 0 at this point.
            var forLog = n.ID == 0;
            stg.Save(n, true);
            ID = n.ID;
            return forLog;
        }
    }
}
