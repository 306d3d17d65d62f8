/*
 * Loads KML objects with their styles, decides whether a click may select a shape under edit, and
 * relays commands to the current edit state, raising callbacks where they apply. LoadKmlStyles
 * keeps only certain item types from a parsed KML file, fills in missing fill and line styles with
 * red, and can give items and styles fresh IDs. Nearly every other member forwards to EditState
 * and returns false, null or nothing when EditState is null. UpdatePropertyCache rebuilds
 * HitRecords from pendingProperties and reports whether they changed, and ContainsMatchingEntries
 * tests a provider against such records. SerializeKmlObjects writes polygons and points into one
 * memory stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

using GarraTix;
using JallaDex;
using Maler;



using KML;
using DevExpress.Utils;
using JallaDex.UI;

partial class CarSettings : MapOverlayBase {
    /// <summary>
    /// Invoked by ExecuteAndNotify only after SimplifyLines succeeds; each is null-checked before
    /// use.
    /// </summary>
    internal SelectionHandler SelectionChanged;
    internal BusyHandler BusyChanged;

    /// <summary>
    /// Each pair holds a property table and the flag that UpdatePropertyCache copies into
    /// HitRecord.IsAvailable.
    /// </summary>
    private KeyValuePair<PropertyTable, bool>[] pendingProperties;
    /// <summary>
    /// Last snapshot built by UpdatePropertyCache; null when there are no pending properties, and
    /// compared with each new build to detect change.
    /// </summary>
    private HitRecord[] HitRecords;
    private KmlSelectionEditor EditState;
    private FlowKeyProvider[] layers;



    /// <summary>
    /// Returns null, not an empty array, when nothing loaded or parsing threw; the exception is
    /// only traced, and items gathered before it are dropped.
    /// </summary>
    internal KMLGeoObjectKMLStyle[] LoadKmlStyles(string path, bool regeneratePelrimex) {
        List<KMLGeoObjectKMLStyle> result = new List<KMLGeoObjectKMLStyle>();

        try {
            KMLFile file = new KMLFile(path, 30);

            int index;
            KMLGeoObject item;

            // Placemarks, ground and photo overlays, geo object arrays and folders are kept; every
            // other item type is skipped.
            KMLGeoObject[] items = file.Items.OfType<KMLGeoObject>().Where(x => {
                return x is KMLPlacemark || x is KMLGroundOverlay || x is KMLPhotoOverlay || x is KMLGeoObjectArray || x is KMLFolder;
            }).ToArray();

            for (index = 0; index < items.Length; index++) {
                item = items[index];
                if (regeneratePelrimex) item.ID = Guid.NewGuid();

                KMLStyle style = null;

                try {
                    // A failed style lookup is swallowed, so the item is still added but with a
                    // null style.
                    style = string.IsNullOrEmpty(item.StyleID) ? null : file[item.StyleID];
                    if (style != null) {
                        // This changes the file's own style object: a missing fill becomes red,
                        // and a missing line becomes red with width 1.
                        if (style.Fill == null) {
                            style.Fill = new KMLStylePolygon();
                            style.Fill.Color = Color.Red;
                        }
                        if (style.Line == null) {
                            style.Line = new KMLStyleLine();
                            style.Line.Color = Color.Red;
                            style.Line.Width = 1;
                        }
                    }
                }
                catch {
                    style = null;
                }

                // The style gets a new string ID and the item is pointed at it, so the pair keeps
                // matching after regeneration.
                if (style != null && regeneratePelrimex) {
                    style.ID = Guid.NewGuid().ToString();
                    item.StyleID = style.ID;
                }

                result.Add(new KMLGeoObjectKMLStyle(item, style));
            }
        }
        catch (Exception ex) {
            Trace.WriteLine("Error -> ADUI.cs -> ADUI -> ParseKMLString(\"" + ex.Message);
        }

        return result.Count > 0 ? result.ToArray() : null;
    }

    /// <summary>
    /// Returns false only when the overlay is active, an edit exists, classId is non-empty and
    /// equals the edit ID, and a zero-offset TryShiftVertex over the full map area succeeds;
    /// otherwise true.
    /// </summary>
    internal bool CanSelect(Guid classId, MapControl2 map) {
        if (IsActive && EditState != null) {
            if (classId != Guid.Empty) {
                if (EditState.GetEditId() == classId) {
                    if (EditState.TryShiftVertex(map, map.GetOverlay(), 0, 0, map.AreaWidth, map.AreaHeight)) return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Commits the current edit silently first, then renames the first styled shape with an empty
    /// name and its own style.
    /// </summary>
    internal void RefreshPrimaryStyle(bool notify) {
        if (EditState != null) {
            KMLGeoObjectKMLStyle shape = EditState.GetFirstStyledShape();

            if (shape != null) {
                CommitEditSilent(false);
                RenameObject(shape.GeoObject, string.Empty, shape.Style, notify);
            }
        }
    }

    /// <summary>
    /// Same sequence as RefreshPrimaryStyle, but uses the last styled shape.
    /// </summary>
    internal void RefreshSecondaryStyle(bool notify) {
        if (EditState != null) {
            KMLGeoObjectKMLStyle shape = EditState.GetLastStyledShape();

            if (shape != null) {
                CommitEditSilent(false);
                RenameObject(shape.GeoObject, string.Empty, shape.Style, notify);
            }
        }
    }

    /// <summary>
    /// The dirty flag changes only when the edit is a GeometryEditMode; MoveNewChp is set in every
    /// case.
    /// </summary>
    internal void SetRedrawSuppressed(bool value) {
        MoveNewChp = value;
        if (EditState != null) {
            if (EditState is GeometryEditMode) EditState.IsDirty = value;
        }
    }

    /// <summary>
    /// The dirty flag changes only for a KmlFeatureEditor; Draft is set in every case.
    /// </summary>
    internal void SetRefreshSuppressed(bool value) {
        Draft = value;
        if (EditState != null) {
            if (EditState is KmlFeatureEditor) EditState.IsDirty = value;
        }
    }

    internal void ShowSetupFor(Guid id) {
        if (id != Guid.Empty) AppShell.ShowSetupForm(ElementType.Annotation, id);
    }

    /// <summary>
    /// Runs only when the edit has no reference selection; returns false if there is no edit, a
    /// selection exists, or SimplifyLines fails.
    /// </summary>
    internal bool ExecuteAndNotify() {
        if (EditState != null) {
            HitResult selection = EditState.ReferenceSelection;

            if (selection == null) {
                if (EditState.SimplifyLines(layers, LineWidth, OpacityPercent / 100)) {
                    // Passes length and area when GetSingleId is not -1, otherwise null;
                    // BusyChanged then gets CanApply, and Selection fires last.
                    if (SelectionChanged != null) SelectionChanged((EditState.GetSingleId() != -1) ? EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell) : null);
                    if (BusyChanged != null) BusyChanged(EditState.CanApply());
                    if (Selection != null) Selection();
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the result of EditState.SaveShapesToFolder(path), or false without an edit.
    /// </summary>
    internal bool IsPropertyEnabled(string path) {
        return (EditState != null) && EditState.SaveShapesToFolder(path);
    }

    /// <summary>
    /// Returns the result of EditState.SaveAllShapes(path), or false without an edit.
    /// </summary>
    internal bool IsLayerVisible(string path) {
        return (EditState != null) && EditState.SaveAllShapes(path);
    }

    /// <summary>
    /// Returns the result of EditState.ExportToKml(path), or false without an edit.
    /// </summary>
    internal bool IsStyleAvailable(string path) {
        return (EditState != null) && EditState.ExportToKml(path);
    }

    internal Table GetActiveView() {
        return (EditState != null) ? EditState.GetTable() : null;
    }

    /// <summary>
    /// Applies pending changes only when the edit is locked; notify controls only the Selection
    /// callback, not the apply.
    /// </summary>
    internal bool TryExecuteCommand(bool notify) {
        bool executed = false;

        if (EditState != null && EditState.IsLocked && HasPendingChanges()) {
            ApplyPendingChanges();
            executed = true;
            if (Selection != null && notify) Selection();
        }

        return executed;
    }

    /// <summary>
    /// Acts only on a single-stop reference selection, taking the styles at its first stop.
    /// </summary>
    internal void ApplyStylesToSelection(bool notify) {
        if (EditState != null) {
            HitResult selection = EditState.ReferenceSelection;
            if (selection != null && selection.IsSingleStop()) {
                KMLGeoObjectKMLStyle[] styles = EditState.GetStylesAt(selection.Stops[0]);
                if (styles != null) {
                    CommitEditSilent(false);
                    ApplyStyleArray(styles, notify);
                }
            }
        }
    }

    private bool UpdatePropertyCache() {
        if (pendingProperties != null) {
            HitRecord[] records = new HitRecord[pendingProperties.Length];

            for (int index = 0; index < pendingProperties.Length; index++) {
                KeyValuePair<PropertyTable, bool> entry = pendingProperties[index];
                // The value is read at lastChangeTime; anything other than a Guid[] becomes a
                // one-element array holding Guid.Empty.
                object value = PropertyTableItem.GetCurrentValue(entry.Key.Entries, lastChangeTime);

                Guid[] pelrimex = value is Guid[] ? (Guid[])value : new Guid[] { Guid.Empty };

                records[index] = new HitRecord {
                    IsAvailable = entry.Value,
                    Pelrimex = pelrimex
                };
            }

            // A length mismatch or the first unequal record replaces the snapshot and returns
            // true; for example, two old records against three new ones gives true. Equal
            // snapshots keep the old array and return false.
            if (HitRecords != null) {
                if (HitRecords.Length != records.Length) {
                    HitRecords = records;
                    return true;
                }

                for (int position = 0; position < records.Length; position++) {
                    if (!HitRecords[position].Equals(records[position])) {
                        HitRecords = records;
                        return true;
                    }
                }
            }
            else {
                HitRecords = records;
                return true;
            }

            return false;
        }
        else {
            // With no pending properties, clearing a non-null snapshot counts as a change.
            if (HitRecords != null) {
                HitRecords = null;
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Null records means no filter and yields true; an empty records array yields false.
    /// </summary>
    private bool ContainsMatchingEntries(FlowKeyProvider provider, HitRecord[] records) {
        bool found;

        if (records != null) {
            found = false;

            for (int index = 0; index < records.Length; index++) {
                HitRecord record = records[index];
                Guid[] pelrimex = record.Pelrimex;

                for (int position = 0; position < pelrimex.Length; position++) {
                    Guid id = pelrimex[position];
                    // The geo object's own ID is tried first; image pelrimex are searched only when it
                    // does not match.
                    found = id == provider.geoObject.ID;

                    if (!found) {
                        Guid[] imagePelrimex = provider.imagePelrimex;

                        if (imagePelrimex != null) {
                            // When the record is available every image id is checked; otherwise
                            // only the last one is. With three image pelrimex and IsAvailable false,
                            // only index 2 is compared.
                            for (int image = record.IsAvailable ? 0 : Math.Max(0, imagePelrimex.Length - 1); image < imagePelrimex.Length; image++) {
                                if (id == imagePelrimex[image]) {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }

                    // Leaves the ID loop at the first match; the outer break then ends the search
                    // over records.
                    if (found) break;
                }

                if (found) break;
            }
        }
        else {
            found = true;
        }

        return found;
    }

    /// <summary>
    /// Returns null for a null or empty list; only polygons and points are written, in list order,
    /// so a list without them gives an empty stream.
    /// </summary>
    private MemoryStream SerializeKmlObjects(List<KMLBaseObject> objects) {
        if (objects != null && objects.Count > 0) {
            MemoryStream stream = new MemoryStream();
            List<FileWriter> writers = new List<FileWriter>();
            KMLBaseObject item;
            int index;
            int position;

            for (index = 0; index < objects.Count; index++) {
                item = objects[index];
                if (item is KMLPolygon) writers.Add(new PolygonFileWriter(item as KMLPolygon));
                else if (item is KMLPoint) writers.Add(new PointFileWriter(item as KMLPoint));
            }

            for (position = 0; position < writers.Count; position++) writers[position].WriteTo(stream);

            return stream;
        }

        return null;
    }
}
