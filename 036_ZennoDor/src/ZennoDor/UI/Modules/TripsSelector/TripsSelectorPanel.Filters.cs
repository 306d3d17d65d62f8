using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel
    {
        /// <summary>
        /// The tests and conversions the panel hands to its searches (as 037's twin keeps them): a sharer's row of the area
        /// list, an implement with images, a parameter column (tagged with its parameter), a checked row and its text.
        /// </summary>
        internal sealed class FilterDelegates
        {
            public static readonly FilterDelegates Instance = new FilterDelegates();

            public static Func<TripSharer, SharerInfo> SharerFactory;

            internal SharerInfo CreateSharerInfo(TripSharer sharer) => new SharerInfo(sharer.caption, sharer.width, sharer.color, sharer.visible);

            internal bool HasImageProps(ImplementInfo implement) => implement.ImageProps != null;

            internal bool IsTagged(GridColumn column) => column.Tag is TagObject;

            internal bool IsBandedTagged(BandedGridColumn column) => column.Tag is TagObject;

            internal bool IsChecked(CheckedListBoxItem item) => item.CheckState == System.Windows.Forms.CheckState.Checked;

            internal string GetCustomSharerDescription(CheckedListBoxItem item) => (item.Value as SharerInfo)?.description ?? Convert.ToString(item.Value);
        }

        /// <summary>The preset a new or replaced one is looked for by (its GUID).</summary>
        private sealed class PresetCreateContext
        {
            public Guid TargetGuid;

            public bool MatchesPreset(PresetItem preset) => preset.PresetGuid == TargetGuid;
        }

        /// <summary>The preset to delete (by its GUID).</summary>
        private sealed class PresetDeleteContext
        {
            public Guid TargetGuid;

            public bool MatchesPreset(PresetItem preset) => preset.PresetGuid == TargetGuid;
        }

        /// <summary>Both none, or the same sharers in the same order (caption, width, colour, shown).</summary>
        private static bool IsSameSharers(SharerInfo[] first, SharerInfo[] second)
        {
            if (first == null || second == null)
                return first == second;
            if (first.Length != second.Length)
                return false;
            for (int i = 0; i < first.Length; i++)
                if (first[i].description != second[i].description || first[i].width != second[i].width || first[i].color != second[i].color || first[i].visible != second[i].visible)
                    return false;
            return true;
        }

        /// <summary>The row of the splitter list (in the list of splitter sets) with that id, -1 if it is no longer there.</summary>
        private int FindSplitterIndex(Guid splittersGuid)
        {
            for (int i = 0; i < bandListBox.Items.Count; i++)
                if (bandListBox.Items[i] is TripSplitters splitters && splitters.Id == splittersGuid)
                    return i;
            return -1;
        }

        /// <summary>A parameter's cell text: its value in the trip's row (the row is the trip's index) in its format.</summary>
        private string FormatParameterCell(DevPrmInfo prmInfo, int rowHandle, IDisposable context)
        {
            Array values = sourceArrays != null && prmInfo.creationIndex < sourceArrays.Length ? sourceArrays[prmInfo.creationIndex] : null;
            if (values == null || rowHandle < 0 || rowHandle >= values.Length)
                return string.Empty;
            return ZennoDor.GetFormatters().ToCustomString(values.GetValue(rowHandle), prmInfo.format);
        }

        /// <summary>An unbound cell's value while no group texts are asked for: a parameter's own value (it sorts as a value), else the cell's text.</summary>
        private object GetUnboundValue(DevExpress.XtraGrid.Views.Base.ColumnView view, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e, IDisposable context)
        {
            if (e.Column.Tag is TagObject tag && tag.devPrmInfo != null && sourceArrays != null && tag.devPrmInfo.creationIndex >= 0 && tag.devPrmInfo.creationIndex < sourceArrays.Length)
            {
                Array values = sourceArrays[tag.devPrmInfo.creationIndex];
                return values != null && e.ListSourceRowIndex < values.Length ? values.GetValue(e.ListSourceRowIndex) : null;
            }
            return ResolveCellText(e.Column, e.ListSourceRowIndex, context);
        }

        // The page set-up of an export when none is stored (as the data viewer's): A4 landscape, narrow side margins.
        private static void SetPageHeaderAndFooter(DevExpress.XtraPrinting.PrintableComponentLink link)
        {
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        /// <summary>A preset renamed, and the presets saved where CreatePreset and DeletePreset keep them.</summary>
        private void RenamePreset(Guid presetGuid, StoreMultiCaption presetName)
        {
            PresetItem preset = Presets.Find(p => p.PresetGuid == presetGuid);
            if (preset == null)
                return;
            preset.Description = presetName;
            IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid), InheritType.NotInherit);
            if (settings != null && settings.Length >= 1 && settings[0] is ModComSettings data)
            {
                data.bandsPresetsList = Presets;
                ZennoDor.SetMySettings(settings, SettingsType.SchemeUserRights, ElementType.Scheme, default(Guid));
                AppBootstrap.RefreshMainFormState();
            }
        }

        /// <summary>A preset's bands shown (as a built-in preset is, ChangePresetColumns).</summary>
        private void LoadPreset(Guid presetGuid)
        {
            PresetItem preset = Presets.Find(p => p.PresetGuid == presetGuid);
            if (preset == null)
                return;
            fixedBands = preset.BandsList;
            SkipNextReload = true;
            RefreshPanel(ZennoDor, AreaGroupingEnabled, AreaFilterEnabled, areaResult, DevPrmGroups, dataArrays, switchStatusByName, defaultStatuses, AddressPriority, IsFiltered, SelectedSharerId, sharers, sourceArrays, ArrayBuffer, sharedTrips, TripArray, GridValues, Implements, FilteredImplements, FileNames, true, ModIndSettings.Position.Default, true, false);
        }
    }
}
