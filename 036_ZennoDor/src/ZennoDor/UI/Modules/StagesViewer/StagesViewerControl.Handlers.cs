using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using GarraTix;

namespace ZennoDor.UI.Modules.StagesViewer
{
    // The handlers the designer names and no file holds: the export menu's items (wired here: the designer leaves them
    // unwired; PDF, XLS, XLSX, RTF, HTML, MHT, TXT, CSV, the DBF file, the Excel export), the switched-off states shown or
    // not, the groups collapsed, Ctrl+C in the grid, the parameters' group sums and the values' own order.
    public partial class StagesViewerControl
    {
        private void InitTerminologyTexts()
        {
            alignRightItem.ItemClick += OnFirstExtensionClick;
            alignCenterItem.ItemClick += OnSecondExtensionClick;
            selectAllItem.ItemClick += OnThirdExtensionClick;
            copyItem.ItemClick += OnFourthExtensionClick;
            pasteItem.ItemClick += OnFifthExtensionClick;
            exportItem.ItemClick += OnSixthExtensionClick;
            printItem.ItemClick += OnSeventhExtensionClick;
            bandMenuItem.ItemClick += OnEighthExtensionClick;
            clearItem.ItemClick += OnActionOneClick;
            alignLeftItem.ItemClick += OnActionTwoClick;
        }

        private void OnShowOffStateCheckedChanged(object sender, ItemClickEventArgs e)
        {
            ShowOffStatus = showOffStateItem.Checked;
            RefreshColumns(groupInfos, true, PositionType.None, false);
        }

        /// <summary>All the groups collapsed, the focused row kept in view.</summary>
        private void OnRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            int rowHandle = bandedGridView.FocusedRowHandle;
            bandedGridView.BeginUpdate();
            bandedGridView.CollapseAllGroups();
            bandedGridView.FocusedRowHandle = rowHandle;
            bandedGridView.MakeRowVisible(rowHandle);
            bandedGridView.EndUpdate();
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                OnCopySelectedRowsClick(sender, null);
                e.Handled = true;
            }
        }

        /// <summary>A parameter's group sum: its numbers (or durations) added up over the group's stages.</summary>
        private void OnCustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            switch (e.SummaryProcess)
            {
                case CustomSummaryProcess.Start:
                    e.TotalValue = null;
                    break;
                case CustomSummaryProcess.Calculate:
                    if (e.FieldValue is TimeSpan span)
                        e.TotalValue = (e.TotalValue is TimeSpan total ? total : TimeSpan.Zero) + span;
                    else if (e.FieldValue is IConvertible value && !(e.FieldValue is string) && !(e.FieldValue is bool) && !(e.FieldValue is DateTime))
                        e.TotalValue = (e.TotalValue is double sum ? sum : 0d) + value.ToDouble(null);
                    break;
            }
        }

        /// <summary>The values ordered as values (numbers, times), not by their text.</summary>
        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Value1 is IComparable first && e.Value2 != null && e.Value1.GetType() == e.Value2.GetType())
            {
                e.Result = first.CompareTo(e.Value2);
                e.Handled = true;
            }
        }
    }

    /// <summary>The stages viewer's patterns: the switched-off states item's caption (its text, the off state's name).</summary>
    internal static class Res
    {
        [Translatable] public static string str_offStatusNamePatternHead = "{0} ({1})";
    }
}
