using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using GarraTix;
using ZennoDor.UI.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.StagesViewer
{
    // What the stages viewer's report on a stage, its columns and its filter name: the request handed to the other modules (the time
    // span selectors get the stage's period, the device selectors its device) and the tests it filters with.
    public partial class StagesViewerControl
    {
        // The page set-up of an export when none is stored (as the data viewer's): A4 landscape, narrow side margins.
        private static void ApplyDefaultPageSettings(DevExpress.XtraPrinting.PrintableComponentLink link)
        {
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        private sealed class ReportRequest
        {
            public StagesViewerControl Owner;
            public ReportTimeSpan Span;

            /// <summary>The stage's period set in a time span selector (through its own provider).</summary>
            public object SetTimeSpan2(GarraTix.IZennoDor shell)
            {
                ((GarraTix.ITimeSpanSelector)shell.module).SetTimeSpan(shell, Span);
                return null;
            }

            /// <summary>The viewer's device (or group) made current in a device selector.</summary>
            public object SetCurrentDevice(GarraTix.IZennoDor shell)
            {
                ((GarraTix.IDeviceSelector)shell.module).SetCurrentGroupOrDevice(shell, Owner.CurrentGroupOrDevice);
                return null;
            }
        }

        private sealed class PredicateCache
        {
            public static readonly PredicateCache Instance = new PredicateCache();

            /// <summary>A parameter that has a row in the grid.</summary>
            public bool HasNonZeroRow(DevPrmInfo prmInfo) => prmInfo.row != ValueRow.None;

            /// <summary>A column of a parameter (tagged with it).</summary>
            public bool HasTripsTag(GridColumn column) => column.Tag is TagObject;

            public bool IsTimeSpanSelector(IAutoGRAPHModule module) => module is GarraTix.ITimeSpanSelector;

            public bool IsDeviceSelector(IAutoGRAPHModule module) => module is GarraTix.IDeviceSelector;
        }

        /// <summary>
        /// The texts of the checked values of the filter's list, in their order: each value's item description in the editor
        /// (the value itself without one). The state it is made with is that of a new enumeration (unused).
        /// </summary>
        private sealed class CheckedItemTextEnumerator : IEnumerable<string>
        {
            public RepositoryItemCheckedComboBoxEdit DisplayEditor;
            public IReadOnlyCollection<object> Items;

            public CheckedItemTextEnumerator(int state)
            {
            }

            public IEnumerator<string> GetEnumerator()
            {
                foreach (object value in Items)
                {
                    var item = DisplayEditor?.Items.FirstOrDefault(i => Equals(i.Value, value));
                    yield return item?.Description ?? value?.ToString() ?? string.Empty;
                }
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
