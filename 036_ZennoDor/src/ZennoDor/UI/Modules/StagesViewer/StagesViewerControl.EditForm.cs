/*
 * Handles the edit actions of the stages grid: editing or removing the selected band or column of
 * the banded grid view, keeping the band panel height in step after structural changes, and
 * supplying values for unbound columns. AddBandOrColumnClick and RemoveBandOrColumnClick both act
 * on currentBand first and fall back to activeColumn only when no band is selected. After a column
 * change, ColumnsEditor is told to refresh so its column list stays in step with the grid. The
 * remaining members detach the editor's event handlers, resync the columns-form toggle with the
 * editor's visibility, build a caption that describes the active filter and the hiding of
 * off-status items, and refresh columns when the filter parameter lookup changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using GarraTix;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZennoDor.UI.SchemeUserRightsManager;
using DevExpress.XtraPrinting;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraEditors.Controls;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        //function to edit a band or a column
        private void AddBandOrColumnClick(object sender, ItemClickEventArgs e)
        {
            // The band takes priority: when a band is selected only the band is edited and the
            // method returns, so a column is edited only when currentBand is null.
            GridBand m_band = currentBand;

            if (m_band != null)
            {
                //open a AddNewBand window to set properties for Band
                AddNewBand m_new_band = null;
                // Only bands tagged with AGFixedBandInfo can be edited; for any other band
                // m_new_band stays null and the method returns without showing a dialog.
                AGFixedBandInfo m_bandInfo = currentBand.Tag as AGFixedBandInfo;
                if (m_bandInfo != null)
                    m_new_band = new AddNewBand(m_bandInfo.description, BuildBandCaption(currentBand, false), BuildBandCaption(currentBand, true));
                if (m_new_band == null) return;
                Shell.TranslateForm(m_new_band);
                m_new_band.ShowDialog();
                if (m_new_band.IsOK)
                {
                    // An empty multi-caption is stored as null, so the null-conditional checks
                    // below fall back to a generated caption without the default sub-caption.
                    m_bandInfo.description = m_new_band.BandMultiCaption.IsEmpty() ? null : m_new_band.BandMultiCaption;
                    // If the description asks for an individual caption, the stored caption is
                    // used; otherwise the caption is rebuilt, with the default sub-caption only
                    // when the description requests it (a null description counts as false).
                    currentBand.Caption = m_bandInfo.description?.UseIndividualCaption == true
                        ? m_bandInfo.caption
                        : BuildBandCaption(currentBand, m_bandInfo.description?.UseDefaultSubCaption ?? false);
                    // A new caption can change how tall the band headers must be, so the panel
                    // height is recomputed.
                    bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, AutoBandHeight);
                }
                return;
            }

            if (activeColumn != null)
            {
                //open a AddNewColumn window to set properties for Column
                var m_newColumn = new AddNewColumn(activeColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));
                Shell.TranslateForm(m_newColumn);

                m_newColumn.band = activeColumn.OwnerBand;

                // Parameter data is copied into the dialog only for columns tagged with TagObject;
                // other columns open with just their caption and band.
                if (activeColumn.Tag is TagObject)
                {
                    DevPrmInfo m_devPrm = ((TagObject)activeColumn.Tag).devPrmInfo;
                    AGFixedColumnInfo m_agFixedColCrit = ((TagObject)activeColumn.Tag).agFixedColumnInfo;

                    // A caption that starts with the prefix from ResourceStrings marks a column
                    // defined by alias, so the dialog shows the parameter alias; otherwise it
                    // shows the parameter name.
                    if (activeColumn.Caption.StartsWith(ResourceStrings.DecryptString("*", 61954)))
                    {
                        m_newColumn.byAlias = true;

                        if (m_devPrm != null)
                        {
                            m_newColumn.columnText = m_devPrm.alias;
                        }                            
                    }
                    else
                    {
                        m_newColumn.byAlias = false;

                        if (m_devPrm != null)
                        {
                            m_newColumn.columnText = m_devPrm.name;
                        }
                    }

                    if (m_agFixedColCrit != null)
                    {
                        m_newColumn.addValueType = m_agFixedColCrit.addValueType;
                    }

                    m_newColumn.rowCount = activeColumn.RowCount;
                }

                m_newColumn.ShowDialog();

                if (m_newColumn.IsOK)
                {
                    // The column is removed from its old band before being added to the target
                    // band, because a column belongs to one band at a time.
                    if (activeColumn.OwnerBand != m_newColumn.band)
                    {
                        activeColumn.OwnerBand.Columns.Remove(activeColumn);

                        var target = m_newColumn.band;
                        // A null band from the dialog means a new band name was entered, so a new
                        // root band is created from bandText.
                        if (target == null)
                        {
                            target = bandedGridView.Bands.AddBand(m_newColumn.bandText);
                        }

                        target.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                        target.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

                        target.Columns.Add(activeColumn);
                    }

                    // arr_columnNameAdd is indexed by the enum's integer value, so it needs an
                    // entry for each non-default AddValueType; Default adds no suffix.
                    activeColumn.Caption = m_newColumn.columnText +
                        (m_newColumn.addValueType == AddValueType.Default ? string.Empty : arr_columnNameAdd[(int)m_newColumn.addValueType]);

                    string __newColumnName = m_newColumn.columnText;

                    // For alias columns the lookup key is trimmed: a leading prefix character is
                    // dropped and everything from the separator onward is cut, so the lookup sees
                    // only the bare alias.
                    if (m_newColumn.byAlias)
                    {
                        if (__newColumnName.StartsWith(ResourceStrings.DecryptString("*", 61954))) __newColumnName = __newColumnName.Remove(0, 1);

                        if (__newColumnName.IndexOf(ResourceStrings.DecryptString("|", 58838)) != -1)
                            __newColumnName = __newColumnName.Remove(__newColumnName.IndexOf(ResourceStrings.DecryptString("|", 58838)));
                    }

                    // The parameter is looked up by alias or by name across groupInfos with the
                    // chosen add-value type. If no parameter matches, m_devPrm is null, the width
                    // and alignment are not updated, and the tag stores a null parameter.
                    DevPrmInfo m_devPrm = m_newColumn.byAlias
                                            ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, __newColumnName, m_newColumn.addValueType, groupInfos, out var devPrmGroup)
                                            : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, __newColumnName, m_newColumn.addValueType, groupInfos, out devPrmGroup);
                    // The criterion keeps the untrimmed dialog text in only one of alias or name,
                    // depending on the mode.
                    AGFixedColumnInfo m_agFixedColCrit = new AGFixedColumnInfo() { alias = m_newColumn.byAlias ? m_newColumn.columnText : null, name = m_newColumn.byAlias ? null : m_newColumn.columnText };

                    m_agFixedColCrit.addValueType = m_newColumn.addValueType;
                    m_agFixedColCrit.rowCount = m_newColumn.rowCount;

                    if (m_devPrm != null)
                    {
                        m_agFixedColCrit.width = m_devPrm.columnWidth;

                        // The explicit Left, Right and Center settings map directly; Default
                        // derives the alignment from the return type and format.
                        switch (m_devPrm.hAlignment)
                        {
                            case HAlignment.Default:
                                {
                                    // Under Default, Асcupr values are centred; Forma and Camma
                                    // are left-aligned; any other type is right-aligned unless its
                                    // format starts with '[' and ends with ']', which left-aligns
                                    // it. For example, format "[x]" gives Near and "0.00" gives
                                    // Far.
                                    activeColumn.AppearanceCell.TextOptions.HAlignment =
                                        m_devPrm.returnType == ReturnType.Асcupr
                                        ? DevExpress.Utils.HorzAlignment.Center
                                        : m_devPrm.returnType != ReturnType.Forma && m_devPrm.returnType != ReturnType.Camma &&
                                          ((String.IsNullOrEmpty(m_devPrm.format)) || m_devPrm.format.First() != '[' || m_devPrm.format.Last() != ']')
                                            ? DevExpress.Utils.HorzAlignment.Far : DevExpress.Utils.HorzAlignment.Near;
                                }
                                break;
                            case HAlignment.Left:
                                {
                                    activeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                                }
                                break;
                            case HAlignment.Right:
                                {
                                    activeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                                }
                                break;
                            case HAlignment.Center:
                                {
                                    activeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                }
                                break;
                        }
                    }
                    // Without UseTextOptions the cell appearance would ignore the HAlignment set
                    // above.
                    activeColumn.AppearanceCell.Options.UseTextOptions = true;

                    // A new TagObject replaces the old tag, so the next edit reads the updated
                    // parameter and criterion.
                    activeColumn.Tag = new TagObject(m_devPrm, m_agFixedColCrit);

                    activeColumn.RowCount = m_newColumn.rowCount;

                    // The editor list is refreshed before the grid layout is rebuilt, so both
                    // reflect the new caption and band.
                    ColumnsEditor.UpdateColumnsAndChecked();

                    UpdateColumnsLayout();
                }
            }
        }

        //function to remove a band or a column
        private void RemoveBandOrColumnClick(object sender, ItemClickEventArgs e)
        {
            GridBand m_band = currentBand;

            if (m_band != null)
            {
                // The columns returned by Flatten for the band are removed from the view first.
                // The band itself is then detached from its parent band, or, for a root band, from
                // the view's band collection.
                foreach (var col in Flatten(currentBand))
                {
                    bandedGridView.Columns.Remove(col);
                }

                if (currentBand.ParentBand != null)
                    currentBand.ParentBand.Children.Remove(currentBand);
                else
                    bandedGridView.Bands.Remove(currentBand);
                bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, AutoBandHeight);
            }
            else if (activeColumn != null)
            {
                bandedGridView.Columns.Remove(activeColumn);
                // Removing a column can empty a band or change header rows, so the panel height is
                // recomputed here as well.
                bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, AutoBandHeight);
            }

            // This runs even when nothing was selected, so the editor always matches the grid
            // after the action.
            ColumnsEditor.UpdateColumnsAndChecked();
        }

        public void ClearEditFormEvents()
        {
            // Unsubscribes from nine ColumnsEditor events. Removing a newly built delegate works
            // because delegates for the same method and target compare equal.
            ColumnsEditor.VisibleChanged -= new EventHandler(SyncFormVisibility);
            ColumnsEditor.OnChangePresets -= new OnChangePresetsDelegate(ChangePresets);
            ColumnsEditor.OnSave -= new OnSaveDelegate(SaveColumnPresets);
            ColumnsEditor.OnHighlight -= new OnHighlightDelegate(HighlightColumn);
            ColumnsEditor.OnChangeColumn -= new OnChangeColumnDelegate(ReloadColumns);
            ColumnsEditor.OnNewPreset -= new OnNewPresetDelegate(CreatePreset);
            ColumnsEditor.OnRenamePreset -= new OnRenamePresetDelegate(RenamePreset);
            ColumnsEditor.OnLoadPreset -= new OnLoadPresetDelegate(LoadPreset);
            ColumnsEditor.OnDeletePreset -= new OnDeletePresetDelegate(DeletePreset);
        }

        public void RefreshEditForm()
        {
            // The handler is detached while Checked is set, so the assignment does not trigger
            // ToggleColumnsForm. The handler is then called once explicitly with null event args
            // and reattached.
            ColumnsFormToggle.CheckedChanged -= new ItemClickEventHandler(ToggleColumnsForm);

            ColumnsFormToggle.Checked = ColumnsEditor.Visible;
            ToggleColumnsForm(ColumnsFormToggle, null);

            ColumnsFormToggle.CheckedChanged += new ItemClickEventHandler(ToggleColumnsForm);
        }

        void UpdateBandPanelHeight(object sender, BandEventArgs e)
        {
            AdvBandedGridView m_view = bandedGridView;

            // The height is recomputed on every band event; when the event concerns firstBand, its
            // width is also stored in availableWidth.
            int m_preferredHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, AutoBandHeight);

            m_view.BandPanelRowHeight = m_preferredHeight;

            if (e.Band == firstBand) availableWidth = firstBand.Width;
        }

        void UnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Values are supplied only on reads; writes to unbound columns are ignored. A
            // RowCellCustomDrawEventArgs with no graphics, empty bounds and a new appearance lets
            // the drawing text routine be reused, with the list-source index converted to a row
            // handle.
            if (e.IsGetData)
            {
                e.Value = GetColumnText(bandedGridView,
                    new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(), bandedGridView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty),
                    aga2Object);
            }
        }

        string BuildFilterText()
        {
            // The result stays empty unless the filter is checked with a column selected, or
            // off-status items are hidden.
            string __res = string.Empty;

            if (filterCheckItem.Checked)
            {
                LookUpEditItem _filterColumnHeader = filterBoolEditItem.EditValue as LookUpEditItem;
                if (_filterColumnHeader != null)
                {
                    // A bool filter needs a match condition to produce text. A numeric filter
                    // needs at least one bound; it appends a from-part and/or a to-part, then a
                    // closing suffix. For example, a minimum alone gives the header part, one
                    // from-part and the suffix.
                    if (filterMode == ReturnType.Bool)
                    {
                        LookUpEditItem _filterMatchCondition = boolFilterItem.EditValue as LookUpEditItem;
                        if (_filterMatchCondition != null)
                        {
                            __res = string.Format(ResourceStrings.DecryptString("", 58120), str_filtered, _filterColumnHeader.Display, _filterMatchCondition.Display);
                        }
                    }
                    else if (filterMinValue.HasValue || filterMaxValue.HasValue)
                    {
                        __res = string.Format(ResourceStrings.DecryptString("", 61948), str_filtered, _filterColumnHeader.Display);

                        if (filterMinValue.HasValue)
                        {
                            __res += string.Format(ResourceStrings.DecryptString("", 63711), str_from, filterMinValue);
                        }
                        if (filterMaxValue.HasValue)
                        {
                            __res += string.Format(ResourceStrings.DecryptString("", 63711), str_to, filterMaxValue);
                        }
                        __res += ResourceStrings.DecryptString("", 61241);
                    }
                }
            }

            // The off-status note is appended regardless of the filter state, after any filter
            // text.
            if (!ShowOffStatus)
            {
                __res = __res + str_offStateHidden + ResourceStrings.DecryptString("", 57421);
            }

            return __res;
        }

        private void LookUpEditValueChanged(object sender, System.EventArgs e)
        {
            // A null edit value, or one that is not a LookUpEditItem holding a DevPrmInfo, clears
            // filterParameter and resets filterAddValueType to Default.
            LookUpEditItem __editItem = ((BaseEdit)sender).EditValue as LookUpEditItem;

            object val = null;
            if (__editItem != null) val = __editItem.Value;

            DevPrmInfo m_prm = val as DevPrmInfo;

            filterParameter = m_prm?.name;
            filterAddValueType = m_prm != null ? m_prm.addValueType : AddValueType.Default;

            // Columns are refreshed for the new filter parameter first. The lookup's DataSource is
            // then cleared and reassigned from FilterBoolLookUp.
            RefreshColumns(groupInfos, true, PositionType.Any, false);
            filterBoolLookUpEditor.DataSource = null;
            filterBoolLookUpEditor.DataSource = FilterBoolLookUp;
        }
    }
}
