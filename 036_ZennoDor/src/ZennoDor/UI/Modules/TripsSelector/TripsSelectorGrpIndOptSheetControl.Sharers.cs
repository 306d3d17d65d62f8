/*
 * Manages the trip sharer rules grid and the per-type settings grids under it: copy/paste setup,
 * moving rows up and down, showing the settings grid for a rule's type, reacting to type changes,
 * filling new rule and setting rows, and picking a rule colour. LoadSharerSettings binds the given
 * rule's settings to the grid registered for its type in gridsBySharerType, and hides and unbinds
 * every other grid. Copy/paste for a type's grid is set up the first time that grid is shown,
 * tracked in initializedTypes. A type chosen while no rule row is focused is kept in
 * revertTypePending and previousType, and ResetSharerDefaults applies it to the next new rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using AutoGRAPH.Classes.ClassesHelpers;
using ZennoDor.Modules.TripsSelector;
using GarraTix.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TripsSelector
{
    /// <summary>
    /// Class TripsSelectorGrpIndOptSheetControl.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public partial class TripsSelectorGrpIndOptSheetControl : UserControl
    {
        #region Clipboard

        private void InitializeCopyPaste(CommonFields f)
        {
            // Registers the main rules grid with the shared copy/paste helper, typed to TripSharer
            // and given CreateTripSharer.
            GridCopyPasteHelper<TripSharer>.InitializeCopyPaste(f, sharersGridView, barManager, null, CreateTripSharer, false, true);
        }

        private void InitializeCopyPasteForType(GridView view, TripSharerType sharerType)
        {
            var already_initialized = initializedTypes.Contains(sharerType);

            // Returns early for a type already set up, so each type registers its grid at most
            // once per control.
            if (already_initialized)
                return;

            var cf = GlobalSettings.CommonFields;
            // A type with no case below registers nothing but is still added to initializedTypes,
            // so it is not tried again.
            switch (sharerType)
            {
                case TripSharerType.ByDateTime:
                    GridCopyPasteHelper<TripSharerByDateTime>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByDayOfYear:
                    GridCopyPasteHelper<TripSharerByDayOfYear>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByDayOfMonth:
                    GridCopyPasteHelper<TripSharerByDayOfMonth>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByDayOfWeek:
                    GridCopyPasteHelper<TripSharerByDayOfWeek>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByTimeOfDay:
                    GridCopyPasteHelper<TripSharerByTimeOfDay>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                // These five condition-based types all use TripSharerByCondition rows, so they
                // register with that item class.
                case TripSharerType.BySingleCondition:
                case TripSharerType.BySometimesCondition:
                case TripSharerType.ByAllCondition:
                case TripSharerType.ByIntersectTrips:
                case TripSharerType.ByContainTrips:
                    GridCopyPasteHelper<TripSharerByCondition>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByGeoFence:
                    GridCopyPasteHelper<TripSharerByGeoFence>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
                case TripSharerType.ByAreas:
                    GridCopyPasteHelper<TripSharerByAreas>.InitializeCopyPaste(cf, view, barManager, null, null, false, true);
                    break;
            }

            // воизбежание дублирования
            initializedTypes.Add(sharerType);
        }

        #endregion

        #region Row moving

        /// <summary>
        /// Moves the focused row by removing it from the IList behind the BindingSource and
        /// inserting it one place up or down, using the row handle directly as the list index. For
        /// example, with [A,B,C], B focused and Down pressed, B is removed to give [A,C], the index
        /// becomes 2, and inserting gives [A,C,B] with focus on row 2. The move is only in range
        /// because UpdateMoveButtons disables the button that would go past either end.
        /// </summary>
        private void HandleMoveButtonClick(ColumnView view, ButtonPredefines button)
        {
            var data = view.DataSource as BindingSource;
            if (data == null)
                return;

            var list = data.DataSource as IList;
            if (list == null)
                return;

            var index = view.FocusedRowHandle;

            // Detaches the focus handler while rows are rearranged, so the focus changes made here
            // do not reach it; it is attached again below.
            view.FocusedRowChanged -= OnFocusedRowChanged;

            var item = list[index];
            list.RemoveAt(index);

            if (button == ButtonPredefines.Up)
                index--;
            else
                index++;

            list.Insert(index, item);

            // The grid is refreshed first so that the new focus and selection apply to the
            // reordered rows.
            view.GridControl.RefreshDataSource();
            view.FocusedRowHandle = index;
            view.ClearSelection();
            view.SelectRow(view.FocusedRowHandle);

            view.FocusedRowChanged += OnFocusedRowChanged;

            // Buttons are checked again for the new position, e.g. a row moved to the top loses
            // its up button.
            UpdateMoveButtons(view);
        }

        private static void UpdateMoveButtons(ColumnView gv)
        {
            var focusedRow = gv.FocusedRowHandle;
            // Buttons 1 and 2 of the RowTemplate column's editor are enabled only when a row
            // exists above or below the focused one.
            var btns = ((RepositoryItemButtonEdit)gv.Columns.ColumnByFieldName(GridColumnNames.RowTemplate).ColumnEdit).Buttons;

            // A negative handle means no data row is focused, so both buttons are disabled.
            if (focusedRow < 0)
            {
                btns[1].Enabled = false;
                btns[2].Enabled = false;
                return;
            }

            btns[1].Enabled = (focusedRow > 0);
            // With 3 rows and row 2 focused, button 1 is enabled (2 > 0) and button 2 is disabled
            // (2 < 2 is false).
            btns[2].Enabled = (focusedRow < gv.DataRowCount - 1);
        }

        #endregion

        #region	Methods 

        private void LoadSharerSettings(TripSharer ad)
        {
            // Stays null for a null rule or a type with no registered grid; then the binding
            // source is cleared and every settings grid ends up hidden.
            GridControl val = null;

            if (ad != null)
            {
                gridsBySharerType.TryGetValue(ad.type, out val);

                // For the all-condition, contain-trips and intersect-trips types, the jar column
                // uses the group lookup and the period and areas bands are hidden. The settings
                // band is hidden only for contain and intersect, so all-condition still shows it.
                var is_else = ad.type == TripSharerType.ByAllCondition || ad.type == TripSharerType.ByContainTrips ||
                    ad.type == TripSharerType.ByIntersectTrips;

                jar.ColumnEdit = is_else ? groupLookUpEdit : defaultLookUpEdit;
                settingsBand.Visible = ad.type != TripSharerType.ByContainTrips &&
                    ad.type != TripSharerType.ByIntersectTrips;
                periodBand.Visible = !is_else;
                areasBand.Visible = !is_else;
            }

            if (val == null)
            {
                settingsBindingSource.DataSource = null;
            }
            else
            {
                // Settings are validated before binding, so the grid shows the list as prepared
                // for ad.type.
                ad.validateSettings();

                settingsBindingSource.DataSource = ad.settings;
                val.DataSource = settingsBindingSource;

                // Copy/paste setup is deferred until a type's grid is first shown.
                InitializeCopyPasteForType(val.FocusedView as GridView, ad.type);
                UpdateMoveButtons(val.FocusedView as GridView);

                val.Visible = true;
            }

            // hides the grids of the other rule types
            var grids = gridsBySharerType.Where(x => x.Value != val);
            foreach (var (_, v) in grids)
            {
                v.Visible = false;
                // Unbinding the hidden grids leaves settingsBindingSource attached to one grid at
                // most.
                v.DataSource = null;
            }
        }

        /// <summary>
        /// возникает при смене типа правила
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ChangingEventArgs"/> instance containing the event data.</param>
        private void OnSharerTypeChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The sender is the type lookup editor hosted inside the grid, so its Parent is the
            // GridControl; this cast chain relies on that.
            var gv = (GridView)((GridControl)((LookUpEdit)sender).Parent).FocusedView;

            if (!(gv.GetFocusedRow() is TripSharer st))
            {
                // With no rule focused yet, the chosen type is kept and applied by
                // ResetSharerDefaults when the new row is created.
                revertTypePending = true;
                previousType = (TripSharerType)e.NewValue;
                return;
            }

            // Confirmation is asked only when the rule already has settings and checkSettings
            // returns true for the old and new type; Cancel sets e.Cancel so the old type stays.
            if (st.settingsCount > 0)
            {
                var cond = TripSharer.checkSettings(st.type, (TripSharerType)e.NewValue);

                if (cond)
                    if (XtraMessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
            }

            st.type = (TripSharerType)e.NewValue;
            st.validateSettings();  // очистня настроек и подготовка места к заполнению нового типа

            // If validation for the new type left no settings, the user is offered default
            // settings built for this type and elementGuid.
            if (st.settingsCount == 0)
                if (XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) //заполнение настроек по умолчанию
                    st.settings = TripSharer.getDefaultSettings(st.type, elementGuid);

            gv.RefreshRow(gv.FocusedRowHandle);

            // Reloads from the main rules grid's focused row, so the settings area follows the
            // changed type.
            LoadSharerSettings(sharersGridView.GetFocusedRow() as TripSharer);
        }

        private void OnSharerInitNewRow(object sender, InitNewRowEventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            var rule = (TripSharer)view.GetRow(e.RowHandle);

            ResetSharerDefaults(rule);
        }

        /// <summary>
        /// праметры по умолчанию
        /// </summary>
        /// <param name="ad">The ad.</param>
        private void ResetSharerDefaults(TripSharer ad)
        {
            // New rules start as time-of-day with width 75 and the least-used colour, unless a
            // type chosen before the row existed is pending.
            ad.type = TripSharerType.ByTimeOfDay;
            ad.width = 75;
            ad.color = PickUniqueColor();

            if (revertTypePending)
            {
                ad.type = previousType;
                revertTypePending = false;
            }

            ad.validateSettings();

            if (XtraMessageBox.Show(str_SetDefaultSettingsQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                ad.settings = TripSharer.getDefaultSettings(ad.type, elementGuid); //заполнение настроек по умолчанию

            LoadSharerSettings(sharersGridView.GetFocusedRow() as TripSharer);
        }

        /// <summary>
        /// For geo-fence rows, gfNode is set to elementGuid before any other check, so this happens
        /// even when the list cannot be read. The other kinds copy includeEnd or emptyImplFiltr
        /// from the first row in the list, so these flags match the first row. When the list is
        /// empty or not a TripSharerItem sequence, nothing is copied.
        /// </summary>
        private void OnItemInitNewRow(object sender, InitNewRowEventArgs e)
        {
            var view = (GridView)sender;
            var settingLine = (TripSharerItem)view.GetRow(e.RowHandle);
            if (settingLine is TripSharerByGeoFence )
            (settingLine as TripSharerByGeoFence).gfNode=elementGuid;
            var data = view.DataSource as BindingSource;
            if (data == null)
                return;

            var settings = data.DataSource as IEnumerable<TripSharerItem>;
            if (settings == null)
                return;

            var item = settings.FirstOrDefault();

            if (item == null)
                return;

            if (settingLine is TripSharerByDateTime)
                (settingLine as TripSharerByDateTime).includeEnd = (item as TripSharerByDateTime).includeEnd;
            else if (settingLine is TripSharerByTimeOfDay)
                (settingLine as TripSharerByTimeOfDay).includeEnd = (item as TripSharerByTimeOfDay).includeEnd;
            else if (settingLine is TripSharerByAreas)
                (settingLine as TripSharerByAreas).emptyImplFiltr = (item as TripSharerByAreas).emptyImplFiltr;
        }

        /// <summary>
        /// The group color used least often in the collection
        /// </summary>
        /// <returns>System.Int32.</returns>
        private Int32 PickUniqueColor()
        {
            // The outer loop raises the allowed use count 0, 1, 2 and so on, and returns the first
            // palette colour used by no more than that many splitters. For example, with counts
            // R=1, G=0, B=0, pass 0 returns G; ties go to the earliest colour in GroupColors.
            for (var allowedUses = 0; ; allowedUses++)
            {
                for (var i = 0; i < GroupColors.Length; i++)
                {
                    var curColor = GroupColors[i].ToArgb();

                    // Uses are counted over splitters.Splitters by ARGB value.
                    var usedCount = splitters.Splitters.Count(x => x.color == curColor);
                    if (usedCount > allowedUses)
                        continue;

                    return curColor;
                }
            }
        }

        #endregion
    }
}
