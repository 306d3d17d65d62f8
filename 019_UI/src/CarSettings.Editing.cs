/*
 * Stores, restores and applies settings for a map overlay editing session, and exports its
 * document. GetTag and ApplyState copy the overlay's properties to and from a SettingsChpLayer,
 * field for field. The editing methods act only through EditState; each one raises Selection when
 * the state reports a change. Committing stores or reverts the session against layers, kmlFile and
 * undoStack, then closes it. ExportKmz writes the document plus a header file and zips them;
 * RunModuleProviders builds on ExportKmz to hand the file to modules the shell returns.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using JallaDex;
using Ionic.Zip;
using KML;
using TaskInfo;

internal partial class CarSettings : MapOverlayBase
{
    #region ISettingsControl methods
    internal override object GetTag()
    {
        // Each property is copied under the field name shown; ApplyState reads the same pairs
        // back, so a new setting must be added to both methods.
        SettingsChpLayer settings = new SettingsChpLayer();
        settings.lastLineColor = InsideColor.ToArgb();
        settings.lastFillColor = LastFillColor.ToArgb();
        settings.lastLineWidth = LastLineWidth;
        settings.lastAlfaColor = Alpha;
        settings.lastParamNewMode = NewMode;
        settings.lastChpEditMode = EditMode;
        settings.widthPolygone = LineWidth;
        settings.qualityPolygone = OpacityPercent;
        settings.IsInternalPolygone = InternalPolygone;
        settings.IsCloseStartEndTrack = CloseStartEndTrack;
        settings.IsPreviewLineToPolygone = IsSuspended;
        settings.CountVertex = CountVertex;
        settings.IsMoveNewChp = MoveNewChp;
        settings.IsMoveEditChp = Draft;
        settings.IsOutputRadiusLength = CanPaste;
        settings.IsOutputEdgesLength = CanCopy;
        settings.IsEnabledOnTheNose = EnabledOnTheNose;
        settings.viewGeoСoordinates = EditCoordinates;
        // The form position is stored as two integers because the Point is split into X and Y;
        // ApplyState joins them back into a Point.
        settings.xEditChpForm = EditChpFormPosition.X;
        settings.yEditChpForm = EditChpFormPosition.Y;
        return settings;
    }

    internal override void ApplyState(Object _data)
    {
        // Any object that is not a SettingsChpLayer, null included, is ignored and the current
        // settings stay as they are.
        if (_data is SettingsChpLayer)
        {
            SettingsChpLayer settings = _data as SettingsChpLayer;
            InsideColor = Color.FromArgb(settings.lastLineColor);
            LastFillColor = Color.FromArgb(settings.lastFillColor);
            LastLineWidth = settings.lastLineWidth;
            Alpha = settings.lastAlfaColor;

            NewMode = settings.lastParamNewMode;
            EditMode = settings.lastChpEditMode;

            LineWidth = settings.widthPolygone;

            OpacityPercent = settings.qualityPolygone;
            InternalPolygone = settings.IsInternalPolygone;
            CloseStartEndTrack = settings.IsCloseStartEndTrack;
            IsSuspended = settings.IsPreviewLineToPolygone;
            CountVertex = settings.CountVertex;
            MoveNewChp = settings.IsMoveNewChp;
            Draft = settings.IsMoveEditChp;
            CanPaste = settings.IsOutputRadiusLength;
            CanCopy = settings.IsOutputEdgesLength;
            EnabledOnTheNose = settings.IsEnabledOnTheNose;
            EditCoordinates = settings.viewGeoСoordinates;
            EditChpFormPosition = new Point(settings.xEditChpForm, settings.yEditChpForm);
        }
    }
    #endregion

    #region public functions
    /// <summary>Изменет режим редактирования векторной карты</summary>
    internal void SetEditMode(ChpEditMode mode)
    {
        // Leaving a non-empty session first resets the listeners: default cursor, no selection, a
        // count of zero and not busy. After that the session tries to store its selection.
        if (EditState != null && EditState.GetCount() != 0)
        {
            // Asking for the mode that is already active returns before the mode-specific reset
            // below, so the session stays as it is.
            if (EditState.Mode == mode)
                return;

            ModeChanged?.Invoke(EditState.Mode, false);
            Symbology?.Invoke(Cursors.Default);
            SelectionChanged?.Invoke(null);
            CountChanged?.Invoke(0);
            BusyChanged?.Invoke(false);

            if (EditState.TryStoreSelection(ref layers, kmlFile, undoStack, AppShell))
            {
                Selection?.Invoke();
            }
        }

        // None clears the selection and Edit starts a fresh editor. Any other mode drops
        // EditState, which turns the setters below into no-ops until a new state exists.
        if (mode == ChpEditMode.None)
        {
            ApplySelection(null, null);
        }
        else if (mode == ChpEditMode.Edit)
        {
            ResetEditor();
        }
        else
        {
            EditState = null;
        }
    }

    internal void SetVertexCount(Int32 count)
    {
        if (EditState != null)
        {
            // The count goes to ApplyFillColor; Selection fires only when that call returns true,
            // so listeners get no event when nothing changed.
            if (EditState.ApplyFillColor(layers, count))
            {
                Selection?.Invoke();
            }
        }
    }

    internal void SetLineColor(Color color)
    {
        if (EditState != null)
        {
            if (EditState.ChangeLineColor(layers, color))
            {
                Selection?.Invoke();
            }
        }
    }

    internal void SetFillColor(Color color)
    {
        if (EditState != null)
        {
            if (EditState.ChangeFillColor(layers, color))
            {
                Selection?.Invoke();
            }
        }
    }

    internal void SetLineWidth(Single width)
    {
        if (EditState != null)
        {
            if (EditState.ApplyLineWidth(layers, width))
            {
                Selection?.Invoke();
            }
        }
    }

    internal void SetName(String name)
    {
        // GetSingleId returns -1 when there is no state or no single item, and the method then
        // leaves everything unchanged.
        Int32 index = EditState != null ? EditState.GetSingleId() : -1;
        if (index == -1)
            return;

        EditState.PrimaryGeoObject.Name = name;
        // The name is set on the geo object first, then the layer entry at that index is replaced
        // with a copy that carries the new text.
        layers[index] = FlowKeyProvider.CloneWithText(layers[index], name);

        Selection?.Invoke();
    }

    internal Boolean CommitEdit(Boolean isMessage)
    {
        if (EditState != null)
        {
            // Unlike the two methods below, this one commits through TryRevertFromFile and also
            // raises ParamModeChanged with NewMode.
            if (EditState.TryRevertFromFile(ref layers, kmlFile, undoStack, AppShell))
            {
                CloseSession();

                ModeChanged?.Invoke(EditState.Mode, false);
                Symbology?.Invoke(Cursors.Default);
                ParamModeChanged?.Invoke(EditState.Mode, NewMode);

                // Listeners are notified only when the caller asks for it; the method still
                // returns true either way.
                if (Selection != null && isMessage)
                    Selection();
                return true;
            }
        }
        return false;
    }

    internal Boolean CommitEditQuiet(Boolean isMessage)
    {
        if (EditState != null)
        {
            // Stores the selection, closes the session and resets the mode and cursor listeners,
            // with no ParamModeChanged event.
            if (EditState.TryStoreSelection(ref layers, kmlFile, undoStack, AppShell))
            {
                CloseSession();

                ModeChanged?.Invoke(EditState.Mode, false);
                Symbology?.Invoke(Cursors.Default);

                if (Selection != null && isMessage)
                    Selection();
                return true;
            }
        }
        return false;
    }

    internal Boolean CommitEditSilent(Boolean isMessage)
    {
        if (EditState != null)
        {
            if (EditState.TryStoreSelection(ref layers, kmlFile, undoStack, AppShell))
            {
                CloseSession();

                ModeChanged?.Invoke(EditState.Mode, false);
                Symbology?.Invoke(Cursors.Default);

                if (Selection != null && isMessage)
                    Selection();
                return true;
            }
        }
        return false;
    }

    internal void AddStyledItem(Int32 alpha, Color fillColor, Color lineColor, Single width, String name)
    {
        Int32 index = EditState != null ? EditState.GetSingleId() : -1;
        if (index == -1)
            return;

        KMLStyle style = EditState.PrimaryStyle;
        // The alpha argument replaces the fill color's own alpha: alpha 128 with red (255, 0, 0)
        // gives ARGB (128, 255, 0, 0). The line color keeps its own alpha.
        style.Fill.Color = Color.FromArgb(alpha, fillColor);
        style.Line.Color = lineColor;
        style.Line.Width = width;

        KMLGeoObject geoObject = EditState.PrimaryGeoObject;
        geoObject.Name = name;
        // The new entry gets its ItemIndex from the LineWidth property, not from the width
        // argument.
        layers[index] = FlowKeyProvider.CreateFor(geoObject, style, new ItemIndex(LineWidth));

        Selection?.Invoke();
    }

    internal Boolean CanEditChp()
    {
        // Returns true only if a state exists, holds at least one item and reports that it can be
        // applied.
        if (EditState != null && EditState.GetCount() != 0)
        {
            if (EditState.CanApply())
                return true;
        }
        return false;
    }

    internal Boolean ApplyFolderNodes(String path)
    {
        // A null request means the load failed and the method returns false.
        ExportRequest request = LoadDocument(path, false);
        if (request == null)
            return false;

        // Once the request has loaded, the method returns true whether or not ApplyFile succeeds.
        // Shell nodes are updated only when the applied file holds items.
        if (ApplyFile(request.File, request.Shapes))
        {
            Selection?.Invoke();

            if (request.File != null && request.File.Items.Count > 0)
            {
                GarraTix.IZennoDor shell = AppShell;
                shell.ApplyNodeChanges(request.File.ID, request.File.Items, request.File.Styles);
            }
        }
        return true;
    }

    internal Boolean ExportKmz(String path)
    {
        if (kmlFile != null && kmlFile.Items.Count > 0)
        {
            try
            {
                // The undo history is cleared before anything is written, so it stays cleared even
                // if a later step throws.
                undoStack.Clear();
                kmlFile.CleanupStyles();
                kmlFile.ToXDocument().Save(path);

                String taskPath = Path.ChangeExtension(path, StringTable.Lookup(17181));
                TaskHeaderItem.Serialize(taskPath, new TaskHeaderItem(StringTable.Lookup(17196)));

                // Both files go into the archive root, because the directory path passed is empty,
                // and the archive is saved next to the source path under another extension. The
                // unzipped files stay on disk.
                using (ZipFile zip = new ZipFile(Encoding.Unicode))
                {
                    zip.AddFile(path, String.Empty);
                    zip.AddFile(taskPath, String.Empty);
                    zip.Save(Path.ChangeExtension(path, StringTable.Lookup(17159)));
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure during writing or zipping is only traced, and the method returns
                // false.
                Trace.WriteLine(StringTable.Lookup(17161) + ex.Message);
            }
        }
        return false;
    }

    internal Boolean RunModuleProviders(String path)
    {
        if (!ExportKmz(path))
            return false;

        FileSendingClosure sending = new FileSendingClosure();
        // The file sent is the export path with a new extension; if the export fails, nothing is
        // sent.
        String filePath = Path.ChangeExtension(path, StringTable.Lookup(17140));
        sending.Files = new String[] { filePath };

        GarraTix.IZennoDor shell = AppShell;
        // Each module that passes IsChatModule receives the same closure and file list, one after
        // another.
        Guid[] modules = shell.GetModulesGuidArray(FilterCache.Instance.IsChatModule);
        for (Int32 i = 0; i < modules.Length; i++)
        {
            shell.ExecuteByAnotherProvider(sending.SendFiles, modules[i]);
        }
        return true;
    }

    internal Boolean RunShellProviders()
    {
        AbilityCheckClosure check = new AbilityCheckClosure();
        // CanSend starts as false, so if no module passes the filter the method returns false.
        check.CanSend = false;

        GarraTix.IZennoDor shell = AppShell;
        Guid[] modules = shell.GetModulesGuidArray(FilterCache.Instance.IsAcceptedModule);
        for (Int32 i = 0; i < modules.Length; i++)
        {
            shell.ExecuteByAnotherProvider(check.CheckSendingAbility, modules[i]);
            // The same closure is reused for every module, so the loop stops at the first module
            // after whose call CanSend is true.
            if (check.CanSend)
                break;
        }
        return check.CanSend;
    }
    #endregion public functions
}
