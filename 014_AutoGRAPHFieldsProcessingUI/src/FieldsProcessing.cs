/*
 * Turns geofenced fields and the devices that worked them into ProcessedField results.
 * FieldsComputing asks GetGeoFenceImplementsArray for the period's geofence–implement records and
 * hands them to one of three calculations, chosen by the divider. PrepareField takes one KML
 * polygon and projects its bounding longitudes and latitudes with a transverse Mercator series. It
 * then sizes a raster to about MaxPixelArea pixels before doubling and draws the polygon into it.
 * BuildProcessedField turns the accumulated result into a ProcessedField and can attach binding
 * points and an 8-bit image. ValueMapper's coefficients are set once in the constructor and shared
 * by every projection call, while failures are recorded in a static flag read through
 * CheckOutOfMemory rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using GarraTix;
using KML;

namespace AutoGRAPHFieldsProcessing.UI
{
  public partial class FieldsProcessing
  {
    /// <summary>
    /// Static, so a failure in any instance is seen by all. PrepareField sets it on any exception
    /// while rasterizing, and BuildProcessedField sets it when no 8-bit image is produced; no
    /// method here sets it back to false.
    /// </summary>
    private static bool outOfMemory;

    /// <summary>
    /// White marks field pixels and gray marks hole pixels, so the raster keeps the two apart.
    /// </summary>
    private readonly Brush whiteBrush = new SolidBrush(Color.White);
    private readonly Brush grayBrush  = new SolidBrush(Color.Gray);

    /// <summary>
    /// ComputeCoefficients in the constructor must run before ProjectLatitude or ProjectToUtm read
    /// ConformalFactor, ScaleFactor and the false origin from here.
    /// </summary>
    private TUTMVarsAndConsts ValueMapper;

    /// <summary>
    /// Equatorial and polar radii in metres (the WGS 84 values), given to ComputeCoefficients.
    /// </summary>
    private readonly double[] ellipsoidAxes = { 6378137.0, 6356752.3142 };

    /// <summary>
    /// Target pixel count for the raster in PrepareField's second pass, before that size is
    /// doubled.
    /// </summary>
    private const double MaxPixelArea = 50000000;

    private const double TenDegreesInRadians = 0.17453292519943295;

    private readonly Font  LabelFont = new Font(Fonts.ARIAL_FONT_NAME, 8);
    private readonly Brush TextBrush = new SolidBrush(Color.Black);
    private const    double Percent  = 100;

    private readonly        IZennoDor shell;
    private const   string  ShellGuid = "AC759035-86D0-44E5-A1B6-8EB8AB0277C8";

    private readonly KMLStyle             kmlStyle;
    private readonly List<KMLPolygon>     polygons = new List<KMLPolygon>();
    /// <summary>
    /// A 1×1 bitmap whose only role is to give graphics a surface; both live until the finalizer
    /// disposes them.
    /// </summary>
    private          Bitmap               bitmap;
    private          System.Drawing.Graphics      graphics;

    public FieldsProcessing(IZennoDor shell)
    {
      this.shell = shell;
      // Half-transparent red fill (alpha 128) with a transparent outline, so only the area shows.
      kmlStyle = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 1)
      {
        ID   = "RotatedField",
        Fill = new KMLStylePolygon { Color = Color.FromArgb(128, 255, 0, 0)},
        Line = new KMLStyleLine    { Color = Color.Transparent, Width = 1.0 }
      };
      ValueMapper.ComputeCoefficients(ellipsoidAxes[0], ellipsoidAxes[1]);

      bitmap = new Bitmap(1, 1);
      graphics = System.Drawing.Graphics.FromImage(bitmap);
    }

    ~FieldsProcessing()
    {
      bitmap.Dispose();
      graphics.Dispose();
    }

    /// <returns> true - Out of Memory Exception occurred</returns>
    public bool CheckOutOfMemory()
    {
      return outOfMemory;
    }

    public IEnumerable<ProcessedField> FieldsComputing(Guid[] geoFences, Guid[] deviceGuids, ReportTimeSpan period, SourceType source, ElementType divider = ElementType.Field,
      int sqFilterIndex = 1, // 0 - Any, 1 - 8, 2 - 12, 3 - 16
      bool createFiles = false, CancellationToken cancel = new CancellationToken(), ReportProgress progress = null)
    {
      // With no records the divider is never looked at and an empty sequence is returned.
      var geoFenceImplementsArray = GetGeoFenceImplementsArray(shell, deviceGuids, geoFences, period, source, cancel, progress);
      if (!geoFenceImplementsArray.Any())
        return Array.Empty<ProcessedField>();

      // Dg and Zone share the strip calculation, and a divider outside the four cases yields an
      // empty sequence instead of an error.
      switch (divider)
      {
        case ElementType.Piece:
          return ComputeFieldsByLine(geoFenceImplementsArray, sqFilterIndex, createFiles, cancel, progress);
        case ElementType.Dg:
        case ElementType.Zone:
          return ComputeFieldsByStrip(geoFenceImplementsArray, sqFilterIndex, createFiles, cancel, progress);
        case ElementType.Field:
          return ComputeFieldsByCell(geoFenceImplementsArray, sqFilterIndex, createFiles, cancel, progress);
        default:
          return Array.Empty<ProcessedField>();
      }
    }

    // Each divider starts the calculation that gives its results: the whole field with every device on one grid
    // (Field), one result per device (Dg, the panel's divider, or Zone), one per device and implement (Piece).
    private IEnumerable<ProcessedField> ComputeFieldsByCell(ICollection<GeoFenceImplements> geoFencesImplements, int sqFilterIndex, bool createFiles, CancellationToken cancel, ReportProgress progress)
    {
      // Passes this instance as Owner so the iterator can reach the projection state, with
      // sqFilterIndex as CutoffInput and createFiles as IncludeAll.
      return new FieldsByLineIterator(-2) { Owner = this, GeoFences2 = geoFencesImplements, CutoffInput = sqFilterIndex, IncludeAll = createFiles, CancelToken2 = cancel, Progress = progress };
    }

    private IEnumerable<ProcessedField> ComputeFieldsByLine(ICollection<GeoFenceImplements> geoFencesImplements, int sqFilterIndex, bool createFiles, CancellationToken cancel, ReportProgress progress)
    {
      return CalculatePaintedFields(geoFencesImplements, sqFilterIndex, createFiles, cancel, progress);
    }

    private IEnumerable<ProcessedField> ComputeFieldsByStrip(ICollection<GeoFenceImplements> geoFencesImplements, int sqFilterIndex, bool createFiles, CancellationToken cancel, ReportProgress progress)
    {
      // Takes the same inputs as ComputeFieldsByCell, but createFiles lands in SmoothInput.
      return new FieldsByStripIterator(-2) { Owner = this, GeoFencesInput = geoFencesImplements, CutoffInput = sqFilterIndex, SmoothInput = createFiles, CancelTokenInput = cancel, ProgressCallbackInput = progress };
    }

    private AreaAccumulator PrepareField(KMLPolygon kmlPolygon)
    {
      var fieldBounds = GetFieldBounds(kmlPolygon);
      var bottomLevel = ValueMapper.ProjectLatitude(fieldBounds.Bottom);
      var marginLevel = ValueMapper.ProjectLatitude(fieldBounds.Margin);
      var spanLevel   = ValueMapper.ProjectLatitude(fieldBounds.Span);
      // ScaleY carries fieldBounds.Top in radians, and ProjectCorner hands it to ProjectToUtm as
      // the central meridian. ScaleX starts at 1 for a first, unscaled measuring pass.
      var scale = new Scale(1d, fieldBounds.Top * Math.PI / 180d);

      var borders = ComputeBounds(BuildCornerPoints(scale, bottomLevel, marginLevel, spanLevel, fieldBounds));
      var factor = 5d;
      var imageSize = borders.ToImageSize(factor);
      imageSize.Width  <<= 1;
      imageSize.Height <<= 1;
      // Chooses ScaleX so the scaled raster covers MaxPixelArea (A) pixels with the same aspect:
      // W·ScaleX = √(A·W/H) and H·ScaleX = √(A·H/W), whose product is A. E.g. a doubled 2000×1000
      // size gives ScaleX = √(10⁸)/2000 = 5, i.e. 10000×5000.
      scale.ScaleX = Math.Sqrt(MaxPixelArea * imageSize.Width / imageSize.Height) / imageSize.Width;
      factor *= scale.ScaleX;

      // Corners are projected again because SetScale now applies the new ScaleX, and the size is
      // measured with the matching factor.
      borders = ComputeBounds(BuildCornerPoints(scale, bottomLevel, marginLevel, spanLevel, fieldBounds));
      imageSize = borders.ToImageSize(factor);
      // Taken from the size before doubling, so the X offset moves the borders' midpoint to W, the
      // centre of the 2W-wide raster; Y uses H with the midpoint's sign reversed.
      var rotatedPoint = new AreaPoint(imageSize.Width - (borders.MinX + borders.MaxX) / 2, imageSize.Height + (borders.MinY + borders.MaxY) / 2);
      imageSize.Width  <<= 1;
      imageSize.Height <<= 1;

      Matrix processingSize = default;
      try
      {
        processingSize = RasterizePolygon(scale, imageSize, kmlPolygon, rotatedPoint);
      }
      catch (Exception)
      {
        // Any exception, not only running out of memory, lands here. It leaves processingSize at
        // its default, which the accumulator still receives.
        outOfMemory = true;
      }

      return new AreaAccumulator(scale, processingSize, rotatedPoint, fieldBounds, borders);
    }

    private Matrix RasterizePolygon(Scale scale, Size imageSize, KMLPolygon rotatedField, AreaPoint rotatedPoint)
    {
      // RGB565 keeps the large raster at two bytes per pixel. An exception from this constructor
      // or from FillPolygon reaches PrepareField's catch.
      var image = new Bitmap(imageSize.Width, imageSize.Height, PixelFormat.Format16bppRgb565);

      var points = GetRotatedPoints(scale, rotatedField.Points, rotatedPoint);
      System.Drawing.Graphics graphics;
      try
      {
        graphics = System.Drawing.Graphics.FromImage(image);
      }
      catch (OutOfMemoryException)
      {
        // Mono's GDI+ (libgdiplus) draws on no 16-bit bitmap: the field is drawn on a 32-bit one there.
        image.Dispose();
        image = new Bitmap(imageSize.Width, imageSize.Height, PixelFormat.Format32bppRgb);
        graphics = System.Drawing.Graphics.FromImage(image);
      }
      try
      {
        graphics.FillPolygon(whiteBrush, points);

        // Holes are filled after the outline, so gray overwrites white wherever a hole lies inside
        // the field.
        foreach (var fieldHole in rotatedField.Holes)
        {
          points = GetRotatedPoints(scale, fieldHole, rotatedPoint);
          graphics.FillPolygon(grayBrush, points);
        }
      }
      finally
      {
        graphics?.Dispose();
      }

      // The Graphics is disposed but the bitmap is not; it passes to the Matrix.
      return new Matrix(image);
    }

    private CornerPoints BuildCornerPoints(Scale scale, GridLevel bottomLevel, GridLevel marginLevel, GridLevel spanLevel, FieldBounds fieldBounds)
    {
      // Samples three latitude levels (span, margin, bottom) at the Left, Top and Right
      // longitudes; the margin level skips Top, leaving eight points. Property names don't follow
      // position, and ComputeBounds relies on which level and longitude each one holds.
      return new CornerPoints
      {
        TopLeft     = ProjectCorner(scale, spanLevel,   fieldBounds.Left),
        TopRight    = ProjectCorner(scale, spanLevel,   fieldBounds.Top),
        BottomLeft  = ProjectCorner(scale, spanLevel,   fieldBounds.Right),
        BottomRight = ProjectCorner(scale, marginLevel, fieldBounds.Left),
        MidTop      = ProjectCorner(scale, marginLevel, fieldBounds.Right),
        MidBottom   = ProjectCorner(scale, bottomLevel, fieldBounds.Left),
        MidLeft     = ProjectCorner(scale, bottomLevel, fieldBounds.Top),
        MidRight    = ProjectCorner(scale, bottomLevel, fieldBounds.Right)
      };
    }

    private static StateCodes ComputeBounds(CornerPoints corners)
    {
      var borderPoints = new StateCodes();
      // MinX is the least X of the three Left-longitude points (span, bottom, margin), and MaxX is
      // the greatest of the three Right-longitude points. MinY comes from the bottom level's three
      // points and MaxY from the span level's three.
      if (corners.TopLeft.X < corners.MidBottom.X)
        borderPoints.MinX = corners.TopLeft.X;
      else
        borderPoints.MinX = corners.MidBottom.X;
      if (borderPoints.MinX > corners.BottomRight.X)
        borderPoints.MinX = corners.BottomRight.X;

      borderPoints.MinY = corners.MidBottom.Y < corners.MidRight.Y ? corners.MidBottom.Y : corners.MidRight.Y;
      if (borderPoints.MinY > corners.MidLeft.Y)
        borderPoints.MinY = corners.MidLeft.Y;

      borderPoints.MaxX = corners.BottomLeft.X > corners.MidRight.X ? corners.BottomLeft.X : corners.MidRight.X;
      if (borderPoints.MaxX < corners.MidTop.X)
        borderPoints.MaxX = corners.MidTop.X;

      borderPoints.MaxY = corners.TopLeft.Y > corners.BottomLeft.Y ? corners.TopLeft.Y : corners.BottomLeft.Y;
      if (borderPoints.MaxY < corners.TopRight.Y)
        borderPoints.MaxY = corners.TopRight.Y;
      return borderPoints;
    }

    private AreaPoint ProjectCorner(Scale scale, GridLevel level, double longitude)
    {
      // The longitude arrives in degrees, while the central meridian is already in radians.
      var point = ProjectToUtm(level, longitude, scale.ScaleY);
      point.SetScale(scale.ScaleX);
      return point;
    }

    private AreaPoint ProjectToUtm(GridLevel level, double longitude, double centralMeridian)
    {
      longitude *= Math.PI / 180;

      // a is the longitude difference times the level's cosine. The easting series runs to a⁵ and
      // the northing to a⁶ (the transverse Mercator power series), so accuracy falls away from the
      // central meridian. At that meridian a = 0, giving easting = FalseEasting and northing =
      // FalseNorthing + ScaleFactor·MeridianArc.
      var a  = (longitude - centralMeridian) * level.CosLatitude;
      var c  = ValueMapper.ConformalFactor * level.CosLatitude * level.CosLatitude;
      var t  = level.PrimeVerticalRadius * level.PrimeVerticalRadius;
      var a2 = a * a;
      var a3 = a2 * a;
      var a4 = a3 * a;
      var a5 = a4 * a;
      var a6 = a5 * a;
      var t2 = t * t;
      var c2 = c * c;

      var easting = ValueMapper.FalseEasting + ValueMapper.ScaleFactor * level.RadiusOfCurvature *
        (a + (1 - t + c) * a3 / 6 + (5 - 18 * t + t2 + 72 * c - 58 * ValueMapper.ConformalFactor) * a5 / 120);
      var northing = ValueMapper.FalseNorthing + ValueMapper.ScaleFactor *
        (level.MeridianArc + level.RadiusOfCurvature * level.PrimeVerticalRadius *
          (a2 / 2 + (5 - t + 9 * c + 4 * c2) * a4 / 24 + (61 - 58 * t + t2 + 600 * c - 330 * ValueMapper.ConformalFactor) * a6 / 720));

      return new AreaPoint(easting, northing);
    }

    /// <summary>
    /// Turns each unit's width and offset into left and right edges around the offset, scaled by
    /// factor, and caches the squared edges too. E.g. Width 12, Offset 1 and factor 2 give
    /// LeftWidth −10 (square 100) and RightWidth 14 (square 196).
    /// </summary>
    private static void ApplyUnitWidths(IEnumerable<UnitHelper> pointsList, double factor)
    {
      foreach (var point in pointsList)
      {
        var width = point.Width * factor;
        var shift = point.Offset * factor;
        double
          leftWidth  = shift - width / 2,
          rightWidth = shift + width / 2;

        // Exact double comparison: any difference rewrites the edge together with its square, so
        // the pair stays in step.
        if (!point.LeftWidth.Equals(leftWidth))
        {
          point.LeftWidth = leftWidth;
          point.LeftWidth2 = point.LeftWidth * point.LeftWidth;
        }

        if (point.RightWidth.Equals(rightWidth)) continue;
        point.RightWidth = rightWidth;
        point.RightWidth2 = point.RightWidth * point.RightWidth;
      }
    }

    private ProcessedField BuildProcessedField(AreaAccumulator field, bool createS98File)
    {
      Bitmap output = null;
      // The result is built whatever createS98File says; the option below only adds to it.
      var processedField = field.Transform.GetProcessedField(field.ProjectionScale.ScaleX);
      if (createS98File)
      {
        processedField.BindingPoints = BuildBindingPoints(field);
        output = field.Transform.GetBmp8();
        // A null 8-bit image sets the shared flag, yet the field is still returned with its
        // binding points and without FieldImage.
        if (output != null)
          processedField.FieldImage = output;
        else
          outOfMemory = true;
      }

      return processedField;
    }
  }
}
