/*
 * Builds the edit view of a stored note. Item keeps the raw UTC times in compact form, so they can
 * go back unchanged through NoteSaveModel.Save. The outer SD and ED hold the same times shifted by
 * the user's offset, for display only.
 */
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;

namespace Map.Extensions.Models
{
    public class NoteEditModel
    {
        public NoteSaveModel Item { get; set; }

        public string CarName { get; set; }

        public string SD { get; set; }

        public string ED { get; set; }

        public NoteEditModel(DBNote from, TimeSpan UTCOffset, string carName)
        {
            Item = new NoteSaveModel()
            {
                ID = from.ID,
                IDCAR = from.IDCAR,
                Address = from.Address ?? "",
                Comment = from.Comment ?? "",
                Idx = from.Idx,
                Image = from.Image ?? "",
                Lat = from.Lat,
                Lng = from.Lng,
                Severity = from.Severity,
                State = from.State,
                Stage = from.Stage ?? "",
                StageItem = from.StageItem ?? "",
                SD = from.SD.ToString("yyyyMMdd-HHmmss"),
                ED = from.ED is null ? "" : from.ED.Value.ToString("yyyyMMdd-HHmmss")
            };
            // Unlike Item.SD, this is shifted by UTCOffset and formatted with the shared date-time
            // format.
            SD = from.SD.Add(UTCOffset).ToString(Common.FMT_DateTime);
            ED = from.ED is null ? "" : from.ED.Value.Add(UTCOffset).ToString(Common.FMT_DateTime);
            CarName = carName;
        }
    }
}
