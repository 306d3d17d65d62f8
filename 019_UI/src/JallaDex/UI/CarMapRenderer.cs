// The map view's cars layer (in no file), written from its callers in the map view and panel: it holds the cars the
// panel shows and the selected one, draws each car at its position as a marker with its heading and caption (the
// selected car highlighted, a car's track marker where the track player put it), and keeps the panel's car settings.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarraTix;
using GeoClasses;

namespace JallaDex.UI
{
    internal class CarMapRenderer : MapOverlayBase
    {
        private CarInfoForMap[] cars;
        private string pointInfo;

        /// <summary>The car the view follows and reports on.</summary>
        internal CarInfoForMap selectedCar;
        internal DrawModeCar drawMode = DrawModeCar.Normal;
        internal bool showLabels = true;
        internal ModeViewVehicle viewMode;
        /// <summary>Whether the cars' edges (their group's outline) are drawn.</summary>
        internal bool hasEdges;
        internal bool AutoRefresh;
        internal bool TimerActive;
        internal bool IsOnline;

        internal string StopTitle = string.Empty;
        internal string SpeedUnitTitle = string.Empty;
        internal string ToTitle = string.Empty;
        internal string AfterTitle = string.Empty;
        internal string DistanceUnitTitle = string.Empty;

        // The panel's car settings (setModuleIndividual), as the panel sets them: the cursor colour,
        // the trail and selection cursors, the caption size, heading arrows, image rotation, the selected image and
        // its offset, moving-only display and its time, the trail time, statuses and serial numbers shown.
        internal Color CursorColor = Color.Red;
        internal int TrailCursorIndex, SelectCursorIndex, CaptionSize = 8, SelectedImageIndex, ImageOffsetIndex, MovingTime, TrailTime;
        internal bool ShowDirection = true, RotateImage, ShowMoving, ShowOnlyMoving, ShowStatuses, ShowSerialNumbers;
        /// <summary>The selected car's report is open (cleared when the car changes).</summary>
        internal bool ReportOpen;

        internal CarInfoForMap SelectedCar => selectedCar;
        internal CarInfoForMap CurrentCar => selectedCar;
        internal CarInfoForMap CarInfo => selectedCar;
        internal DrawModeCar DrawMode { get => drawMode; set => drawMode = value; }

        /// <summary>The cars to show and the selected one (null clears the layer).</summary>
        internal void SetInfo(CarInfoForMap[] carsToShow, CarInfoForMap car)
        {
            cars = carsToShow;
            if (selectedCar == null || car == null || selectedCar.CarGuid != car.CarGuid)
                ReportOpen = false;
            selectedCar = car;
            pointInfo = null;
        }

        internal Guid GetFirstCarGuid()
        {
            return cars != null && cars.Length != 0 ? cars[0].CarGuid : Guid.Empty;
        }

        /// <summary>The text shown by the selected car for a point of its track.</summary>
        internal void ShowPointInfo(double latitude, double longitude, double course, double altitude, double mileage)
        {
            pointInfo = string.Format("{0:F6} {1:F6} {2:F0}° {3:F0} {4:F1} {5}", latitude, longitude, course, altitude, mileage, DistanceUnitTitle);
        }

        internal void ShowPointInfo(double latitude, double longitude, double speed, double course, DateTime time, int satellites, double mileage, double altitude, string address)
        {
            pointInfo = string.Format("{0:G} {1:F0} {2} {3:F0}° {4:F1} {5} {6}", time, speed, SpeedUnitTitle, course, mileage, DistanceUnitTitle, address);
        }

        /// <summary>Moves the selected car's marker to a location of its track.</summary>
        internal void MoveMarker(double latitude, double longitude, DateTime timestamp, Color color, double accuracy)
        {
            selectedCar?.SetMarker(new LocationRecord(latitude, longitude, 0d, 0d, timestamp, color, 0d, accuracy, 0));
        }

        internal void MoveMarker(double latitude, double longitude, double speed, DateTime timestamp, DateTime current, double bearing, double accuracy, Color color, int satellites)
        {
            selectedCar?.SetMarker(new LocationRecord(latitude, longitude, 0d, speed, timestamp, color, bearing, accuracy, satellites));
        }

        /// <summary>The layer's drawing settings: the marker size at the scale.</summary>
        internal override object ResolveDefaultValue(float scale, MapSettings settings)
        {
            return Math.Max(8f, (CaptionSize + 8) * scale);
        }

        /// <summary>Draws the cars on a frame map (the settings are the marker size).</summary>
        internal override object CreateMarker(Graphics graphics, object setup, int width, int height, MapControl2 map, object overlay, Color color)
        {
            if (setup is float size)
                DrawCars(graphics, size, map, overlay, width, height);
            return null;
        }

        /// <summary>Draws the cars on the view.</summary>
        internal void Draw(Graphics graphics, float scale, MapControl2 map, object overlay)
        {
            if (!IsVisible || map == null)
                return;
            DrawCars(graphics, Math.Max(8f, (CaptionSize + 8) * scale), map, overlay, map.AreaWidth, map.AreaHeight);
        }

        private void DrawCars(Graphics graphics, float size, MapControl2 map, object overlay, int width, int height)
        {
            if (cars == null)
                return;
            var point = new PointDouble();
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, CaptionSize)))
                foreach (CarInfoForMap car in cars)
                {
                    if (car == null)
                        continue;
                    bool selected = selectedCar != null && car.CarGuid == selectedCar.CarGuid;
                    if (drawMode == DrawModeCar.OneCar && !selected)
                        continue;
                    IntermediateCoordinates position = drawMode == DrawModeCar.OnTrack && car.Marker != null ? car.Marker.lnlt : car.Position;
                    if (!position.IsReady)
                        continue;
                    map.DrawObject(position, point, overlay);
                    float x = (float)point.Longitude, y = (float)point.Latitude;
                    if (x < -size || y < -size || x > width + size || y > height + size)
                        continue;
                    DrawCar(graphics, car, x, y, size, selected, font);
                }
        }

        private void DrawCar(Graphics graphics, CarInfoForMap car, float x, float y, float size, bool selected, Font font)
        {
            Color fill = car.BaseColor.IsEmpty || car.BaseColor.A == 0 ? CursorColor : car.BaseColor;
            float r = size / 2f;
            GraphicsState saved = graphics.Save();
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if (selected)
                using (var glow = new SolidBrush(Color.FromArgb(96, CursorColor)))
                    graphics.FillEllipse(glow, x - r * 1.6f, y - r * 1.6f, r * 3.2f, r * 3.2f);
            using (var brush = new SolidBrush(fill))
            using (var pen = new Pen(car.IsHighlighted ? Color.Yellow : Color.Black, selected ? 2f : 1f))
            {
                graphics.FillEllipse(brush, x - r, y - r, size, size);
                graphics.DrawEllipse(pen, x - r, y - r, size, size);
                if (ShowDirection && car.Marker != null)
                {
                    double heading = car.Marker.Heading * Math.PI / 180d;
                    graphics.DrawLine(pen, x, y, x + (float)(Math.Sin(heading) * size), y - (float)(Math.Cos(heading) * size));
                }
            }
            if (showLabels && drawMode != DrawModeCar.NoStyle)
            {
                string text = car.GetDisplayText(false);
                if (selected && !string.IsNullOrEmpty(pointInfo))
                    text = text + Environment.NewLine + pointInfo;
                if (!string.IsNullOrEmpty(text))
                    using (var textBrush = new SolidBrush(car.TextColor.IsEmpty || car.TextColor.A == 0 ? Color.Black : car.TextColor))
                        graphics.DrawString(text, font, textBrush, x + r + 2f, y - r);
            }
            graphics.Restore(saved);
        }
    }
}
