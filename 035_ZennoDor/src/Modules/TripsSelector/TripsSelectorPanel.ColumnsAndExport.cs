/*
 * Handles editing and removal of the bands and columns of the trips grid, band presets kept per
 * tree element, drag limits, and print or export of the grid or tree. An edit opens an AddNewBand
 * or AddNewColumn dialog, writes its result into the band's or column's Tag and caption, then
 * calls RefreshColumns and SaveCustomTrip. Band presets live in the shared bandPresets dictionary
 * keyed by element GUID. Entries for deleted elements are pruned, group presets clear the entries
 * of descendants so they inherit through get_All_Parent_Presets, and the whole dictionary is
 * written into the module settings. In grid mode, export switches the visible columns to unbound
 * Object columns whose values come from GetCellDisplayText, builds the document, and then restores
 * the original unbound types and detaches its handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;

// ReSharper disable once CheckNamespace
namespace ZennoDor.Modules.TripsSelector
{
    /// <summary>
    /// Панель выбора и настройки колонок рейсов.
    /// </summary>
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Обработчик нажатия кнопки редактирования выбранной шапки или колонки.
        /// </summary>
        private void btnAddColumn_ItemClick(object a, ItemClickEventArgs e)
        {
            // Only used as the ref slot for the resolvers below; its value is not read afterwards
            // in this method.
            DevPrmsGroupInfo prmsGroup = null;
            // A selected band takes priority, so when a band and a column are both selected only
            // the band is edited.
            if (gridBandSelected != null)
            {
                // Если выделена шапка
                AddNewBand frm = null;
                // Only bands whose Tag is an AGFixedBandInfo can be edited; for any other band frm
                // stays null and the method returns without showing a dialog.
                var gridBandInfo = gridBandSelected.Tag as AGFixedBandInfo;
                if (gridBandInfo != null)
                {
                    // The dialog gets both caption variants, built with the flag false and true;
                    // the same flag is later passed as Guide.HasPreset when the caption is
                    // rebuilt.
                    frm = new AddNewBand(gridBandInfo.Guide, GetBandCaption(gridBandSelected, false),
                        GetBandCaption(gridBandSelected, true));
                }

                if (frm == null)
                {
                    return;
                }

                // The form is attached to the shell before it is shown modally, and IsOK is read
                // only after ShowDialog returns.
                Shell.AttachForm(frm);
                frm.ShowDialog();
                if (frm.IsOK)
                {
                    // The dialog result is applied to the object returned by ObjectCloner.Clone,
                    // and that object becomes the band's new Tag.
                    gridBandInfo = ObjectCloner.Clone<AGFixedBandInfo>(gridBandInfo);
                    this.gridBandSelected.Tag = gridBandInfo;
                    // An empty string from the dialog is stored as null, so "" and null both mean
                    // that the band has no multi caption.
                    gridBandInfo.MultiCaption = string.IsNullOrEmpty(frm.BandMultiCaption) ? null : frm.BandMultiCaption;

                    string caption;
                    // Same rule as UpdateBandsCaptions: a guide with a custom caption takes its
                    // text from the info object, and every other band gets a caption computed by
                    // GetBandCaption.
                    if (gridBandInfo.Guide != null && gridBandInfo.Guide.HasCustomCaption)
                    {
                        caption = gridBandInfo.GetCaption();
                    }
                    else
                    {
                        caption = GetBandCaption(gridBandSelected, gridBandInfo.Guide != null && gridBandInfo.Guide.HasPreset);
                    }

                    this.gridBandSelected.Caption = caption;
                }
            }
            else if (this.gridColumnSelected != null)
            {
                // The dialog receives the current field name plus all field names of tripsView.
                var frm = new AddNewColumn(this.gridColumnSelected.FieldName, ColumnsEditForm.GetColumnFieldNames(tripsView));
                Shell.AttachForm(frm);
                frm.SelectedBand = this.gridColumnSelected.OwnerBand;

                // Tree element, parent column GUID and caption are pre-filled only when the Tag
                // holds a DevexpresGridColumnInfo; otherwise the dialog keeps its own defaults.
                if (this.gridColumnSelected.Tag is DevexpresGridColumnInfo devexpresGridColumnInfo)
                {
                    var parentPrm = devexpresGridColumnInfo.DevPrmInfo;
                    var parentInfo = devexpresGridColumnInfo.TripsColumnInfo;

                    // A field name starting with "%DESKTOP%" marks a user column, whose tree
                    // element is found by alias; for other columns the parameter is treated as
                    // DevPrmsGroupInfo and its name is used.
                    if (this.gridColumnSelected.FieldName.StartsWith("%DESKTOP%"))
                    {
                        // Если пользовательское поле, то указываем элемент дерева пользовательских полей
                        frm.IsUserColumn = true;
                        if (parentPrm != null)
                        {
                            frm.SelectedTreeElement = parentPrm.alias;
                        }
                    }
                    else
                    {
                        frm.IsUserColumn = false;
                        if (parentPrm != null)
                        {
                            frm.SelectedTreeElement = ((DevPrmsGroupInfo)parentPrm).name;
                        }
                    }

                    if (parentInfo != null)
                    {
                        frm.ParentColumnGuid = parentInfo.Guide;
                    }

                    frm.ColumnCaption = this.gridColumnSelected.Caption;
                }

                // Modal, so the selection fields read below cannot change while the dialog is
                // open.
                frm.ShowDialog();

                //При нажатии "Применить"
                if (frm.IsOK)
                {
                    //Если меняется шапка колонки, то переносим колонку в новую шапку
                    if (this.gridColumnSelected.OwnerBand != frm.SelectedBand)
                    {
                        // The column is detached from its old band before it is added to the
                        // target, so it never belongs to two bands at once.
                        this.gridColumnSelected.OwnerBand.Columns.Remove(this.gridColumnSelected);

                        var affectFrmBand = frm.SelectedBand;
                        // A null SelectedBand means the user asked for a new band, which is
                        // created at the top level of tripsView with the caption entered in the
                        // dialog.
                        if (affectFrmBand == null)
                        {
                            affectFrmBand = tripsView.Bands.AddBand(frm.NewBandCaption);
                        }

                        affectFrmBand.Columns.Add(this.gridColumnSelected);
                    }

                    //Устанавливаем путь к выбранной колонке как имя поля
                    this.gridColumnSelected.FieldName = string.Concat(frm.SelectedString,
                        frm.SelectedUserColumnState == 0 ? "" : arr_columnNameAdd[(int)frm.SelectedUserColumnState]);

                    // The path given to the resolver is trimmed for user columns. For example
                    // "%DESKTOP%x[Пользовательские поля].A" first loses its leading character and
                    // is then cut to "[Пользовательские поля].A".
                    var columnPathText = frm.SelectedString;
                    if (frm.IsUserColumn)
                    {
                        if (columnPathText.StartsWith("%DESKTOP%"))
                        {
                            columnPathText = columnPathText.Remove(0, 1);
                        }
                        if (columnPathText.IndexOf("[Пользовательские поля]") != -1)
                        {
                            columnPathText = columnPathText.Substring(columnPathText.IndexOf("[Пользовательские поля]"));
                        }
                    }

                    // User columns are resolved by CustomPrmsResolver and all others by
                    // DevPrmsResolver; prmInfo may be null, in which case width and alignment are
                    // left as they are.
                    var prmInfo = frm.IsUserColumn
                        ? CustomPrmsResolver.Resolve(string.Empty, columnPathText, frm.SelectedUserColumnState, ParametersData, ref prmsGroup)
                        : DevPrmsResolver.Resolve(string.Empty, columnPathText, frm.SelectedUserColumnState, ParametersData, ref prmsGroup);

                    var tripsColumnInfo = new AGFixedColumnInfo();
                    // Exactly one of the two path properties receives SelectedString, depending on
                    // IsUserColumn, and the other is set to null.
                    tripsColumnInfo.CAColumnPath = frm.IsUserColumn ? frm.SelectedString : null;
                    tripsColumnInfo.UserColumnPath = !frm.IsUserColumn ? frm.SelectedString : null;
                    tripsColumnInfo.SelectedUserColumnState = frm.SelectedUserColumnState;
                    tripsColumnInfo.Caption = frm.ColumnCaption;

                    if (prmInfo != null)
                    {
                        tripsColumnInfo.Width = prmInfo.columnWidth;

                        // Maps the parameter's alignment to the cell alignment; a value outside
                        // the four listed cases leaves the current alignment untouched.
                        switch (prmInfo.hAlignment)
                        {
                            // Auto picks the alignment from the data: Boolean is centred; String,
                            // Enumeration or a format wrapped in brackets such as "[abc]" goes
                            // left (Near); all other return types go right (Far).
                            case HAlignment.Auto:
                                HorzAlignment alignment;
                                if (prmInfo.returnType == ReturnType.Boolean)
                                {
                                    alignment = HorzAlignment.Center;
                                }
                                else if (prmInfo.returnType == ReturnType.String ||
                                         prmInfo.returnType == ReturnType.Enumeration ||
                                         (!string.IsNullOrEmpty(prmInfo.format) &&
                                          prmInfo.format.First() == '[' && prmInfo.format.Last() == ']'))
                                {
                                    alignment = HorzAlignment.Near;
                                }
                                else
                                {
                                    alignment = HorzAlignment.Far;
                                }
                                this.gridColumnSelected.AppearanceCell.TextOptions.HAlignment = alignment;
                                break;
                            case HAlignment.Left:
                                this.gridColumnSelected.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                                break;
                            case HAlignment.Center:
                                this.gridColumnSelected.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                break;
                            case HAlignment.Right:
                                this.gridColumnSelected.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                break;
                        }
                    }

                    // DevExpress applies AppearanceCell.TextOptions only when UseTextOptions is
                    // set, so this is needed for the alignment above to take effect; it is set
                    // even when prmInfo is null.
                    this.gridColumnSelected.AppearanceCell.Options.UseTextOptions = true;

                    this.gridColumnSelected.Tag = new DevexpresGridColumnInfo(prmInfo, tripsColumnInfo);
                    this.gridColumnSelected.Caption = frm.ColumnCaption;
                    // The column editor is refreshed first so it shows the new caption and field,
                    // and then the layout is saved.
                    this.columnEditForm.RefreshColumns();
                    this.SaveCustomTrip();
                }
            }
        }


        /// <summary>
        /// Обработчик нажатия кнопки "Очистить колонки".
        /// Если выбрана шапка - то удаляет её вместе со всеми её колонками, если выбран столбец - то только его.
        /// </summary>
        private void btnClearColumn_ItemClick(object a, ItemClickEventArgs e)
        {
            // Band mode: every column of the band and all its nested bands is removed from the
            // view, then the band is detached from its parent band or, if it has none, from the
            // top-level collection.
            if (this.gridBandSelected != null)
            {
                foreach (var gridColumn in GetAllFileds(this.gridBandSelected))
                {
                    this.tripsView.Columns.Remove(gridColumn);
                }

                if (this.gridBandSelected.ParentBand != null)
                {
                    this.gridBandSelected.ParentBand.Children.Remove(this.gridBandSelected);
                }
                else
                {
                    this.tripsView.Bands.Remove(this.gridBandSelected);
                }
            }
            else if (this.gridColumnSelected != null)
            {
                // Column mode removes only the selected column and leaves its band in place.
                this.tripsView.Columns.Remove(this.gridColumnSelected);
            }

            this.columnEditForm.RefreshColumns();
        }

        /// <summary>
        /// Рекурсивно получает все колонки шапки и её дочерних шапок.
        /// </summary>
        static List<BandedGridColumn> GetAllFileds(GridBand band)
        {
            // Depth-first: the band's own columns come first, followed by the columns of each
            // child band in child order.
            var results = band.Columns.Cast<BandedGridColumn>().ToList();
            foreach (GridBand childBand in band.Children)
            {
                results.AddRange(GetAllFileds(childBand));
            }

            return results;
        }

        /// <summary>
        /// Ищет пресеты шапок элемента, поднимаясь по цепочке родителей до самого верха дерева.
        /// </summary>
        private List<AGFixedBandInfo> get_All_Parent_Presets(Guid guid)
        {
            // An element's own presets win. Otherwise the search climbs the folder tree one parent
            // at a time, for example element E → group G. It returns the list stored for the first
            // ancestor that has one, which is the same list instance as in bandPresets.
            if (this.bandPresets.TryGetValue(guid, out var childPresets))
                return childPresets;

            // The element list is fetched again on every level of the recursion and searched by
            // GUID.
            var folderNode = this.Shell.GetElements(ElementType.Folder, Guid.Empty, true);
            var currentItem = folderNode != null ? folderNode.FirstOrDefault(ve => ve.GUID == guid) : null;

            // An element that is not in the tree, or a root with no presets of its own, yields a
            // new empty list rather than null.
            if (currentItem == null || currentItem.Parent == null)
                return new List<AGFixedBandInfo>();

            return get_All_Parent_Presets(currentItem.Parent.GUID);
        }

        /// <summary>
        /// Сохраняет пресеты шапок для элемента или его группы и записывает их в настройки модулей.
        /// </summary>
        private void ApplyBandPresets(Guid elementId, List<AGFixedBandInfo> presets, ApplyPresets applyFlag)
        {
            // Pruning runs first, so keys of deleted elements never reach the settings written at
            // the end.
            CleanupRemovedChildPresets();
            // Group mode: a group stores the presets on itself, and an element stores them on its
            // parent. An element without a parent, or an element not found, returns without saving
            // the settings.
            if (applyFlag == ApplyPresets.ApplyToGroup)
            {
                var currentItem = this.Shell.GetElements(ElementType.Folder, Guid.Empty, true)
                    .FirstOrDefault(ve => ve.GUID == elementId);
                if (currentItem == null)
                    return;

                var parentItem = currentItem;
                switch (currentItem.Type)
                {
                    case GroupNodeType.group:
                        if (this.bandPresets.ContainsKey(elementId))
                        {
                            this.bandPresets[elementId] = presets;
                        }
                        else
                        {
                            this.bandPresets.Add(elementId, presets);
                        }

                        break;
                    case GroupNodeType.element:
                        if (currentItem.Parent == null)
                            return;
                        parentItem = currentItem.Parent;

                        if (this.bandPresets.ContainsKey(parentItem.GUID))
                        {
                            this.bandPresets[parentItem.GUID] = presets;
                        }
                        else
                        {
                            this.bandPresets.Add(parentItem.GUID, presets);
                        }
                        break;
                }

                // Clears the stored presets of every descendant of the group that received them,
                // including the edited element itself, so they all inherit through
                // get_All_Parent_Presets.
                ApplyToAllChildren(parentItem);
            }
            else if (applyFlag == 0)
            {
                if (this.bandPresets.ContainsKey(elementId))
                {
                    this.bandPresets[elementId] = presets;
                }
                else
                {
                    this.bandPresets.Add(elementId, presets);
                }
            }

            // The dictionary is saved only when the first module settings entry is a
            // ModComSettings; otherwise the changes stay in memory only.
            var modulePrms = this.Shell.GetSettings(SettingsType.Modules, ElementType.AUTOGRAPH, Guid.Empty, InheritType.Custom);
            if (modulePrms != null && modulePrms.Length >= 1)
            {
                var modComSettings = modulePrms[0] as ModComSettings;
                if (modComSettings != null)
                {
                    // The same dictionary object is assigned, not a copy, and then the whole
                    // settings array is written back.
                    modComSettings.TripsBandPresets = this.bandPresets;
                    this.Shell.SetSettings(modulePrms, SettingsType.Modules, ElementType.AUTOGRAPH, Guid.Empty);
                }
            }
        }

        /// <summary>
        /// Удаляет пресеты элементов, которых больше нет в дереве.
        /// </summary>
        internal void CleanupRemovedChildPresets()
        {
            var nodes = this.Shell.GetElements(ElementType.Folder, Guid.Empty, true);
            // The keys are copied to a list first, because removing entries while enumerating Keys
            // directly would throw.
            var keys = this.bandPresets.Keys.ToList();
            foreach (var key in keys)
            {
                // Checks the current tree for each key; a key survives if any node still has that
                // GUID.
                if (nodes.All(ve => ve.GUID != key))
                {
                    this.bandPresets.Remove(key);
                }
            }
        }

        /// <summary>
        /// Рекурсивно удаляет пресеты всех дочерних элементов, чтобы они наследовали пресеты родителя.
        /// </summary>
        private void ApplyToAllChildren(GroupOrElementInfo rootInfo)
        {
            // The root keeps its own presets; only descendants at every depth lose theirs.
            if (rootInfo.Children == null) return;

            foreach (var treeElementInfo in rootInfo.Children)
            {
                this.bandPresets.Remove(treeElementInfo.GUID);
                ApplyToAllChildren(treeElementInfo);
            }
        }


        /// <summary>
        /// Обработчик перемещения мыши над таблицей: передаёт редактору колонку под курсором.
        /// </summary>
        private void grdTripsSelec_MouseMove(object a, MouseEventArgs e)
        {
            // Nothing is reported until the column edit form exists.
            if (columnEditForm == null)
                return;

            var gridView = grdTrips.GetViewAt(e.Location) as AdvBandedGridView;
            if (gridView != null)
            {
                var hitInfo = gridView.CalcHitInfo(e.Location);

                // Only a hit on a column header button counts as hovering. Any other spot, or a
                // view that is not an AdvBandedGridView, clears the hover by passing null.
                if (hitInfo != null && hitInfo.HitTest == BandedGridHitTest.ColumnButton)
                {
                    columnEditForm.SetHoveredColumn(hitInfo.Column);
                    return;
                }
            }

            columnEditForm.SetHoveredColumn(null);
        }

        /// <summary>
        /// Подсвечивает заголовок колонки.
        /// </summary>
        /// <param name="column">Колонка.</param>
        /// <param name="resetAppearence">Сбросить подсветку к цвету заголовков таблицы.</param>
        public void HighlightColumn(BandedGridColumn column, bool resetAppearence)
        {
            // A null column is ignored. Highlighting uses black at alpha 50, and resetting copies
            // the header panel colour of tripsView.
            if (column == null)
                return;

            column.AppearanceHeader.BackColor = resetAppearence
                ? this.tripsView.Appearance.HeaderPanel.BackColor
                : Color.FromArgb(50, Color.Black);
        }

        /// <summary>
        /// Обработчик окончания перетаскивания шапки или колонки: обновляет заголовки и сохраняет настройки.
        /// </summary>
        private void GridSelected_DragObjectDrop(object a, DragObjectDropEventArgs e)
        {
            // After a band or column is moved, captions are rebuilt for the whole band tree and
            // then the layout is saved.
            this.UpdateBandsCaptions(this.tripsView.Bands);
            this.SaveCustomTrip();
        }

        /// <summary>
        /// Запрещает перенос в область шапок, закреплённых слева.
        /// </summary>
        private void GridSelected_DragObjectOver(object a, DragObjectOverEventArgs e)
        {
            // Adds up the widths of the top-level bands fixed to the left; nested bands are not
            // counted.
            int resultedWidth = 0;
            foreach (GridBand band in this.tripsView.Bands)
            {
                if (band.Fixed == FixedStyle.Left)
                {
                    resultedWidth += band.Width;
                }
            }

            // A drop whose right edge does not pass the fixed area is rejected. With fixed widths
            // 120 + 80 = 200, a drop at X = 150 with width 40 ends at 190 and is invalid, while X
            // = 180 with width 40 ends at 220 and is allowed.
            if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= resultedWidth)
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// Обновляет текст шапок
        /// </summary>
        public void UpdateBandsCaptions(GridBandCollection bandsCollection)
        {
            // Same caption rule as the band edit. Bands without an AGFixedBandInfo tag, or with a
            // custom caption, keep their text, but their children are still visited.
            foreach (GridBand band in bandsCollection)
            {
                var gridBandInfo = band.Tag as AGFixedBandInfo;
                if (gridBandInfo != null)
                {
                    if (gridBandInfo.Guide == null || !gridBandInfo.Guide.HasCustomCaption)
                    {
                        band.Caption = GetBandCaption(band, gridBandInfo.Guide != null && gridBandInfo.Guide.HasPreset);
                    }
                }

                if (band.Children.Count > 0)
                {
                    this.UpdateBandsCaptions(band.Children);
                }
            }
        }

        /// <summary>
        /// Скрывает форму редактирования колонок.
        /// </summary>
        public void HideEditForm()
        {
            this.columnEditForm.Hide();
        }

        /// <summary>
        /// Обработчик нажатия кнопки очистки строки поиска.
        /// </summary>
        private void sbtnClear_Click(object a, EventArgs e)
        {
            this.ClearSearch();
        }

        /// <summary>
        /// Заполняет несвязанные колонки отображаемым текстом ячеек.
        /// </summary>
        private void tripsView_CustomUnboundColumnData(object a, CustomColumnDataEventArgs e)
        {
            // Runs only when the grid asks for a value. It builds a throw-away draw-event argument
            // (empty rectangle, new appearance) so that GetCellDisplayText can be reused, turning
            // the list source index into a row handle first.
            if (e.IsGetData)
            {
                e.Value = this.GetCellDisplayText(tripsView,
                    new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(),
                        tripsView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty),
                    cellDrawState);
            }
        }

        /// <summary>
        /// Clears the highlight colour of the highlight repository item if one is set, then
        /// rebuilds the column layout and reloads the trips module.
        /// </summary>
        private void btnTripsRefresh_ItemClick(object a, ItemClickEventArgs e)
        {
            var appearance = this.repositoryItemHighlight.Appearance;
            if (appearance.BackColor != Color.Empty)
            {
                appearance.BackColor = Color.Empty;
            }

            this.RefreshColumnsLayout();
            this.tripsModule.Reload(Shell, false, false, false);
        }

        /// <summary>
        /// Reloads the trips module with the same arguments as the refresh button, but leaves the
        /// highlight and the column layout as they are.
        /// </summary>
        private void btnTripsCancel_ItemClick(object a, ItemClickEventArgs e)
        {
            this.tripsModule.Reload(Shell, false, false, false);
        }

        /// <summary>
        /// Reloads first, then switches the buttons: edit, clear and reset are enabled only when
        /// the custom trip box is unchecked, and custom settings only when it is checked.
        /// </summary>
        private void chkCustomTrip_CheckedChanged(object a, ItemClickEventArgs e)
        {
            this.tripsModule.Reload(Shell, false, false, false);

            this.bbiEditColumn.Enabled = !this.chkCustomTrip.Checked;
            this.bbiClearColumn.Enabled = !this.chkCustomTrip.Checked;
            this.bbiCustomSettings.Enabled = this.chkCustomTrip.Checked;
            this.RefreshColumnsLayout();
            this.bbiResetSettings.Enabled = !this.chkCustomTrip.Checked;
        }

        /// <summary>
        /// Обработчик кнопок печати и экспорта.
        /// </summary>
        internal void OnExportBarItemClick(object a, AGBarEventArgs e)
        {
            // The Tag must be an ExportBarItems, or the click is ignored.
            var items = e.Tag as ExportBarItems;
            if (items == null)
            {
                return;
            }

            // For the export button the first checked option wins, in the order print, Excel, PDF;
            // if none is checked nothing happens. The send button always exports RTF, and any
            // other sender does nothing.
            if (a == items.ExportButton)
            {
                if (items.PrintItem.Checked)
                {
                    this.bbiPrint.PerformClick();
                    return;
                }

                if (items.ExcelItem.Checked)
                {
                    this.ExportTrips(Extension.Xlsx);
                    return;
                }

                if (items.PdfItem.Checked)
                {
                    this.ExportTrips(Extension.Pdf);
                    return;
                }
            }
            else if (a == items.SendButton)
            {
                this.ExportTrips(Extension.Rtf);
            }
        }

        /// <summary>
        /// Задаёт размер выпадающего списка уровней в зависимости от количества выбранных уровней.
        /// </summary>
        private void popupLevels_QueryPopUp(object a, CancelEventArgs e)
        {
            // The popup is at least the size of the edit, and its height follows GetPopupHeight.
            var edit = (PopupContainerEdit)a;
            edit.Properties.PopupFormMinSize = edit.Size;
            edit.Properties.PopupControl.Height = this.GetPopupHeight();
        }

        /// <summary>
        /// Рассчитывает высоту выпадающего списка (не более 15 строк).
        /// </summary>
        private int GetPopupHeight()
        {
            // An empty list, or an item height of zero, keeps the list's current height.
            if (this.lstLevels.Items.Count == 0)
            {
                return this.lstLevels.Height;
            }

            var itemRect = this.lstLevels.GetItemRectangle(0);
            var itemHeight = itemRect.Height;
            if (itemHeight == 0)
            {
                return this.lstLevels.Height;
            }

            var editorCount = HeightPopupCalculation();
            // Caps the popup at 15 rows and otherwise adds one spare row. With an item height of
            // 18, a count of 4 gives 5 rows = 90, and a count of 20 gives 15 rows = 270.
            var count = editorCount > 15 ? 15 : editorCount + 1;
            return itemHeight * count;
        }

        /// <summary>
        /// Рассчитывает наибольшее количество уровней среди всех элементов.
        /// </summary>
        int HeightPopupCalculation()
        {
            // Starts from the item count and rises to the largest Levels.Count of any item; each
            // item is cast to TripSplitters by the foreach.
            int editorCount = this.lstLevels.ItemCount;
            foreach (TripSplitters splitter in this.lstLevels.Items)
            {
                var checkedCount = splitter.Levels.Count;
                if (checkedCount > editorCount)
                {
                    editorCount = checkedCount;
                }
            }

            return editorCount;
        }

        /// <summary>
        /// Обрабатывает закрытие списка уровней.
        /// </summary>
        private void repositoryItemPopupContainer1_CloseUp(object a, CloseUpEventArgs e)
        {
            // The editor value becomes the checked level descriptions joined by ", ", for example
            // "A, C", and the module reloads with the new selection.
            e.Value = this.PelriMexString();
            this.tripsModule.Reload(Shell, false, false, false);
        }

        /// <summary>
        /// Получает строку из выбранных уровней.
        /// </summary>
        string PelriMexString()
        {
            // Only fully Checked items count; Indeterminate items are left out.
            var checkedItems = this.chkLevels.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked);
            return string.Join(", ", checkedItems.Select(item => item.Description));
        }

        /// <summary>
        /// Подписывает кнопки панели на обработчики.
        /// </summary>
        private void lockAllBtns()
        {
            // Each call adds these handlers again, so a second call would make every click run its
            // handler twice.
            this.bbiQuick1.ItemClick += this.bbiQuick1_ItemClick;
            this.bbiQuick2.ItemClick += this.bbiQuick2_ItemClick;
            this.bbiQuick3.ItemClick += this.bbiQuick3_ItemClick;
            this.bbiQuick4.ItemClick += this.bbiQuick4_ItemClick;
            this.bbiQuick5.ItemClick += this.bbiQuick5_ItemClick;
            this.bbiQuick6.ItemClick += this.bbiQuick6_ItemClick;
            this.bbiQuick7.ItemClick += this.bbiQuick7_ItemClick;
            this.bbiQuick8.ItemClick += this.bbiQuick8_ItemClick;
            this.bbiPrint.ItemClick += this.bbiPrint_ItemClick;
            this.bbiColumnsSetup.ItemClick += this.bbiColumnsSetup_ItemClick;
        }

        /// <summary>
        /// Формирует документ по таблице или дереву и экспортирует его в указанный формат.
        /// </summary>
        private void ExportTrips(Extension extension)
        {
            PrintingSystem ps;
            PrintableComponentLink link;
            var unboundTypes = new Dictionary<GridColumn, UnboundColumnType>();
            // Tree mode needs a data source and changes nothing on the grid. Grid mode needs
            // tripsData and temporarily rewires the grid view.
            if (this.isTabPagesRequest)
            {
                if (this.treeTrips.DataSource == null)
                    return;
            }
            else
            {
                if (this.tripsData == null) return;

                // These handlers stay attached only for the length of the export and are removed
                // at the end.
                tripsView.CustomUnboundColumnData += this.tripsView_CustomUnboundColumnData;
                tripsView.CustomColumnDisplayText += this.tripsView_CustomColumnDisplayText;

                // Only visible columns are switched to Object unbound columns, so that their
                // exported values are the display text; their original types are remembered in
                // unboundTypes for restoring.
                foreach (GridColumn column in tripsView.Columns)
                {
                    if (tripsView.VisibleColumns.Contains(column))
                    {
                        unboundTypes[column] = column.UnboundType;
                        column.UnboundType = UnboundColumnType.Object;
                    }
                }
            }

            ps = new PrintingSystem();
            // The printed document is scaled to fit one page wide.
            ps.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink printableComponentLink = new PrintableComponentLink(ps);
            IPrintable component;
            if (!this.isTabPagesRequest)
            {
                component = this.grdTrips;
            }
            else
            {
                component = this.treeTrips;
            }
            printableComponentLink.Component = component;
            link = printableComponentLink;

            // Saved export options are restored when present. If there are none, or restoring
            // throws, the default page setup is applied instead.
            if (ExportSettings.TripsExportOptions != null)
            {
                try
                {
                    //Пытается считать сохранённые параметры экспорта.
                    using (var strm = new MemoryStream(ExportSettings.TripsExportOptions))
                        ps.ExportOptions.RestoreFromStream(strm);
                }
                catch
                {
                    MessagePresetsPageSetUp(link);
                }
            }
            else
            {
                MessagePresetsPageSetUp(link);
            }

            // The header and footer handlers must be attached before CreateDocument, which raises
            // them while it builds the pages.
            link.CreateMarginalHeaderArea += this.link_CreateMarginalHeaderArea;
            link.CreateMarginalFooterArea += this.link_CreateMarginalFooterArea;
            link.CreateDocument();

            // Any exception from the export or from saving the options is caught, so the grid
            // restore below still runs.
            try
            {
                string printTripsResults = string.Format(Res.TripsSelectorFrm_FormExtensionClicked_____,
                    Res.TripsReportTitle, DateTime.Now);

                ReportExporter.Export(link, extension, printTripsResults, this);
                using (var stream = new MemoryStream())
                {
                    // The export options in use are saved back into ExportSettings for the next
                    // export.
                    ps.ExportOptions.SaveToStream(stream);
                    ExportSettings.TripsExportOptions = stream.ToArray();
                }
            }
            catch (Exception)
            {
            }

            // Puts back each column's original unbound type and detaches both handlers, so normal
            // grid display is as it was before the export.
            if (!this.isTabPagesRequest)
            {
                foreach (var pair in unboundTypes)
                {
                    pair.Key.UnboundType = pair.Value;
                }
                tripsView.CustomUnboundColumnData -= this.tripsView_CustomUnboundColumnData;
                tripsView.CustomColumnDisplayText -= this.tripsView_CustomColumnDisplayText;
            }
        }

        /// <summary>
        /// Назначает параметры страницы по умолчанию.
        /// </summary>
        private static void MessagePresetsPageSetUp(LinkBase pcl)
        {
            pcl.Landscape = true;
            // Margins are left 5, right 5, top 70 and bottom 40, in hundredths of an inch, on
            // landscape A4.
            pcl.Margins = new Margins(5, 5, 70, 40);
            pcl.PaperKind = PaperKind.A4;
        }

        /// <summary>
        /// Создание верхнего колонтитула.
        /// </summary>
        private void link_CreateMarginalHeaderArea(object a, CreateAreaEventArgs e)
        {
            // No header is produced when no element is selected. Otherwise the header text
            // combines str_Trips, the current time and the element's name.
            if (this.selectedElementGuid == Guid.Empty)
                return;

            var executor = this.Shell.GetElementName(this.selectedElementGuid);

            var headertext = string.Format(Res.TripsSelectorFrm_zbe_____, str_Trips, DateTime.Now, executor);

            // Only links of type PrintableComponentLink get a header; any other sender is ignored.
            var link = a as PrintableComponentLink;
            if (link != null)
            {
                PrintHeaderHelper.CreateHeader(link, e, headertext, null);
            }
        }

        /// <summary>
        /// Создание нижнего колонтитула с номерами страниц.
        /// </summary>
        private void link_CreateMarginalFooterArea(object a, CreateAreaEventArgs e)
        {
            var link = a as PrintableComponentLink;
            if (link != null)
            {
                // The footer pattern is built by joining strPage and strOf with the two resource
                // strings.
                PrintFooterHelper.CreateFooter(link, e,
                    strPage + Res.TripsSelectorFrm_zbf____________ + strOf + Res.TripsSelectorFrm_zbf________);
            }
        }


        /// <summary>
        /// Обработчик подсчета пользовательских итогов.
        /// </summary>
        private void tripsView_CustomSummaryCalculate(object a, CustomSummaryEventArgs e)
        {
            // Custom summaries are computed only at the Finalize step and only for total
            // summaries; group summaries and the earlier steps are skipped.
            if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                if (e.IsTotalSummary)
                    this.CalculateCustomSummary(a, e, summarySources, summaryFlags, cellDrawState);
            }
        }

        #region Прочее
        /// <summary>
        /// Перезапускает в отдельном потоке обновление текста ячеек.
        /// </summary>
        private void StartCellTextUpdate()
        {
            if (this.tripsData == null)
            {
                return;
            }

            // The shared CellTextProvider is pointed at this panel's text function before the
            // worker starts.
            CellTextProvider.GetText = this.GetCellDisplayText;
            // A running updater is aborted before a new one starts, so this method never leaves
            // two update threads running.
            if (updateThread != null)
            {
                this.updateThread.Abort();
            }

            updateThread = new Thread(UpdateCellTexts);
            this.updateThread.Start();
        }

        /// <summary>
        /// Обработчик сортировки элементов дерева по категории и имени.
        /// </summary>
        private void treeCols_CustomColumnSort(object a, DevExpress.XtraTreeList.CustomColumnSortEventArgs e)
        {
            // The VariateColumn column sorts by Category and then by Name; the availableColumn
            // column sorts by Name only.
            if (e.Column == VariateColumn)
            {
                var parentPath = e.NodeValue1 as ImplementInfo;
                var childPath = e.NodeValue2 as ImplementInfo;
                e.Result = string.Compare(parentPath.Category, childPath.Category);
                if (e.Result == 0)
                {
                    e.Result = string.Compare(parentPath.Name, childPath.Name);
                }
            }

            if (e.Column == availableColumn)
            {
                var parentPath = e.NodeValue1 as ImplementInfo;
                var childPath = e.NodeValue2 as ImplementInfo;
                e.Result = string.Compare(parentPath.Name, childPath.Name);
            }
        }

        /// <summary>
        /// Для пустых ячеек колонки редактора подставляет пустой редактор.
        /// </summary>
        private void loadedIncomeVariableTree_GetCustomNodeCellEdit(object a, GetCustomNodeCellEditEventArgs e)
        {
            // Cells of the editor column whose value is null get emptyRepositoryItem instead of
            // the column's usual editor.
            if (e.Column == columnEditor)
            {
                if (this.treeTrips.GetRowCellValue(e.Node, e.Column) == null)
                {
                    e.RepositoryItem = emptyRepositoryItem;
                }
            }
        }

        /// <summary>
        /// Обработчик смены выбранного узла: сообщает об изменении источника данных.
        /// </summary>
        private void tl_FocusedNodeChanged(object a, FocusedNodeChangedEventArgs e)
        {
            // Every change of focused node notifies the data manager with TripsSelection and the
            // shell's current source.
            this.Shell.DataManager.NotifySourceChanged(SourceChangeType.TripsSelection, this.Shell.CurrentSource, false, false, false);
        }


        /// <summary>
        /// Выгружает список доступных полей.
        /// </summary>
        private void ExportListFields()
        {
            // Without loaded trips data nothing is exported.
            if (this.tripsData == null)
            {
                return;
            }

            var availableFile = new List<AGListFields>();
            // The list is filled by the data manager for the selected variable group, then
            // exported with a title that includes the current time.
            this.Shell.DataManager.FillListFields(availableFile, this.SelectedVariableGroupUID);

            var caption = string.Format(Res.TripsSelectorFrm_UpdateCheckAcceptance_____,
                Res.TripsReportTitle, DateTime.Now);
            ListExporter.Export(availableFile, typeof(AGListFields), caption);
        }

        /// <summary>
        /// Освобождает занятую память.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit dispose; the base class is always
            // called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
