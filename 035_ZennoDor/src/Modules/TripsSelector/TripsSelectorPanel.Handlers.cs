/*
 * Event handlers for the trips grid and the area tree. The cell painter reads per-row values from
 * `valuesByPrm` by each parameter's `creationIndex` plus a fixed offset: +0 is the value, +1 the
 * update flags, +2 the switch colours and +5 the switch status. With these it colours, formats and
 * decorates every parameter cell. Group rows get a caption built from `tripsInfo` and the settings
 * formats. Mouse and key handlers open context menus or load the focused trip's area map.
 * `updatedPrms` and `updatedPrms1Error` act as error latches, so a failing parameter or group
 * caption shows `str_Error` until the latch is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.Modules.TripsSelector {
    public partial class TripsSelectorPanel : ModuleControl {
        #region Events handlers

        /// <summary>
        /// Paints one trip cell in stages and returns the text it formatted, without the `str`
        /// prefix or suffix. First it picks a background colour: the parameter's graph colour,
        /// replaced by the active switch parameter's status colour. It then fills that colour
        /// translucently and sets the back colour from the update flags. Next it turns the raw
        /// value into text, or draws it as an image. Small status icons, the weekend frame and the
        /// separator line come after, and finally `DisplayText` is set. `addressContext` is passed
        /// unchanged to the address lookup for location values.
        /// </summary>
        private string grid_CustomDrawCellEvent(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, IDisposable addressContext) {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)sender;
            // `str` is joined to the cell text at the end: before it for Near alignment, after it
            // for Far. The progressive-number column replaces it with a different string.
            string str = DC.Trans(54010);
            string text = String.Empty;
            int i = e.RowHandle;
            bool selected = view.IsRowSelected(i);
            bool isWeekEnd = false;
            // `prm` stays null for columns whose tag is not an `IFMColumn`; those cells go to the
            // XML or progressive-number branch further down instead of the parameter branch.
            DevPrmInfo prm = e.Column.Tag is IFMColumn ? ((IFMColumn)e.Column.Tag).prm : null;
            // The graph colour applies only while `activeColumn` is set and the parameter defines
            // a nonzero colour. Zero means no background fill.
            int graphColor = (activeColumn) && prm != null && prm.graphColor != 0 ? prm.graphColor : 0;
            int overridingColor = 0;
            if (activeSwitchPrm != null) {
                // Slot `creationIndex + 5` holds one switch status per row. 0 means off, and a
                // value n > 0 is a 1-based index into the on-status table.
                int status = ((int[])(valuesByPrm[activeSwitchPrm.creationIndex + 5]))[i];
                if (status == 0) {
                    if (activeSwitchPrm.offStatusInfo != null) {
                        // The off state always takes its colour from the first `offStatusInfo`
                        // entry.
                        overridingColor = activeSwitchPrm.offStatusInfo[0].color;
                    }
                } else {
                    if (IsConfirmationLabel(activeSwitchPrm)) {
                        DevSwitchPrmStatusInfo[] selectableStatuses = null;
                        // Confirmation labels pick their status table by kind. The hook, GPS,
                        // present-elsewhere and camera kinds look up the group by name in the
                        // local dictionary; base and fuel use the shared tables. Any other kind
                        // leaves the table null, so no override colour is taken.
                        switch (activeSwitchPrm.onStatusesDefined) {
                            case StatusesDefinedType.gpsIOLabels:
                            case StatusesDefinedType.presentElsewhereLabels:
                            case StatusesDefinedType.hook2Labels:
                            case StatusesDefinedType.hook3Labels:
                            case StatusesDefinedType.hook4Labels:
                            case StatusesDefinedType.hook5Labels:
                            case StatusesDefinedType.hook6Labels:
                            case StatusesDefinedType.cameraProcessingLabels:
                                //First check in local dictionary
                                if (localDevSwitchPrmsGroupsDictionary != null) LocalUICommon.ProcGroup.GetPrmsByName(localDevSwitchPrmsGroupsDictionary, ((DevPrmsGroupInfo)activeSwitchPrm).name, ref selectableStatuses);
                                break;
                            case StatusesDefinedType.baseLabels:
                                selectableStatuses = baseStatuses;
                                break;
                            case StatusesDefinedType.fuelLabels:
                                selectableStatuses = fuelStatuses;
                                break;
                        }
                        // Statuses are 1-based, so status 3 reads entry 2. The check only bounds
                        // the index from above against the table length.
                        if (selectableStatuses != null && status <= selectableStatuses.Length) {
                            overridingColor = selectableStatuses[status - 1].color;
                        }
                    } else {
                        if (activeSwitchPrm.onStatusesInfo != null && status <= activeSwitchPrm.onStatusesInfo.Length) {
                            overridingColor = activeSwitchPrm.onStatusesInfo[status - 1].color;
                        }
                    }
                }
                // A nonzero status colour wins over the graph colour. It even colours columns that
                // have no graph colour of their own or when `activeColumn` is off.
                if (overridingColor != 0) graphColor = overridingColor;
            }
            Rectangle rect;
            //Set cell background color
            if (graphColor != 0) {
                rect = e.Bounds;
                if (!rect.IsEmpty && e.Graphics != null) {
                    rect = e.Bounds;
                    // By default the fill reaches two pixels below the cell, for example 22 px for
                    // a 20 px row.
                    int deltaX = rect.Height + 2;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)e.Column;
                    if (col.RowCount == 1) {
                        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn lastCol = col.OwnerBand.Columns[col.OwnerBand.Columns.Count - 1];
                        DevPrmInfo lastPrm = lastCol.Tag is IFMColumn ? ((IFMColumn)lastCol.Tag).prm : null;
                        // The condition holds when this is the band's last column, or when the
                        // band's last column has no parameter and there is no override colour. The
                        // fill height then grows to 2*height+3, for example 43 px instead of 22 px
                        // for a 20 px row, so it extends over the row below.
                        if ((lastCol == col) || ((lastPrm != null || overridingColor == 0) && lastPrm == null)) {
                            int defDeltaX = 2;
                            rect = e.Bounds;
                            deltaX = defDeltaX * rect.Height + 3;
                        }
                    }
                    // Alpha 80 makes the fill translucent so the text stays readable. The
                    // rectangle is widened by one pixel on each side to cover the grid lines.
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, ColorExtenders.FromArgb(graphColor))), rect.X - 1, rect.Y - 1, rect.Width + 2, deltaX);
                }
            }
            if ((prm != null) && (prm.creationIndex >= 0)) {
                if ((valuesByPrm != null) && (updatedPrms != null)) {
                    // Slot +1 holds per-row `ValueUpdateType` flags, masked here to the status
                    // bits. Only `none` and `manual` change the back colour; any other value keeps
                    // the current appearance.
                    ValueUpdateType updated = ((ValueUpdateType[])valuesByPrm[prm.creationIndex + 1])[i] & ValueUpdateType.status;
                    switch (updated) {
                        case ValueUpdateType.none:
                            e.Appearance.BackColor = selected ? highlightColor : normalColor;
                            break;
                        case ValueUpdateType.manual:
                            e.Appearance.BackColor = selected ? activeHighlightedCalculatedColor : calculatedColor;
                            break;
                    }
                    // Date values, other than triggered-event ones, mark Saturday and Sunday rows
                    // so a frame is drawn around them near the end of the method.
                    if ((prm.returnType == ReturnType.date) && (prm.addValueType != AddValueType.TriggeredEvent)) {
                        DateTime objDate = (DateTime)((Array)valuesByPrm[prm.creationIndex]).GetValue(i);
                        isWeekEnd = objDate.DayOfWeek == DayOfWeek.Saturday || objDate.DayOfWeek == DayOfWeek.Sunday;
                    }
                    bool isConfirmationLabel = IsConfirmationLabel(prm);
                    // `updatedPrms` is a per-parameter error latch. Once any cell of a parameter
                    // throws, every later cell of that parameter shows `str_Error` without
                    // evaluating again.
                    if (!updatedPrms[prm.creationIndex]) {
                        try {
                            // Image parameters are drawn straight into the cell and give no text;
                            // every other return type is formatted to text.
                            if (prm.returnType != ReturnType.image) {
                                object o = ((Array)valuesByPrm[prm.creationIndex]).GetValue(i);
                                if (o != null) {
                                    // Switch parameters replace the raw value according to the
                                    // row's switch status and the parameter's format string.
                                    if ((prm.type == DeviceParameterType.hasSwitch) && (prm.addValueType != AddValueType.TriggeredEvent)) {
                                        int hasSwitchValue = ((int[])valuesByPrm[prm.creationIndex + 5])[i];
                                        // With format "on" the value shows only while the switch
                                        // is on, wrapped in a `SwitchPrm` with that row's colour
                                        // from slot +2. The off state shows empty text.
                                        if (prm.format == "on") {
                                            if (hasSwitchValue != 0) {
                                                int[] switchColor = (int[])valuesByPrm[prm.creationIndex + 2];
                                                o = new SwitchPrm(o, switchColor[i], hasSwitchValue);
                                            } else {
                                                o = String.Empty;
                                            }
                                        } else if (isConfirmationLabel) {
                                            // For confirmation labels an on status shows the
                                            // description of the matching status. If the lookup
                                            // fails or the status is out of range, `o` keeps the
                                            // raw value.
                                            if (hasSwitchValue != 0) {
                                                DevSwitchPrmStatusInfo[] selectableStatuses = null;
                                                switch (prm.onStatusesDefined) {
                                                    case StatusesDefinedType.gpsIOLabels:
                                                    case StatusesDefinedType.presentElsewhereLabels:
                                                    case StatusesDefinedType.hook2Labels:
                                                    case StatusesDefinedType.hook3Labels:
                                                    case StatusesDefinedType.hook4Labels:
                                                    case StatusesDefinedType.hook5Labels:
                                                    case StatusesDefinedType.hook6Labels:
                                                    case StatusesDefinedType.cameraProcessingLabels:
                                                        if (localDevSwitchPrmsGroupsDictionary != null) LocalUICommon.ProcGroup.GetPrmsByName(localDevSwitchPrmsGroupsDictionary, ((DevPrmsGroupInfo)prm).name, ref selectableStatuses);
                                                        break;
                                                    case StatusesDefinedType.baseLabels:
                                                        selectableStatuses = baseStatuses;
                                                        break;
                                                    case StatusesDefinedType.fuelLabels:
                                                        selectableStatuses = fuelStatuses;
                                                        break;
                                                }

                                                if (selectableStatuses != null && hasSwitchValue <= selectableStatuses.Length) {
                                                    // Here too the status is 1-based: status 1 reads the
                                                    // first entry of the selected table.
                                                    o = ((DevSwitchPrmStatusInfo)selectableStatuses[hasSwitchValue - 1]).description;
                                                }
                                            } else if (prm.offStatusInfo != null) {
                                                //Se status spento definito lo prendo                                                    
                                                o = new SwitchPrm(((DevSwitchPrmStatusInfo)prm.offStatusInfo[0]).description, 0, hasSwitchValue);
                                            } else {
                                                // Off with no off-status info defined gives an empty
                                                // cell.
                                                o = String.Empty;
                                            }
                                        } else if (prm.format == "off") {
                                            // With format "off" the cell always gets a
                                            // `SwitchPrm`. Its text and colour stay empty and 0
                                            // when the row is off without off info, or when the on
                                            // status is beyond `onStatusesInfo`.
                                            string text2 = String.Empty;
                                            int value2 = 0;
                                            if (hasSwitchValue == 0) {
                                                if (prm.offStatusInfo != null) {
                                                    text2 = ((DevSwitchPrmStatusInfo)prm.offStatusInfo[0]).description;
                                                }
                                            } else if (prm.onStatusesInfo != null && hasSwitchValue <= prm.onStatusesInfo.Length) {
                                                int[] switchColor = (int[])valuesByPrm[prm.creationIndex + 2];
                                                text2 = ((DevSwitchPrmStatusInfo)prm.onStatusesInfo[hasSwitchValue - 1]).description;
                                                value2 = switchColor[i];
                                            }
                                            o = new SwitchPrm(text2, value2, hasSwitchValue);
                                        }
                                    }
                                    // Location values are replaced by the result of `GetAddress`,
                                    // which is given the process, the base statuses, the local
                                    // areas, the dictionary loader and the caller's
                                    // `addressContext`. The formatting that follows then applies
                                    // to that result.
                                    if(prm.returnType == ReturnType.location) o = GarraTix.Process.Trips.TripSelectorAddressProcurator.GetAddress(currentProcess, (Location)o, baseStatuses, localDevAreas, deviceDictionaryLoader, addressContext);
                                    // Formatting happens only for non-null values; a null value
                                    // leaves `text` empty.
                                    text = DevPrmInfo.Format(o, prm.format);                                
                                }
                            } else {
                                rect = e.Bounds;
                                if (!rect.IsEmpty) {
                                    if (e.Graphics != null) {
                                        System.Drawing.Image image = ((System.Drawing.Image[])valuesByPrm[prm.creationIndex])[i];
                                        if (image != null) {
                                            // Locking the `Image` instance serialises this draw
                                            // with any other code that locks the same object.
                                            lock (image) {
                                                e.Graphics.DrawAlignedImage(e.Appearance.TextOptions.HAlignment, e.Bounds, image);
                                            }
                                        }
                                    }
                                }
                            }
                        } catch {
                            // Any exception while reading or formatting sets the parameter's
                            // latch, so the remaining cells of this parameter skip evaluation.
                            updatedPrms[prm.creationIndex] = true;
                            text = str_Error;                            
                        }
                    } else {
                        text = str_Error;
                    }
                    // Status icons are drawn after the text is computed, because non-centred cells
                    // draw their own text next to the icons.
                    if (prm.HasSmallImages) {
                        rect = e.Bounds;
                        if (rect != Rectangle.Empty) {
                            System.Drawing.Image[] imgSmallImages = null;
                            int[] hues = null;
                            // Same status lookup as for the background colour, but it takes the
                            // status entry's `smallImages` and `imageHues` instead of its colour.
                            int status = ((int[])valuesByPrm[prm.creationIndex + 5])[i];
                            if (status == 0) {
                                if (prm.offStatusInfo != null) {
                                    imgSmallImages = prm.offStatusInfo[0].smallImages;
                                    hues = prm.offStatusInfo[0].imageHues;
                                }
                            } else {
                                if (isConfirmationLabel) {
                                    DevSwitchPrmStatusInfo[] selectableStatuses = null;
                                    switch (prm.onStatusesDefined){
                                        case StatusesDefinedType.gpsIOLabels:                                                
                                        case StatusesDefinedType.presentElsewhereLabels:
                                        case StatusesDefinedType.hook2Labels:
                                        case StatusesDefinedType.hook3Labels:
                                        case StatusesDefinedType.hook4Labels:
                                        case StatusesDefinedType.hook5Labels:
                                        case StatusesDefinedType.hook6Labels:                                                
                                        case StatusesDefinedType.cameraProcessingLabels:
                                            //Controllo in dizionario locale
                                            if (localDevSwitchPrmsGroupsDictionary != null) { bool len = LocalUICommon.ProcGroup.GetPrmsByName(localDevSwitchPrmsGroupsDictionary, ((DevPrmsGroupInfo)prm).name, ref selectableStatuses); }
                                            break;
                                        case StatusesDefinedType.baseLabels:
                                            selectableStatuses = baseStatuses;
                                        break;
                                        case StatusesDefinedType.fuelLabels:
                                            selectableStatuses = fuelStatuses;
                                        break;
                                    }
                                    if (selectableStatuses != null && (status <= selectableStatuses.Length)){
                                        imgSmallImages = ((DevSwitchPrmStatusInfo)selectableStatuses[status - 1]).smallImages;
                                        hues = ((DevSwitchPrmStatusInfo)selectableStatuses[status - 1]).imageHues;
                                    }
                                } else {
                                    if (prm.onStatusesInfo != null && (status <= prm.onStatusesInfo.Length)) {
                                        imgSmallImages = prm.onStatusesInfo[status - 1].smallImages;
                                        hues = prm.onStatusesInfo[status - 1].imageHues;
                                    }
                                }
                            }
                            
                            HorzAlignment align = e.Column.AppearanceCell.TextOptions.HAlignment;
                            //Center or default
                            bool centered = (align == HorzAlignment.Center || align == HorzAlignment.Default);
                            int deltaX = 0;
                            int defDeltaX = 2;
                            int locationX;
                            // Default text offset when there are no icons. For Near, Center and
                            // Default alignment it is 2 + icon width + 2. For Far it is the cell
                            // width minus the icon width minus 2.
                            if (align != HorzAlignment.Far) locationX = defDeltaX + smallImageSize.Width + 2;
                            else locationX = rect.Width - smallImageSize.Width - defDeltaX;
                            
                            if (!rect.IsEmpty && imgSmallImages != null) {
                                if (e.Graphics != null) {
                                    int nSmallImages = imgSmallImages.Length;
                                    if (align != HorzAlignment.Far) locationX = defDeltaX;
                                    else locationX = rect.Width - ((smallImageSize.Width + 2) * nSmallImages - 2) - defDeltaX;
                                    // Each icon advances `deltaX` by its width plus 2, even when
                                    // it is skipped for not fitting wholly inside the cell. This
                                    // keeps the text position consistent.
                                    for (int j = 0; j < imgSmallImages.Length; j++) {
                                        System.Drawing.Image img = imgSmallImages[j];
                                        lock (img) {
                                            int posX = deltaX + locationX;
                                            if(posX >= 0 && (posX + smallImageSize.Width) <= rect.Width) {
                                                // Each icon is tinted with its own hue from
                                                // `hues[j]`, or with `noHue` when the status defines
                                                // no hues.
                                                smallImageAttributes.SetColorMatrix(ColorExtenders.GetHueMatrix(hues != null ? ColorExtenders.FromArgb(hues[j]) : ColorExtenders.noHue));
                                                // The icon is centred vertically by its own height
                                                // and stretched or squeezed to the configured
                                                // small-image width.
                                                e.Graphics.DrawImage(img, new Rectangle(rect.X + posX, rect.Y + (rect.Height - img.Height) / 2, smallImageSize.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, smallImageAttributes);
                                            }
                                            deltaX += smallImageSize.Width + 2;
                                        }
                                    }
                                }
                            }

                            // For Near and Far alignment the text is drawn here beside the icons,
                            // and `Handled` stops the grid's default painting. Center and Default
                            // cells leave the text to the grid's `DisplayText`.
                            if (!centered) {
                                SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.Font);
                                float maxTextW;
                                switch (align) {
                                    case HorzAlignment.Near:
                                        // Near: the text starts after the icons. With three 16 px
                                        // icons, `deltaX` = 54 and `locationX` = 2, so the text
                                        // starts at 56.
                                        maxTextW = deltaX + locationX;
                                        break;
                                    case HorzAlignment.Far:
                                        // Far: the text ends two pixels left of the icon block,
                                        // starting at the icon start minus the text width minus 2.
                                        maxTextW = locationX - textSize.Width - 2;
                                        break;
                                    default:
                                        maxTextW = locationX - textSize.Width;
                                        break;
                                }
                                // The start is clamped to 2 px, so long text is cut on the right
                                // instead of running past the cell's left edge.
                                if (maxTextW < defDeltaX) maxTextW = defDeltaX;
                                // The right limit is the cell width for Near and the icon block's
                                // start otherwise; the text width is the limit minus the start.
                                int rW = align == HorzAlignment.Near ? rect.Width : locationX;
                                float textW = rW - maxTextW;
                                // When no room is left the text is skipped, but the cell is still
                                // marked handled, so only the icons show.
                                if (textW > 0) {
                                    e.Graphics.DrawString(text, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), new RectangleF(rect.X + maxTextW, rect.Y + (rect.Height - textSize.Height) / 2, textW, textSize.Height));
                                }
                                e.Handled = true;
                            }
                        }
                    }
                }
            } else {
                // Columns without a parameter are either XML parameter columns, whose text comes
                // from `column2Xml`, or the column whose field name matches a fixed name. That
                // column shows a progressive trip number.
                DevXmlPrmInfo prmXml = e.Column.Tag as DevXmlPrmInfo;
                if (prmXml != null) {
                    if (column2Xml != null) {
                        text = column2Xml.GetText(prmXml.prmXml.creationIndex, i);
                    }
                } else {
                    string tag = e.Column.FieldName;
                    if (tag == DC.ND(9147)) {
                        // Row handles start at 0, so the first row shows 1.
                        text = String.Format(str_TripProgrId, i + 1);
                        str = DC.ND(54023);
                    }                    
                }
            }

            rect = e.Bounds;
            if (!rect.IsEmpty) {
                //Weekend frame
                if (isWeekEnd) e.Graphics.DrawRectangle(selected ? customPenSelected : customPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                //separator line
                if (view.OptionsView.ShowHorizontalLines == DefaultBoolean.True) {
                    if (e.Graphics != null) {
                        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedCol = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)e.Column;
                        // A single-row column in the first band row gets its separator two pixels
                        // below the cell; every other column gets it at the cell's top.
                        int posY = bandedCol.RowIndex <= 0 && bandedCol.RowCount <= 1 ? rect.Top + rect.Height + 2 : rect.Top;
                        e.Graphics.DrawLine(logColumnPenSepLine, rect.X - 1, posY, rect.Right + 1, posY);
                    }
                }
            }
            // For Near the `str` text goes before the cell text, for Far after it, and Center or
            // Default cells show the cell text alone. When `Handled` was set above, the grid does
            // not paint this text.
            switch (e.Appearance.TextOptions.HAlignment) {
                case HorzAlignment.Near:
                    e.DisplayText = str + text;
                    break;
                case HorzAlignment.Far:
                    e.DisplayText = text + str;
                    break;
                default:
                    e.DisplayText = text;
                    break;
            }
            // The caller gets the bare text, without `str`.
            return text;
        }

        private void addBandToolStripButton_ItemClick(object sender, ItemClickEventArgs e) {
            // Clearing the group-row error latch before refreshing lets every group caption be
            // rebuilt rather than keep showing `str_Error`.
            updatedPrms1Error = false;
            gridView.RefreshData();
        }

        private void attachSessionMenuItem_ItemClick(object sender, ItemClickEventArgs e) {
            // Reloads the trips with the current attach and empty check states. The last argument
            // is true only when the clicked item is the attach-session item itself.
            this.LoadTrips((BandedGridView)gridView, new FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged), attachSessionMenuItem.Checked, emptyMenuItem.Checked, eventList, e.Item == attachSessionMenuItem);
        }

        private void grid_KeyDown(Object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                    // Enter positions with `siteToCenter` when Alt is held and `siteToSide`
                    // otherwise. Without Alt it also opens the focused trip's area map.
                    this.GridMouseDoubleClick((GridControl)sender, e.Alt ? PositionType.siteToCenter : PositionType.siteToSide);
                    if (!e.Alt) this.GridMouseDoubleClick((GridControl)sender);
                    e.Handled = true;
                    break;
                case Keys.C:
                    if (e.Control) {
                        // Ctrl+C goes through the copy menu item, so the keyboard and the menu
                        // share one copy path.
                        copyMenuItem.PerformClick();
                        e.Handled = true;    
                    }
                    break;
            }
        }

        private void grid_MouseDoubleClick(object sender, EventArgs e) {
            GridControl grid = (GridControl)sender;
            // Holding Ctrl selects centre positioning and skips the area-map load; a plain
            // double-click positions to the side and then loads the map.
            PositionType posType = !Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.siteToSide : PositionType.siteToCenter;
            this.GridMouseDoubleClick(grid, posType);            
            if (!Control.ModifierKeys.HasFlag(Keys.Control)) this.GridMouseDoubleClick((GridControl)sender);
        }

        private void treeList_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Alt+Enter is consumed without action; plain Enter runs the tree's double-click
                // behaviour.
                if (!e.Alt) this.TreeListMouseDoubleClick((TreeList)sender);
                e.Handled = true;
            }
        }

        private void treeList_MouseDoubleClick(object sender, EventArgs e) {
            if (!Control.ModifierKeys.HasFlag(Keys.Control)) this.TreeListMouseDoubleClick((TreeList)sender);
        }

        private void groupByAreaToolStripButton_Click(object sender, EventArgs e) {
            // The first group-by item accepted by `IsSelectedGroupByItem` names the grouping band.
            // With none selected the caption is null.
            LookUpEditItem item = ((IEnumerable<LookUpEditItem>)repositoryAreaGroupByComboBoxItems).FirstOrDefault(IsSelectedGroupByItem);
            DevExpress.XtraTreeList.Columns.TreeListBand band = this.areaGroupingBand;

            band.Caption = item == null ? null : item.Name;
            // The whole data set is rebuilt through `SetData` from the panel's current fields, so
            // the new band caption and grouping take effect.
            SetData(currentProcess, this.merge, this.descriptionFiles, this.logFiles, this.tripsPeriod, this.deviceOwnerships, localDevSwitchPrmsGroupsDictionary, baseStatuses, fuelStatuses, localDevAreas, deviceDictionaryLoader, devPrmsGroups, eventList, valuesByPrm, prmColumns, tripsInfo, tripsTimes, column2Xml, devStatesGroups, devRotationsGroups, generatedFileDates, true, ModIndSettings.Position.First, true, false);
        }

        private void groupByAreaToolStripMenuItem(object sender, ItemClickEventArgs e) {            
            SetData(currentProcess, this.merge, this.descriptionFiles, this.logFiles, this.tripsPeriod, this.deviceOwnerships, localDevSwitchPrmsGroupsDictionary, baseStatuses, fuelStatuses, localDevAreas, deviceDictionaryLoader, devPrmsGroups, eventList, valuesByPrm, prmColumns, tripsInfo, tripsTimes, column2Xml, devStatesGroups, devRotationsGroups, generatedFileDates, true, ModIndSettings.Position.First, true, false);
        }

        private void areaSelectableGridGroupsToolStripMenuItem(object sender, ItemClickEventArgs e) {
            // The item's check state directly toggles the grid's group panel.
            gridView.OptionsView.ShowGroupPanel = ((BarCheckItem)(e.Item)).Checked;
        }

        private void grid_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                // The header targets are cleared on every right-click, so band-menu actions only
                // see the column or band hit this time.
                lb_ColumnHeaderDispositionMode = null;
                lb_ColumnHeaderCaption = null;
                // Outside edit-bands mode every right-click shows the empty menu, whatever was
                // hit.
                if (!editBandsMenuItem.Checked) {
                    emptyMenu.ShowPopup(grid.PointToScreen(e.Location));
                } else {
                    AdvBandedGridView view = grid.GetViewAt(e.Location) as AdvBandedGridView;
                    if (view != null) {
                        BandedGridHitInfo thisHitInfo = view.CalcHitInfo(e.Location);
                        if (thisHitInfo != null) {
                            switch (thisHitInfo.HitTest) {
                                case BandedGridHitTest.Column:
                                    // Columns in left-fixed bands get no menu, so they cannot be
                                    // edited or deleted from here.
                                    if (thisHitInfo.Column.OwnerBand.Fixed != FixedStyle.Left) {
                                        bandedGridEditBandMenuItem.Caption = str_EditColumn;
                                        bandedGridDeleteBandMenuItem.Caption = str_DeleteColumn;
                                        lb_ColumnHeaderCaption = thisHitInfo.Column;
                                        bandedGridHeaderPopupMenu.ShowPopup(grid.PointToScreen(e.Location));
                                    }
                                    break;
                                case BandedGridHitTest.Band:
                                    // Left-fixed bands are likewise protected; any other band is
                                    // remembered for the edit or delete menu items.
                                    if (!(thisHitInfo.Band.Fixed == FixedStyle.Left)) {
                                        bandedGridEditBandMenuItem.Caption = str_EditBand;
                                        bandedGridDeleteBandMenuItem.Caption = str_DeleteBand;
                                        lb_ColumnHeaderDispositionMode = thisHitInfo.Band;
                                        bandedGridHeaderPopupMenu.ShowPopup(grid.PointToScreen(e.Location));
                                    }
                                    break;
                                default:
                                    emptyMenu.ShowPopup(grid.PointToScreen(e.Location));
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void layoutView_MouseDown(object sender, MouseEventArgs e) {
            TreeList tl = (TreeList)sender;
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                // Right-clicks are ignored unless the tree is in its regular state.
                if (tl.State == TreeListState.Regular) {
                    TreeListHitInfo lHitInfo = tl.CalcHitInfo(e.Location);
                    HitInfoType lWorstHitInfoType = lHitInfo.HitInfoType;
                    // The empty menu opens only over a cell, a button, a select image or an empty
                    // area; other hit types get no menu.
                    if (lWorstHitInfoType == HitInfoType.Cell || lWorstHitInfoType == HitInfoType.Button || lWorstHitInfoType == HitInfoType.SelectImage || lWorstHitInfoType == HitInfoType.Empty) {
                        emptyMenu.ShowPopup(tl.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void grid_CustomDrawGroupRowEvent(object sender, RowObjectCustomDrawEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
            // `updatedPrms1Error` latches the first caption failure. All group rows then show
            // `str_Error` until the add-band button clears it.
            if (!updatedPrms1Error) {
                try {
                    // The grouping column's tag must be a `DevXmlPrmInfo`; any other tag throws
                    // here and trips the latch.
                    DevXmlPrmInfo prmInfo = (DevXmlPrmInfo)info.Column.Tag;
                    int creationIndex = prmInfo.prmXml.creationIndex;

                    // Nested groups are descended to their first and last data rows. For a group
                    // whose only subgroup holds rows 4 to 9, `startI` is 4 and `endI` is 9; these
                    // rows index `tripsInfo`.
                    int startI = info.RowHandle;
                    while (view.IsGroupRow(startI)) startI = view.GetChildRowHandle(startI, 0);
                    int endI = info.RowHandle;
                    while (view.IsGroupRow(endI)) endI = view.GetChildRowHandle(endI, view.GetChildRowCount(endI) - 1);
                    bool selected = view.IsRowSelected(e.RowHandle);   // selection check
                    // The caption format comes from the first common module settings entry,
                    // ignoring local settings.
                    ModComSettings tmpSett = (ModComSettings)currentProcess.GetSettings(SettingsType.CommonSettings, ElementType.Module, Guid.Empty, InheritType.IgnoreLocal)[0];
                    string format = String.Empty;
                    // The format follows the checked file-view mode. If no mode is checked the
                    // format stays empty and so does the caption.
                    if (areaMergeFileViewMenuItem.Checked) format = tmpSett.areaMergeGroupFormat;
                    else if (verticalWayFileViewMenuItem.Checked) format = tmpSett.verticalWayGroupFormat;
                    else if (multiGpsFileViewMenuItem.Checked) format = tmpSett.multiGpsGroupFormat;
                    SharedTripInfo startTrip = tripsInfo[startI];
                    SharedTripInfo endTrip = tripsInfo[endI];
                    int valueColor = selected ? prmInfo.selectedTextColor : prmInfo.textColor;
                    int countColor = SystemColors.GrayText.ToArgb();
                    // Placeholders: {0} column caption, {1} group value, {2} the first row's XML
                    // text in the value colour, {3}/{4} local start and end times, {5}/{6} file
                    // dates, {7}/{8} file numbers, {9} the child count in grey, and {10}/{11} the
                    // sharer time span without local conversion. A file ID's top byte is a 1-based
                    // index into `generatedFileDates` and its low 24 bits the number: 0x02000010
                    // gives index 1 and number 16.
                    info.GroupText = string.Format(format,
                        info.Column.Caption,
                        info.GroupValueText,
                        DC.ND(183191) + valueColor.ToString(DC.ND(115441)) + DC.ND(179453) + column2Xml.GetText(creationIndex, startI) + DC.ND(183208),
                        startTrip.timeSpan.startDateTime.ToLocalTime().ToString(tmpSett.dateTimeFormat),
                        endTrip.timeSpan.endDateTime.ToLocalTime().ToString(tmpSett.dateTimeFormat),
                        generatedFileDates[(startTrip.startFileID >> 24) - 1],
                        generatedFileDates[(endTrip.endFileID >> 24) - 1],
                        startTrip.startFileID & 0xFFFFFF,
                        endTrip.endFileID & 0xFFFFFF,
                        DC.ND(183191) + countColor.ToString(DC.ND(115441)) + DC.ND(179453) + view.GetChildRowCount(info.RowHandle) + DC.ND(183208),
                        startTrip.timeSpanBySharer.startDateTime.ToString(tmpSett.dateTimeFormat),
                        endTrip.timeSpanBySharer.endDateTime.ToString(tmpSett.dateTimeFormat)
                    );
                } catch {
                    // Any failure, such as a bad tag, an index out of range or a bad format,
                    // latches the error for all group rows.
                    updatedPrms1Error = true;
                    info.GroupText = str_Error;
                }
            } else {
                info.GroupText = str_Error;
            }
        }
        #endregion

        #region Private and Protected methods
        /// <summary>
        /// Loads the focused trip's area map and switches to the map tab. It does nothing for
        /// invalid or group rows, when there is no trip data, or when the trip has no map file
        /// name.
        /// </summary>
        private void GridMouseDoubleClick(GridControl grid) {
            GridView lView = (GridView)grid.MainView;
            int lRowHandle = lView.FocusedRowHandle;
            // Invalid handles and group rows are ignored.
            if (!lView.IsValidRowHandle(lRowHandle) || lView.IsGroupRow(lRowHandle)) return;
            if (!(tripsInfo == null || (tripsInfo[lRowHandle] == null))) {
                if (String.IsNullOrEmpty(tripsInfo[lRowHandle].areaMapFileName)) return;
                currentProcess.MapManager.LoadMap(tripsInfo[lRowHandle].areaMapFileName);
                currentProcess.MapManager.SelectMapTab();
            }
        }
        #endregion
    }
}
