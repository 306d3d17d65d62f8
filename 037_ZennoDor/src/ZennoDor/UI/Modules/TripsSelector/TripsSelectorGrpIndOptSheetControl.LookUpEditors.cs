/*
 * Fills the drop-down lists of the trip report option sheet's lookup editors and handles the grid
 * and caption buttons on that sheet. BindLookUpEditors binds fixed item arrays, culture-dependent
 * month and weekday names and provider-supplied GF types to their editors.
 * BuildDeviceParameterLists asks the shell for the device's message parameters, keeps those whose
 * return type passes IsExcludedReturnType, and binds them through BindLookUpEdit.
 * HandleGridButtonPressed deletes rows or forwards row buttons, and HandleEditCaptionPressed opens
 * a dialog that rewrites a custom sharer's description.
 */
using ZennoDor.Modules.TripsSelector;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using DevPrmsGroupInfo = GarraTix.DevPrmsGroupInfo;
using GarraTix;

namespace ZennoDor.UI.Modules.TripsSelector {
    /// <summary>
    /// Представляет элемент управления, который визуально выводит параметры группового отчета по поездке
    /// </summary>
    public partial class TripsSelectorGrpIndOptSheetControl {
        private void BindLookUpEditors() {

            repositoryTypeGridColumnItemBs.DataSource = repositoryTypeGridColumnItems;
            repositoryTypeGridColumnItemBs.DropDownRows = repositoryTypeGridColumnItems.Length;

            // The chained assignment gives all eight join editors the same
            // repositoryJoinToGridColumnItems array, so a change to that array shows in every one
            // of them.
            repositoryJoinToGridColumnItemBs.DataSource = repositoryGrJoinGridColumnItemBs.DataSource = (repositoryTripsJoinGridColumnItemBs.DataSource = (repositoryPropertiesGridColumnItemBs.DataSource = (repositoryFilesGridColumnItemBs.DataSource = (repositoryOBJsGridColumnItemBs.DataSource = repositoryDLSsGridColumnItemBs.DataSource = repositoryEventsJoinGridColumnItemBs.DataSource = repositoryJoinToGridColumnItems))));

            repositoryGrJoinGridColumnItemBs.DropDownRows = 
            repositoryTripsJoinGridColumnItemBs.DropDownRows = 
            repositoryPropertiesGridColumnItemBs.DropDownRows = 
            repositoryFilesGridColumnItemBs.DropDownRows = 
            repositoryOBJsGridColumnItemBs.DropDownRows = 
            repositoryDLSsGridColumnItemBs.DropDownRows = 
            repositoryEventsJoinGridColumnItemBs.DropDownRows = 
            repositoryJoinToGridColumnItemBs.DropDownRows = repositoryJoinToGridColumnItems.Length;

            // When the current culture info is null, the month and weekday editors are left
            // without a data source.
            if (System.Globalization.DateTimeFormatInfo.CurrentInfo != null) {
                var repositoryStartMonthGridColumnItems = new LookUpEditItem[12];
                {
                    int i = 0;
                    // The loop runs on i from 0 to 11 while month runs from 1 to 12, because
                    // GetAbbreviatedMonthName takes a 1-based month; index 0 holds month 1.
                    for (int month = 1; i < 12; ++i, ++month)
                        repositoryStartMonthGridColumnItems[i] = new LookUpEditItem(month,
                            System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName(month)); // https://msdn.microsoft.com/en-us/library/system.globalization.datetimeformatinfo.getabbreviatedmonthname.aspx
                }
                // Start and finish month editors share one array, and the start and finish day
                // editors below do the same.
                repositoryStartMonthGridColumnItemBs.DataSource = repositoryFinishMonthGridColumnItemBs.DataSource = repositoryStartMonthGridColumnItems;
                repositoryStartMonthGridColumnItemBs.DropDownRows = repositoryFinishMonthGridColumnItemBs.DropDownRows = repositoryStartMonthGridColumnItems.Length;
                LookUpEditItem[] repositoryStartDayGridColumnItems;
                {
                    int firstDayOfWeekIndex;
                    repositoryStartDayGridColumnItems = new LookUpEditItem[7];
                    // The weekday list starts at the culture's first day of week rather than at
                    // Sunday.
                    firstDayOfWeekIndex = (int)System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
                    for (int i = 0; i < 7; ++i) {
                        // With a first day of Monday (value 1), i = 0 gives Monday and i = 6 gives
                        // (6 + 1) % 7 = 0, which is Sunday, so the week wraps in order.
                        DayOfWeek dayOfWeek = (DayOfWeek)((i + firstDayOfWeekIndex) % 7);
                        repositoryStartDayGridColumnItems[i] = new LookUpEditItem(dayOfWeek,
                            System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dayOfWeek)); // https://msdn.microsoft.com/ru-ru/library/system.globalization.datetimeformatinfo.getabbreviateddayname.aspx
                    }
                }
                repositoryStartDayGridColumnItemBs.DataSource = repositoryFinishDayGridColumnItemBs.DataSource = repositoryStartDayGridColumnItems;
                repositoryStartDayGridColumnItemBs.DropDownRows = repositoryFinishDayGridColumnItemBs.DropDownRows = repositoryStartDayGridColumnItems.Length;
            }

            repository_FilterOperatorBindingSource.DataSource = operatorLookUpEditItems;
            repository_FilterOperatorBindingSource.DropDownRows = operatorLookUpEditItems.Length;
            repositoryGradGFOperationGridColumnItemBs.DataSource = repositoryGFCondGridColumnItems;
            repositoryGradGFOperationGridColumnItemBs.DropDownRows = repositoryGFCondGridColumnItems.Length;
            repositoryFileGFOperationGridColumnItemBs.DataSource = repositoryGFCondGridColumnItems;
            repositoryFileGFOperationGridColumnItemBs.DropDownRows = repositoryGFCondGridColumnItems.Length;
            // A null result from the provider counts as an empty list, and each description is
            // wrapped in a GFTypeItem before binding.
            var gfTypeItems = (((GarraTix.UI.ModuleProviders.ITripsSelectorProvider)Shell.TripsSelector).GetGFTypeDescriptions() ?? new LookUpEditItem[0]).Select(l => new GFTypeItem(l)).ToArray();
            repositoryRTGFItemGridColumnItem.DataSource = gfTypeItems;
            // The drop-down shows at most 20 rows; for example, 35 GF types show 20 rows and
            // scroll, while 8 types show 8.
            repositoryRTGFItemGridColumnItem.DropDownRows = gfTypeItems.Length <= 20 ? gfTypeItems.Length : 20;
        }

        private void BuildDeviceParameterLists() {
            // When the shell returns no parameter info, the method leaves all four device
            // parameter editors as they were.
            var moduleInfoWithdevPrmsGroupInfos = Shell.GetDeviceDataHandlersDevPrmInfo(deviceGuid, DevPrmsType.Messages, ImagesSize.Small);
            if (moduleInfoWithdevPrmsGroupInfos == null)
                return;
            var captionNamesDehr = new Dictionary<string, string>();
            var captionNamesGFhr = new Dictionary<string, string>();
            // Groups from every module are flattened into one sequence, so parameters from all
            // modules end up in the same lists.
            foreach (DevPrmsGroupInfo devPrmsGroupInfo in moduleInfoWithdevPrmsGroupInfos.SelectMany(gr => gr.Value))
                switch (devPrmsGroupInfo) {
                    // An entry that is itself a single parameter is checked directly; any other
                    // entry is treated as a group and its devPrmInfoArray is scanned.
                    case DevPrmInfo prmInfo:
                        if (!IsExcludedReturnType(prmInfo.returnType))
                            break;
                        // The dictionary is keyed by parameter name, so a name that appears twice
                        // keeps the caption of the last occurrence.
                        captionNamesDehr[prmInfo.name] = ($"{prmInfo.caption} × {prmInfo.name} ×");
                        // Only parameters that have statuses also go to the secondary list, so
                        // that list is always a subset of the primary one.
                        if (prmInfo.hasStatuses)
                            captionNamesGFhr[prmInfo.name] = ($"{prmInfo.caption} × {prmInfo.name} ×");
                        break;
                    default:
                        foreach (var devPrmInfo in devPrmsGroupInfo.devPrmInfoArray.Where(c => IsExcludedReturnType(c.returnType))) {
                            captionNamesDehr[devPrmInfo.name] = ($"{devPrmInfo.caption} × {devPrmInfo.name} ×");
                            if (devPrmInfo.hasStatuses)
                                captionNamesGFhr[devPrmInfo.name] = ($"{devPrmInfo.caption} × {devPrmInfo.name} ×");
                        }
                        break;
                }
            var captionNames = captionNamesDehr.Select(v => new LookUpEditItem(v.Key, v.Value)).ToArray();
            // Both row counts are capped at 20 in the same way as the GF type list.
            var lookUpEditItemsCount = captionNames.Length < 20 ? captionNames.Length : 20;
            // The primary editor and both grid column editors share the same captionNames array.
            BindLookUpEdit(primaryLookUpEdit, captionNames, lookUpEditItemsCount);
            BindLookUpEdit(repositoryDeviceParametersGridColumItemBs1, captionNames, lookUpEditItemsCount);
            BindLookUpEdit(repositoryDeviceParametersGridColumItemBsGr, captionNames, lookUpEditItemsCount);
            var captionNames1 = captionNamesGFhr.Select(v => new LookUpEditItem(v.Key, v.Value)).ToArray();
            var lookUpEditItemsCount1 = captionNames1.Length >= 20 ? 20 : captionNames1.Length;
            BindLookUpEdit(secondaryLookUpEdit, captionNames1, lookUpEditItemsCount1);
        }
        
        private static void BindLookUpEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryDeviceParametersGridColumItemBs, LookUpEditItem[] captionNames, int lookUpEditItemsCount) {                        
            repositoryDeviceParametersGridColumItemBs.DataSource = captionNames;
            repositoryDeviceParametersGridColumItemBs.DropDownRows = lookUpEditItemsCount;
        }

        /// <summary>
        /// Returns true for exactly eight return types (String, Long, Double, DateTime, Bool,
        /// Unknown, Int and TimeSpan), and only parameters for which it returns true are added to
        /// the lists.
        /// </summary>
        private static bool IsExcludedReturnType(ReturnType RT){
            return RT==ReturnType.String || RT==ReturnType.Long || RT==ReturnType.Double || RT==ReturnType.DateTime || RT==ReturnType.Bool || RT==ReturnType.Unknown || RT==ReturnType.Int || RT==ReturnType.TimeSpan;
        }


        private void HandleGridButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // The sender is expected to be a ButtonEdit inside a GridControl; the view that
            // receives the action is that control's focused view.
            var w = ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView);
            var k = e.Button.Kind;
            switch (k) {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    var i = w.FocusedRowHandle;
                    w.DeleteRow(i);
                    // Deleting the last row leaves the focus past the end, so it moves back to the
                    // new last row; for example, with 5 rows, deleting handle 4 leaves 4 rows and
                    // focuses handle 3.
                    if (i >= w.DataRowCount)
                        w.FocusedRowHandle = w.DataRowCount - 1;
                    w.SelectRow(w.FocusedRowHandle);
                    // Button states are refreshed after the deletion so that they match the new
                    // row count and focus.
                    UpdateRowButtons(w);
                    // For the sharers grid, the settings of the row that now has focus are applied
                    // right away.
                    if (w == sharersGridView)
                        ApplySharerSettings((ZennoDor.Modules.TripsSelector.TripSharer)w.GetFocusedRow());
                    break;
                default:
                    // Only button kinds whose numeric value is -2 or -1 are passed to
                    // ProcessRowButtonClick; any other kind is ignored.
                    if ((int)k >= -2 && (int)k <= -1)
                        ProcessRowButtonClick(w, k);
                    break;
            }
        }

        private void HandleEditCaptionPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            switch (e.Button.Kind) {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.OK:
                    var w = ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)((DevExpress.XtraEditors.ButtonEdit)sender).Parent).FocusedView);
                    var trS = (CustomTripSharer)w.GetFocusedRow();
                    // With no focused row there is nothing to edit, so the handler returns before
                    // touching the editor.
                    if (trS == null)
                        return;
                    // The pending cell value is posted before the editor closes, so edits typed
                    // into the row are kept before the dialog opens.
                    w.PostEditor();
                    w.HideEditor();
                    // The caption starts from the CommonFields.arr_TripSharer entry at the index
                    // of the sharer's type and then loads the stored description on top of it.
                    var ms = new global::CustomCaption(CommonFields.arr_TripSharer[((int)trS.type)]);
                    ms.LoadMultiCaption(trS.description);
                    var g = new ConstructorEditCaptionForm { RightToLeft = RightToLeft, multiCaption = ms };
                    g.TranslateForm();
                    g.ShowDialog(this);
                    // If the dialog reports no change, the description is left as it was.
                    if (!g.modified)
                        break;
                    // The edited multi-caption is stored back into the row through CreateStore,
                    // which replaces the old description.
                    trS.description = ms.CreateStore();
                    break;
            }
        }
    }
}
