/*
 * Handles events of the trips selector panel's grid and tree list. It sorts rows by name and
 * number, swaps the progress-bar editor for an empty one on cells with no value, and pins bands
 * left or right or unpins them from a menu. Pin changes are mirrored in the FixedBands list, keyed
 * by band caption, and written into the first TripsSelectorBandsGrid settings entry. Focus changes
 * notify the trips selector, and a helper exports classic entries to a timestamped DBF file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes.Exporters;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        #region Event

        /// <summary>
        /// Only the name and number columns get custom ordering; for any other column the event is
        /// left untouched and the grid's default sort applies.
        /// </summary>
        private void CompareNodes(object sender, CustomColumnSortEventArgs e)
        {
            if ( e.Column == NameColumn )
            {
                var trp1 = e.RowObject1 as ImplementInfo;
                var trp2 = e.RowObject2 as ImplementInfo;
                e.Result = trp1.Name.NumCompare(trp2.Name);
                // Ties on name fall back to number, so two rows with the same Name are ordered by
                // their Number values.
                if (e.Result == 0)
                    e.Result = trp1.Number.NumCompare(trp2.Number);
                return;
            }

            if (e.Column == NumberColumn)
            {
                var trp1 = e.RowObject1 as ImplementInfo;
                var trp2 = e.RowObject2 as ImplementInfo;
                e.Result = trp1.Number.NumCompare(trp2.Number);
                return;
            }


        }

        private void ApplyCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var cll = e.RepositoryItem;
            // A cell with a null value would otherwise get the progress bar editor;
            // EmptyCellEditor is used for it instead.
            if (cll == ProgressBarEditor && SourceTreeList.GetRowCellValue(e.Node, e.Column) == null)
            {
                e.RepositoryItem = EmptyCellEditor;
                return;
            }

        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            ZennoDor.TripsSelector.InvalidSources(SourceChangeType.Implements_Click | SourceChangeType.Selection,
                ZennoDor.Guid, false, false, false);
        }

        private void OnFixedBandClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag carries the band it acts on; items without a band tag are
            // ignored.
            var band = e.Item?.Tag as GridBand;
            if (band == null)
                return;

            var itemName = e.Item.Name;

            // The three branches compare the clicked item's name with resource strings: this one
            // unpins the band, and the next two pin it left or right.
            if (itemName == ResourceStrings.DecryptString("", 61052))
            {
                // The band is already unpinned, so there is nothing to remove or save.
                if (band.Fixed == FixedStyle.None)
                    return;

                FixedBands.Remove(FixedBands.FirstOrDefault(x => x.PrmOrGroupName == band.Caption));
                band.Fixed = FixedStyle.None;
                SaveFixedBands();
                return;
            }

            if (itemName == ResourceStrings.DecryptString("", 61414))
            {
                if (band.Fixed == FixedStyle.Left)
                    return;

                // Reuses the saved entry for this caption if there is one, so a band moved between
                // sides keeps a single record.
                var saver = FixedBands.FirstOrDefault(x => x.PrmOrGroupName == band.Caption);
                if (saver != null)
                {
                    saver.FixedStyle = AGFixedStyle.Left;
                }
                else
                {
                    FixedBands.Add(new FixedPrm(band.Caption, AGFixedStyle.Left));
                }

                band.Fixed = FixedStyle.Left;
                SaveFixedBands();
                return;
            }

            if (itemName == ResourceStrings.DecryptString("", 58564))
            {
                if (band.Fixed == FixedStyle.Right)
                    return;

                var saver = FixedBands.FirstOrDefault(x => x.PrmOrGroupName == band.Caption);
                if (saver != null)
                {
                    saver.FixedStyle = AGFixedStyle.Right;
                }
                else
                {
                    FixedBands.Add(new FixedPrm(band.Caption, AGFixedStyle.Right));
                }

                band.Fixed = FixedStyle.Right;
                SaveFixedBands();
            }
        }

        private void SaveFixedBands()
        {
            var currentSettings = ZennoDor
                .GetMySettings(SettingsType.TripsSelectorBandsGrid, ElementType.Implement);

            // With no stored settings the pin change stays only in FixedBands and on the grid.
            if (currentSettings == null || currentSettings.Length < 1)
                return;

            var newSetting = currentSettings[0] as ModIndSettings;
            if (newSetting == null)
                return;

            newSetting.FixedBands = FixedBands.CloneObject();

            // The whole array is passed back, with only its first entry changed.
            ZennoDor.SetMySettings(currentSettings, SettingsType.TripsSelectorBandsGrid, ElementType.Implement);
        }

        private void ExportBandList()
        {
            if (sourceArrays == null)
                return;

            var dataForDbf = new List<AGListFields>();
            ZennoDor.TripsSelector.AddClassicDataEntries2(dataForDbf, dataArrays);
            // The file goes to the temp folder, with the current date and time in its name.
            var exportedFileName = String.Format(@"{0}Сигнал Имплементы_Классические on Дата = {1:dd.MM.yyy hh.mm.ss}.dbf", Path.GetTempPath(), DateTime.Now);
            dataForDbf.ExportToDbf(typeof(AGListFields), exportedFileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateBandPanelHeight(object sender, BandEventArgs e)
        {
            // Recomputed on each band event so that the band header row height follows
            // BandHeightFlag.
            bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, BandHeightFlag);
        }

        #endregion
    }
}
