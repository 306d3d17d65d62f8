/*
 * Reads, edits and writes the map objects held in kmlFile, the overlay's loaded KML document.
 * Lookup and counter helpers scan its item list by name. Point edits go through EditState: each
 * successful edit rebuilds the drawing provider in layers and then raises SelectionChanged and
 * BusyChanged. Saving comes in three forms: two serialise into an in-memory buffer and copy it to
 * disk, and one writes an XDocument. LoadShapeFile parses a comma-separated text export into a new
 * polygon or polyline with its style. A background ProgressWorker handles polyline export.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

using JallaDex.UI;

using GeoClasses;

using KML;

internal partial class CarSettings : MapOverlayBase
{
    /// <summary>
    /// Compares names with ordinal string equality against every item. Returns false when no
    /// document is loaded or it has no item list.
    /// </summary>
    internal bool ContainsNamedObject(string name)
    {
        if (kmlFile is { } s)
        {
            if (s.Items is { } s2)
            {
                for (int i = 0; i < s2.Count; i++)
                {
                    if (s2[i].Name == name)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Raises each counter to one past the highest number already used in a name of the form
    /// "prefix number" for the matching object type, so new default names don't collide. Index 0
    /// pairs polygons, 1 polylines and 2 points, so both arrays need at least three entries.
    /// Counters are only ever raised, never lowered. For example, with counters[0] = 2 and a
    /// polygon named with prefixes[0] followed by " 4", counters[0] becomes 5.
    /// </summary>
    internal void TallyObjectCounts(string[] prefixes, int[] counters)
    {
        if (kmlFile is { } s)
        {
            if (s.Items is { } s2)
            {
                for (int i = 0; i < s2.Count; i++)
                {
                    if (s2[i].Name is { } text && !string.IsNullOrEmpty(text))
                    {
                        // Names with more or fewer than one space, or a non-integer second token,
                        // are skipped.
                        string[] array = text.Split(' ');
                        if (array.Length == 2 && int.TryParse(array[1], out var result))
                        {
                            // The type is tested before the prefix. A polygon whose prefix does
                            // not match still falls through to the polyline and point tests, and
                            // those fail on type.
                            if (s2[i] is KMLPolygon && prefixes[0] == array[0])
                            {
                                if (counters[0] <= result)
                                {
                                    counters[0] = result + 1;
                                }
                            }
                            else if (s2[i] is KMLPolyline && prefixes[1] == array[0])
                            {
                                if (counters[1] <= result)
                                {
                                    counters[1] = result + 1;
                                }
                            }
                            else if (s2[i] is KMLPoint && prefixes[2] == array[0] && result >= counters[2])
                            {
                                counters[2] = result + 1;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works only when EditState reports exactly one selected id. GetSingleId returns -1 otherwise,
    /// and that id also serves as the index into layers. Returns true only when the underlying edit
    /// call accepted the new coordinates.
    /// </summary>
    internal bool TryAddPointAt(double latitude, double longitude)
    {
        int index = (EditState != null) ? EditState.GetSingleId() : -1;
        if (index == -1)
        {
            return false;
        }

        // A multipoint object needs a reference selection holding exactly one stop; that stop is
        // moved to the given position. Any other selection returns false without changes.
        if (EditState.PrimaryGeoObject is KMLMultipointObject)
        {
            HitResult hit = EditState.ReferenceSelection;
            if (hit != null && hit.Stops.Length == 1 && EditState.MovePoint(hit.Stops[0], new PointDouble
            {
                Latitude = latitude,
                Longitude = longitude
            }))
            {
                // The provider is rebuilt from the edited object and current LineWidth and told
                // which stop changed. It replaces the old layer entry before the events fire, so
                // handlers see the updated drawing.
                FlowKeyProvider provider = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
                provider.OnItemChanged(hit, true);
                layers[index] = provider;
                SelectionChanged?.Invoke(EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell));
                BusyChanged?.Invoke(EditState.CanApply());
                return true;
            }
        }
        else if (EditState.PrimaryGeoObject is KMLPoint && EditState.SetPointPosition(new PointDouble
        {
            Latitude = latitude,
            Longitude = longitude
        }))
        {
            FlowKeyProvider provider2 = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
            layers[index] = provider2;
            SelectionChanged?.Invoke(EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell));
            BusyChanged?.Invoke(EditState.CanApply());
            return true;
        }

        return false;
    }

    /// <summary>
    /// ApplyPointStyle updates layers at the given position and reports whether anything changed.
    /// Events are raised only on true. SelectionChanged receives null when the selection is not a
    /// single object.
    /// </summary>
    internal void RefreshAfterInsert(int position)
    {
        if (EditState != null && EditState.ApplyPointStyle(layers, position, LineWidth))
        {
            SelectionChanged?.Invoke((EditState.GetSingleId() != -1) ? EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell) : null);
            BusyChanged?.Invoke(EditState.CanApply());
            Selection?.Invoke();
        }
    }

    /// <summary>
    /// Same event sequence as RefreshAfterInsert, but the layer update goes through
    /// ApplyPolylineStyle.
    /// </summary>
    internal void RefreshAfterDelete(int position)
    {
        if (EditState != null && EditState.ApplyPolylineStyle(layers, position, LineWidth))
        {
            SelectionChanged?.Invoke((EditState.GetSingleId() != -1) ? EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell) : null);
            BusyChanged?.Invoke(EditState.CanApply());
            Selection?.Invoke();
        }
    }

    /// <summary>
    /// Calling this while a worker exists only requests cancellation and starts nothing. A further
    /// call is needed once the worker field is clear.
    /// </summary>
    internal void StartExportWorker(KMLGeoObject geoObject, string fileName, KMLStyle style)
    {
        if (worker != null)
        {
            worker.RequestCancel();
            return;
        }

        // Only polylines are exported, and only with a positive LineWidth. Other objects return
        // silently.
        KMLPolyline kMLPolyline = geoObject as KMLPolyline;
        if (kMLPolyline == null || LineWidth <= 0)
        {
            return;
        }

        if (LabelStyle != null)
        {
            // LabelStyle is called with (true, 0) before the job starts.
            LabelStyle(true, 0);
        }

        worker = new ProgressWorker();
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += OnDoWork;
        worker.RunWorkerCompleted += OnWorkCompleted;
        worker.ProgressChanged += OnProgressChanged;
        // ExportJob captures the current width, opacity and closing flags. Later changes to these
        // settings don't affect a running export.
        worker.StartWork(new ExportJob(kMLPolyline, fileName, style, LineWidth, OpacityPercent, InternalPolygone, CloseStartEndTrack), 0);
    }

    /// <summary>
    /// Writes only when ExportDescriptions yields a non-empty buffer. FileMode.Create overwrites
    /// any existing file. I/O errors are logged through Trace with a string-table prefix and not
    /// rethrown.
    /// </summary>
    internal void SaveKmlFile(string fileName)
    {
        if (kmlFile is { } s)
        {
            if (ExportDescriptions(s.Items) is { } s3 && s3.Length > 0)
            {
                try
                {
                    FileStream fileStream = new FileStream(fileName, FileMode.Create);
                    // The buffer is copied out before the source stream is closed, and only then
                    // written to the file.
                    byte[] array = s3.ToArray();
                    s3.Close();
                    fileStream.Write(array, 0, array.Length);
                    fileStream.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(StringTable.Lookup(17150) + ex.Message);
                }
            }
        }
    }

    /// <summary>
    /// Same write path as SaveKmlFile but serialises the objects themselves. An empty result is
    /// closed and nothing is written, so an existing file stays untouched.
    /// </summary>
    internal void SaveKmlDocument(string fileName)
    {
        if (kmlFile is { } s)
        {
            if (SerializeKmlObjects(s.Items) is { } s3)
            {
                if (s3.Length <= 0)
                {
                    s3.Close();
                    return;
                }

                try
                {
                    FileStream fileStream = new FileStream(fileName, FileMode.Create);
                    byte[] array = s3.ToArray();
                    s3.Close();
                    fileStream.Write(array, 0, array.Length);
                    fileStream.Close();
                }
                catch (Exception ex2)
                {
                    Trace.WriteLine(StringTable.Lookup(17135) + ex2.Message);
                }
            }
        }
    }

    internal void SaveKmlAsXml(string fileName)
    {
        if (kmlFile != null)
        {
            try
            {
                if (kmlFile.Items != null && kmlFile.Items.Count > 0)
                {
                    // CleanupStyles changes the loaded document itself before saving, not just the
                    // written copy. Nothing is saved when there are no items.
                    kmlFile.CleanupStyles();
                    kmlFile.ToXDocument().Save(fileName);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(StringTable.Lookup(17119) + ex.Message);
            }
        }
    }

    /// <summary>
    /// Returns null on any failure, including a missing file, too few header fields or an
    /// unparsable count. The outer catch logs these. Text is decoded with code page 1251.
    /// </summary>
    internal KMLGeoObjectKMLStyle LoadShapeFile(string fileName)
    {
        KMLGeoObjectKMLStyle loaded = null;
        try
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Open);
            StreamReader streamReader = new StreamReader(fileStream, Encoding.GetEncoding(1251));
            string text = streamReader.ReadLine();
            if (text != null)
            {
                text = streamReader.ReadLine();
                if (text != null)
                {
                    text = streamReader.ReadLine();
                    if (text != null)
                    {
                        text = streamReader.ReadLine();
                        if (text != null)
                        {
                            // The first four lines are skipped. The fifth holds comma-separated
                            // fields: index 1 is the line width, 2 the colour, 3 the object name
                            // and 5 the polygon flag, compared with a string-table entry.
                            text = streamReader.ReadLine();
                            if (text != null)
                            {
                                string[] array = text.Split(',');
                                int width = int.Parse(array[1].Trim());
                                uint colorValue = uint.Parse(array[2].Trim());
                                // The file's colour has no alpha, so it is forced opaque.
                                colorValue |= 0xFF000000u;
                                string objectName = array[3].Trim();
                                bool isPolygon = array[5].Trim() == StringTable.Lookup(17103);
                                text = streamReader.ReadLine();
                                if (text != null)
                                {
                                    // The sixth line is used only as the list's initial capacity.
                                    // The actual point count comes from the lines that follow.
                                    List<KMLSinglePoint> list = new List<KMLSinglePoint>(int.Parse(text.Trim()));
                                    if (isPolygon)
                                    {
                                        bool isOuter = true;
                                        List<List<KMLSinglePoint>> holes = new List<List<KMLSinglePoint>>();
                                        List<KMLSinglePoint> hole = null;
                                        text = streamReader.ReadLine();
                                        while (text != null)
                                        {
                                            array = text.Split(',');
                                            if (array.Length > 3)
                                            {
                                                try
                                                {
                                                    double latitude = double.Parse(array[0].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                                                    double longitude = double.Parse(array[1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                                                    // A line whose third and fourth fields both equal
                                                    // the string-table entry marks a separator. From the
                                                    // first separator on, every point goes into a hole
                                                    // instead of the outer ring.
                                                    bool isSeparator = array[2].Trim() == StringTable.Lookup(17100) && array[3].Trim() == StringTable.Lookup(17100);
                                                    if (isSeparator)
                                                    {
                                                        isOuter = false;
                                                    }

                                                    if (isOuter)
                                                    {
                                                        list.Add(new KMLSinglePoint(latitude, longitude, 0.0));
                                                    }
                                                    else
                                                    {
                                                        if (isSeparator)
                                                        {
                                                            if (hole != null && hole.Count > 2)
                                                            {
                                                                holes.Add(hole);
                                                            }

                                                            // Each separator closes the previous hole, kept only
                                                            // if it has more than two points, and starts a new
                                                            // one. The separator line's own coordinates become
                                                            // the new hole's first point.
                                                            hole = new List<KMLSinglePoint>();
                                                        }

                                                        if (hole != null)
                                                        {
                                                            hole.Add(new KMLSinglePoint(latitude, longitude, 0.0));
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            text = streamReader.ReadLine();
                                        }

                                        if (hole != null && hole.Count > 2)
                                        {
                                            holes.Add(hole);
                                        }

                                        // A polygon needs at least three outer points; otherwise
                                        // loaded stays null.
                                        if (list.Count > 2)
                                        {
                                            Color color = Color.FromArgb((int)colorValue);
                                            // Red and blue are swapped because the file stores the
                                            // colour in the opposite byte order. For example,
                                            // stored 255 becomes 0xFF0000FF, read as blue 255,
                                            // then swapped to opaque red. The fill is always
                                            // semi-transparent red.
                                            KMLStyle key = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.FromArgb(color.A, color.B, color.G, color.R), width);
                                            KMLPolygon polygon = new KMLPolygon(Guid.NewGuid(), objectName, key, list.ToArray());
                                            if (holes.Count > 0)
                                            {
                                                polygon.Holes = holes;
                                            }

                                            loaded = new KMLGeoObjectKMLStyle(polygon, key);
                                        }
                                    }
                                    else
                                    {
                                        // Polyline lines need only two fields; any fields after
                                        // the coordinates are ignored.
                                        text = streamReader.ReadLine();
                                        while (text != null)
                                        {
                                            array = text.Split(',');
                                            if (array.Length > 1)
                                            {
                                                try
                                                {
                                                    double latitude = double.Parse(array[0].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                                                    double longitude = double.Parse(array[1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                                                    list.Add(new KMLSinglePoint(latitude, longitude, 0.0));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            text = streamReader.ReadLine();
                                        }
                                        // A polyline needs at least two points to be returned.
                                        if (list.Count > 1)
                                        {
                                            Color color2 = Color.FromArgb((int)colorValue);
                                            KMLStyle imp = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.FromArgb(color2.A, color2.B, color2.G, color2.R), width);
                                            loaded = new KMLGeoObjectKMLStyle(new KMLPolyline(Guid.NewGuid(), objectName, imp, list), imp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            streamReader.Close();
            fileStream.Close();
        }
        catch (Exception ex)
        {
            Trace.WriteLine(StringTable.Lookup(17074) + ex.Message);
        }

        return loaded;
    }
}
