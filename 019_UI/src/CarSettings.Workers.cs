/*
 * Holds the map overlay's editing settings and runs polygon construction as a background job,
 * writing plain-text export records for polygons and points. When a ProgressWorker raises these
 * handlers, OnDoWork turns an ExportJob's polyline points into a polygon, passing the worker's
 * progress and cancel callbacks through. OnProgressChanged forwards the percentage to LabelStyle.
 * OnWorkCompleted reports completion, then either raises ErrorRaised or builds a KMLPolygon and
 * hands it to RenameObject. TrySnapToLayer searches the overlay's layers from last to first for a
 * hit to snap a point to.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;

using GeoClasses;
using GarraTix;
using GarraTix.UI;

internal partial class CarSettings : MapOverlayBase
{
    /// <summary>
    /// Passed into the PlacemarkStyle that TrySnapToLayer uses for hit-testing layers.
    /// </summary>
    internal float MapScale = 8.0f;
    internal bool MoveNewChp = true;
    internal bool Draft = true;
    internal bool AllowEditing = true;
    internal int CountVertex = 5;
    internal int LineWidth = 20;
    internal double OpacityPercent = 20;
    internal JallaDex.GeoFenceNameStatus FenceNameStatus = JallaDex.GeoFenceNameStatus.ShowNameGeoFence;
    internal System.Drawing.Point EditChpFormPosition = Point.Empty;
    internal System.Drawing.Color InsideColor = Color.Green;
    internal System.Drawing.Color LastFillColor = Color.Red;
    internal float LastLineWidth = 1f;
    internal int Alpha = 128;
    internal int ToleranceSteps = 30;
    /// <summary>
    /// Starts at -1, a value no array index can equal.
    /// </summary>
    internal int SelectedIndex = -1;

    internal JallaDex.ChpEditMode EditMode = JallaDex.ChpEditMode.Polygon;

    internal string DefaultTitle = StringTable.Lookup(16765);
    internal string DefaultDescription = StringTable.Lookup(16738);
    // The map view sets the distance units above under these names (the style's long and short units).
    internal string KilometerTitle { get => DefaultTitle; set => DefaultTitle = value; }
    /// <summary>
    /// Both aliases read and write the underlying fields, so setting MeterTitle also changes
    /// DefaultDescription.
    /// </summary>
    internal string MeterTitle { get => DefaultDescription; set => DefaultDescription = value; }

    /// <summary>
    /// Set to the current UTC time when the object is constructed.
    /// </summary>
    DateTime lastChangeTime = DateTime.UtcNow;

    /// <summary>
    /// Last in, first out: the newest EditRecord pushed is the first one popped.
    /// </summary>
    Stack<EditRecord> undoStack = new();

    private struct HitRecord
    {
        internal System.Guid[] Pelrimex;
        internal bool IsAvailable;
    }

    Rectangle SelectionRect = Rectangle.Empty;

    /// <summary>
    /// Per-render snapshot of an overlay's shapes, flags, bounds, labels and zoom.
    /// </summary>
    class RenderState
    {
        internal bool IsRunning;
        internal MapControl2 Owner;
        internal object Tag;
        internal FlowKeyProvider[] Shapes;
        internal Rectangle Bounds;
        internal JallaDex.GeoFenceNameStatus NameStatus;
        internal bool IsVisible;
        internal bool IsSelected;
        internal bool IsLocked;
        internal HitRecord[] Modules;
        internal bool IsDirty;
        internal bool IsDragging;
        internal bool IsHighlighted;
        internal string Title;
        internal string Description;
        internal float Zoom;
    }

    /// <summary>
    /// Pairs the shapes to export with the KML file they belong to.
    /// </summary>
    class ExportRequest
    {
        internal FlowKeyProvider[] Shapes;
        internal KML.KMLFile File;
        internal ExportRequest(FlowKeyProvider[] shapes, KML.KMLFile file)
        {
            Shapes = shapes;
            File = file;
        }
    }

    /// <summary>
    /// Carries the inputs to OnDoWork and comes back through the worker's Result with the
    /// constructed polygon and timing filled in.
    /// </summary>
    class ExportJob
    {
        internal KML.KMLStyle Style;

        internal KML.KMLPolyline Polyline;

        internal List<KML.KMLSinglePoint> Points;

        internal double Tolerance;

        internal string PolygonName;

        /// <summary>
        /// Given as a percentage; OnDoWork divides it by 100, so 50 becomes 0.5.
        /// </summary>
        internal double Weight;

        internal bool Closed;

        internal bool Simplify;

        /// <summary>
        /// Filled in by OnDoWork and read by OnWorkCompleted.
        /// </summary>
        internal JallaDex.PointsPolygone Result;

        internal long ElapsedMilliseconds;

        internal ExportJob(KML.KMLPolyline polyline, string polygonName, KML.KMLStyle style, double tolerance, double weight, bool closed, bool simplify)
        {
            Polyline = polyline;
            Style = style;
            // A new list holding the polyline's points, so a closing point appended in OnDoWork
            // does not change polyline.Points.
            Points = new List<KML.KMLSinglePoint>(polyline.Points);
            Tolerance = tolerance;
            PolygonName = polygonName;
            Weight = weight;
            Closed = closed;
            Simplify = simplify;
        }
    }

    /// <summary>
    /// UTF-16 by default.
    /// </summary>
    private Encoding SourceEncoding = Encoding.Unicode;

    /// <summary>
    /// Record kml
    /// </summary>
    private class FileWriter
    {
        /// <summary>
        /// Set by each subclass constructor from the trimmed object name.
        /// </summary>
        internal string Name;
        internal string Content = string.Empty;
        /// <summary>
        /// начало описания, внутренние части
        /// </summary>
        internal byte[] Header = Encoding.GetEncoding(1251).GetBytes(StringTable.Lookup(16736) + Environment.NewLine);
        /// <summary>
        /// конец описания, внутренние части
        /// </summary>
        internal byte[] Footer = Encoding.GetEncoding(1251).GetBytes(StringTable.Lookup(16749) + Environment.NewLine);

        /// <summary>
        /// Writes nothing in the base class; PolygonFileWriter and PointFileWriter override it.
        /// </summary>
        internal virtual void WriteTo(Stream stream)
        {
        }
    }

    private class PolygonFileWriter : FileWriter
    {
        /// <summary>
        /// Builds Content from the outer ring first, then any holes, with separators only between
        /// points, so a three-point ring gets two separators. If the polygon has no points, Content
        /// stays empty.
        /// </summary>
        internal PolygonFileWriter(KML.KMLPolygon polygon)
        {
            this.Name = polygon.Name.Trim();
            List<KML.KMLSinglePoint> points = polygon.Points;
            if (points != null && points.Count > 0)
            {
                this.Content = StringTable.Lookup(16735);
                for (int index = 0; index < points.Count; ++index)
                {
                    // InvariantCulture keeps a dot as the decimal separator whatever the user's
                    // locale; latitude is written before longitude.
                    this.Content += string.Format(CultureInfo.InvariantCulture, StringTable.Lookup(16704), points[index].Lat, points[index].Lng);
                    if (index < points.Count - 1)
                        this.Content += StringTable.Lookup(16690);
                }
                this.Content += StringTable.Lookup(16688);
                List<List<KML.KMLSinglePoint>> holes = polygon.Holes;
                // Holes are only written when the outer ring has points.
                if (holes != null && holes.Count > 0)
                {
                    this.Content += Environment.NewLine;
                    this.Content += StringTable.Lookup(16694);
                    for (int index1 = 0; index1 < holes.Count; ++index1)
                    {
                        points = holes[index1];
                        // Holes are separated from one another, but no separator goes before the
                        // first hole.
                        if (index1 > 0)
                            this.Content += StringTable.Lookup(16690);
                        this.Content += StringTable.Lookup(16696);
                        for (int index2 = 0; index2 < points.Count; ++index2)
                        {
                            this.Content += string.Format(CultureInfo.InvariantCulture, StringTable.Lookup(16704), points[index2].Lat, points[index2].Lng);
                            if (index2 < points.Count - 1)
                                this.Content += StringTable.Lookup(16690);
                        }
                        this.Content += StringTable.Lookup(16688);
                    }
                }
            }
        }

        internal override void WriteTo(Stream stream)
        {
            // Polygons without points produce no output at all.
            if (this.Content.Length <= 0)
                return;
            // The name line, content, header and footer are each encoded with code page 1251 and
            // written in that order.
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(StringTable.Lookup(16702) + this.Name + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            bytes = Encoding.GetEncoding(1251).GetBytes(this.Content + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(this.Header, 0, this.Header.Length);
            stream.Write(this.Footer, 0, this.Footer.Length);
        }
    }

    private class PointFileWriter : FileWriter
    {
        internal PointFileWriter(KML.KMLPoint point)
        {
            // Unlike the polygon writer, a point is always written, because Content is set
            // unconditionally.
            this.Name = point.Name.Trim();
            // Latitude, longitude and radius are formatted with the invariant culture.
            this.Content = string.Format(CultureInfo.InvariantCulture, StringTable.Lookup(16672), point.Lat, point.Lng, point.Radius);
        }

        internal override void WriteTo(Stream stream)
        {
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(StringTable.Lookup(16668) + this.Name + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            bytes = Encoding.GetEncoding(1251).GetBytes(this.Content + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(this.Header, 0, this.Header.Length);
            stream.Write(this.Footer, 0, this.Footer.Length);
        }
    }

    private void OnWorkCompleted(object sender, RunWorkerCompletedEventArgs args)
    {
        ProgressWorker progressWorker = sender as ProgressWorker;
        // On a BackgroundWorker-style completion, Result throws if an error occurred or the job
        // was cancelled. That is why it is read only when neither happened, leaving job null
        // otherwise.
        ExportJob job = args.Error == null && !args.Cancelled ? args.Result as ExportJob : null;
        // The worker reference is cleared before any early return, so it never points at a
        // finished job.
        this.worker = null;
        // The progress label and the Completed handler are notified even after a failure or a
        // cancellation.
        if (this.LabelStyle != null)
            this.LabelStyle(false, 100);
        if (this.Completed != null)
            this.Completed(false);
        // A cancellation requested through the worker suppresses both error reporting and polygon
        // creation.
        if (progressWorker.CancelRequested)
            return;
        if (job == null)
            return;
        JallaDex.PointsPolygone result = job.Result;
        // Any non-default error code is reported instead of building a polygon.
        if (result.messageError != default(JallaDex.eErrorConstructionPolygon))
        {
            if (this.ErrorRaised != null)
                this.ErrorRaised(result.messageError, result.strError);
            return;
        }
        // An error-free result with no outer ring produces nothing.
        if (result.externalPoints == null)
            return;
        KML.KMLPolygon polygon = new KML.KMLPolygon();
        polygon.Points = result.externalPoints;
        polygon.Holes = result.internalPoints;
        polygon.Name = string.Empty;
        if (job.Style != null)
            polygon.StyleID = job.Style.ID;
        // Metadata must exist before CopyMetadata copies the polyline's metadata into it.
        if (polygon.Metadata == null)
            polygon.Metadata = new KML.KMLMetadata();
        KmlSelectionEditor.CopyMetadata(polygon, job.Polyline);
        // The name is left empty above; RenameObject then applies job.PolygonName together with
        // the style.
        this.RenameObject(polygon, job.PolygonName, job.Style, true);
    }

    private void OnDoWork(object sender, DoWorkEventArgs args)
    {
        ProgressWorker progressWorker = sender as ProgressWorker;
        ExportJob job = (ExportJob)args.Argument;
        Stopwatch stopwatch = Stopwatch.StartNew();
        // With Simplify set, the first point is appended to close the ring: A, B, C becomes A, B,
        // C, A.
        if (job.Simplify)
            job.Points.Add(job.Points[0]);
        KML.KMLSinglePoint[] array = job.Points.ToArray();
        // The weight is scaled to a fraction here. The worker's ReportProgress and PollProgress
        // are wrapped as delegates so the construction can report progress and check for
        // cancellation.
        job.Result = JallaDex.Mathematics.ConstructionPolygon(array, job.Tolerance, job.Weight / 100.0, job.Closed, new ReportProgress(progressWorker.ReportProgress), new CancellationPending(progressWorker.PollProgress));
        job.ElapsedMilliseconds = stopwatch.ElapsedMilliseconds;
        // The job itself goes back as the result, so OnWorkCompleted receives both its inputs and
        // its output.
        args.Result = job;
    }

    private void OnProgressChanged(object sender, ProgressChangedEventArgs args)
    {
        // The label callback is optional.
        if (this.LabelStyle == null)
            return;
        this.LabelStyle(true, args.ProgressPercentage);
    }

    private bool TrySnapToLayer(double x, double y, int skipIndex, PointDouble snapPoint, MapControl2 mapControl, object context)
    {
        if (this.layers == null)
            return false;
        // Hit-testing covers the whole map area at the current MapScale.
        FlowKeyProvider.PlacemarkStyle placemarkStyle = new FlowKeyProvider.PlacemarkStyle(0, 0, mapControl.AreaWidth, mapControl.AreaHeight, this.MapScale);
        // Walks from the last layer to the first and skips skipIndex, so a shape is not snapped to
        // itself.
        for (int index = this.layers.Length - 1; index > -1; --index)
        {
            if (index != skipIndex)
            {
                FlowKeyProvider layer = this.layers[index];
                // Circle placemarks are never used as snap targets.
                if (!(layer is CirclePlacemark) && layer.IsHit(mapControl, context, placemarkStyle))
                {
                    HitResult hit = layer.CreateMarker(x, y, mapControl, context);
                    // Only an open hit counts; its first stop's coordinates are copied into
                    // snapPoint, and the first such layer found wins.
                    if (hit != null && hit.IsOpen)
                    {
                        snapPoint.Latitude = hit.Stops[0].Coordinates.Latitude;
                        snapPoint.Longitude = hit.Stops[0].Coordinates.Longitude;
                        return true;
                    }
                }
            }
        }
        // False when there are no layers or no layer gives an open hit.
        return false;
    }
}
