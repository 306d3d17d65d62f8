using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Exporters;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using BrariNo;

#if ZENNODOR037 // 037's copy of TripsSelectorPanel (036 holds it; TagObject is 036's too) with its closures: out with it
namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void GetStatusImages(DevPrmInfo e, int f, out System.Drawing.Image[] g, out int[] i)
        {
            int n;
            StatusesDefinedType s;
            g = null;
            i = null;

            // Each device parameter keeps its per-row status numbers in the buffer at
            // creationIndex + 5; f is the row index into that array and is not range-checked here.
            n = ((int[])ArrayBuffers[e.creationIndex + 5])[f];

            // Status 0 means "off" and always takes the first off-status entry; both outputs stay
            // null if that entry is missing or is not the UI status type.
            if (n == 0)
            {
                if (
                    e.offStatusInfo == null
                    || (e.offStatusInfo[0] is GarraTix.UI.DevSwitchPrmStatusInfo p)
                        == false
                )
                {
                    return;
                }

                g = p.smallImages;
                i = p.imageHues;
                return;
            }

            // Non-zero status numbers are 1-based: status 3 reads entry [2] of the chosen table.
            if (e.hasDynamicStatuses)
            {
                GarraTix.DevSwitchPrmStatusInfo[] r;
                r = null;
                s = e.onStatusesDefined;
                // With dynamic statuses the table comes from the group lookup keyed by parameter
                // name, or from DefaultStatuses for AllForGroup; any other value leaves r null, so
                // no image is returned.
                switch (s)
                {
                    case StatusesDefinedType.OnlyExtended:
                    case StatusesDefinedType.NotExt:
                    case StatusesDefinedType.OnlyNamed:
                    case StatusesDefinedType.NotExtWithoutDefined:
                    case StatusesDefinedType.NotNamedWithoutDefined:
                    case StatusesDefinedType.Named:
                    case StatusesDefinedType.NamedWithDefined:
                    case StatusesDefinedType.EvenOnlyDefinedStatuses:
                    case StatusesDefinedType.OnlyExtendedWithDefined:
                    case StatusesDefinedType.EvenOnlyDefinedStatusesExt:
                        if (statusesByGroup == null)
                        {
                            break;
                        }

                        statusesByGroup.TryGetValue(e.name, out r);
                        break;
                    case StatusesDefinedType.AllForGroup:
                        r = DefaultStatuses;
                        break;
                    default:
                        break;
                }

                // Only the upper bound is checked, so a negative status number would index out of
                // range.
                if (r == null || n > r.Length)
                {
                    return;
                }

                if (r[n - 1] is GarraTix.UI.DevSwitchPrmStatusInfo x == false)
                {
                    return;
                }

                g = x.smallImages;
                i = x.imageHues;
                return;
            }

            // Static statuses come from the parameter's own onStatusesInfo under the same 1-based
            // rule and the same null-out exits.
            if (
                e.onStatusesInfo == null
                || n > e.onStatusesInfo.Length
                || e.onStatusesInfo[n - 1]
                    is GarraTix.UI.DevSwitchPrmStatusInfo y == false
            )
            {
                return;
            }

            g = y.smallImages;
            i = y.imageHues;
        }

        /// <summary>
        /// Returns the colour of the status in row e of the current DevParameter, or 0 when there
        /// is no parameter or e falls outside the status array.
        /// </summary>
        private int GetStatusColor(int e)
        {
            int g,
                i;

            int[] f;
            if (DevParameter == null)
            {
                return 0;
            }

            f = (int[])ArrayBuffers[DevParameter.creationIndex + 5];
            if (
                f.Length > e
                && e >= 0
            )
            {
                g = 0;
                i = f[e];

                // An off status with no off-status table gives colour 0.
                if (i == 0)
                {
                    if (DevParameter.offStatusInfo != null)
                    {
                        g = DevParameter.offStatusInfo[0].color;
                    }

                    return g;
                }

                if (DevParameter.hasDynamicStatuses)
                {
                    GarraTix.DevSwitchPrmStatusInfo[] n;
                    StatusesDefinedType s;
                    n = null;
                    s = DevParameter.onStatusesDefined;
                    switch (s)
                    {
                        case StatusesDefinedType.OnlyExtended:
                        case StatusesDefinedType.NotExt:
                        case StatusesDefinedType.OnlyNamed:
                        case StatusesDefinedType.NotExtWithoutDefined:
                        case StatusesDefinedType.NotNamedWithoutDefined:
                        case StatusesDefinedType.Named:
                        case StatusesDefinedType.NamedWithDefined:
                        case StatusesDefinedType.EvenOnlyDefinedStatuses:
                        case StatusesDefinedType.OnlyExtendedWithDefined:
                        case StatusesDefinedType.EvenOnlyDefinedStatusesExt:
                            if (statusesByGroup == null)
                            {
                                break;
                            }

                            statusesByGroup.TryGetValue(DevParameter.name, out n);
                            break;
                        case StatusesDefinedType.AllForGroup:
                            n = DefaultStatuses;
                            break;
                        default:
                            break;
                    }

                    // g is still 0 here, so a missing table or a status number past its end gives
                    // colour 0.
                    if (
                        n == null
                        || i > n.Length
                    )
                    {
                        return g;
                    }

                    // Unlike the image lookup, the entry's type is not checked and a null entry
                    // would throw.
                    return n[i - 1].color;
                }

                if (
                    DevParameter.onStatusesInfo == null
                    || i > DevParameter.onStatusesInfo.Length
                )
                {
                    return g;
                }

                return DevParameter.onStatusesInfo[i - 1].color;
            }

            return 0;
        }

        /// <summary>
        /// Keeps only the lookup items whose area grouping equals the one selected in the area
        /// grouping editor.
        /// </summary>
        private bool FilterByArea(LookUpEditItem e)
        {
            return (AreaGrouping)e.Value == (AreaGrouping)areaGroupingItem.EditValue;
        }

        /// <summary>
        /// Keeps every group except the one currently selected in the group editor.
        /// </summary>
        private bool FilterByGuidNotEqual(LookUpEditItem e)
        {
            return (Guid)e.Value != (Guid)groupEditItem.EditValue;
        }

        private bool FilterByAreaSelected(LookUpEditItem e)
        {
            return (AreaGrouping)e.Value == (AreaGrouping)areaGroupingItem.EditValue;
        }

        /// <summary>
        /// The view argument is ignored; the text comes from the shared resolver under the current
        /// change subscription.
        /// </summary>
        private string GetBandedCellText(GridView e, GridColumn f, int g)
        {
            return ResolveCellText(f, g, ChangeSubscription);
        }

        private void OnExtension0Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.LoadTripsExtension);
        }

        private void OnExtension1Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.SaveTripsExtension);
        }

        private void OnExtension5Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.UnloadAllTripsExtension);
        }

        private void OnExtension6Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.UnloadUnusedTripsExtension);
        }

        private void OnExtension3Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.CreateTripExtension);
        }

        private void OnExtension4Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.EditTripExtension);
        }

        private void OnExtension2Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.DeleteSelectedTripsExtension);
        }

        private void OnPrimaryActionClick(object e, ItemClickEventArgs f)
        {
            // Despite the name, the primary toolbar action exports the bands to DBF.
            ExportBandsToDbf();
        }

        private void OnSecondaryActionClick(object e, ItemClickEventArgs f)
        {
            RunSecondaryAction();
        }

        private void OnExtension7Clicked(object e, ItemClickEventArgs f)
        {
            ExecuteExtension(Extension.ExportToCsvExtension);
        }

        /// <summary>
        /// Exceptions from creating the helper object or from exporting are swallowed, so a failed
        /// export leaves no message.
        /// </summary>
        private void ExportToExcel()
        {
            IDisposable e;
            try
            {
                // The helper object is passed to the exporter and disposed afterwards even when
                // the export throws.
                e = Shell.CreateAga2Obj(false);
                try
                {
                    // Passes the panel's cancellation token so a long export can be stopped.
                    ExcelExporter.ToExcel(ArrayBuffers,
                        Sharers, BandedView,
                        ResolveCellText, e, cancellationSource.Token);
                }
                finally
                {
                    if (e != null)
                    {
                        e.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One shared instance holds the predicates and projections used in collection queries, so
        /// no new delegate is built for each call.
        /// </summary>
        [Serializable]
        private sealed class FilterCache
        {
            public static readonly FilterCache Instance;

            public static Func<
                    TripSharer,
                    SharerInfo
                > SharerFactory;

            public static Func<ImplementInfo, bool> ImplementFilter;

            public static Func<GridColumn, bool> UntaggedColumnFilter;

            public static Func<DevPrmInfo, bool> PrmRowFilter;

            public static Func<GridColumn, bool> TaggedColumnFilter;

            public static Func<BandedGridColumn, bool> BandedTaggedColumnFilter;

            public static Func<
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem,
                    bool
                > CheckedItemFilter;

            public static Func<
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem,
                    string
                > CheckedItemDescription;

            internal SharerInfo CreateSharerInfo(TripSharer e)
            {
                // The sharer must be a CustomTripSharer, or the cast throws.
                return new SharerInfo(((CustomTripSharer)e).caption,
                        e.width, e.color, e.visible);
            }

            internal bool HasImageProps(ImplementInfo e)
            {
                return e.ImageProps != null;
            }

            internal bool HasNoTagObject(GridColumn e)
            {
                return (e.Tag is TagObject) == false;
            }

            internal bool IsRowAssigned(DevPrmInfo e)
            {
                // A row value of 0 marks a parameter that has no grid row.
                return e.row != 0;
            }

            internal bool HasTagObject(GridColumn e)
            {
                return e.Tag is TagObject;
            }

            internal bool HasBandedTagObject(BandedGridColumn e)
            {
                return e.Tag is TagObject;
            }

            internal bool IsChecked(
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem e
                )
            {
                return e.CheckState == CheckState.Checked;
            }

            internal string GetCustomSharerDescription(
                    DevExpress.XtraEditors.Controls.CheckedListBoxItem e
                )
            {
                // Every item value must be a CustomSharerInfo, or the cast throws.
                return ((CustomSharerInfo)e.Value).description;
            }

            static FilterCache()
            {
                Instance = new FilterCache();
            }

            public FilterCache()
            {
            }
        }

        /// <summary>
        /// Carries the fixed parameter that a band caption is compared against.
        /// </summary>
        private sealed class FixedPrmFilter
        {
            public FixedPrm TargetPrm;

            public FixedPrmFilter()
            {
            }

            internal bool MatchesGroupCaption(GridBand e)
            {
                return e.Caption == TargetPrm.PrmOrGroupName;
            }
        }

        /// <summary>
        /// Holds the guid that a preset search looks for; the three classes after it have the same
        /// shape.
        /// </summary>
        private sealed class PresetGuidFilter
        {
            public Guid PresetGuid;

            public PresetGuidFilter()
            {
            }

            internal bool MatchesPresetGuid(PresetItem e)
            {
                return e.PresetGuid.Equals(PresetGuid);
            }
        }

        private sealed class PresetGuidFilterB
        {
            public Guid PresetGuid;

            public PresetGuidFilterB()
            {
            }

            internal bool MatchesPresetGuid(PresetItem e)
            {
                return e.PresetGuid.Equals(PresetGuid);
            }
        }

        private sealed class PresetGuidFilterC
        {
            public Guid PresetGuid;

            public PresetGuidFilterC()
            {
            }

            internal bool MatchesPresetGuid(PresetItem e)
            {
                return e.PresetGuid.Equals(PresetGuid);
            }
        }

        private sealed class LoadPresetState
        {
            public Guid PresetGuid;

            public LoadPresetState()
            {
            }

            internal bool MatchesPresetGuid(PresetItem e)
            {
                return e.PresetGuid.Equals(PresetGuid);
            }
        }

        private sealed class ElementGuidFilter
        {
            public Guid GroupGuid;

            public ElementGuidFilter()
            {
            }

            internal bool MatchesGroupGuid(GroupOrElementInfo e)
            {
                return e.GUID.Equals(GroupGuid);
            }
        }

        private sealed class ElementGuidMatchFilter
        {
            public Guid GroupGuid;

            public ElementGuidMatchFilter()
            {
            }

            internal bool MatchesGroupGuid(GroupOrElementInfo e)
            {
                return e.GUID.Equals(GroupGuid);
            }
        }

        private sealed class ElementGuidExclusionFilter
        {
            public Guid GroupGuid;

            public ElementGuidExclusionFilter()
            {
            }

            /// <summary>
            /// True for every element except the one whose GUID equals GroupGuid.
            /// </summary>
            internal bool DiffersFromGroupGuid(GroupOrElementInfo e)
            {
                return e.GUID.Equals(GroupGuid) == false;
            }
        }

        private sealed class FixedPrmCaptionFilter
        {
            public GridBand Band;

            public FixedPrmCaptionFilter()
            {
            }

            internal bool MatchesBandCaption(FixedPrm e)
            {
                return e.PrmOrGroupName == Band.Caption;
            }

            internal bool MatchesBandCaptionAlt(FixedPrm e)
            {
                return e.PrmOrGroupName == Band.Caption;
            }

            internal bool MatchesBandCaptionSecondary(FixedPrm e)
            {
                return e.PrmOrGroupName == Band.Caption;
            }
        }

        /// <summary>
        /// Holds one cell's data row and update type so the draw handler can colour that cell.
        /// </summary>
        private sealed class RowColorPainter
        {
            public TripsSelectorPanel Panel;
            public DevExpress.XtraGrid
                .Views.Base.CustomColumnDataEventArgs ColumnData;

            public ValueUpdateType UpdateType;

            public RowColorPainter()
            {
            }

            internal void PaintRowCell(
                    DevExpress.XtraGrid
                        .Views.Base.RowCellCustomDrawEventArgs e
                )
            {
                bool i;
                // Maps the data source row to its view row handle so the selection check follows
                // sorting and filtering.
                i = Panel.BandedView.IsRowSelected(
                        Panel.BandedView.GetRowHandle(ColumnData.ListSourceRowIndex));

                // Selected and unselected rows get different colours for periodic and user
                // updates; other update types keep the default colour.
                switch (UpdateType)
                {
                    case ValueUpdateType.Periodical:
                        e.Appearance.ForeColor = i
                            ? Panel.BandColor
                            : Panel.HeaderColor;
                        return;
                    case ValueUpdateType.User:
                        e.Appearance.ForeColor = i
                            ? Panel.AlternateColor
                            : Panel.FooterColor;
                        return;
                    default:
                        return;
                }
            }
        }

        private sealed class SharerDescriptionComparer
        {
            public SharerInfo[] Sharers;

            public SharerDescriptionComparer()
            {
            }

            /// <summary>
            /// Compares the sharer at position f in Sharers; both must be CustomSharerInfo, or the
            /// cast throws.
            /// </summary>
            internal bool DiffersByDescription(SharerInfo e, int f)
            {
                return ((CustomSharerInfo)e).description
                    != ((CustomSharerInfo)Sharers[f]).description;
            }
        }
    }

    /// <summary>
    /// Attached to a grid column's Tag to link it to its device parameter and fixed column; filters
    /// above use its presence to tell parameter columns from others.
    /// </summary>
    public class TagObject
    {
        public DevPrmInfo devPrmInfo;

        public AGFixedColumnInfo agFixedColumnInfo;

        public TagObject(
                DevPrmInfo devPrmInfo,
                AGFixedColumnInfo agFixedColumnInfo
            )
        {
            this.devPrmInfo = devPrmInfo;
            this.agFixedColumnInfo = agFixedColumnInfo;
        }
    }
}
#endif

/// <summary>
/// PrimaryIndex and SecondaryIndex start at 0 until set.
/// </summary>
internal class SharerSelection
{
    public readonly GarraTix.SharerInfo Sharer;
    public int PrimaryIndex, SecondaryIndex;

    public SharerSelection(GarraTix.SharerInfo e)
    {
        Sharer = e;
    }
}
