/*
 * Supports the trips grid panel: it opens a map and creates a store for a tree node, jumps to the
 * start or end of the focused trip, and keeps the focused trip's file and time position within
 * that trip's bounds before notifying the shell. It also formats group-row captions from a
 * template in the settings, and switches the column-editing mode that binds a form to the grid.
 * That form's events add, rename, delete, load and save presets. Each of these events writes the
 * preset list back through yvi.G_SetAutoGRAPHSetting, or rebuilds the grid through
 * CreateGridColumns after replacing the band layout in yvn. Bands are turned into saved
 * descriptions by recursing over child bands and columns.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using GarraTix;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;

namespace ZennoDor.Modules.TripsSelector
{

    /// <summary>
    /// Панель, на которой представлена таблица с рейсами
    /// В таблице есть основные колонки, есть дополнительные колонки с параметрами
    /// </summary>
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Подключение карты и создание хранилища для выбранного в дереве элемента
        /// </summary>
        private void CreateStores(TreeList treeList)
        {
            // Only an ImplementInfo record with a map file name goes on; any other node, or no
            // focused node, returns without touching the shell.
            ImplementInfo impl = treeList.GetDataRecordByNode(treeList.FocusedNode) as ImplementInfo;
            if (impl == null) return;
            if (string.IsNullOrEmpty(impl.MapFileName)) return;
            // The map file is opened before the store is created from the same record.
            yvi.G_GetShell().OpenMapFile(impl.MapFileName);
            yvi.G_GetShell().CreateStore(impl.GetStoreInfo());
        }

        /// <summary>
        /// Переход к началу или к концу выбранного рейса
        /// </summary>        
        private void ShowElement(object sender, ItemClickEventArgs e)
        {
            GridControl gridControl = yyf;
            PositionType positionType;
            // Only the yym item selects the end of the trip; any other item that routes here
            // selects the beginning.
            if (e.Item == yym)
            {
                positionType = PositionType.End;
            }
            else
            {
                positionType = PositionType.Beginning;
            }
            ShowElement(gridControl, positionType);

        }

        /// <summary>
        /// Высвечивание элемента
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="positionType"></param>
        private void ShowElement(GridControl gridControl, PositionType positionType)
        {
            GridView gridView = (GridView)gridControl.MainView;
            int focusedRowHandle = gridView.FocusedRowHandle;
            // Group rows and other non-data handles are skipped, so the indexer on ywh below only
            // gets data-row handles.
            if (!gridView.IsDataRow(focusedRowHandle)) return;
            if (ywh == null) return;
            //устанавлваем начало и конец файлов
            if (positionType == PositionType.Beginning)
            {
                // The chosen boundary is stored in ywt and yww, so later clamping in
                // UpdateSelectedTrip starts from this position.
                ywt = ywh[focusedRowHandle].startFileID;
                yww = ywh[focusedRowHandle].timeSpan.startDateTime;
            }
            else
            {
                ywt = ywh[focusedRowHandle].endFileID;
                yww = ywh[focusedRowHandle].timeSpan.endDateTime;
            }
            yvi.G_GetShell().DisplayFileWithSelectedParametrs(ywt, yww, positionType);
        }

        /// <summary>
        /// Обновление видимости и доступности кнопок панели
        /// </summary>        

        private void TripsSelectorPanel_VisibleChanged(object sender, EventArgs e)
        {
            // While yvu is set, all six navigation items are hidden; otherwise they are shown, and
            // their enabled state below still applies.
            BarItemVisibility visibility = yvu ? BarItemVisibility.Never : BarItemVisibility.Always;
            yyj.Visibility = visibility;
            yyp.Visibility = visibility;
            yyk.Visibility = visibility;
            yyt.Visibility = visibility;
            yyl.Visibility = visibility;
            yym.Visibility = visibility;
            GridView gridView = (GridView)yyf.MainView;

            // yyp and yyk follow the checked state of yyj, while yyl and yym need a focused data
            // row.
            bool visibleEnale = yyj.Checked;
            yyp.Enabled = visibleEnale;
            yyk.Enabled = visibleEnale;
            visibleEnale = gridView.IsDataRow(gridView.FocusedRowHandle);
            yyl.Enabled = visibleEnale;
            yym.Enabled = visibleEnale;
            // yze and yyv are enabled only when ywf has been set.
            yze.Enabled = ywf != null;
            yyv.Enabled = ywf != null;
            yzf.Enabled = !yvu;
            yzn.Enabled = !yvu;
        }

        /// <summary>
        /// Сброс сортировки с сохранением текущей строки
        /// </summary>
        private void ResetSorting(object sender, ItemClickEventArgs e)
        {
            // The focus is read before the yvu branch, but only the non-yvu path uses it.
            int focusedRowHandle = yxz.FocusedRowHandle;
            bool isDataRow = yxz.IsDataRow(focusedRowHandle);
            // The data-source index stays valid after re-sorting while the row handle may not, so
            // the handle is found again from this index after EndSort.
            int dataSourceIndex = yxz.GetDataSourceRowIndex(focusedRowHandle);
            // With yvu set, sorting is cleared on zad instead, and no focus is restored.
            if (yvu)
            {
                zad.ClearSorting();
                return;
            }
            // Sorting is cleared inside BeginSort/EndSort, and the row saved earlier is focused
            // again, so the user stays on the same row after the order changes.
            yxz.BeginSort();
            yxz.ClearSorting();
            yxz.EndSort();
            // A group row has no data-source row, so its old handle is reused as is.
            if (isDataRow) focusedRowHandle = yxz.GetRowHandle(dataSourceIndex);
            yxz.FocusedRowHandle = focusedRowHandle;
            yxz.MakeRowVisible(focusedRowHandle);
        }

        /// <summary>
        /// Смена текущего рейса в таблице
        /// </summary>
        private void bandedGridViewTripsSelector_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Focus changes notify the shell without refreshing parameters or composition, clamp
            // the position, and reset both times to the new trip's start.
            UpdateSelectedTrip(true, false, false, false, true);
        }

        /// <summary>
        /// Приведение текущей позиции и времени к границам выбранного рейса и оповещение о смене источника
        /// </summary>
        private void UpdateSelectedTrip(bool sendChange, bool refreshParameters, bool keepPosition, bool refreshComposition, bool resetTimes = true)
        {
            if (ywh != null)
            {
                if (!keepPosition)
                {
                    int rowHandle = yxz.FocusedRowHandle;
                    if (rowHandle >= 0)
                    {
                        // ywt is pulled into [startFileID, endFileID] of the focused trip, with
                        // yww set to the matching boundary time. For example, with a trip spanning
                        // files 10..12 and ywt = 8, ywt becomes 10 and yww becomes the trip start;
                        // with ywt = 11 both stay unchanged.
                        if (ywt < ywh[rowHandle].startFileID)
                        {
                            ywt = ywh[rowHandle].startFileID;
                            yww = ywh[rowHandle].timeSpan.startDateTime;
                        }
                        else if (ywt > ywh[rowHandle].endFileID)
                        {
                            ywt = ywh[rowHandle].endFileID;
                            yww = ywh[rowHandle].timeSpan.endDateTime;
                        }
                        if (sendChange)
                        {
                            // With resetTimes, ywu and ywv both become the trip start. Otherwise
                            // only ywu is clamped into the trip time span and ywv is left as it
                            // was.
                            if (resetTimes)
                            {
                                ywv = ywu = ywh[rowHandle].timeSpan.startDateTime;
                            }
                            else if (ywu < ywh[rowHandle].timeSpan.startDateTime)
                            {
                                ywu = ywh[rowHandle].timeSpan.startDateTime;
                            }
                            else if (ywu > ywh[rowHandle].timeSpan.endDateTime)
                            {
                                ywu = ywh[rowHandle].timeSpan.endDateTime;
                            }
                        }
                    }
                }
            }
            if (sendChange)
            {
                // The notification passes refreshParameters, keepPosition and refreshComposition
                // on unchanged, along with yvi.CurrentElement.
                yvi.G_GetShell().OnSourceChanged(SourceChangeType.Trip, yvi.CurrentElement, refreshParameters, keepPosition, refreshComposition);
            }
        }

        /// <summary>
        /// Проиходит при выборе команды меню для копирования строк рейсов в буфер обмена
        /// </summary>        
        private void CopyTripNumbers(object sender, ItemClickEventArgs e)
        {
            // In yvu mode, copying is delegated to zad and no message is shown.
            if (yvu)
            {
                zad.CopyToClipboard();
                return;
            }
            // The helper returns the number of visible rows and their text built row by row with
            // CreateRowOfScheme. With zero rows, the clipboard and the user are left untouched.
            Tuple<int, string> tuple = GridControlTools.GetVisibleRowsText(yxz, CreateRowOfScheme);
            if (tuple.Item1 == 0) return;
            Clipboard.SetText(tuple.Item2);
            // The message reports the copied row count appended to str_CopiedRows.
            TripsSelectorModule.Messenger.Show(str_Info, string.Concat(string.Concat(str_CopiedRows, tuple.Item1), Environment.NewLine, ""), NotificationType.Info);
        }

        /// <summary>
        /// Формирование текста групповой строки по выбранному шаблону
        /// </summary>        
        private void bandedGridViewTripsSelector_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Only group-row captions are rewritten; data cells keep their text.
            if (!e.IsForGroupRow)
            {
                return;
            }
            GridView gridView = (GridView)sender;
            // ywp latches after the first failure, so later group rows show str_Error without
            // trying the template again.
            if (!ywp)
            {

                try
                {
                    // The column Tag must be a DisplayColumnCaptionInfo; any failed cast, lookup
                    // or format below lands in the catch.
                    DisplayColumnCaptionInfo displayColumnCaptionInfo = (DisplayColumnCaptionInfo)e.Column.Tag;
                    int displayIndex = displayColumnCaptionInfo.schemeIndexOfCoord.creationIndex;
                    int rowHandle = e.GroupRowHandle;
                    // The walk goes down the first child at each level until it reaches a data
                    // row, giving the first trip in the group.
                    while (gridView.IsGroupRow(rowHandle))
                    {
                        rowHandle = gridView.GetChildRowHandle(rowHandle, 0);
                    }
                    int index = e.GroupRowHandle;
                    // The walk goes down the last child at each level, giving the last trip in the
                    // group. For example, a group whose subgroup holds rows 3..7 yields 3 here and
                    // 3 above.
                    while (gridView.IsGroupRow(index))
                    {
                        index = gridView.GetChildRowHandle(index, gridView.GetChildRowCount(index) - 1);
                    }
                    bool isExpanded = gridView.GetRowExpanded(e.GroupRowHandle);
                    // The first settings entry supplies both the caption templates and the date
                    // format.
                    ModComSettings modComSettings = (ModComSettings)yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include)[0];
                    string str = string.Empty;
                    // The template is taken from the first checked of yyq, yyr and yys, in that
                    // order.
                    if (yyq.Checked)
                    {
                        str = modComSettings.FirstListReplaceParamters;
                    }
                    else if (yyr.Checked)                    
                    {
                        str = modComSettings.SecondListReplaceParamters;
                    }
                    else if (yys.Checked)
                    {
                        str = modComSettings.ThirdListReplaceParamters;
                    }
                    SharedTripInfo sharedTripInfo = ywh[rowHandle];
                    SharedTripInfo sharedTripInfo2 = ywh[index];
                    // The caption color depends on whether the group row is currently expanded.
                    int captionColor = isExpanded ? displayColumnCaptionInfo.expandedColor : displayColumnCaptionInfo.collapsedColor;
                    int countColor = SystemColors.GrayText.ToArgb();
                    // Placeholders available to the template are: 0 field name, 1 default group
                    // text, 2 colored ywj value for the first row, 3 and 4 the group's local start
                    // and end times, 5 and 6 ywm entries, 7 and 8 file numbers, and 9 the gray
                    // child count.
                    e.DisplayText = string.Format(str, new object[]{
                        e.Column.FieldName,
                        e.DisplayText,
                        string.Concat(new string[] { "", captionColor.ToString(""), "", ywj[displayIndex, rowHandle], "" }),
                        sharedTripInfo.timeSpan.startDateTime.ToLocalTime().ToString(modComSettings.DateTimeFormat),
                        sharedTripInfo2.timeSpan.endDateTime.ToLocalTime().ToString(modComSettings.DateTimeFormat),
                        ywm[(sharedTripInfo.startFileID >> 24) - 1],
                        ywm[(sharedTripInfo2.endFileID >> 24) - 1],
                        sharedTripInfo.startFileID & 0xFFFFFF,
                        sharedTripInfo2.endFileID & 0xFFFFFF,
                        string.Concat(new object[] { "", countColor.ToString(""), "", gridView.GetChildRowCount(e.GroupRowHandle), "" })
                    });
                }
                catch
                {
                    // Setting the latch here stops every later group row from retrying the
                    // template.
                    ywp = true;
                    e.DisplayText = str_Error;
                }

            }
            else
            {
                e.DisplayText = str_Error;
            }
        }

        /// <summary>
        /// Включение и выключение режима редактирования колонок
        /// </summary>        
        private void ItemClickShowDataProgrammatically(object sender, ItemClickEventArgs e)
        {
            DevPrmTreeListNode[] devPrmTreeListNode;
            IAutoGRAPHSettings[] array;
            // yza checked enters edit mode. The band panel is tinted and all rows are shown with
            // yyx forced on, and yyx and zac are locked while the grid allows band and column
            // customization.
            if (yza.Checked)
            {
                yxz.Appearance.BandPanel.BackColor = SystemColors.Info;
                yxz.ClearSelection();
                yyx.Checked = true;
                // ShowAllRowsItemClick is called directly with yyx as sender and null args, since
                // the item is checked here by code.
                ShowAllRowsItemClick(yyx, null);
                yyx.Enabled = false;
                zac.Enabled = false;
                yxz.OptionsCustomization.AllowChangeColumnParent = true;
                yxz.OptionsCustomization.AllowBandResizing = true;
                yxz.OptionsCustomization.AllowBandMoving = true;
                yxz.OptionsCustomization.AllowColumnResizing = true;
                yxz.OptionsCustomization.AllowColumnMoving = true;
                yxz.OptionsMenu.EnableColumnMenu = true;
                devPrmTreeListNode = CommonDevsAccess.GetDevAndPrmList(yvi, ywd, DevPrmsType.PrmNameTypeMeasure, ImagesSize.Size14);
                array = yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include);
                List<PresetItem> presetItems;
                // An empty settings array yields an empty preset list; otherwise the presets of
                // the first entry are used.
                if (array.Length < 1)
                {
                    presetItems = new List<PresetItem>();
                }
                else
                {
                    presetItems = ((ModComSettings)array[0]).Presets;
                }
                PresetItems = presetItems;
                yvo.PresetsItems = PresetItems;
                // The form receives the grid, the parameter tree from ywd and ywx before it is
                // shown.
                yvo.UpdatePrmsInfo(yxz, devPrmTreeListNode, ywx, false);
                // The same handlers are removed again in ClearEditFormEvents.
                yvo.VisibleChanged += new EventHandler(ColumnsEditForm_VisibleChanged);
                yvo.OnChangePresets += new OnChangePresetsDelegate(ColumnsEditForm_OnChangePresets);
                yvo.OnSave += new OnSaveDelegate(ColumnsEditForm_OnSave);
                yvo.OnHighlight += new OnHighlightDelegate(HighlightColumn);
                yvo.OnChangeColumn += new OnChangeColumnDelegate(ColumnsEditForm_OnChangeColumn);
                yvo.OnNewPreset += new OnNewPresetDelegate(ColumnsEditForm_OnNewPreset);
                yvo.OnRenamePreset += new OnRenamePresetDelegate(ColumnsEditForm_OnRenamePreset);
                yvo.OnLoadPreset += new OnLoadPresetDelegate(ColumnsEditForm_OnLoadPreset);
                yvo.OnDeletePreset += new OnDeletePresetDelegate(ColumnsEditForm_OnDeletePreset);
                // A non-bool Tag marks a form never placed yet, so it opens at the cursor.
                // Afterwards Tag is true and the last location is kept.
                if (!(yvo.Tag is bool))
                {
                    yvo.Left = Cursor.Position.X;
                    yvo.Top = Cursor.Position.Y;
                    yvo.Tag = true;
                }
                // The bounds are passed through yvi.G_CheckInVisibleArea for the screen showing
                // this panel before Show.
                yvo.Bounds = yvi.G_CheckInVisibleArea(yvo.Bounds, BoundsSpecified.Location, Screen.FromControl(this));
                yvo.Show();
                return;
            }
            // Leaving edit mode moves focus back to the panel, unlocks yyx and zac, hides the form
            // and turns off customization and the column menu.
            Focus();
            yyx.Enabled = true;
            zac.Enabled = true;
            yvo.Hide();
            yxz.OptionsCustomization.AllowChangeColumnParent = false;
            yxz.OptionsCustomization.AllowBandResizing = false;
            yxz.OptionsCustomization.AllowBandMoving = false;
            yxz.OptionsCustomization.AllowColumnResizing = false;
            yxz.OptionsCustomization.AllowColumnMoving = false;
            yxz.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Методов, срабатывающий при создании пресета
        /// </summary>        
        private PresetItem ColumnsEditForm_OnNewPreset(Guid presetId, StoreMultiCaption storeMultiCaptionSchemeInfo)
        {
            // Left-fixed bands are excluded, so the snapshot holds only the bands a preset can
            // change.
            List<AGFixedBandInfo> list = new List<AGFixedBandInfo>();
            foreach (GridBand band in yxz.Bands)
            {
                if (band.Fixed != FixedStyle.Left)
                {
                    list.Add(GetBandFixed(band));
                }
            }
            // The snapshot becomes the current layout in yvn, with yxp set alongside it, as in the
            // other layout-replacing handlers.
            yvn = list;
            yxp = true;            
            // Presets are matched by guid. An unknown guid adds a new preset; a known one has its
            // bands replaced.
            PresetItem presetItem = PresetItems.FirstOrDefault(x => x.guid == presetId); 
            if (presetItem == null)
            {
                PresetItem presetItem2 = new PresetItem(presetId, storeMultiCaptionSchemeInfo, list);
                PresetItems.Add(presetItem2);
                IAutoGRAPHSettings[] array = yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include);
                if (array != null && array.Length >= 1)
                {
                    ModComSettings modComSettings = array[0] as ModComSettings;
                    if (modComSettings != null)
                    {
                        // The whole in-memory list is written back into the first settings entry
                        // and saved, then the trips selector is recreated.
                        modComSettings.Presets = PresetItems;
                        yvi.G_SetAutoGRAPHSetting(array, SettingsType.TripsSelector, ElementType.Trip, default(Guid));
                        TripsSelectorModule.CreateTripsSelector();
                    }
                }
                // Only a newly added preset is returned; the update path returns null.
                return presetItem2;
            }
            else
            {
                // если пресет уже существует, то обновляем в нем колонки
                presetItem.SetFixBands(list);
                IAutoGRAPHSettings[] array2 = yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include);
                if (array2 != null && array2.Length >= 1)
                {
                    ModComSettings modComSettings2 = array2[0] as ModComSettings;
                    if (modComSettings2 != null)
                    {
                        modComSettings2.Presets = PresetItems;
                        SetSettingsResult result = yvi.G_SetAutoGRAPHSetting(array2, SettingsType.TripsSelector, ElementType.Trip, default(Guid));
                        TripsSelectorModule.CreateTripsSelector();
                    }
                }
            }
            return null;
        }

        private void ColumnsEditForm_OnRenamePreset(Guid presetId, StoreMultiCaption storeMultiCaptionSchemeInfo)
        {
            // A rename with an unknown guid does nothing.
            PresetItem presetItem = PresetItems.FirstOrDefault(x => x.guid == presetId); 
            if (presetItem != null)
            {
                presetItem.StoreMultiCaption = storeMultiCaptionSchemeInfo;
                IAutoGRAPHSettings[] array = yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include);
                if (array != null && array.Length >= 1)
                {
                    // yxp is set only when a settings array with at least one entry was returned.
                    yxp = true;
                    ModComSettings modComSettings = array[0] as ModComSettings;
                    if (modComSettings != null)
                    {
                        modComSettings.Presets = PresetItems;
                        SetSettingsResult result = yvi.G_SetAutoGRAPHSetting(array, SettingsType.TripsSelector, ElementType.Trip, default(Guid));
                        TripsSelectorModule.CreateTripsSelector();
                    }
                }
            }
        }

        private void ColumnsEditForm_OnDeletePreset(Guid presetId)
        {
            PresetItem presetItem = PresetItems.FirstOrDefault(x => x.guid == presetId);
            if (presetItem != null)
            {
                // The preset leaves the in-memory list even if the settings cannot be read, in
                // which case nothing is saved.
                PresetItems.Remove(presetItem);
                IAutoGRAPHSettings[] array = yvi.G_GetAutoGRAPHSetting(SettingsType.TripsSelector, ElementType.Trip, default(Guid), InheritType.Include);
                if (array != null && array.Length >= 1)
                {
                    ModComSettings modComSettings = array[0] as ModComSettings;
                    if (modComSettings != null)
                    {
                        modComSettings.Presets = PresetItems;
                        SetSettingsResult result = yvi.G_SetAutoGRAPHSetting(array, SettingsType.TripsSelector, ElementType.Trip, default(Guid));
                        TripsSelectorModule.CreateTripsSelector();
                    }
                }
            }
        }

        private void ColumnsEditForm_OnLoadPreset(Guid presetId)
        {
            PresetItem presetItem = PresetItems.FirstOrDefault(x => x.guid == presetId);
            if (presetItem != null)
            {
                // The stored bands replace yvn, and the grid is rebuilt from them using the same
                // argument set as the other rebuild calls.
                yvn = presetItem.GetFixBands();
                yxp = true;
                CreateGridColumns(yvi, yvu, yvt, yvv, ywx, yvw, yvy, yvz, ywa, ywb, ywc, ywd, ywe, ywf, ywg, ywh, ywi, ywj, ywk, ywl, ywm, true, ModIndSettings.Position.First, true, false);
            }
        }

        private void ColumnsEditForm_OnChangeColumn()
        {
            // Any column change in the form refreshes the parameters taken from the grid columns.
            GetHistDevPrmsFromColumns();
        }

        /// <summary>
        /// Отписка от событий формы редактирования колонок
        /// </summary>
        public void ClearEditFormEvents()
        {
            // These removals mirror the subscriptions made when edit mode is turned on.
            yvo.VisibleChanged -= new EventHandler(ColumnsEditForm_VisibleChanged);
            yvo.OnChangePresets -= new OnChangePresetsDelegate(ColumnsEditForm_OnChangePresets);
            yvo.OnSave -= new OnSaveDelegate(ColumnsEditForm_OnSave);
            yvo.OnHighlight -= new OnHighlightDelegate(HighlightColumn);
            yvo.OnChangeColumn -= new OnChangeColumnDelegate(ColumnsEditForm_OnChangeColumn);
            yvo.OnNewPreset -= new OnNewPresetDelegate(ColumnsEditForm_OnNewPreset);
            yvo.OnRenamePreset -= new OnRenamePresetDelegate(ColumnsEditForm_OnRenamePreset);
            yvo.OnLoadPreset -= new OnLoadPresetDelegate(ColumnsEditForm_OnLoadPreset);
            yvo.OnDeletePreset -= new OnDeletePresetDelegate(ColumnsEditForm_OnDeletePreset);
        }

        /// <summary>
        /// Выбор стандартного набора колонок
        /// </summary>
        private void ColumnsEditForm_OnChangePresets(ColumnsPresets columnsPresets)
        {
            // A value matching none of the cases leaves yvn unchanged, but the grid is still
            // rebuilt.
            switch (columnsPresets)
            {
                case ColumnsPresets.FixedColumns:
                    yvn = PresetItem.GetFixedColumnsBands();
                    break;
                case ColumnsPresets.AllParametertsColumns:
                    // The all-parameters layout is built from ywx and yvq.
                    yvn = PresetItem.GetAllParametersBands(ywx, yvq);
                    break;
                case ColumnsPresets.Empty:
                    yvn = new List<AGFixedBandInfo>();
                    break;
            }
            yxp = true;
            CreateGridColumns(yvi, yvu, yvt, yvv, ywx, yvw, yvy, yvz, ywa, ywb, ywc, ywd, ywe, ywf, ywg, ywh, ywi, ywj, ywk, ywl, ywm, true, ModIndSettings.Position.First, true, false);
        }

        private void ColumnsEditForm_OnUpdatePrm()
        {
            // The form's parameter tree is refreshed only when the form exists and is visible, so
            // a hidden form keeps its old list.
            if (yvo != null)
            {
                if (yvo.Visible)
                {
                    DevPrmTreeListNode[] stateColumnsTreeList = CommonDevsAccess.GetDevAndPrmList(yvi, ywd, DevPrmsType.PrmNameTypeMeasure, ImagesSize.Size14);
                    yvo.UpdatePrmsInfo(yxz, stateColumnsTreeList, ywx, false);
                }
            }
        }

        /// <summary>
        /// Смена видимости формы редактирования колонок
        /// </summary>
        private void ColumnsEditForm_VisibleChanged(object sender, EventArgs e)
        {
            // yza is kept in sync with the form, so closing the form by itself also unchecks the
            // edit item, and the grid is rebuilt on both show and hide.
            yza.Checked = yvo.Visible;
            CreateGridColumns(yvi, yvu, yvt, yvv, ywx, yvw, yvy, yvz, ywa, ywb, ywc, ywd, ywe, ywf, ywg, ywh, ywi, ywj, ywk, ywl, ywm, true, ModIndSettings.Position.First, true, false);
        }

        /// <summary>
        /// Метод, срабатывающий при сохранении изменений в форме редактирования пресетов
        /// </summary>        
        private void ColumnsEditForm_OnSave(ApplyPresets applyPresets)
        {
            // The snapshot is taken the same way as when a preset is created, leaving out
            // left-fixed bands, and is handed to SavePreset with ywd.
            List<AGFixedBandInfo> list = new List<AGFixedBandInfo>();
            foreach (GridBand band in yxz.Bands)
            {
                if (band.Fixed != FixedStyle.Left)
                {
                    list.Add(GetBandFixed(band));
                }
            }
            SavePreset(ywd, list, applyPresets);
        }

        /// <summary>
        /// Описание бэнда таблицы с вложенными бэндами и колонками
        /// </summary>
        private AGFixedBandInfo GetBandFixed(GridBand band)
        {
            AGFixedBandInfo bandInfo = new AGFixedBandInfo();
            // An empty caption leaves the description's Caption at its default.
            if (band.Caption != "")
            {
                bandInfo.Caption = band.Caption;
            }
            // The name is copied only from a Tag that is an AGFixedBandInfo with a non-null Name.
            if (band.Tag is AGFixedBandInfo)
            {
                if (((AGFixedBandInfo)band.Tag).Name != null)
                {
                    bandInfo.Name = string.Copy(((AGFixedBandInfo)band.Tag).Name);
                }
            }
            // Child bands are described before the band's own columns, each in collection order,
            // and recursion follows the full nesting.
            foreach (GridBand childBand in band.Children)
            {
                bandInfo.Bands.Add(GetBandFixed(childBand));
            }
            foreach (BandedGridColumn column in band.Columns)
            {
                bandInfo.Columns.Add(GetColumnFixed(column));
            }
            return bandInfo;
        }

        /// <summary>
        /// Описание колонки таблицы
        /// </summary>
        private AGFixedColumnInfo GetColumnFixed(BandedGridColumn column)
        {
            AGFixedColumnInfo columnInfo = new AGFixedColumnInfo();
            // Columns created for parameters carry a ParameterColumnTag; the tag, when present,
            // supplies the value type and names.
            ParameterColumnTag tag = column.Tag as ParameterColumnTag;
            if (tag != null)
            {
                // additionalColumn takes precedence over prmInfo for the value type.
                if (tag.additionalColumn != null)
                {
                    columnInfo.AddValueType = tag.additionalColumn.AddValueType;
                }
                else if (tag.prmInfo != null)
                {
                    columnInfo.AddValueType = tag.prmInfo.addValueType;
                }
                if (tag.prmInfo != null)
                {
                    columnInfo.Alias = tag.prmInfo.alias;
                    columnInfo.Name = ((DevPrmsGroupInfo)tag.prmInfo).name;
                }
                else if (column.FieldName.StartsWith(""))
                {
                    string fieldName = column.FieldName;
                    // Entries of arr_columnNameAdd from index 1 up are tested against the field
                    // name. The last match wins, and its index is cast to AddValueType.
                    for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                    {
                        if (fieldName.Contains(arr_columnNameAdd[i]))
                        {
                            columnInfo.AddValueType = (AddValueType)i;
                        }
                    }
                    // The first character of the field name is dropped before it is stored as the
                    // alias.
                    fieldName = fieldName.Remove(0, 1);
                    if (fieldName.IndexOf("") != -1)
                    {
                        fieldName = fieldName.Remove(fieldName.IndexOf(""));
                    }
                    columnInfo.Alias = fieldName;
                }
                else
                {
                    columnInfo.Name = column.FieldName;
                }
            }
            else if (column.FieldName.StartsWith(""))
            {
                string fieldName = column.FieldName;
                for (int i = 1; i < arr_columnNameAdd.Count(); i++)
                {
                    if (fieldName.Contains(arr_columnNameAdd[i]))
                    {
                        columnInfo.AddValueType = (AddValueType)i;
                    }
                }
                fieldName = fieldName.Remove(0, 1);
                if (fieldName.IndexOf("") != -1)
                {
                    fieldName = fieldName.Remove(fieldName.IndexOf(""));
                }
                columnInfo.Alias = fieldName;
            }
            else
            {
                columnInfo.Name = column.FieldName;
            }
            // Visibility, width and visible index are copied for every column, whatever branch set
            // the names.
            columnInfo.Visible = column.Visible;
            columnInfo.Width = column.Width;
            columnInfo.VisibleIndex = column.VisibleIndex;
            return columnInfo;
        }
    }
}
