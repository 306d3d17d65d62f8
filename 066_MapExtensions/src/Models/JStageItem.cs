/*
 * Builds the rows of a trip stage for the client. JStageItem turns one stage entry into times
 * relative to the trip start, formatted values, a distance, and a label with local times. When a
 * matching track status is found, it adds that status's description, image, colour and the map
 * coordinates of the row's start and end. It may also attach the first local note that falls
 * inside the row. updateStatus fills the status fields and expects Label to exist already.
 * JStageItemLabel and JStageItemNote are the serialized label and note shapes.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Map.Extensions.Models
{
    public class JStageItemLabel
    {
        /// <summary>
        /// Номер по порядку
        /// </summary>
        public string Index { get; set; }
        /// <summary>
        /// Время начала
        /// </summary>
        public string SD { get; set; }
        /// <summary>
        /// Время конца
        /// </summary>
        public string ED { get; set; }
        /// <summary>
        /// Продолжительность
        /// </summary>
        public string Duration { get; set; }
        /// <summary>
        /// Тип статуса 0 - простой 1 - расширенный
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// Цвет статуса
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// Координаты GPS
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// Координаты GPS
        /// </summary>
        public double Lng { get; set; }
        [Obsolete("ONLY FOR DESERIALIZE")]
        public JStageItemLabel() { }
        /// <summary>
        /// Type, Color, Lat and Lng stay at their defaults here and are filled by
        /// JStageItem.updateStatus when a status is found.
        /// </summary>
        internal JStageItemLabel(int index, string duration, string sd, string ed)
        {
            Index = index.ToString(); SD = sd; ED = ed; Duration = duration;
        }
    }
    /// <summary>
    /// Локальная заметка Этапа
    /// </summary>
    public class JStageItemNote
    {
        /// <summary>
        /// id заметки
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Статус заметки 1-5
        /// </summary>
        public int S { get; set; }
        /// <summary>
        /// Комментарий (Опционально)
        /// </summary>
        public string T { get; set; }
        /// <summary>
        /// Hex формат (html) (Опционально)
        /// </summary>
        public string C { get; set; }
        [Obsolete("ONLY FOR SERIALIZATION")]
        public JStageItemNote() { }
        public JStageItemNote(DBNote from)
        {
            // A null comment or colour becomes an empty string; S is the numeric value of the
            // severity enum.
            ID = from.ID; S = (int)from.Severity; T = from.Comment ?? "";C = from.Color ?? "";
        }
    }
    /// <summary>
    /// Последовательность строк Статуса
    /// </summary>
    public sealed class JStageItem
    {
        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Номер по порядку
        /// </summary>
        public string IndexDesc { get; set; }
        /// <summary>
        /// Статус простоя
        /// </summary>
        public bool IsOff { get; set; }
        /// <summary>
        /// Имя статуса
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// Путь к картинке
        /// </summary>
        public string Image { get; set; } = "";
        /// <summary>
        /// Изображение отсутствует
        /// </summary>
        public bool ImageEmpty { get; set; }
        /// <summary>
        /// Время начала
        /// </summary>
        public int From { get; set; }
        /// <summary>
        /// Время конца
        /// </summary>
        public int To { get; set; }
        /// <summary>
        /// Продолжительность (в секундах)
        /// </summary>
        public string Duration { get; set; }
        /// <summary>
        /// Значения
        /// </summary>
        public object[] Values { get; set; }
        /// <summary>
        /// Временная метка
        /// </summary>
        public JStageItemLabel Label { get; set; }
        /// <summary>
        /// Массив координат, описывающих строку статуса с двух сторон
        /// </summary>
        public double[][] C { get; set; }
        /// <summary>
        /// Время включения СТАТУСА СЕРВЕРНОЕ
        /// </summary>
        public DateTime D1 { get; set; }
        /// <summary>
        /// Время выключения СТАТУСА СЕРВЕРНОЕ
        /// </summary>
        public DateTime D2 { get; set; }
        /// <summary>
        /// Дистанция, совершенная за время строки статуса, в метрах
        /// </summary>
        public int D { get; set; }
        /// <summary>
        ///  Локальная заметка (Опционально)
        /// </summary>
        public JStageItemNote N { get; set; }
        /// <summary>
        ///  Дополнительные данные, которыми можно обогатить ответ
        /// </summary>
        public Dictionary<string, object> Tag { get; set; }
        [Obsolete("ONLY FOR SERIALIZATION")]
        public JStageItem() { }
        internal JStageItem(string stageName, TripInitParms tip, TrackStatusesInfo tsi, StageArrays stageArrays, int stageItemIndex, DateTime tripSDUTC, AddressBaseAga2.SettingsFindAddressCollection addrBase, DBNote[] notes)
        {
            var item = stageArrays.stagesInfoArray[stageItemIndex];
            var vls = TripStageExtenders.ConvertColumnValues(stageArrays.stage, stageItemIndex);
            // From and To are whole seconds since the trip start, truncated toward zero, so a row
            // starting 90.7 s after the trip start gets 90.
            From = (int)item.startDateTime.Subtract(tripSDUTC).TotalSeconds;
            To = (int)item.endDateTime.Subtract(tripSDUTC).TotalSeconds;
            IsOff = item.Status == 0;
            Duration = item.endDateTime.Subtract(item.startDateTime).ToCustomString(tip.commonFields);
            Index = item.index; IndexDesc = item.index.ToString();
            Values = TripStageExtenders.ConvertValues(stageArrays.stage, tip, addrBase, stageItemIndex);
            D1 = DateTime.SpecifyKind(item.startDateTime, DateTimeKind.Utc);
            D2 = DateTime.SpecifyKind(item.endDateTime, DateTimeKind.Utc);
            // The distance column value must be a boxed double because the cast unboxes it; it is
            // scaled by 1000 and truncated, so 1.2345 gives 1234, and without a valid distance
            // parameter D is 0.
            D = tip.parmDistance.IsValid() ? (int)(((double)vls[tip.parmDistance.creationIndex]) * 1000.0) : 0;
            // Label times are the UTC start and end shifted by the trip's offset and then
            // formatted; Label must be built here because updateStatus below writes its colour,
            // type and coordinates.
            Label = new JStageItemLabel(Index, Duration, tip.dataViewerFormatters.ToCustomString(D1.Add(tip.UTCOffset)), tip.dataViewerFormatters.ToCustomString(D2.Add(tip.UTCOffset)));
            TrackStatuses status = null;
            if (tsi != null)
            {
                if (tsi.trackStatuses != null)
                {
                    // Positive status values are 1-based indexes into trackStatuses, so value 3
                    // selects element 2 and a value beyond the array yields no status; zero or
                    // negative values take the first status whose onState is false.
                    if (item.Status > 0)
                    { status = item.Status - 1 < tsi.trackStatuses.Length ? tsi.trackStatuses[item.Status - 1] : null; }
                    else
                    { status = tsi.trackStatuses.FirstOrDefault(s => !s.onState); }
                }
                if (status != null)
                {
                    // Array.BinarySearch returns the bitwise complement of the insertion point on
                    // a miss, and Math.Abs of that is the insertion point plus one, so a miss just
                    // before element 3 yields 4. Exact hits return the index itself, and
                    // updateStatus clamps indexes past the end to the last point.
                    var idxs = Math.Abs(Array.BinarySearch(tip.points, new TrackPoint { udt = item.startDateTime }, tip.trackPointComparer));
                    var idxe = Math.Abs(Array.BinarySearch(tip.points, new TrackPoint { udt = item.endDateTime }, tip.trackPointComparer));
                    updateStatus(status, tsi.statusListType, item.Status, tip, idxs, idxe);
                }
            }
            // Rows without a status description get an em space as State rather than empty text.
            if (string.IsNullOrEmpty(State))
            { State = "\u2003"; }
            if (status != null)
            {
                // Only rows with a resolved status look for a note, so notes must not be null
                // here; the first note whose start lies in [start, end) of this row and whose
                // stage matches is used.
                var note = notes.FirstOrDefault(p => item.startDateTime <= p.SD && p.SD < item.endDateTime && p.Stage == stageName);
                if (note != null)
                { N = new JStageItemNote(note); }
            }
        }
        /// <summary>
        /// Fills State, Image, and the label's colour, type and coordinates from the resolved
        /// status; tpStart and tpEnd are indexes into tip.points as produced by the searches in the
        /// constructor.
        /// </summary>
        private void updateStatus(TrackStatuses status, StatusesDefinedType statusesDefinedType, int statusValue
            , TripInitParms tip, int tpStart, int tpEnd)
        {
            State = status.description;
            if (statusesDefinedType == StatusesDefinedType.RouteType)
            {
                // Route-type rows take their image from the trip parameters for this status value
                // and append its colour after a slash; if none is found, Image keeps its empty
                // default.
                var objectImage = tip.GetImage(StatusesDefinedType.RouteType, statusValue);
                if (objectImage != null)
                { Image = objectImage.img.FormatImageName() + "/" + objectImage.color; }
            }
            else
            { Image = status.imageNames?.FirstOrDefault().FormatImageName(); }
            // An empty image from either branch falls back to the placeholder and is marked empty.
            if (string.IsNullOrEmpty(Image))
            {
                Image = "Empty.png";
                ImageEmpty = true;
            }
            Label.Color = ColorTranslator.ToHtml(status.color);
            // A status with no nested statuses is simple; otherwise it is extended.
            Label.Type = status.statuses == null ? (int)StateType.Simple : (int)StateType.Extended;
            // A negative index or an empty point array gives the default point, and an index at or
            // past the end takes the last point.
            TrackPoint pointS = tpStart < 0 || tip.points.Length == 0
                ? default(TrackPoint) : tpStart < tip.points.Length
                ? tip.points[tpStart] : tip.points[tip.points.Length - 1];
            TrackPoint pointE = tpEnd < 0 || tip.points.Length == 0
                ? default(TrackPoint) : tpEnd < tip.points.Length
                ? tip.points[tpEnd] : tip.points[tip.points.Length - 1];
            // Label coordinates are set only from a non-empty start point and are rounded to seven
            // decimals.
            if (!pointS.coordinates.Equals(Coordinates.Empty))
            {
                Label.Lat = Math.Round(pointS.coordinates.latitude, 7);
                Label.Lng = Math.Round(pointS.coordinates.longitude, 7);
            }
            // C always has two entries, start then end, each either [latitude, longitude] or null
            // when that point's coordinates are empty.
            C = new[] {
                pointS.coordinates.Equals(Coordinates.Empty)? null : new []{ Math.Round(pointS.coordinates.latitude, 7), Math.Round(pointS.coordinates.longitude, 7) }
                , pointE.coordinates.Equals(Coordinates.Empty)? null :new []{ Math.Round(pointE.coordinates.latitude, 7), Math.Round(pointE.coordinates.longitude, 7) }
            };
        }
    }
}
