/*
 * Display and tooltip hooks for a DevExpress tree list and grid view of device properties. Each
 * property's security level comes from CheckNodeEditable: below ReadWrite, some cells show
 * StrUnavailableDisplayText, and below Write, grid rows are disabled. Empty date editors are
 * pre-filled with a day plus a fixed time of day. Hovering a Blob property holding binary data
 * shows its image, scaled down, as a SuperToolTip. Arrow keys are kept for the open editor.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

public partial class GroupEditingPropertiesControl : global::DevExpress.XtraEditors.XtraUserControl
{
    private void OnTreeColumnDisplayText(object e, global::DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs f)
    {
        // Only these three tree columns are masked, and only their shown text changes; the bound
        // values stay as they are.
        if ((f.Column == valueColumn || f.Column == hiddenColumn || f.Column == descriptionColumn)
            && CheckNodeEditable(f.Node) < global::GarraTix.Classes.SecurityLevel.ReadWrite)
        {
            f.DisplayText = StrUnavailableDisplayText;
        }
    }

    private void OnRowEnabled(object e, global::ZennoDor.UI.Controls.RowEnabledEventArgs f)
    {
        // A null row leaves Enabled at whatever value the event arrived with.
        var flag = (DeviceProperty)gridView.GetRow(f.RowHandle);
        if (flag != null)
        {
            // Enabling uses the Write threshold, while masking text uses ReadWrite, so the two
            // checks are separate.
            f.Enabled = CheckNodeEditable(flag) >= global::GarraTix.Classes.SecurityLevel.Write;
        }
    }

    private void OnGridColumnDisplayText(object e, global::DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs f)
    {
        if (f.Column != gridOrderColumn && f.Column != dateColumn && f.Column != gridDescriptionColumn)
        {
            return;
        }

        // The list-source index reads tableProperties directly, so that list must keep the grid
        // data source's order; negative indexes are left unmasked.
        var listSourceRowIndex = f.ListSourceRowIndex;
        if (listSourceRowIndex >= 0 && CheckNodeEditable(tableProperties[listSourceRowIndex]) < global::GarraTix.Classes.SecurityLevel.ReadWrite)
        {
            f.DisplayText = StrUnavailableDisplayText;
        }
    }

    private void OnGridFocusedViewChanged(object e, global::System.EventArgs f)
    {
        var gridView = e as global::DevExpress.XtraGrid.Views.Grid.GridView;
        // Seeding only happens once an in-place editor is open for the focused cell.
        if (gridView.ActiveEditor == null)
        {
            return;
        }

        if (gridView.FocusedColumn == gridDescriptionColumn)
        {
            if (gridView.ActiveEditor.EditValue == null)
            {
                // An empty editor takes the row's DateFrom day with EditTime's hours, minutes and
                // seconds; DateFrom's own time of day is dropped.
                var globalDateTimes = gridView.GetFocusedRow() as TableDeviceProperty;
                if (globalDateTimes != null && globalDateTimes.DateFrom.HasValue)
                {
                    var value = globalDateTimes.DateFrom.Value;
                    gridView.ActiveEditor.EditValue =
                        new global::System.DateTime(value.Year, value.Month, value.Day, EditTime.Hours, EditTime.Minutes, EditTime.Seconds);
                    return;
                }

                // Without a DateFrom, today's date is used with the same EditTime clock time.
                var dateTime4 = global::System.DateTime.Now;
                gridView.ActiveEditor.EditValue = new global::System.DateTime(dateTime4.Year, dateTime4.Month, dateTime4.Day, EditTime.Hours, EditTime.Minutes, EditTime.Seconds);
                return;
            }
        }
        else if (gridView.FocusedColumn == dateColumn && gridView.ActiveEditor.EditValue == null)
        {
            // The date column uses DefaultTime instead of EditTime for the time of day.
            var now = global::System.DateTime.Now;
            gridView.ActiveEditor.EditValue = new global::System.DateTime(now.Year, now.Month, now.Day, DefaultTime.Hours, DefaultTime.Minutes, DefaultTime.Seconds);
        }
    }

    private void OnToolTipGetActiveObjectInfo(object e, global::DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs f)
    {
        try
        {
            // Info is already set, so whatever supplied it is left in place.
            if (f.Info != null)
            {
                return;
            }

            if (f.SelectedControl == propertiesGrid)
            {
                var globalHitInfo2 = gridView.CalcHitInfo(f.ControlMousePosition);
                // Grid tooltips appear only over a data row's cell in gridOrderColumn.
                if (globalHitInfo2.Column != gridOrderColumn || !globalHitInfo2.InRow)
                {
                    return;
                }

                var obj = (TableDeviceProperty)gridView.GetRow(globalHitInfo2.RowHandle);
                // A tooltip needs both the Blob type and a RegistryPropertyBinaryData value.
                if (obj == null || obj.Type != global::GarraTix.PropType.Blob || !(obj.Value is global::GarraTix.RegistryPropertyBinaryData))
                {
                    return;
                }

                f.Info = new global::DevExpress.Utils.ToolTipControlInfo(obj, string.Empty);
                var registryPropertyBinaryData2 = obj.Value as global::GarraTix.RegistryPropertyBinaryData;
                f.Info.SuperTip = BuildImageToolTip(registryPropertyBinaryData2.content, registryPropertyBinaryData2.name);
                return;
            }

            if (f.SelectedControl != treeList)
            {
                return;
            }

            // The tree list follows the same steps, but on valueColumn and its node's data record.
            var globalHitInfo = treeList.CalcHitInfo(f.ControlMousePosition);
            if (globalHitInfo.Column != valueColumn || globalHitInfo.Node == null)
            {
                return;
            }

            var globalRecord = (TreeDeviceProperty)treeList.GetDataRecordByNode(globalHitInfo.Node);
            if (globalRecord == null || globalRecord.Type != global::GarraTix.PropType.Blob || !(globalRecord.Value is global::GarraTix.RegistryPropertyBinaryData))
            {
                return;
            }

            f.Info = new global::DevExpress.Utils.ToolTipControlInfo(globalRecord, string.Empty);
            var registryPropertyBinaryData4 = globalRecord.Value as global::GarraTix.RegistryPropertyBinaryData;
            f.Info.SuperTip = BuildImageToolTip(registryPropertyBinaryData4.content, registryPropertyBinaryData4.name);
        }
        catch (global::System.Exception e2)
        {
            // Any failure, such as bytes that don't decode as an image, is logged and the
            // remaining tooltip steps are skipped.
            shell.Logger.LogError("Failed to create group editing property tooltip\r\n" + e2.Message);
        }
    }

    /// <summary>
    /// Scales the longer side to 300 px and keeps the aspect ratio. For example, 600x300 gives a
    /// ratio of 0.5 and a size of 300x150, while 100x400 gives 0.25 and 75x300. Square images take
    /// the else branch and become 300x300.
    /// </summary>
    private global::DevExpress.Utils.SuperToolTip BuildImageToolTip(byte[] e, string f)
    {
        var superToolTip = new global::DevExpress.Utils.SuperToolTip();
        var superToolTipSetupArgs = new global::DevExpress.Utils.SuperToolTipSetupArgs();
        var memoryStream = new global::System.IO.MemoryStream(e);
        try
        {
            var bitmap = new global::System.Drawing.Bitmap(memoryStream);
            global::System.Drawing.Size size;
            if (bitmap.Width > bitmap.Height)
            {
                var num = bitmap.Height / (double)bitmap.Width;
                // A zero ratio is replaced by 1, which makes the result square.
                if (num == 0.0)
                {
                    num = 1.0;
                }

                size = new global::System.Drawing.Size(300, (int)(300.0 * num));
            }
            else
            {
                var num = bitmap.Width / (double)bitmap.Height;
                if (num == 0.0)
                {
                    num = 1.0;
                }

                size = new global::System.Drawing.Size((int)(300.0 * num), 300);
            }

            // The image holds this resized copy, not the decoded original.
            bitmap = new global::System.Drawing.Bitmap(bitmap, size);
            superToolTipSetupArgs.Contents.Image = bitmap;
            // A footer separator and a Tahoma 12 caption are added only for a non-empty name.
            if (f != null && f != string.Empty)
            {
                superToolTipSetupArgs.ShowFooterSeparator = true;
                superToolTipSetupArgs.Footer.Font = new global::System.Drawing.Font("Tahoma", 12f);
                superToolTipSetupArgs.Footer.Text = f;
            }

            superToolTip.Setup(superToolTipSetupArgs);
        }
        finally
        {
            // The stream is disposed whether decoding succeeds or throws, and any exception still
            // reaches the caller.
            if (memoryStream != null)
            {
                ((global::System.IDisposable)memoryStream).Dispose();
            }
        }

        return superToolTip;
    }

    private void OnQueryProcessKey(object e, global::DevExpress.XtraEditors.Controls.QueryProcessKeyEventArgs f)
    {
        if (f.KeyData == global::System.Windows.Forms.Keys.Up || f.KeyData == global::System.Windows.Forms.Keys.Down || f.KeyData == global::System.Windows.Forms.Keys.Right || f.KeyData == global::System.Windows.Forms.Keys.Left)
        {
            // Marking arrow keys as needed lets the in-place editor handle them.
            f.IsNeededKey = true;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The designer container is disposed only on an explicit dispose, before the base
        // control's cleanup.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
