/*
 * Supplies the event handlers behind the group-editing grid and tree. They validate a row's date
 * interval against the other rows with the same ID, clear and remove selected rows, enable cells
 * and hide their text by each property's security level, prefill empty date editors, and show
 * image previews as tooltips. Every security check takes the same path: a node or row resolves to
 * a DeviceProperty, and its ID is looked up in SecurityLevels with Level2 as the fallback. The
 * grid handlers read tableProperties and record affected IDs in changedPelrimex. Both tooltip
 * branches pass image bytes to CreateSuperToolTip, which scales them into a preview at most 300
 * pixels on a side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl
    {
        #region private handlers
        /// <summary>
        /// Only edits in the two date columns are checked. A value is rejected when the resulting
        /// interval is empty or reversed, or when it overlaps an interval of any row in
        /// tableProperties that shares the focused row's ID.
        /// </summary>
        private void HandleValidatingTimeInterval(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var view = (GridView) sender;

            if (view.FocusedColumn == EndDateColumn || view.FocusedColumn == StartDateColumn)
            {
                var value = (DateTime?) e.Value;

                var tableDeviceProperty = (TableDeviceProperty) view.GetFocusedRow();
                // The query is deferred and is only evaluated when the dates query below is
                // enumerated.
                var properties     = tableProperties.Where(x => x.ID == tableDeviceProperty.ID);

                DateTime fromDate, toDate;
                // A cleared date passes validation without any further checks.
                if (value == null)
                    return;

                // In EndDateColumn the edited value becomes fromDate, and the row's DateTo, or one
                // second later when DateTo is unset, becomes toDate. In StartDateColumn the value
                // becomes toDate, and the row's DateFrom, or DateTime.MinValue when unset, becomes
                // fromDate.
                if (view.FocusedColumn == EndDateColumn)
                {
                    fromDate = value.Value;
                    toDate   = tableDeviceProperty.DateTo == null ? fromDate.AddSeconds(1) : (DateTime) tableDeviceProperty.DateTo;
                }
                else
                {
                    toDate   = value.Value;
                    fromDate = tableDeviceProperty.DateFrom == null
                                   ? DateTime.MinValue
                                   : (DateTime) tableDeviceProperty.DateFrom;
                }

                // Equal bounds are rejected as well, so a zero-length interval never passes.
                if (fromDate >= toDate)
                {
                    e.Valid     = false;
                    e.ErrorText = StrIncorrectTimeInterval;
                    return;
                }

                // Rows with neither date are skipped. A missing start becomes DateTime.MinValue,
                // and a missing end becomes one second after the start.
                var dates = properties.Where(x => x.DateFrom != null || x.DateTo != null)
                                      .Select(x => new KeyValuePair<DateTime, DateTime>(
                                                  x.DateFrom == null ? DateTime.MinValue : (DateTime) x.DateFrom,
                                                  x.DateTo == null ? ((DateTime) x.DateFrom).AddSeconds(1) : (DateTime) x.DateTo));
                foreach (var date in dates)
                {
                    // Treats intervals as half-open and flags three cases: the new start falls
                    // inside an existing interval, the new end falls inside one, or the new
                    // interval covers one. For an existing 10:00–12:00, a candidate of 11:00–13:00
                    // fails the first test, while 12:00–13:00 passes all three, so intervals that
                    // only touch are allowed.
                    if (date.Key <= fromDate  &&
                        fromDate < date.Value ||
                        date.Key < toDate && toDate <= date.Value ||
                        fromDate <= date.Key && date.Value <= toDate)
                    {
                        e.Valid     = false;
                        e.ErrorText = StrIntersectTimeInterval;
                        // The first overlap is enough to reject the value.
                        break;
                    }
                }
            }
        }
        
        private void DeleteSelectedProperties(GridView view)
        {
            int[] selectedRows = view.GetSelectedRows();
            if (selectedRows is { Length: >= 1 })
            {
                // The visible index is kept because row handles shift after deletion. Focus then
                // lands on whichever row moves into the same position.
                int tInt = view.GetVisibleIndex(view.FocusedRowHandle);
                view.BeginUpdate();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    // Each row is cleared and its ID recorded before DeleteSelectedRows, while its
                    // handle still resolves to it.
                    TableDeviceProperty tDevProp = view.GetRow(selectedRows[i]) as TableDeviceProperty;
                    if (tDevProp != null)
                    {
                        tDevProp.Type  = PropType.Unknown;
                        tDevProp.Value = null;
                        // The check keeps each ID in changedPelrimex only once, however often it
                        // is deleted.
                        if (!changedPelrimex.Contains(tDevProp.ID))
                            changedPelrimex.Add(tDevProp.ID);
                    }
                }
                view.DeleteSelectedRows();
                view.FocusedRowHandle = view.GetVisibleRowHandle(tInt);
                view.SelectRow(view.FocusedRowHandle);
                view.EndUpdate();
            }
        }
        
        /// <summary>
        /// Runs on form closing and copies the current size and selected tab index into
        /// ViewSettings, if there is one.
        /// </summary>
        private void SaveViewSettings(object sender, FormClosingEventArgs e)
        {
            if(ViewSettings != null)
            {
                ViewSettings.GroupEditingFormSize = Size;
                ViewSettings.GroupEditingSelectedTabIndex = SettingsTabs.SelectedTabPageIndex;
            }
        }
        #endregion

        #region security 
        private SecurityLevel GetNodeSecurityLevel(TreeListNode node)
        {
            var treeRegistryProperty = (DeviceProperty)treeList.GetDataRecordByNode(node);
            return GetSecurityLevelById(treeRegistryProperty.ID);
        }
        private SecurityLevel GetPropertySecurityLevel(DeviceProperty prop)
        {
            return GetSecurityLevelById(prop.ID);
        }
        /// <summary>
        /// An ID missing from SecurityLevels gets Level2, the level the enabling handlers require,
        /// so unlisted items stay editable.
        /// </summary>
        private SecurityLevel GetSecurityLevelById(Guid deviceId)
        {
            if (SecurityLevels.TryGetValue(deviceId, out var securityLevel))
                return securityLevel;
            return SecurityLevel.Level2;
        }
        #endregion
        
        #region other handlers
        private void HandleNodeEnabled(object sender, ZennoDor.UI.Controls.NodeEnabledEventArgs e)
        {
            // A node is editable only at Level2 or above.
            e.Enabled = GetNodeSecurityLevel(e.Node) >= SecurityLevel.Level2;
        }

        private void HandleTreeCustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            // For the value, level and access columns, a level below Level1 by underlying numeric
            // value replaces only the shown text with StrUnavailableDisplayText. The stored value
            // stays the same.
            if ((e.Column == valueColumn2) ||
                (e.Column == TreeLevelColumn) ||
                (e.Column == TreeAccessColumn))
                if ((int)GetNodeSecurityLevel(e.Node) < (int)SecurityLevel.Level1)
                    e.DisplayText = StrUnavailableDisplayText;
        }
        
        private void HandleRowEnabled(object sender, ZennoDor.UI.Controls.RowEnabledEventArgs e)
        {
            var dev = (DeviceProperty)gridView.GetRow(e.RowHandle);
            // When there is no row object, e.Enabled keeps the value it arrived with.
            if (dev != null) e.Enabled = GetPropertySecurityLevel(dev) >= SecurityLevel.Level2;
        }

        private void HandleGridCustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            var column = e.Column;
            // Works like the tree handler, but for the value and both date columns. Negative list
            // indexes are skipped before tableProperties is indexed.
            if (column == ValueColumn ||
                column == EndDateColumn      ||
                column == StartDateColumn)
                if (e.ListSourceRowIndex >= 0)
                    if ((int)GetPropertySecurityLevel(tableProperties[e.ListSourceRowIndex]) < (int)SecurityLevel.Level1)
                        e.DisplayText = StrUnavailableDisplayText;
        }
        
        /// <summary>
        /// Fills an empty date editor with a default when it opens. An editor that already holds a
        /// value is never overwritten.
        /// </summary>
        private void HandleActiveEditorShown(object sender, EventArgs e)
        {
            if (!(sender is GridView focusedView)) 
                return;
            
            DevExpress.XtraEditors.BaseEdit activeEditor = focusedView.ActiveEditor;
            if (activeEditor != null)
            {
                // The start column gets the row's DateFrom date, or today's date when DateFrom is
                // unset, combined with the DefaultEndTime time of day.
                if (focusedView.FocusedColumn == StartDateColumn)
                {
                    if (focusedView.ActiveEditor.EditValue != null)
                        return;
                    DateTime dateTo;
                    if (focusedView.GetFocusedRow() is TableDeviceProperty deviceProperty 
                     && deviceProperty.DateFrom != null)
                    {
                        focusedView.ActiveEditor.EditValue = new DateTime(deviceProperty.DateFrom.Value.Year,
                                                                          deviceProperty.DateFrom.Value.Month,
                                                                          deviceProperty.DateFrom.Value.Day,
                                                                          DefaultEndTime.Hours,
                                                                          DefaultEndTime.Minutes,
                                                                          DefaultEndTime.Seconds);
                    }
                    else
                    {
                        dateTo = DateTime.Now;
                        focusedView.ActiveEditor.EditValue = new DateTime(dateTo.Year,
                                                                          dateTo.Month,
                                                                          dateTo.Day,
                                                                          DefaultEndTime.Hours,
                                                                          DefaultEndTime.Minutes,
                                                                          DefaultEndTime.Seconds);
                    }
                }
                else if (focusedView.FocusedColumn == EndDateColumn)
                {
                    if (focusedView.ActiveEditor.EditValue != null)
                        return;
                    // The end column always gets today's date with the DefaultStartTime time of
                    // day.
                    var dateFrom = DateTime.Now;
                    dateFrom = new DateTime(dateFrom.Year,
                                            dateFrom.Month,
                                            dateFrom.Day,
                                            DefaultStartTime.Hours,
                                            DefaultStartTime.Minutes,
                                            DefaultStartTime.Seconds);
                    focusedView.ActiveEditor.EditValue = dateFrom;
                }
            }
        }

        /// <summary>
        /// Builds an image-preview tooltip when the pointer is over a value cell of an Image-type
        /// property whose value is RegistryPropertyBinaryData.
        /// </summary>
        private void HandleToolTipObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                var info = e.Info;
                // A tooltip already supplied by other handling is left untouched.
                if (info != null)
                    return;

                switch (e.SelectedControl)
                {
                    case GridControl grid when grid == PropertyGrid:
                    {
                        var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                        if (hitInfo.Column == ValueColumn && hitInfo.InRow)
                        {
                            if (gridView.GetRow(hitInfo.RowHandle) is TableDeviceProperty prop &&
                                prop.Type == PropType.Image && prop.Value is RegistryPropertyBinaryData binary)
                            {
                                // The property serves as the tooltip's object, and the text is
                                // empty because the SuperTip carries all the content.
                                e.Info = new ToolTipControlInfo(prop, string.Empty);
                                e.Info.SuperTip = CreateSuperToolTip(binary.content, binary.name);
                            }
                        }

                        break;
                    }
                    case TreeList tree when tree == treeList:
                    {
                        var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
                        if (hitInfo.Column != valueColumn2 ||
                            hitInfo.Node   == null)
                            return;

                        // Only tree records of type TreeDeviceProperty can produce a preview.
                        if (!(treeList.GetDataRecordByNode(hitInfo.Node) is TreeDeviceProperty prop))
                            return;

                        if (prop.Type != PropType.Image || !(prop.Value is RegistryPropertyBinaryData binary))
                            return;

                        e.Info = new ToolTipControlInfo(prop, string.Empty);
                        e.Info.SuperTip = CreateSuperToolTip(binary.content, binary.name);
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, including one from decoding the image bytes, is logged with the
                // class-name prefix rather than leaving the event.
                zennoDor.Logger.LogError(@"GroupEditingPropertiesControl." + exception.Message);
            }
        }
        
        private SuperToolTip CreateSuperToolTip(byte[] imageData, string imageName)
        {
            SuperToolTip       superToolTip = new SuperToolTip();
            SuperToolTipSetupArgs args      = new SuperToolTipSetupArgs();
            using (MemoryStream ms = new MemoryStream(imageData))
            {
                Bitmap imageBmp = new Bitmap(ms);
                // The longer side is scaled to 300 pixels and the shorter side keeps the aspect
                // ratio, truncated to whole pixels. For example, 600×300 becomes 300×150. Square
                // images take the else branch and become 300×300.
                if (imageBmp.Width > imageBmp.Height)
                {
                    var ratio = (double) imageBmp.Height / imageBmp.Width;
                    if (ratio == 0)
                        ratio = 1;
                    imageBmp = new Bitmap(imageBmp, new Size(300, (int) (300 * ratio)));
                }
                else
                {
                    var ratio = (double) imageBmp.Width / imageBmp.Height;
                    if (ratio == 0)
                        ratio = 1;
                    imageBmp = new Bitmap(imageBmp, new Size((int) (300 * ratio), 300));
                }

                args.Contents.Image = imageBmp;
            }

            // A footer with a separator and 12-point Tahoma text is added only when the name is
            // non-null and non-empty.
            if (imageName != null)
                if (imageName != string.Empty)
                {
                    args.ShowFooterSeparator = true;
                    args.Footer.Font         = new Font("Tahoma", 12);
                    args.Footer.Text         = imageName;
                }
            superToolTip.Setup(args);
            return superToolTip;
        }
        #endregion
    }
}
