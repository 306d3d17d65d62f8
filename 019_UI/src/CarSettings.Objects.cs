/*
 * Keeps an array of display layers in step with an edit-state object. Edits are committed through
 * the CommitEdit variants, and the Selection, SelectionChanged, BusyChanged and Refreshed
 * callbacks are raised when present. When the edit state holds one item, the layer at its index is
 * rebuilt with FlowKeyProvider.CreateFor from that state's primary geo object and style, using the
 * current LineWidth. LoadStyledObjects instead rebuilds the whole layer set from a KML file. Most
 * methods return early when EditState is null, and several raise Selection only when notify is
 * true.
 */
using GarraTix;
using JallaDex;
using JallaDex.UI;
using GeoClasses;
using KML;
using System;
using System.Collections.Generic;
using System.Linq;

internal partial class CarSettings
{
    /// <summary>
    /// Rebuilds the layer at the index returned by CloneHoleRings, but only when the edit state
    /// holds more than one item. A count of 0 or 1, or an index of -1, returns without raising
    /// Selection.
    /// </summary>
    internal void UpdateHandles(bool notify)
    {
        if (EditState == null)
        {
            return;
        }
        if (EditState.GetCount() <= 1)
        {
            return;
        }
        int index = EditState.CloneHoleRings();
        if (index == -1)
        {
            return;
        }
        layers[index] = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
        if (Selection != null && notify)
        {
            Selection();
        }
    }

    /// <summary>
    /// Runs only when the edit state holds exactly one item. A null result from BuildStyledShapes
    /// stops the method before anything is committed.
    /// </summary>
    internal void ApplyStyles(bool notify, bool applyArray)
    {
        if (EditState == null)
        {
            return;
        }
        if (EditState.GetCount() != 1)
        {
            return;
        }
        KMLGeoObjectKMLStyle[] styledShapes = EditState.BuildStyledShapes(layers, new ItemIndex(LineWidth));
        if (styledShapes == null)
        {
            return;
        }
        // The edit is committed before the styled shapes are applied, so ApplyStyleArray only ever
        // runs after CommitEdit.
        CommitEdit(notify);
        if (applyArray)
        {
            ApplyStyleArray(styledShapes, notify);
        }
    }

    /// <summary>
    /// Copies the edited property tables into an array, or null, before refreshing the property
    /// cache. It then builds one layer for each geo object in the file.
    /// </summary>
    internal void LoadStyledObjects(KMLFile file, Guid selectedId, Dictionary<PropertyTable, bool> editedPropertyTables)
    {
        pendingProperties = editedPropertyTables == null ? null : editedPropertyTables.ToArray();
        UpdatePropertyCache();
        if (file != null)
        {
            var items = new List<FlowKeyProvider>(file.Items.Count + 1);
            for (int i = 0; i < file.Items.Count; i++)
            {
                KMLBaseObject item = file.Items[i];
                // Items that are not geo objects are skipped, as are items for which CreateFor
                // returns null. The layer count can therefore be lower than file.Items.Count.
                if (!(item is KMLGeoObject))
                {
                    continue;
                }
                KMLGeoObject geoObject = item as KMLGeoObject;
                KMLStyle style = file[geoObject.StyleID];
                FlowKeyProvider layer = FlowKeyProvider.CreateFor(geoObject, style, null);
                if (layer == null)
                {
                    continue;
                }
                // The layer whose object ID matches selectedId shows labels, but only while the
                // control is not active.
                if (!IsActive && geoObject.ID == selectedId)
                {
                    layer.showLabels = true;
                }
                items.Add(layer);
            }
            ApplyFile(file, items.ToArray());
        }
        else
        {
            ApplyFile(null, null);
        }
        // Refreshed is raised whether or not a file was given.
        if (Refreshed != null)
        {
            Refreshed();
        }
    }

    /// <summary>
    /// Turns labels on for the layer whose object ID equals id and off for every other layer. Each
    /// layer that changes is replaced by a Clone2 copy in its slot, and the result is true if any
    /// slot was replaced. Example: with A labelled and B not, id B replaces both slots and returns
    /// true; a second call with B returns false.
    /// </summary>
    internal bool TryUpdateObject(Guid id)
    {
        bool changed = false;
        if (layers == null)
        {
            return changed;
        }
        for (int i = 0; i < layers.Length; i++)
        {
            FlowKeyProvider layer = layers[i];
            if (layer.geoObject.ID == id)
            {
                if (layer.showLabels)
                {
                    continue;
                }
                layer = FlowKeyProvider.Clone2(layer);
                layer.showLabels = true;
                layers[i] = layer;
                changed = true;
            }
            else
            {
                if (!layer.showLabels)
                {
                    continue;
                }
                layer = FlowKeyProvider.Clone2(layer);
                layer.showLabels = false;
                layers[i] = layer;
                changed = true;
            }
        }
        return changed;
    }

    /// <summary>
    /// The change time is stored first, and the result comes from the cache refresh that follows.
    /// </summary>
    internal bool SetChangeTime(DateTime time)
    {
        lastChangeTime = time;
        return UpdatePropertyCache();
    }

    internal void SetParamMode(ParamNewMode mode, bool notify)
    {
        // NewMode is stored even when there is no edit state. An edit in progress (EditMode not
        // None) is then committed quietly.
        NewMode = mode;
        if (EditState == null)
        {
            return;
        }
        if (EditState.EditMode != ChpEditMode.None)
        {
            CommitEditQuiet(notify);
        }
    }

    internal void RenameObject(KMLBaseObject baseObject, string name, KMLStyle style, bool notify)
    {
        if (baseObject == null)
        {
            return;
        }
        // A null or empty name leaves the existing Name unchanged. The style update still runs.
        if (!string.IsNullOrEmpty(name))
        {
            baseObject.Name = name;
        }
        // With an edit state, the change goes through NotifyStyleChanged with the current
        // LineWidth. Without one, GeometryEditMode applies it with no width. A non-geo object is
        // passed on as null.
        if (EditState != null)
        {
            EditState.NotifyStyleChanged(ref layers, AppShell, kmlFile, undoStack, baseObject as KMLGeoObject, style, new ItemIndex(LineWidth));
        }
        else
        {
            GeometryEditMode.ApplyStyledObject(ref layers, AppShell, kmlFile, undoStack, baseObject as KMLGeoObject, style);
        }
        if (Selection != null && notify)
        {
            Selection();
        }
    }

    internal void ApplyStyleArray(KMLGeoObjectKMLStyle[] styledObjects, bool notify)
    {
        if (styledObjects == null)
        {
            return;
        }
        // Uses the same split as RenameObject, but for a whole array of styled objects.
        if (EditState != null)
        {
            EditState.NotifyStyleChanged(ref layers, AppShell, kmlFile, undoStack, styledObjects, new ItemIndex(LineWidth));
        }
        else
        {
            GeometryEditMode.ApplyStyledObjects(ref layers, AppShell, kmlFile, undoStack, styledObjects);
        }
        if (Selection != null && notify)
        {
            Selection();
        }
    }

    internal void ShowStyle(string name)
    {
        KMLGeoObject geoObject = null;
        KMLStyle style = null;
        // The primary object and style are captured before CommitEdit runs. Without a single
        // edited item, the export worker is started with a null object and a null style.
        if ((EditState != null ? EditState.GetSingleId() : -1) != -1)
        {
            geoObject = EditState.PrimaryGeoObject;
            style = EditState.PrimaryStyle;
            CommitEdit(true);
        }
        StartExportWorker(geoObject, name, style);
    }

    internal void RebuildAll()
    {
        if (EditState == null)
        {
            return;
        }
        // The result of TryAssignStyle is ignored, and the edit is committed either way.
        EditState.TryAssignStyle(CountVertex, layers, new ItemIndex(LineWidth));
        CommitEdit(true);
    }

    internal void RebuildGeometry()
    {
        if (EditState == null)
        {
            return;
        }
        // As in RebuildAll, the edit is committed whatever TryAssignOverlay does.
        EditState.TryAssignOverlay(layers, new ItemIndex(LineWidth));
        CommitEdit(true);
    }

    internal void SetContext(int lineWidth)
    {
        // LineWidth is stored first, so later layer rebuilds use the new width. Selection is
        // raised only when ApplyIconStyle reports a change, and it does not depend on a notify
        // flag.
        LineWidth = lineWidth;
        if (EditState == null)
        {
            return;
        }
        if (!EditState.ApplyIconStyle(layers, lineWidth))
        {
            return;
        }
        if (Selection != null)
        {
            Selection();
        }
    }

    internal void SetDirty(bool suspended)
    {
        // Selection is raised on every call, whatever the value.
        IsSuspended = suspended;
        if (Selection != null)
        {
            Selection();
        }
    }

    internal bool LoadLayers(bool notify)
    {
        if (EditState == null)
        {
            return false;
        }
        // Labels is overwritten even when GetSourceStyles returns null. In that case nothing is
        // committed and the result is false.
        Labels = EditState.GetSourceStyles();
        if (Labels == null)
        {
            return false;
        }
        CommitEdit(notify);
        return true;
    }

    internal bool LoadLayersDeferred(bool notify)
    {
        if (EditState == null)
        {
            return false;
        }
        // Same as LoadLayers, except that the edit is committed with CommitEditSilent.
        Labels = EditState.GetSourceStyles();
        if (Labels == null)
        {
            return false;
        }
        CommitEditSilent(notify);
        return true;
    }

    internal bool TryCreateObject(bool notify, MapControl2 map, double x, double y)
    {
        if (EditState == null)
        {
            return false;
        }
        // Passes the Labels stored by LoadLayers, together with the coordinates x and y, to
        // TransformStyles. A null map throws here, because GetOverlay is called on it.
        bool created = EditState.TransformStyles(map, map.GetOverlay(), Labels, x, y, ref layers, AppShell, kmlFile, undoStack, new ItemIndex(LineWidth));
        if (!created)
        {
            return false;
        }
        if (Selection != null && notify)
        {
            Selection();
        }
        return true;
    }

    /// <summary>
    /// Needs a single edited item and a reference selection. It removes that selection's vertices
    /// and then rebuilds the item's layer. SelectionChanged and BusyChanged fire regardless of
    /// notify.
    /// </summary>
    internal bool ChangeSelection(bool notify)
    {
        int index = EditState != null ? EditState.GetSingleId() : -1;
        if (index == -1)
        {
            return false;
        }
        if (EditState.ReferenceSelection == null)
        {
            return false;
        }
        if (!EditState.RemoveVertices(EditState.ReferenceSelection.Vertices))
        {
            return false;
        }
        // The reference selection is cleared only after the removal succeeds, so a failed removal
        // leaves it in place.
        EditState.ReferenceSelection = null;
        layers[index] = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
        if (Selection != null && notify)
        {
            Selection();
        }
        if (SelectionChanged != null)
        {
            SelectionChanged(EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell));
        }
        if (BusyChanged != null)
        {
            BusyChanged(EditState.CanApply());
        }
        return true;
    }

    internal bool HasSelection()
    {
        // True exactly when ChangeSelection's first two checks would pass.
        if ((EditState != null ? EditState.GetSingleId() : -1) == -1)
        {
            return false;
        }
        return EditState.ReferenceSelection != null;
    }

    internal bool UpdatePoint(bool notify)
    {
        int index = EditState != null ? EditState.GetSingleId() : -1;
        // Rebuilds the layer only when there is no reference selection and the edit state reports
        // changes.
        if (index == -1 || EditState.ReferenceSelection != null)
        {
            return false;
        }
        if (!EditState.HasChanges())
        {
            return false;
        }
        // CreateFor returns a new layer, so the old anchor point is saved and written back to keep
        // the layer's position.
        PointDouble anchor = layers[index].anchorPoint;
        layers[index] = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
        layers[index].anchorPoint = anchor;
        if (Selection != null && notify)
        {
            Selection();
        }
        if (SelectionChanged != null)
        {
            SelectionChanged(EditState.ComputeLengthAndArea(EditState.PrimaryGeoObject, AppShell));
        }
        if (BusyChanged != null)
        {
            BusyChanged(EditState.CanApply());
        }
        return true;
    }

    internal bool IsEngineReady()
    {
        // False whenever there is no edit state; otherwise the result of CanSimplify.
        return EditState != null && EditState.CanSimplify();
    }
}
