/*
 * Holds the per-car state a map view draws: identifiers, colors, route, ellipse, marker and label
 * text. The main constructor stores its arguments. When view properties are given, it also derives
 * colors, the ellipse and other settings from them. It ends by setting the marker from the
 * record's first track point and caching the label. The copy constructor copies every field,
 * including the cached label, and shares arrays and references with the source.
 */
using GarraTix.UI;
using GarraTix;
using GarraTix.Extenders;
using JallaDex.UI;
using GeoClasses;
using System;
using System.Drawing;
using System.Linq;

namespace JallaDex.UI {
    /// <summary>
    /// コンソール側で扱われる車両情報を要素として持つクラス
    /// </summary>
    public class CarInfoForMap {
        internal CarPosition? Record;
        internal GarraTix.UI.ImageProperties[]? Images;
        internal Image[]? Photos;
        /// <summary>
        /// 現在の別名情報
        /// </summary>
        internal string? Alias;
        internal bool IsHighlighted;
        internal Guid CarGuid;
        internal Guid DriverGuid;
        internal Guid DeviceGuid;
        internal Guid DeviceID => DeviceGuid;
        /// <summary>
        /// Used in the label only when Number is null; values below zero leave the suffix empty.
        /// </summary>
        internal int timetable_color;
        internal object? Number;
        internal Color BaseColor;
        internal Color TextColor;
        internal Color ShadeColor;
        internal Color GlowColor;
        internal Color AccentColor;
        /// <summary>
        /// 位置情報の配列。
        /// </summary>
        internal IntermediateCoordinates[]? Route;
        internal double[]? Distances;
        internal MapMarker? Marker;
        /// <summary>
        /// 稼働範囲.
        /// </summary>
        internal double WorkZone;
        /// <summary>
        /// タイムゾーン情報
        /// </summary>
        internal TimeZoneInfo? TimeZone;
        /// <summary>
        /// 楕円の位置情報
        /// </summary>
        internal IntermediateCoordinates Position;
        /// <summary>
        /// 表示文字列
        /// </summary>
        internal string? Caption;
        internal bool IsBlinking;
        internal bool IsActive;
        private string? displayText;
        private string? displaySuffix;
        /// <summary>
        /// Stays -1 until ApplyColorScheme runs, and the main constructor also passes -1 there.
        /// </summary>
        internal int Layer = -1;

        internal CarInfoForMap(CarPosition? ams, ViewProperties? vp, bool is_alias, Guid bd, Guid td, Guid rrs, int tc, string? dispName, GarraTix.Coordinates[]? ac, double[]? direct_list, Image[]? images, bool isSmooth) {
            IsHighlighted = is_alias;
            CarGuid = bd;
            DriverGuid = td;
            DeviceGuid = rrs;
            timetable_color = tc;
            Caption = dispName;
            Record = ams;
            // Null or empty coordinates leave Route null here, so readers must handle a missing
            // route.
            BuildRoute(ac);
            Distances = direct_list;
            Photos = images;
            IsActive = isSmooth;
            // Without view properties, Alias and Number stay null and colors stay default, so the
            // label comes only from Caption and timetable_color.
            if (vp != null) {
                IsBlinking = vp.blinking;
                TimeZone = vp.timeZone;
                Images = MapOverlayBase.ToUiImageProperties(vp.images);
                Alias = vp.alias;
                WorkZone = vp.workZone;
                Number = vp.description;
                ApplyColorScheme(vp.cursorColor, -1);
                // Runs after Record and WorkZone are set, because it reads both to build the
                // ellipse.
                UpdatePosition();
            } else {
                TimeZone = TimeZoneInfo.Local;
            }
            SetMarker(null);
            // Must come last: it reads Alias, Caption, Number and timetable_color, all assigned
            // above.
            UpdateDisplayText();
        }
        /// <summary>
        /// Arrays, images, marker and record are shared with the source, so changing their contents
        /// affects both copies; the cached label is copied rather than rebuilt.
        /// </summary>
        internal CarInfoForMap(CarInfoForMap info) {
            Images = info.Images;
            Alias = info.Alias;
            IsHighlighted = info.IsHighlighted;
            CarGuid = info.CarGuid;
            DriverGuid = info.DriverGuid;
            DeviceGuid = info.DeviceGuid;
            timetable_color = info.timetable_color;
            Record = info.Record;
            Layer = info.Layer;
            BaseColor = info.BaseColor;
            TextColor = info.TextColor;
            ShadeColor = info.ShadeColor;
            GlowColor = info.GlowColor;
            AccentColor = info.AccentColor;
            Route = info.Route;
            Distances = info.Distances;
            WorkZone = info.WorkZone;
            TimeZone = info.TimeZone;
            Position = info.Position;
            Photos = info.Photos;
            Marker = info.Marker;
            Caption = info.Caption;
            Number = info.Number;
            displayText = info.displayText;
            displaySuffix = info.displaySuffix;
            IsBlinking = info.IsBlinking;
            IsActive = info.IsActive;
        }
        internal void BuildRoute(GarraTix.Coordinates[]? coordinates) {
            if (coordinates == null) {
                return;
            }
            if (coordinates.Length == 0) {
                return;
            }
            // Replaces any previous route, and each element is filled in place from the matching
            // latitude and longitude.
            this.Route = new IntermediateCoordinates[coordinates.Length];
            for (var i = 0; i < coordinates.Length; i++) {
                this.Route[i].SetIntermediateCoordinates(coordinates[i].latitude, coordinates[i].longitude);
            }
        }
        /// <summary>
        /// 表示の楕円情報を更新
        /// </summary>
        internal void UpdatePosition() {
            // A zero or negative WorkZone or a missing record marks the ellipse not ready instead
            // of computing it; for example, WorkZone 0 gives IsReady false.
            bool b = WorkZone > 0 && Record != null;
            if (b) {
                Mathematics.AxesEllipse(Record!.Position.Latitude, Record.Position.Longitude, WorkZone, ref Position);
            } else {
                Position.IsReady = false;
            }
        }
        internal void SetMarker(LocationRecord? o) {
            if (o != null) {
                GarraTix.Coordinates coordinates = o.Position;
                Marker = new MapMarker(coordinates.latitude, coordinates.longitude, o.Timestamp, o.Color, o.Accuracy);
                return;
            }
            // With no explicit record, the marker falls back to the first track point; a null or
            // empty list clears it.
            if (Record == null || Record.Trip == null || Record.Trip.trackPoints == null || Record.Trip.trackPoints.Length == 0) {
                Marker = null;
                return;
            }
            TrackPoint trackPoint = Record.Trip.trackPoints[0];
            Marker = new MapMarker(trackPoint.coordinates!.latitude, trackPoint.coordinates.longitude, trackPoint.udt, trackPoint.cursorColor, trackPoint.run);
        }
        /// <summary>
        /// The suffix is non-empty only when the label came from timetable_color, so with Alias or
        /// Number both modes return the same text.
        /// </summary>
        internal string GetDisplayText(bool isBothMode) {
            return isBothMode ? displayText + displaySuffix : displayText;
        }
        /// <summary>
        /// Keeps colors, ids, caption and the cached label, so ToString still works after a reset.
        /// </summary>
        internal void Reset() {
            Marker = null;
            Record = null;
            Route = null;
            Distances = null;
            Photos = null;
        }

        private void UpdateDisplayText() {
            // A non-blank alias overrides everything else and leaves no suffix.
            if (!string.IsNullOrWhiteSpace(Alias)) {
                displayText = Alias;
                displaySuffix = string.Empty;
                return;
            }
            string addStr = string.Empty;
            string start_str = string.IsNullOrWhiteSpace(Caption) ? string.Empty : Caption;
            // Number joins Caption through a looked-up separator, so Caption "A" and Number 7 give
            // "A", separator, "7", and timetable_color is ignored.
            if (Number != null) {
                if (start_str.Length > 0) {
                    start_str = start_str + StringTable.Lookup(17195) + Number.ToString();
                } else {
                    start_str = Number.ToString();
                }
            } else {
                // With no Number, timetable_color goes into the suffix instead, formatted by a
                // looked-up format string and preceded by the separator only when a caption
                // exists.
                if (timetable_color > -1) {
                    if (start_str.Length > 0) {
                        addStr = StringTable.Lookup(17195) + timetable_color.ToString(StringTable.Lookup(17199));
                    } else {
                        addStr = timetable_color.ToString(StringTable.Lookup(17199));
                    }
                }
            }
            displayText = start_str;
            displaySuffix = addStr;
        }

        /// <summary>
        /// 色情報等の登録
        /// </summary>
        /// <param name="cursorColor"></param>
        /// <param name="layer"></param>
        internal void ApplyColorScheme(Color cursorColor, int layer) {
            this.Layer = layer;
            BaseColor = cursorColor;
            // The weights sum to 100, so b ranges from 0 to 25500 against a threshold of 12800.
            // White (255,255,255) gives 25500 and black text, pure red gives 7650 and white text,
            // and gray 128 gives exactly 12800, which is not above the threshold, so it also gets
            // white text.
            int b = 30 * cursorColor.R + 59 * cursorColor.G + 11 * cursorColor.B;
            TextColor = b > 50 * 256 ? Color.Black : Color.White;
            // Accent and glow are the same color at alpha 100 and 30 out of 255.
            AccentColor = Color.FromArgb(100, cursorColor);
            ShadeColor = cursorColor.mixedColor(Color.Black, 50);
            GlowColor = Color.FromArgb(30, cursorColor);
        }
        /// <summary>
        /// Always includes the suffix.
        /// </summary>
        public override string ToString() {
            return GetDisplayText(true);
        }
    }
}
